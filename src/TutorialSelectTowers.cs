/*
 * A tutorial step whose only gate is its own PlayerPrefs flag, which is stored as 1 once passed.
 */
using UnityEngine;

public class TutorialSelectTowers : TutorialUnit
{
    const string Key = "TutorialSelectTowersPassed";

	protected override void SaveTutorialPassed()
	{
        PlayerPrefs.SetInt(Key, 1);
    }

	protected override bool ShouldShowTutorial()
	{
        return PlayerPrefs.GetInt(Key, 0) == 0;
    }
}
