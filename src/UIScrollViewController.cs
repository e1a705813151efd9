using UnityEngine;

public class UIScrollViewController : MonoBehaviour
{
    [SerializeField]
    int xMin;
    [SerializeField]
    int xMax;

    SpringPanel springPanel;

	void Start ()
    {
        springPanel = GetComponent<SpringPanel>();
	}
	
	/// <summary>
	/// Clamps every frame, so any spring target stays within xMin..xMax. Before any spring motion
	/// starts there is no spring, and nothing to clamp.
	/// </summary>
	void Update ()
    {
        if(springPanel == null)
        {
            springPanel = GetComponent<SpringPanel>();
        }
        if(springPanel == null)
        {
            return;
        }
        springPanel.target.x = Mathf.Clamp(springPanel.target.x, xMin, xMax);
    }
}
