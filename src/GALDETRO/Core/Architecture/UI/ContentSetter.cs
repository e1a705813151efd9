using UnityEngine;

namespace GALDETRO.Core.Architecture.UI
{
    /// <summary>
    /// Sets its content each time it is enabled, and on Refresh.
    /// </summary>
    public abstract class ContentSetter : MonoBehaviour
    {
        protected abstract void SetContent();

        public void Refresh()
        {
            SetContent();
        }

        void OnEnable()
        {
            SetContent();
        }
    }
}
