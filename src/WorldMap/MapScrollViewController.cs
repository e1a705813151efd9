/*
 * On Start, moves the map content horizontally to the x position of the button at lastMapId,
 * capped at Xmin. Xmin is not serialized or assigned, so it holds 0 and any positive x becomes 0.
 * The context-menu command fills listMapButton from child components in the editor.
 */
using UnityEngine;

namespace WorldMap
{
    public class MapScrollViewController : MonoBehaviour
    {
        [SerializeField] int lastMapId;
        float Xmin;
        [SerializeField] GameObject content;

        public MapButtonController[] listMapButton;

        void Start()
        {
            ViewSmartMapPos();
        }

        void ViewSmartMapPos()
        {
            // lastMapId must be a valid index into listMapButton.
            float posX = listMapButton[lastMapId].transform.position.x;
            if (posX > Xmin)
            {
                posX = Xmin;
            }

            Debug.Log(lastMapId);
            Debug.Log(posX);
            content.transform.position = new Vector3(posX, content.transform.position.y, content.transform.position.z);
        }

        [ContextMenu("SetListMapButton")]
        void SetListMapButton()
        {
            listMapButton = GetComponentsInChildren<MapButtonController>();
        }
    }
}
