/*
 * Fills the shared quest panel with achievements, one quest per entry in the player's saved
 * achievement levels, each built at its clamped level. Claiming a reward credits diamonds through
 * the base class, raises that achievement's saved level and saves it. It then registers the new
 * level with the quest updater if the achievement tracks one level at a time and that level is not
 * already complete. Last, it refreshes the panel.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core.MainMenu.HelperComponent
{
    public class AchievementsViewPanel : QuestsViewPanelController
    {
        protected override IQuest[] GetQuests()
        {
            int[] achievementsLevels = PlayerDataManager.Instance.AchievementProgress.Data.AchievementsLevels;
            IQuest[] result = new IQuest[achievementsLevels.Length];

            for (int i = 0; i < achievementsLevels.Length; i++)
            {
                // The array index doubles as the achievement id, so index i is paired with level
                // achievementsLevels[i].
                result[i] = AchievementsDefinition.Instance.GetQuestWithClampedLevel(i, achievementsLevels[i]);
            }

            return result;
        }

        protected override void QuestListView_PlayerClaimReward(IQuest quest, int idInListView)
        {
            ClaimReward(quest);
            // idInListView is used as the achievement id, which holds because GetQuests builds
            // rows in achievement-id order and QuestListView passes the row index.
            PlayerDataManager.Instance.AchievementProgress.Data.LevelUp(idInListView);
            PlayerDataManager.Instance.AchievementProgress.SaveData();
            // Runs after LevelUp and SaveData so it reads the already raised level.
            RegisterAchievementToUpdater(idInListView);
            Refresh();
        }

        /// <summary>
        /// Register the Quest to the Service to start tracking
        /// </summary>
        private void RegisterAchievementToUpdater(int achievementId)
        {
            // Achievements that track all levels at once are not registered here.
            if (!AchievementsDefinition.Instance.GetAchievementPrototype(achievementId).TrackAllLevelsSimultaneously)
            {
                int level = PlayerDataManager.Instance.AchievementProgress.Data.AchievementsLevels[achievementId];
                IQuest achievement = AchievementsDefinition.Instance.GetQuestWithClampedLevel(achievementId, level);

                if (!achievement.Completed)
                {
                    ApplicationEntry.Instance.Service.QuestUpdater.Register(achievement);
                }
            }
        }

        protected override int TotalQuestsCount
        {
            get { return AchievementsDefinition.Instance.TotalQuestsCount; }
        }

        protected override int CompletedQuestsCount
        {
            get { return AchievementsDefinition.Instance.CompletedQuestsCount; }
        }
    }
}
