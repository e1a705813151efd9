using UnityEngine;
using Middle;

namespace WorldMap
{
    /// <summary>
    /// After the base click handling, this button asks the platform layer to open the leaderboard.
    /// </summary>
    public class ButtonLeaderBoardController : ButtonController
    {
        public override void OnClick()
        {
            base.OnClick();
            Singleton<PlatformEvent>.Instance.openLeaderboard();
        }
    }
}
