/*
 * A tutorial step shown until its PlayerPrefs flag holds 1, with no other condition.
 */
using UnityEngine;

public class TutorialSelectMap : TutorialUnit
{
    const string Key = "TutorialSelectMapPassed";

	protected override void SaveTutorialPassed()
	{
        PlayerPrefs.SetInt(Key, 1);
    }

	protected override bool ShouldShowTutorial()
	{
        return PlayerPrefs.GetInt(Key, 0) == 0;
    }
}
