/*
 * A tutorial step gated on its own PlayerPrefs flag and a star count above zero; passing it stores
 * 1 under that flag.
 */
using UnityEngine;

public class TutorialGlobalUpgradeInstruction : TutorialUnit
{
    const string Key = "TutorialGlobalUpgradeInstructionPassed";

	protected override void SaveTutorialPassed()
	{
        PlayerPrefs.SetInt(Key, 1);
    }

	protected override bool ShouldShowTutorial()
	{
        return PlayerPrefs.GetInt(Key, 0) == 0 && Middle.UserData.Instance.StarCount > 0;
    }
}
