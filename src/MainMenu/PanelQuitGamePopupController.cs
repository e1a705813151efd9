/*
 * A quit-confirmation popup whose Open and Close toggle its GameObject after the base behaviour.
 * The No button and the overridden OnClick close it, and the Yes button quits the application.
 */
using UnityEngine;

namespace MainMenu
{
    public class PanelQuitGamePopupController : NGUIPopupController
    {

        public override void Close()
        {
            base.Close();
            this.gameObject.SetActive(false);
        }

        public override void Open()
        {
            base.Open();
            this.gameObject.SetActive(true);
        }

        public void OnClickNoButton()
        {
            Debug.Log ("Close Quit");
            Close();
        }

        public override void OnClick()
        {
            base.OnClick();
            Close();
        }
        
        public void OnClickYesButton()
        {
            Debug.Log ("Quit");
            // Application.Quit has no effect while running in the Unity editor.
            Application.Quit();
        }
    }
}
