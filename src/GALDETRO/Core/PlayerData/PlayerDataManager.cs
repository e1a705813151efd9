/*
 * Holds one PlayerDataProgress each for achievements, daily quests and the daily bonus. Each reads
 * its PlayerPrefs data when made, and its SaveData writes it back.
 */
namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// The player's saved progress, loaded on first use.
    /// </summary>
    public class PlayerDataManager
    {
        /// <summary>
        /// Made by the static initializer, so all three parts load on first access to the type.
        /// </summary>
        public static PlayerDataManager Instance { get; } = new PlayerDataManager();

        public PlayerDataProgress<AchievementProgressData> AchievementProgress { get; } = new PlayerDataProgress<AchievementProgressData>();

        public PlayerDataProgress<DailyQuestProgressData> DailyQuestProgress { get; } = new PlayerDataProgress<DailyQuestProgressData>();

        public PlayerDataProgress<DailyBonusProgressData> DailyBonusProgress { get; } = new PlayerDataProgress<DailyBonusProgressData>();
    }
}
