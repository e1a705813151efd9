/*
 * On Awake, brings the stored daily bonus progress up to date. If today's reward has not been
 * taken, it dispatches onShouldShowPanel so that listeners can open the panel.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlayerData;

namespace MainMenu
{
    public class DailyBonusInvoker : MonoBehaviour
    {
        [SerializeField]
        OrderedEventDispatcher onShouldShowPanel;

        public void Awake()
        {
            CheckAndInvoke();
        }

        void CheckAndInvoke()
        {
            DailyBonusProgressData progressData = PlayerDataManager.Instance.DailyBonusProgress.Data;

            if (progressData.ShouldRefresh)
            {
                progressData.Refresh();
            }

            // This is tested after the refresh, so it reads the refreshed data.
            if (!progressData.Rewarded)
            {
                onShouldShowPanel.Dispatch();
            }
        }
    }
}
