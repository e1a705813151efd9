/*
 * Shows a notification object when at least one achievement or daily quest is completed but not
 * yet rewarded. SetContent adds up the two counts, each only when its inspector flag is set, and
 * activates the object when the sum is above 0. With both flags off, the sum stays 0 and the
 * notification is hidden.
 */
using GALDETRO.Core.Architecture.UI;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    public class UnclaimedQuestsNotification : ContentSetter
    {
        [Header("UnclaimedQuestsNotification")]
        [SerializeField]
        private GameObject notificationGameObject;

        [SerializeField]
        private bool achievementsCount = true;

        [SerializeField]
        private bool dailyQuestsCount = true;

        protected override void SetContent()
        {
            int count = 0;

            if (achievementsCount)
            {
                count += GetNumberOfUnclaimedAchievements();
            }

            if (dailyQuestsCount)
            {
                // Counts only daily quests that are completed and not yet rewarded.
                count += GetNumberOfDailyQuests();
            }

            notificationGameObject.SetActive(count > 0);
        }

        private int GetNumberOfUnclaimedAchievements()
        {
            int count = 0;
            int[] achievementsLevel = PlayerDataManager.Instance.AchievementProgress.Data.AchievementsLevels;

            for (int i = 0; i < achievementsLevel.Length; i++)
            {
                // Each achievement is checked at its clamped saved level, the same way the
                // achievements panel builds its rows, so the badge matches the claimable buttons
                // there.
                IQuest achievement = AchievementsDefinition.Instance.GetQuestWithClampedLevel(i, achievementsLevel[i]);

                if (achievement.Completed && !achievement.RewardedFlag)
                {
                    count++;
                }
            }

            return count;
        }

        private int GetNumberOfDailyQuests()
        {
            int count = 0;

            foreach (IQuest dailyQuest in ApplicationEntry.Instance.Service.DailyQuest.CurrentQuests)
            {
                // A quest that is completed and already rewarded does not count.
                if (dailyQuest.Completed && !dailyQuest.RewardedFlag)
                {
                    count++;
                }
            }

            return count;
        }
    }
}
