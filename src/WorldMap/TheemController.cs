/*
 * Shows a theme as active or inactive from the map buttons that are its direct children. Init
 * rebuilds that list and then shows the active image if any of those buttons is unlocked. Because
 * it reads each button's locked field, it must run after the buttons' own Init, which
 * MapsGroupController ensures.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WorldMap
{
    public class TheemController : MonoBehaviour
    {
        [SerializeField]
        GameObject activeImage;
        [SerializeField]
        GameObject inactiveImage;

        [SerializeField]
        List<MapButtonController> listMapButtonController = new List<MapButtonController>();

        public void Init()
        {
            AddListMapButton();
            SetView();
        }

        void SetView()
        {
            if (IsActive())
            {
                ViewActive();
            }
            else
            {
                ViewInactive();
            }
        }

        void AddListMapButton()
        {
            listMapButtonController.Clear();
            // A foreach over a Transform visits direct children only, so buttons nested deeper are
            // not counted.
            foreach (Transform child in transform)
            {
                if (child.GetComponent<MapButtonController>())
                {
                    listMapButtonController.Add(child.GetComponent<MapButtonController>());
                }
            }
        }

        [ContextMenu("ViewActive")]
        void ViewActive()
        {
            activeImage.SetActive(true);
            // inactiveImage is optional and is checked before use, while activeImage is used
            // without a check.
            if(inactiveImage)
            {
                inactiveImage.SetActive(false);
            }

        }

        [ContextMenu("ViewInactive")]
        void ViewInactive()
        {
            activeImage.SetActive(false);
            if (inactiveImage)
            {
                inactiveImage.SetActive(true);
            }
        }

        bool IsActive()
        {
            // With no child buttons, the theme shows as inactive.
            if (listMapButtonController.Count > 0)
            {
                foreach (MapButtonController mapButtonController in listMapButtonController)
                {
                    // One unlocked button is enough to make the theme active.
                    if (!mapButtonController.locked)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
