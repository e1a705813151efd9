/*
 * Drives one world-map button identified by id. SetValue reads the map's name, star status, star
 * requirement and money-unlock flag, decides locked, applies test-config overrides, and shows
 * either the lock image or the box with stars and map number. Clicking a locked map turns on a
 * warning, and an unlocked map that still needs stars and was not bought does nothing. Otherwise
 * the first click selects the map, and a second click on the selected map highlights it and opens
 * the level popup after 0.75 seconds. TheemController reads the public locked field.
 */
using Middle;
using Parameter;
using UnityEngine;


namespace WorldMap
{
    public class MapButtonController : MyCustom.CustomMonoBehaviour
    {
        /// <summary>
        /// Index into the map status array and map parameters; the editor gizmo displays it as id +
        /// 1.
        /// </summary>
        public int id;
        [SerializeField]
        GameObject lockImage;
        [SerializeField]
        GameObject boxObj;
        [SerializeField]
        UISprite[] starSprites;
        [SerializeField]
        UILabel mapno;

        private int starNumber;
        private string mapName;
        /// <summary>
        /// Set by SetValue, and read by TheemController to choose its image.
        /// </summary>
        public bool locked;
        /// <summary>
        /// Set when the total star count is below this map's requirement; it does not change
        /// locked, but it stops OnClick unless the map was bought or the test unlock-all flag is
        /// set.
        /// </summary>
        private bool isRequireStar;
        private int starCountRequirement;
        private bool unlockedByMoney;
        public Transform parentAnchor;
        private bool isSelectMap;

        public void Init()
        {
            SetValue();
        }

        public void Reload()
        {
            SetValue();
        }

        void SetValue()
        {
            mapName = WorldMapParameter.Instance.GetMapInfo(id).name;
            // A negative status locks the map in CheckLockStatus unless the previous map has
            // stars.
            starNumber = UserData.Instance.GetMapStatus()[id];
            starCountRequirement = Parameter.WorldMapParameter.Instance.GetStarCountRequirement(id);
            unlockedByMoney = Middle.UserData.Instance.HasUnlockedMap(id);
            locked = CheckLockStatus();

            AddUIChildCenter();

            // This test override writes 5 stars into the saved user data, not only into the view.
            if (Singleton<TestConfig>.Instance.UnlockAllMaps)
            {
                locked = false;
                starNumber = 5;
                UserData.Instance.SetMapStatus(id, starNumber);
            }

            // Only ids below the test value are forced open, so a value of 8 opens ids 0 through
            // 7.
            if (Singleton<TestConfig>.Instance.maxMapIdUnlocked > 0 && id < Singleton<TestConfig>.Instance.maxMapIdUnlocked)
            {
                locked = false;
            }

            if (locked)
            {
                ViewLocked();
            }
            else
            {
                ViewUnlocked();
            }
        }

        /// <summary>
        /// Check order matters: a previous map with positive status unlocks this one before the
        /// maxMapIdUnlocked and negative-status checks run. For example, id 5 with map 4 at status
        /// 2 is unlocked, while map 4 at status 0 with maxMapIdUnlocked 3 locks it because 5 &gt;
        /// 4.
        /// </summary>
        bool CheckLockStatus()
        {
            //check star
            if (MiddleDelivery.Instance.GetStarCount() < starCountRequirement)
            {
                isRequireStar = true;
            }
            else
            {
                isRequireStar = false;
            }

            // Map 0 has no previous map and skips this check.
            if (id - 1 >= 0)
            {
                int mapStatus = UserData.Instance.GetMapStatus()[id - 1];
                if (mapStatus > 0)
                {
                    return false;
                }
            }

            //check unlock by money button
            if (id > (UserData.Instance.maxMapIdUnlocked + 1))
            {
                return true;
            }

            if (starNumber < 0)
            {
                return true;
            }

            return false;
        }

        private void AddUIChildCenter()
        {
            int maxMapUnlocked = UserData.Instance.maxMapIdUnlocked;
            if (Singleton<TestConfig>.Instance.maxMapIdUnlocked > 0)
            {
                maxMapUnlocked = Singleton<TestConfig>.Instance.maxMapIdUnlocked;
            }
            // Picks one map to center on from the unlocked maximum: map 6 for values 4 to 9, map
            // 10 for 10 to 14, and map 15 from 15 up. For example, a maximum of 12 centers on map
            // 10.
            if ((maxMapUnlocked >= 4 && maxMapUnlocked < 10 && id == 6)
                                ||
                (maxMapUnlocked >= 10 && maxMapUnlocked < 15 && id == 10)
                               ||
                (maxMapUnlocked >= 15 && id == 15))
                {
                // Skipped when the component already exists, so reloading does not add components
                // or timers again.
                if (null == gameObject.GetComponent<UICenterOnChild>())
                {
                    gameObject.AddComponent<UICenterOnChild>();
                    // After 1 second the component is disabled rather than removed, so the null
                    // check above still finds it on later reloads.
                    CustomInvoke(RemoveUICenterOnChild, 1f);
                }
            }

           
        }

        private void RemoveUICenterOnChild()
        {
            gameObject.GetComponent<UICenterOnChild>().enabled = false;
        }

        void ViewLocked()
        {
            lockImage.SetActive(true);
            boxObj.SetActive(false);
            mapno.gameObject.SetActive(false);
        }

        void ViewUnlocked()
        {
            lockImage.SetActive(false);
            boxObj.SetActive(true);
            ShowStars(starNumber);
            mapno.gameObject.SetActive(true);
        }

        public void OnClick()
        {
            if (locked)
            {
                UIRootController.Instance.warningMap_TurnOn();
                return;
            }

            UIRootController.Instance.warningMap_TurnOff();

            // A money unlock or the test UnlockAllMaps flag bypasses the star requirement.
            if(!unlockedByMoney && isRequireStar && !Singleton<TestConfig>.Instance.UnlockAllMaps)
            {
                return;
            }

            UISoundManager.Instance.PlayClick();

            // A second click on the map that is already selected opens its level popup; a click on
            // any other map only selects it.
            if (Config.Instance.currentMapLevelSelected == id)
            {
                UIRootController.Instance.HighLightSelectedMap();
                CustomInvoke(ShowMapLevelPopup, 0.75f);
            }
            else
            {
                UIRootController.Instance.ShowSelectedMap(parentAnchor);
                Config.Instance.currentMapLevelSelected = id;
            }
        }

        private void ShowMapLevelPopup()
        {
            UIRootController.Instance.mapLevelPopupController.Init(id, transform.position);
        }

        void ShowStars(int starNumber)
        {
            // Out-of-range values, such as a negative status or more stars than sprites, leave the
            // sprites unchanged. With 2 stars and 3 sprites, sprites 0 and 1 show and sprite 2
            // hides.
            if (starNumber >= 0 && starNumber <= starSprites.Length)
            {
                for (int i = 0; i < starNumber; i++)
                {
                    starSprites[i].gameObject.SetActive(true);
                }

                for (int i = starNumber; i < starSprites.Length; i++)
                {
                    starSprites[i].gameObject.SetActive(false);
                }
            }
        }

        public void OnDrawGizmosSelected()
        {
           // Runs in the editor while selected and renames the label and GameObject with 1-based
           // numbers, so id 0 becomes "Map (1)".
           mapno.text = (id + 1).ToString();
           gameObject.name = "Map (" + (id + 1) + ")";
        }
    }
}
