/*
 * Shows the current diamond count on an NGUI UILabel and keeps it in sync by re-reading
 * Config.NumberDiamond on every OnDiamondsChanged event. Start first applies a positive
 * test-config gemNumber as the diamond count, so the label shows that value.
 */
using UnityEngine;
using Middle;
using MyCustom;

namespace WorldMap
{
    public class GemNumberController : CustomMonoBehaviour
    {
        [SerializeField] UILabel gemText;
        int gemValue;

        void Start()
        {
            if (Singleton<TestConfig>.Instance.gemNumber > 0)
            {
                Config.Instance.NumberDiamond =
                    Singleton<TestConfig>.Instance.gemNumber;
            }

            // SetValue runs before subscribing, so the label is correct even if no change event
            // ever follows.
            SetValue();
            Config.Instance.OnDiamondsChanged += Instance_OnDiamondsChanged;
        }

        public void OnDestroy()
        {
            Config.Instance.OnDiamondsChanged -= Instance_OnDiamondsChanged;
        }

        private void Instance_OnDiamondsChanged()
        {
            SetValue();
        }

        void SetValue()
        {
            gemValue = Config.Instance.NumberDiamond;
            gemText.text = gemValue.ToString();
        }

        public void Reload()
        {
            SetValue();
        }
    }
}
