/*
 * Fills the shared quest panel with the daily quest service's current quests and counts. Claiming
 * a daily quest only marks it rewarded, credits diamonds and refreshes the panel; there is no
 * level-up or updater registration step.
 */
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu.HelperComponent
{
    public class DailyQuestsViewPanel : QuestsViewPanelController
    {
        protected override IQuest[] GetQuests()
        {
            return ApplicationEntry.Instance.Service.DailyQuest.CurrentQuests;
        }

        protected override void QuestListView_PlayerClaimReward(IQuest quest, int idInListView)
        {
            ClaimReward(quest);
            Refresh();
        }

        protected override int CompletedQuestsCount
        {
            get { return ApplicationEntry.Instance.Service.DailyQuest.CurrentCompletedQuestsCount; }
        }

        protected override int TotalQuestsCount
        {
            get { return ApplicationEntry.Instance.Service.DailyQuest.CurrentTotalQuestsCount; }
        }
    }
}
