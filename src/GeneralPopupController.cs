/*
 * A popup with a title label and a content label. Show fills both texts and then opens the popup,
 * and Open and Close toggle the popup's own GameObject after the base behaviour.
 */
using UnityEngine;

public class GeneralPopupController : NGUIPopupController
{
    public UILabel tittle;
    public UILabel content;

    public void Show(string tittle, string content)
    {
        this.tittle.text = tittle;
        this.content.text = content;
        Open();
    }

    public override void Open()
    {
        base.Open();
        gameObject.SetActive(true);
    }

    public override void Close()
    {
        base.Close();
        gameObject.SetActive(false);
    }
}
