/*
 * Keeps a Unity UI Text showing the current diamond count. Start first writes the test config's
 * gemNumber into the count when that value is positive. It then shows the value and subscribes to
 * OnDiamondsChanged so each change is re-read and redisplayed; OnDestroy unsubscribes.
 */
using MyCustom;
using UnityEngine;
using UnityEngine.UI;

public class GemNumberControllerGui : CustomMonoBehaviour
{
    [SerializeField] Text gemText;
    private int gemValue;

    private void Start()
    {
        // A gemNumber of 0 or less leaves the stored count untouched.
        if (Singleton<TestConfig>.Instance.gemNumber > 0)
        {
            Middle.Config.Instance.NumberDiamond =
                Singleton<TestConfig>.Instance.gemNumber;
        }

        SetValue();
        Middle.Config.Instance.OnDiamondsChanged += Instance_OnDiamondsChanged;
    }

    public void OnDestroy()
    {
        Middle.Config.Instance.OnDiamondsChanged -= Instance_OnDiamondsChanged;
    }

    private void Instance_OnDiamondsChanged()
    {
        SetValue();
    }

    private void SetValue()
    {
        gemValue = Middle.Config.Instance.NumberDiamond;
        gemText.text = gemValue.ToString();
    }

    public void Reload()
    {
        SetValue();
    }
}
