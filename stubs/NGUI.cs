// Stand-in for NGUI, a Unity asset-store package that no registry serves: the widgets, grid, panel and
// spring that the game's scripts call. Not NGUI's code. Atlases are blank: sprite names and sizes only.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISpriteData
{
    public string name;
    public int width;
    public int height;
}

public class UIAtlas
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>
    /// The data of the sprite of this name in the atlas, or null.
    /// </summary>
    public UISpriteData GetAtlasSprite()
    {
        return atlas.spriteList.Find(s => s.name == spriteName);
    }
}

/// <summary>
/// Lays its active children out in a row, cellWidth apart.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200;

    public void Reposition()
    {
        int index = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(cellWidth * index++, 0, 0);
            }
        }
    }
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

/// <summary>
/// While enabled, moves its object toward target each frame, and turns itself off on arrival.
/// </summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10;

    void Update()
    {
        Vector3 step = target - transform.localPosition;
        float share = Mathf.Clamp(strength * Player.FrameMs / 1000f, 0, 1);
        transform.localPosition += new Vector3(step.x * share, step.y * share, step.z * share);
        if (System.Math.Abs(step.x) + System.Math.Abs(step.y) + System.Math.Abs(step.z) < 0.01f)
        {
            transform.localPosition = target;
            enabled = false;
        }
    }
}

/// <summary>
/// A click calls the listeners set in the inspector.
/// </summary>
public class UIButton : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();

    void OnClick()
    {
        onClick.Invoke();
    }
}

public class UIScrollView : MonoBehaviour
{
}

public class UICenterOnChild : MonoBehaviour
{
}
