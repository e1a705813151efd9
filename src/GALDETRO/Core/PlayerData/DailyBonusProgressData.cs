using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Where the player is in the daily bonus: the bonus day reached, whether it is claimed, and on which
    /// calendar day.
    /// </summary>
    public class DailyBonusProgressData : PlayerDataProgressData
    {
        int calendarDay = PlayerPrefs.GetInt("DailyBonus.CalendarDay", 0);

        public int LastDayNumber { get; private set; } = PlayerPrefs.GetInt("DailyBonus.LastDayNumber", 0);

        public bool Rewarded { get; set; } = PlayerPrefs.GetInt("DailyBonus.Rewarded", 0) == 1;

        public bool ShouldDoubleValue { get; } = PlayerPrefs.GetInt("DailyBonus.Double", 0) == 1;

        public int NumberOfDays
        {
            get { return DailyBonusDefinition.Instance.NumberOfDays; }
        }

        public bool ShouldRefresh
        {
            get { return calendarDay != Today; }
        }

        /// <summary>
        /// A new calendar day: the next bonus day if yesterday's was claimed, else day 0; day 0 again after the
        /// last day. Today's bonus is not claimed yet.
        /// </summary>
        public void Refresh()
        {
            bool claimedYesterday = Rewarded && calendarDay == Today - 1;
            LastDayNumber = claimedYesterday && LastDayNumber + 1 < NumberOfDays ? LastDayNumber + 1 : 0;
            Rewarded = false;
            calendarDay = Today;
            Save();
        }

        public override void Save()
        {
            PlayerPrefs.SetInt("DailyBonus.CalendarDay", calendarDay);
            PlayerPrefs.SetInt("DailyBonus.LastDayNumber", LastDayNumber);
            PlayerPrefs.SetInt("DailyBonus.Rewarded", Rewarded ? 1 : 0);
        }
    }
}
