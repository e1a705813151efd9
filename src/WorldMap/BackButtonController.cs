/*
 * A back button with two targets. BackToStartScreen loads the main menu scene, plays the back
 * sound and sends a world-map back-button analytics event. BackToMainMenu stays in the current
 * scene and swaps the map view for the main menu.
 */
using UnityEngine;
using Middle;
using Manager;
namespace WorldMap
{
    public class BackButtonController : ButtonController
    {
        public override void OnClick()
        {
            base.OnClick();
        }

        public void BackToStartScreen()
        {
            GameApplication.Instance.LoadScene(GameApplication.MainMenuSceneName);
            SingletonMonoBehaviour<UISoundManager>.Instance.PlayBack();

            // All three names must be set before analyticEvent, which takes no arguments and reads
            // them from the shared PlatformEvent instance.
            Singleton<PlatformEvent>.Instance.analyticCataloryName = Manager.KeyAnalytics.CATA_WMAP_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticActionName = Manager.KeyAnalytics.ACTI_CLICK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticLabelName = Manager.KeyAnalytics.LABE_BACK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticEvent();
        }

        public void BackToMainMenu()
        {
            SingletonMonoBehaviour<UIRootController>.Instance.mainMenu_TurnOn();
            SingletonMonoBehaviour<UIRootController>.Instance.viewMap_TurnOff();
        }
    }
}
