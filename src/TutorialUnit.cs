using UnityEngine;

/// <summary>
/// One tutorial. It shows at start while ShouldShowTutorial says so, with its targets highlighted, and hides
/// otherwise. Its button passes it: saved, targets restored, hidden.
/// </summary>
public abstract class TutorialUnit : MonoBehaviour
{
    [SerializeField]
    TutorialNGUI[] highlightTargets;

    protected abstract void SaveTutorialPassed();

    protected abstract bool ShouldShowTutorial();

    void Start()
    {
        if (!ShouldShowTutorial())
        {
            gameObject.SetActive(false);
            return;
        }

        foreach (TutorialNGUI target in highlightTargets)
        {
            target.SetHightlight();
        }
    }

    public void PassTutorial()
    {
        SaveTutorialPassed();

        foreach (TutorialNGUI target in highlightTargets)
        {
            target.SetNormal();
        }

        gameObject.SetActive(false);
    }
}
