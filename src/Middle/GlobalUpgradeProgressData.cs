/*
 * Keeps the stars spent on global upgrades, read from the StarsSpent key when made. Setting
 * StarsSpent writes it to PlayerPrefs at once, then raises OnStarsSpentChanged. That event is
 * static, so it is shared by every instance.
 */
using System;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace Middle
{
    /// <summary>
    /// Stars spent on global upgrades. A change is saved and raises OnStarsSpentChanged.
    /// </summary>
    public class GlobalUpgradeProgressData : PlayerDataProgressData
    {
        public static event Action OnStarsSpentChanged;

        int starsSpent = PlayerPrefs.GetInt("StarsSpent", 0);

        public int StarsSpent
        {
            get { return starsSpent; }
            set
            {
                // The field is set before Save, so the stored value and what listeners read agree.
                starsSpent = value;
                Save();
                if (OnStarsSpentChanged != null)
                {
                    OnStarsSpentChanged();
                }
            }
        }

        public override void Save()
        {
            PlayerPrefs.SetInt("StarsSpent", starsSpent);
        }
    }
}
