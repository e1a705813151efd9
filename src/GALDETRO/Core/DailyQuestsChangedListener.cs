/*
 * Relays the daily quest service's QuestsChanged event to an inspector-configured
 * OrderedEventDispatcher. It subscribes in Awake and unsubscribes in OnDestroy, so the handler
 * does not stay attached to the service after this component is destroyed.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core
{
    public class DailyQuestsChangedListener : MonoBehaviour
    {
        [SerializeField]
        private OrderedEventDispatcher onDailyQuestsChanged = new OrderedEventDispatcher();

        public void Awake()
        {
            ApplicationEntry.Instance.Service.DailyQuest.QuestsChanged += DailyQuest_QuestsChanged;
        }

        private void OnDestroy()
        {
            ApplicationEntry.Instance.Service.DailyQuest.QuestsChanged -= DailyQuest_QuestsChanged;
        }

        private void DailyQuest_QuestsChanged()
        {
            onDailyQuestsChanged.Dispatch();
        }
    }
}
