/*
 * One shared record of the current battle: pause, victory, level and map id, plus an event that
 * AddTower raises for each tower built.
 */
using System;

namespace Gameplay
{
    /// <summary>
    /// The state of the battle being played.
    /// </summary>
    public class GameData
    {
        public static GameData Instance { get; } = new GameData();

        public bool IsPause;
        public bool IsVictory;
        public BattleLevel BattleLevel;
        public int MapID;

        public event Action<TowerModel> OnTowerAdded;

        /// <summary>
        /// Keeps no list of towers; with no listener the call does nothing.
        /// </summary>
        public void AddTower(TowerModel tower)
        {
            if (OnTowerAdded != null)
            {
                OnTowerAdded(tower);
            }
        }
    }
}
