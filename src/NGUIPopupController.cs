using UnityEngine;

/// <summary>
/// A popup that shows on Open and hides on Close; isOpen follows both.
/// </summary>
public class NGUIPopupController : MonoBehaviour
{
    public bool isOpen;

    public virtual void Open()
    {
        isOpen = true;
        BasicOpen();
    }

    public virtual void Close()
    {
        isOpen = false;
        gameObject.SetActive(false);
    }

    public virtual void OnClick()
    {
    }

    public void Toggle()
    {
        if (isOpen)
        {
            Close();
        }
        else
        {
            Open();
        }
    }

    public void BasicOpen()
    {
        gameObject.SetActive(true);
    }
}
