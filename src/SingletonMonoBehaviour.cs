using UnityEngine;

/// <summary>
/// The scene's component of type T, found even while its object is inactive, and found again after a scene
/// change.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>(true);
            }
            return instance;
        }
    }
}
