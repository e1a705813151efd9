using System;
using System.Collections;
using UnityEngine;

namespace MyCustom
{
    public class CustomMonoBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Calls the action after the given seconds, while this object stays active.
        /// </summary>
        public void CustomInvoke(Action action, float seconds)
        {
            StartCoroutine(InvokeAfter(action, seconds));
        }

        IEnumerator InvokeAfter(Action action, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }
    }
}
