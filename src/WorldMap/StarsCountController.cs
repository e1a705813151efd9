/*
 * Shows usable stars over total stars on the UILabel of the same GameObject. It refreshes on Start
 * and whenever the static OnStarsSpentChanged event fires, and OnDestroy unsubscribes from that
 * static event.
 */
using UnityEngine;
using Middle;


namespace WorldMap
{
    public class StarsCountController : MonoBehaviour
    {
        void Start()
        {
            GlobalUpgradeProgressData.OnStarsSpentChanged += GlobalUpgradeProgressData_OnStarsSpentChanged;
            Refresh();
        }

        public void OnDestroy()
        {
            GlobalUpgradeProgressData.OnStarsSpentChanged -= GlobalUpgradeProgressData_OnStarsSpentChanged;
        }

        private void GlobalUpgradeProgressData_OnStarsSpentChanged()
        {
            Refresh();
        }

        public void Refresh()
        {
            UILabel countText = GetComponent<UILabel>();
            int totalStarCount = MiddleDelivery.Instance.GetStarCount();
            // 30 total and 12 spent shows "18/30"; a negative spent value, as the world-map test
            // override sets, makes usable larger than total.
            int usableStarCount = totalStarCount - UserDataScriptableObject.Instance.GlobalUpgradeProgress.Data.StarsSpent;
            countText.text = string.Format("{0}/{1}", usableStarCount, totalStarCount);
        }
    }
}
