/*
 * A singleton exposing campaign, endless and coop mode entry points, all three with empty bodies.
 */
using UnityEngine;
using Middle;
using Manager;

namespace WorldMap
{
    public class ModeManager : SingletonMonoBehaviour<ModeManager>
    {
        public void Mode_Campaign()
        {
        }

        public void Mode_Endless()
        {
        }

        public void Mode_Coop()
        {
        }
    }
}
