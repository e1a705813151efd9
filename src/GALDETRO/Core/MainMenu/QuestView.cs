/*
 * Renders one quest row: the name, the progress description in the configured colour, the reward
 * as an x-prefixed value, and one of three buttons chosen from Completed and RewardedFlag. It
 * keeps the quest and row index from the last SetContent so that ClaimReward can raise
 * PlayerClaimReward with them.
 */
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    public class QuestView : MonoBehaviour
    {
        [SerializeField]
        private UILabel textName;

        [SerializeField]
        private UILabel textDescription;

        [SerializeField]
        private UILabel textRewardValue;

        [SerializeField]
        [Header("Button")]
        private GameObject buttonNotCompleted;

        [SerializeField]
        private GameObject buttonCompleted;

        [SerializeField]
        private GameObject buttonClaimed;

        [SerializeField]
        private string progressColor = "#00ffffff";

        public event PlayerClaimRewardHandler PlayerClaimReward;

        private IQuest currentQuest;

        private int currentIdInListView;

        public void SetContent(IQuest quest, int idInListView)
        {
            currentQuest = quest;
            currentIdInListView = idInListView;

            textName.text = quest.QuestName;
            textDescription.text = quest.GetProgressDescription(progressColor);
            // A reward of 50 is shown as "x50".
            textRewardValue.text = string.Format("x{0}", quest.Reward);

            // All three buttons are hidden first, so exactly one is active after the branch below
            // whatever state the reused row was in.
            buttonClaimed.SetActive(false);
            buttonCompleted.SetActive(false);
            buttonNotCompleted.SetActive(false);

            // Completed and not rewarded shows the claimable button, completed and rewarded shows
            // Claimed, and not completed shows NotCompleted.
            if (quest.Completed)
            {
                if (quest.RewardedFlag)
                {
                    buttonClaimed.SetActive(true);
                }
                else
                {
                    buttonCompleted.SetActive(true);
                }
            }
            else
            {
                buttonNotCompleted.SetActive(true);
            }
        }

        /// <summary>
        /// Uses the stored quest and index; before any SetContent they hold null and 0.
        /// </summary>
        public void ClaimReward()
        {
            if (PlayerClaimReward != null)
            {
                PlayerClaimReward(currentQuest, currentIdInListView);
            }
        }
    }
}
