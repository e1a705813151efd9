/*
 * A component whose Start and Update bodies are both empty.
 */
using UnityEngine;
using GALDETRO.Core.PlayerData;

namespace MainMenu
{
    public class DailyBonusButton : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }
    }
}
