/*
 * A setting button that toggles the settings popup after the base click handling. It then logs a
 * world-map setting-button click by filling PlatformEvent's three analytics names and calling
 * analyticEvent.
 */
using UnityEngine;
using Manager;

namespace WorldMap
{
    public class SettingButtonController : ButtonController
    {
        public override void OnClick()
        {
            base.OnClick();
            SingletonMonoBehaviour<UIRootController>.Instance.settingPopupController.Toggle();
            
            Singleton<PlatformEvent>.Instance.analyticCataloryName = Manager.KeyAnalytics.CATA_WMAP_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticActionName = Manager.KeyAnalytics.ACTI_CLICK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticLabelName = Manager.KeyAnalytics.LABE_SETTING_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticEvent();
        }
    }
}
