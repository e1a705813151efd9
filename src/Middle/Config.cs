using System;
using UnityEngine;

namespace Middle
{
    /// <summary>
    /// The player's settings and counters. Gems, rating and games counts are saved; the rest lasts while the
    /// game runs.
    /// </summary>
    public class Config
    {
        public static Config Instance { get; } = new Config();

        public event Action OnDiamondsChanged;

        /// <summary>
        /// The map selected on the world map; -1 while none is.
        /// </summary>
        public int currentMapLevelSelected = -1;

        public int NumberTowerCanBuy;

        public bool IsReadedSlotData;

        public int NumberDiamond
        {
            get { return PlayerPrefs.GetInt("NumberDiamond", 0); }
            set
            {
                PlayerPrefs.SetInt("NumberDiamond", value);
                if (OnDiamondsChanged != null)
                {
                    OnDiamondsChanged();
                }
            }
        }

        public bool Rate
        {
            get { return PlayerPrefs.GetInt("Rate", 0) == 1; }
            set { PlayerPrefs.SetInt("Rate", value ? 1 : 0); }
        }

        /// <summary>
        /// The games count at which the rate popup is shown.
        /// </summary>
        public int NextRatePopupGamesCount
        {
            get { return PlayerPrefs.GetInt("NextRatePopupGamesCount", 3); }
            set { PlayerPrefs.SetInt("NextRatePopupGamesCount", value); }
        }

        /// <summary>
        /// Games played, counted by the gameplay scene.
        /// </summary>
        public int GamesCount
        {
            get { return PlayerPrefs.GetInt("GamesCount", 0); }
        }
    }
}
