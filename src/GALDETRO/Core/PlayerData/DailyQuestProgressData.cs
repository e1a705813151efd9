using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    public class DailyQuestProgressData : PlayerDataProgressData
    {
        /// <summary>
        /// The calendar day that today's daily quests were made for.
        /// </summary>
        public int LastDayNumber = PlayerPrefs.GetInt("DailyQuest.LastDayNumber", 0);

        public override void Save()
        {
            PlayerPrefs.SetInt("DailyQuest.LastDayNumber", LastDayNumber);
        }
    }
}
