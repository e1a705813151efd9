/*
 * Stretches four line sprites from their own positions out to the screen edges given by the UI
 * root's left-bottom and right-top positions. This runs every frame and also while the object is
 * selected in the editor. Each length is the world-space gap times 100, truncated to an int, plus
 * 2 when positive, or 0 when the line starts beyond the edge.
 */
using UnityEngine;
using Middle;

namespace WorldMap
{
    public class TargetMapController : MonoBehaviour
    {
        [SerializeField] UISprite horizontalRightLine;
        [SerializeField] UISprite horizontalLeftLine;
        [SerializeField] UISprite verticalUpLine;
        [SerializeField] UISprite verticalDownLine;

        void Update()
        {
            UpdateLineSize();
        }

        public void OnDrawGizmosSelected()
        {
            UpdateLineSize();
        }

        [ContextMenu("UpdateLineSize")]
        private void UpdateLineSize()
        {
            UpdateHorizontalLeftLine();
            UpdateHorizontalRightLine();
            UpdateVerticalUpLine();
            UpdateVerticalDownLine();
        }

        private void UpdateHorizontalLeftLine()
        {
            // A line at x 1.5 with the left edge at -2.0 gives 3.5 × 100 = 350, then 352 after the
            // extra 2.
            int w = (int)((horizontalLeftLine.transform.position.x - UIRootController.Instance.GetLeftBottomPosition().x) * 100);
            // A line past the edge gives a negative width, which is clamped to 0.
            if (w < 0)
            {
                w = 0;
            }
            else
            {
                w = w + 2;
            }
            // Only the width changes; the current height is kept.
            horizontalLeftLine.SetDimensions(w, horizontalLeftLine.height);
        }

        private void UpdateHorizontalRightLine()
        {
            int w = (int)((UIRootController.Instance.GetRightTopPosition().x - horizontalRightLine.transform.position.x) * 100);
            if(w < 0)
            {
                w = 0;
            }
            else
            {
                w = w + 2;
            }
            
            horizontalRightLine.SetDimensions(w, horizontalRightLine.height);
        }

        private void UpdateVerticalUpLine()
        {
            // With the top edge at 3.0 and the line at 2.2, the result is 80, then 82.
            int h = (int)((UIRootController.Instance.GetRightTopPosition().y - verticalUpLine.transform.position.y) * 100);
            if (h<0)
            {
                h = 0;
            }
            else
            {
                h = h + 2;
            }
            // Only the height changes; the current width is kept.
            verticalUpLine.SetDimensions(verticalUpLine.width, h);
        }

        private void UpdateVerticalDownLine()
        {
            int h = (int)((verticalDownLine.transform.position.y - UIRootController.Instance.GetLeftBottomPosition().y) * 100);
            if (h < 0)
            {
                h = 0;
            }
            else
            {
                h = h + 2;
            }
            verticalDownLine.SetDimensions(verticalDownLine.width, h);
        }
    }
}
