using System;
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// Calls the listeners set in the inspector, in their order.
    /// </summary>
    [Serializable]
    public class OrderedEventDispatcher
    {
        [SerializeField]
        UnityEvent listeners = new UnityEvent();

        public void Dispatch()
        {
            listeners.Invoke();
        }
    }
}
