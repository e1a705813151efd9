/*
 * A button handler that moves a scroll view sideways by direction times streng, using the view's
 * SpringPanel. It reuses an existing spring or creates one on first use.
 */
using UnityEngine;
using Middle;

namespace WorldMap
{
    public class ScrollviewNavigatorController : MonoBehaviour
    {
        [SerializeField]
        UIScrollView uIScrollView;
        [SerializeField]
        float direction;
        [SerializeField]
        float streng;
        Vector3 movement;
        SpringPanel springPanel;

	    void Start ()
        {
            movement = new Vector3();
            // Example: direction -1 and streng 300 give a step of -300 on x.
            movement.Set(direction * streng, 0, 0);
	    }

        public void Move()
        {
            SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick();
            if (springPanel == null)
            {
                springPanel = uIScrollView.GetComponent<SpringPanel>();
            }
            // No spring has started yet: one starts from where the view stands.
            if (springPanel == null)
            {
                springPanel = uIScrollView.gameObject.AddComponent<SpringPanel>();
                springPanel.target = uIScrollView.transform.localPosition;
            }
            // Adding to the current target rather than the position lets repeated clicks stack
            // while the spring is still moving.
            springPanel.target.x += movement.x;
            // Enabling the spring starts its motion toward the new target.
            springPanel.enabled = true;
        }
    }
}
