/*
 * Shows a list of quests by reusing a pool of QuestView rows. The template row already in the
 * scene becomes the first pool entry, and further rows are cloned beside it as needed. Rows beyond
 * the current quest count are hidden rather than destroyed, so the pool only grows. Each row's
 * claim event is forwarded through this component's PlayerClaimReward with the quest and its row
 * index, and onViewedQuestsList fires after every list update.
 */
using System;
using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    public class QuestListView : MonoBehaviour
    {
        [SerializeField]
        private QuestView originalQuestView;

        [Space]
        [SerializeField]
        private OrderedEventDispatcher onViewedQuestsList = new OrderedEventDispatcher();

        /// <summary>
        /// Index in this list equals the row index passed to SetContent.
        /// </summary>
        private List<QuestView> questViews = new List<QuestView>();

        public event PlayerClaimRewardHandler PlayerClaimReward;

        public void ViewQuestsList(IQuest[] quests)
        {
            for (int i = 0; i < quests.Length; i++)
            {
                if (i < questViews.Count)
                {
                    questViews[i].SetContent(quests[i], i);
                    questViews[i].gameObject.SetActive(true);
                }
                else
                {
                    QuestView newQuestView = AddNewQuestView();
                    newQuestView.SetContent(quests[i], i);
                    newQuestView.gameObject.SetActive(true);
                }
            }

            // With 5 pooled rows and 3 quests, rows 3 and 4 are hidden.
            for (int i = quests.Length; i < questViews.Count; i++)
            {
                questViews[i].gameObject.SetActive(false);
            }

            onViewedQuestsList.Dispatch();
        }

        private QuestView AddNewQuestView()
        {
            // The first call adopts the template itself instead of cloning it, so the template
            // becomes row 0.
            if (questViews.Count == 0)
            {
                questViews.Add(originalQuestView);
                originalQuestView.PlayerClaimReward += QuestView_PlayerClaimReward;
                return originalQuestView;
            }
            else
            {
                QuestView clone = Instantiate<QuestView>(originalQuestView);
                // Passing false keeps the clone's local layout under the template's parent, and
                // SetAsLastSibling places it at the end of the sibling order.
                clone.transform.SetParent(originalQuestView.transform.parent, false);
                clone.transform.SetAsLastSibling();
                clone.PlayerClaimReward += QuestView_PlayerClaimReward;
                questViews.Add(clone);
                return clone;
            }
        }

        private void QuestView_PlayerClaimReward(IQuest quest, int idInListView)
        {
            // Forwards only when something has subscribed.
            if (PlayerClaimReward != null)
            {
                PlayerClaimReward(quest, idInListView);
            }
        }
    }
}
