using UnityEngine;

namespace Middle
{
    /// <summary>
    /// Plays the menu music from the AudioSource beside it.
    /// </summary>
    public class MenuBackgroundMusic : SingletonMonoBehaviour<MenuBackgroundMusic>
    {
        public void Play()
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
