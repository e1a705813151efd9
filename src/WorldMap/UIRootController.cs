/*
 * Gives world-map scripts one place to reach the scene's UI. It switches the main menu, map view
 * and warning panels, moves the target marker and its highlight, reports screen-corner positions,
 * and exposes the popup controllers. It is found through SingletonMonoBehaviour, so Instance works
 * even while its object is inactive. The is...Exist properties let callers check that a popup was
 * assigned before using it.
 */
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// The world-map scene's views, popups, target marker and screen corners.
    /// </summary>
    public class UIRootController : SingletonMonoBehaviour<UIRootController>
    {
        /// <summary>
        /// Set in the inspector; each toggle or position method below uses one of these and fails
        /// if it was left unassigned.
        /// </summary>
        [SerializeField]
        GameObject mainMenu;
        [SerializeField]
        GameObject viewMap;
        [SerializeField]
        GameObject warningMap;
        [SerializeField]
        Transform targetMap;
        [SerializeField]
        GameObject selectedMapHighlight;
        [SerializeField]
        Transform leftBottomCorner;
        [SerializeField]
        Transform rightTopCorner;

        /// <summary>
        /// Popup controllers assigned in the scene. Each except missionPopupController has an
        /// is...Exist property that reports whether it is set.
        /// </summary>
        public AskRatePopupController AskRatePopupController;
        public NGUIPopupController settingPopupController;
        public NGUIPopupController wikiPopupController;
        public NGUIPopupController helpPopupController;
        public NGUIPopupController upgradeTutorialPopupController;
        public MissionPopupController missionPopupController;
        public MapLevelPopupController mapLevelPopupController;

        public bool isAskRatePopupExist
        {
            get { return AskRatePopupController != null; }
        }

        public bool isWikiExist
        {
            get { return wikiPopupController != null; }
        }

        public bool isSettingPopupExist
        {
            // NGUIPopupController is a MonoBehaviour, so Unity's != also treats a destroyed
            // controller as missing.
            get { return settingPopupController != null; }
        }

        public bool isMapLevelExist
        {
            get { return mapLevelPopupController != null; }
        }

        public bool isUpgradeTutPopupExist
        {
            get { return upgradeTutorialPopupController != null; }
        }

        public bool isHelpExist
        {
            get { return helpPopupController != null; }
        }

        public void mainMenu_TurnOn()
        {
            mainMenu.SetActive(true);
        }

        public void mainMenu_TurnOff()
        {
            mainMenu.SetActive(false);
        }

        public bool isMainMenuOn()
        {
            // activeSelf reads only this object's own flag, so it stays true while a parent is
            // inactive.
            return mainMenu.activeSelf;
        }

        public void viewMap_TurnOn()
        {
            viewMap.SetActive(true);
        }

        public void viewMap_TurnOff()
        {
            viewMap.SetActive(false);
        }

        public void warningMap_TurnOn()
        {
            warningMap.SetActive(true);
        }

        public void warningMap_TurnOff()
        {
            warningMap.SetActive(false);
        }

        /// <summary>
        /// Moves the target marker onto the selected map, without its highlight.
        /// </summary>
        public void ShowSelectedMap(Transform anchor)
        {
            // Copies the position once, so the marker does not follow the anchor if the anchor
            // moves later.
            targetMap.position = anchor.position;
            // The highlight stays off until HighLightSelectedMap runs, so selecting and
            // highlighting are two separate calls.
            selectedMapHighlight.SetActive(false);
        }

        public void HighLightSelectedMap()
        {
            selectedMapHighlight.SetActive(true);
        }

        /// <summary>
        /// The screen's bottom-left corner in world space.
        /// </summary>
        public Vector3 GetLeftBottomPosition()
        {
            return leftBottomCorner.position;
        }

        /// <summary>
        /// The screen's top-right corner in world space; together with GetLeftBottomPosition it
        /// gives the screen's extent.
        /// </summary>
        public Vector3 GetRightTopPosition()
        {
            return rightTopCorner.position;
        }
    }
}
