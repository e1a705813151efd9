/*
 * Sets up the world-map scene and handles the back key. Awake publishes this instance as Current,
 * resets the time settings, clears the pause flag, schedules hiding the loading cover and applies
 * a test tower count. Start unpauses audio, reads slot 0 if needed, plays menu music, sends the
 * main-menu analytics view, may open the rate popup and applies a test star override. Each Escape
 * release closes the first open popup in a fixed order, or else switches from the map view to the
 * main menu, or else loads the main menu scene once.
 */
using UnityEngine;
using Middle;
using Gameplay;
using Manager;
using WorldMap;

namespace WorldMap
{
    public class WorldMapManager : MonoBehaviour
    {
        public static WorldMapManager Current;
        bool canLoadScene = true;
        [SerializeField]
        GameObject loading;

        public void Awake()
        {
            Current = this;
            // Time scale and fixed step are global across scenes, so they are set explicitly here;
            // 0.02 seconds is Unity's default fixed step.
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            // Invoke looks the method up by its string name, so renaming HideLoading would stop
            // the loading cover from hiding.
            Invoke("HideLoading", 0.5f);
            GameData.Instance.IsPause = false;
            if (Singleton<TestConfig>.Instance.NumberTowerCanBuy > 0)
            {
                Config.Instance.NumberTowerCanBuy = Singleton<TestConfig>.Instance.NumberTowerCanBuy;
            }
        }

        public void Start()
        {
            AudioListener.pause = false;
            if (!Config.Instance.IsReadedSlotData)
            {
                // Slot 0 is read only when slot data has not been read yet.
                Data.ReadWriteData.Instance.ReadSlotData(0);
            }
            MenuBackgroundMusic.Instance.Play();

            Singleton<PlatformEvent>.Instance.analyticViewname = KeyAnalytics.VIEW_MAIN_MENU;
            Singleton<PlatformEvent>.Instance.analyticView();

            //ask rate popup
            if (Config.Instance.GamesCount >= Config.Instance.NextRatePopupGamesCount
                && !Config.Instance.Rate)
            {
                // Reached when the games count is at or past the next threshold and Rate is false;
                // for example, 10 games with a threshold of 10 opens it.
                UIRootController.Instance.AskRatePopupController.Open();
                GameData.Instance.IsVictory = false;
            }
            
            if (Singleton<TestConfig>.Instance.starsNumber > 0)
            {
                // Spent stars are set to minus the test value, so StarsCountController shows
                // usable stars above the total; a value of 20 gives total + 20 usable.
                UserDataScriptableObject.Instance.GlobalUpgradeProgress.Data
                    .StarsSpent = -Singleton<TestConfig>.Instance.starsNumber;
            }
        }

        void HideLoading()
        {
            loading.SetActive(false);
        }

        public void EnterGame()
        {
            // Stops the back key from loading the main menu once the gameplay load has started.
            canLoadScene = false;
            StartCoroutine(GameApplication.Instance.IELoadScene("gameplay"));
        }

        public void Update()
        {
            UpdateKeyBack();

        }

        private void UpdateKeyBack()
        {
            // GetKeyUp fires once per release, and every branch below returns, so one press closes
            // at most one popup.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // Each isXExist flag is checked before its controller is read.
                if (UIRootController.Instance.isAskRatePopupExist
                    && UIRootController.Instance.AskRatePopupController.isOpen)
                {
                    UIRootController.Instance.AskRatePopupController.Close();
                    return;
                }
                
                if (UIRootController.Instance.isWikiExist
                    && UIRootController.Instance.wikiPopupController.isOpen)
                {
                    UIRootController.Instance.wikiPopupController.Close();
                    return;
                }
                
                if (UIRootController.Instance.isSettingPopupExist 
                    && UIRootController.Instance.settingPopupController.isOpen)
                {
                    UIRootController.Instance.settingPopupController.Close();
                    return;
                }

                if (UIRootController.Instance.isMapLevelExist)
                {
                    // The confirm-shop popup inside the level popup closes before the level popup
                    // itself.
                    if (UIRootController.Instance.mapLevelPopupController.confirmOpenShopPoppupController.isOpen)
                    {
                        UIRootController.Instance.mapLevelPopupController.confirmOpenShopPoppupController.Close();
                        return;
                    }
                    else if (UIRootController.Instance.mapLevelPopupController.isOpen)
                    {
                        UIRootController.Instance.mapLevelPopupController.Close();
                        return;
                    }
                }

                if (UIRootController.Instance.isSettingPopupExist && UIRootController.Instance.settingPopupController.isOpen)
                {
                    UIRootController.Instance.settingPopupController.Close();
                    return;
                }
                
                if (UIRootController.Instance.isUpgradeTutPopupExist && UIRootController.Instance.upgradeTutorialPopupController.isOpen)
                {
                    UIRootController.Instance.upgradeTutorialPopupController.Close();
                    return;
                }

                if (UIRootController.Instance.isHelpExist && UIRootController.Instance.helpPopupController.isOpen)
                {
                    UIRootController.Instance.helpPopupController.Close();
                    return;
                }


                // When the map view is showing instead of the main menu, Escape switches back to
                // the main menu.
                if (!UIRootController.Instance.isMainMenuOn())
                {
                    UIRootController.Instance.mainMenu_TurnOn();
                    UIRootController.Instance.viewMap_TurnOff();
                    return;
                }

                // canLoadScene makes this load happen at most once, and EnterGame clears it as
                // well.
                if (canLoadScene)
                {
                    GameApplication.Instance.LoadScene(GameApplication.MainMenuSceneName);
                    canLoadScene = false;
                }

            }
        }
    }
}
