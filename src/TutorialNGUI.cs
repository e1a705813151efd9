/*
 * Highlights this widget by moving it under tutorialParent and showing a bubble, then later
 * restores its old parent and sibling index. SetHightlight must run before SetNormal, because
 * SetNormal puts back what SetHightlight recorded; calling SetHightlight twice overwrites the
 * saved parent.
 */
using UnityEngine;

public class TutorialNGUI : MonoBehaviour
{
    [SerializeField]
    GameObject tutorialBubble;
    [SerializeField]
    Transform tutorialParent;

    Transform originalParent;
    int originalSiblingIndex;

    public void SetHightlight()
    {
        originalParent = transform.parent;
        originalSiblingIndex = transform.GetSiblingIndex();

        transform.SetParent(tutorialParent);
        tutorialBubble.SetActive(true);

        // Bug fix for bad panel clipping...
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void SetNormal()
    {
        transform.SetParent(originalParent);
        transform.SetSiblingIndex(originalSiblingIndex);
        tutorialBubble.SetActive(false);

        // Bug fix for bad panel clipping...
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
