using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// Forwards daily-quest changes to the dispatcher set up in the inspector.
    /// </summary>
    public class DailyQuestsChangedListener : MonoBehaviour
    {
        [SerializeField]
        private OrderedEventDispatcher onDailyQuestsChanged = new OrderedEventDispatcher();

        public void Awake()
        {
            // Subscribed with no matching unsubscribe, so the service keeps a reference to this
            // object.
            ApplicationEntry.Instance.Service.DailyQuest.QuestsChanged += DailyQuest_QuestsChanged;
        }

        private void DailyQuest_QuestsChanged()
        {
            onDailyQuestsChanged.Dispatch();
        }
    }
}
