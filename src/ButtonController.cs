using UnityEngine;

/// <summary>
/// Base of the world-map buttons: a click plays the click sound.
/// </summary>
public class ButtonController : MonoBehaviour
{
    public virtual void OnClick()
    {
        SingletonMonoBehaviour<Middle.UISoundManager>.Instance.PlayClick();
    }
}
