/*
 * A main menu popup that switches to the world map view, either on Start when stored data says to
 * return there or when the campaign button is clicked. The endless and coop handlers have empty
 * bodies.
 */
using UnityEngine;
using Middle;
using Data;

namespace WorldMap
{
    public class MainMenuController : NGUIPopupController
    {
        void Start()
        {
            // Only a stored value of 1 skips the menu; any other value leaves it shown.
            if(ReadWriteData.Instance.ReadDataBackToWMap() == 1)
            {
                SingletonMonoBehaviour<UIRootController>.Instance.viewMap_TurnOn();
                SingletonMonoBehaviour<UIRootController>.Instance.mainMenu_TurnOff();
            }
        }

        public void onClick_Campaign()
        {
            SingletonMonoBehaviour<UIRootController>.Instance.viewMap_TurnOn();
            SingletonMonoBehaviour<UIRootController>.Instance.mainMenu_TurnOff();
            SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick();

            SingletonMonoBehaviour<ModeManager>.Instance.Mode_Campaign();
        }

        public void onClick_Endless()
        {
        }

        public void onclick_Coop()
        {
        }
    }
}
