using UnityEngine;
using Middle;

namespace WorldMap
{
    /// <summary>
    /// A button whose click runs the base handling, then opens the platform achievements view.
    /// </summary>
    public class ButtonAchievementController : ButtonController
    {
        public override void OnClick()
        {
            base.OnClick();
            Singleton<PlatformEvent>.Instance.openAchievement();
        }
    }
}
