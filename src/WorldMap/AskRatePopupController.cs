/*
 * A rating prompt in which each button records the player's choice in Config, plays a click and
 * closes. Rate opens a fixed link and sets Rate. Remind-later pushes NextRatePopupGamesCount on by
 * 3. No sets that count to 999999 and also sets Rate. Open and Close show or hide the object after
 * running the base popup logic.
 */
using UnityEngine;
using Middle;

namespace WorldMap
{
    public class AskRatePopupController : NGUIPopupController
    {
        public override void Close()
        {
            base.Close();
            gameObject.SetActive(false);
        }

        public override void Open()
        {
            base.Open();
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Calls this class's Close, so a generic click also hides the object.
        /// </summary>
        public override void OnClick()
        {
            base.OnClick();
            Close();
        }

        public void OnClickRateButton()
        {
            Middle.Config.Instance.Rate = true;
            SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick();
            Application.OpenURL("market://details?id=com.example.towerdefense");
            Close();
        }

        public void OnClickRemindLateButton()
        {
            // Example: a count of 10 becomes 13.
            Middle.Config.Instance.NextRatePopupGamesCount += 3;
            SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick();
            Close();
        }

        public void OnClickNoButton()
        {
            Middle.Config.Instance.NextRatePopupGamesCount = 999999;
            Middle.Config.Instance.Rate = true;
            SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick();
            Close();
        }
    }
}
