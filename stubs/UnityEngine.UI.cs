// Stand-in for Unity's UI controls (UnityEngine.UI): the values that the tester panel and the gem counter
// read and write. Not Unity's code.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
    }

    public class InputField : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Toggle : MonoBehaviour
    {
        public UnityEvent onValueChanged = new UnityEvent();

        bool isOnValue;

        /// <summary>
        /// Setting a new value raises onValueChanged, as in Unity.
        /// </summary>
        public bool isOn
        {
            get { return isOnValue; }
            set
            {
                if (isOnValue != value)
                {
                    isOnValue = value;
                    onValueChanged.Invoke();
                }
            }
        }
    }
}
