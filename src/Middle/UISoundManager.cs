/*
 * Plays the click and back sounds through one AudioSource set in the inspector, reached through
 * the scene-wide Instance.
 */
using UnityEngine;

namespace Middle
{
    public class UISoundManager : SingletonMonoBehaviour<UISoundManager>
    {
        [SerializeField]
        AudioSource audioSource;
        [SerializeField]
        AudioClip clickClip;
        [SerializeField]
        AudioClip backClip;

        public void PlayClick()
        {
            // PlayOneShot lets quick clicks overlap without cutting off a clip already playing.
            audioSource.PlayOneShot(clickClip);
        }

        public void PlayBack()
        {
            audioSource.PlayOneShot(backClip);
        }
    }
}
