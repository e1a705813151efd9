/*
 * Serves as the base for panels that list quests under a completed/total label. SetContent pushes
 * GetQuests into the QuestListView and formats the two counts into the label. Subclasses supply
 * the quests, the counts and the claim handling, and the subclasses here call ClaimReward and then
 * Refresh.
 */
using GALDETRO.Core.Architecture.UI;
using UnityEngine;

namespace GALDETRO.Core.MainMenu.HelperComponent
{
    public abstract class QuestsViewPanelController : ContentSetter
    {
        [SerializeField]
        private QuestListView questListView;

        [SerializeField]
        private string statisticalTextFormat = "COMPLETED {0}/{1}";

        [Space]
        [SerializeField]
        private UILabel statisticalLabel;

        public void Start()
        {
            // Routes claim clicks from every row of the list to the subclass handler.
            questListView.PlayerClaimReward += QuestListView_PlayerClaimReward;
        }

        protected void ClaimReward(IQuest quest)
        {
            // RewardedFlag is set and saved before diamonds are added, and QuestView reads this
            // flag to show the Claimed button after the next refresh.
            quest.RewardedFlag = true;
            quest.SaveData();
            Middle.Config.Instance.NumberDiamond += quest.Reward;
        }

        protected override void SetContent()
        {
            questListView.ViewQuestsList(GetQuests());
            statisticalLabel.text = string.Format(statisticalTextFormat, CompletedQuestsCount, TotalQuestsCount);
        }

        protected abstract void QuestListView_PlayerClaimReward(IQuest quest, int idInListView);

        protected abstract IQuest[] GetQuests();

        protected abstract int TotalQuestsCount { get; }

        protected abstract int CompletedQuestsCount { get; }
    }
}
