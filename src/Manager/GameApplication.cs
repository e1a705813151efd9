/*
 * Loads scenes by name through Unity's SceneManager, either directly or as a coroutine step.
 */
using System.Collections;
using UnityEngine.SceneManagement;

namespace Manager
{
    public class GameApplication
    {
        public const string MainMenuSceneName = "mainmenu";

        public static GameApplication Instance { get; } = new GameApplication();

        public void LoadScene(string sceneName)
        {
            SceneManager.LoadScene(sceneName);
        }

        /// <summary>
        /// Requests the load on the first MoveNext and ends at once, without waiting for the scene
        /// to finish loading.
        /// </summary>
        public IEnumerator IELoadScene(string sceneName)
        {
            LoadScene(sceneName);
            yield break;
        }
    }
}
