using System;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Saved data that loads itself from PlayerPrefs when made.
    /// </summary>
    public abstract class PlayerDataProgressData
    {
        /// <summary>
        /// Today's calendar day, as days since 1 January of year 1.
        /// </summary>
        public static int Today
        {
            get { return (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay); }
        }

        public abstract void Save();
    }
}
