/*
 * On Start, rebuilds its theme and map-button lists from child components, then initialises every
 * map button before any theme. Themes choose active or inactive from their buttons' locked flags,
 * which button Init sets, so this order must be kept.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WorldMap
{
    public class MapsGroupController : MonoBehaviour
    {
        [SerializeField]
        List<TheemController> listTheems = new List<TheemController>();
        [SerializeField]
        List<MapButtonController> listMapsButton = new List<MapButtonController>();

        void Start()
        {
            AddListTheems();
            AddListMapsButton();

            foreach(MapButtonController mapButton in listMapsButton)
            {
                mapButton.Init();
            }

            foreach(TheemController theem in listTheems)
            {
                theem.Init();
            }
        }

        void AddListTheems()
        {
            // Lists are cleared first, so inspector-assigned entries are replaced by what the
            // hierarchy holds.
            listTheems.Clear();
            foreach(TheemController theem in transform.GetComponentsInChildren<TheemController>())
            {
                listTheems.Add(theem);
            }
        }

        void AddListMapsButton()
        {
            listMapsButton.Clear();
            // GetComponentsInChildren without arguments skips inactive objects, so buttons under
            // inactive children are not initialised here.
            foreach (MapButtonController mapButton in transform.GetComponentsInChildren<MapButtonController>())
            {
                listMapsButton.Add(mapButton);
            }
        }
    }
}
