/*
 * Displays the daily bonus calendar and grants today's diamonds. Awake clones the scene's first
 * card until there is one per configured day, then lays the cards out in the grid. Each enable
 * refreshes the progress data, shows or hides the claim and double buttons, and restyles every
 * card as past, present or future relative to LastDayNumber. GetTodayReward marks the day
 * rewarded, adds the reward to the diamond count (doubled when ShouldDoubleValue is set) and saves
 * progress. progressData is cached once in Awake and read by every method after it.
 */
using UnityEngine;
using GALDETRO.Core.PlayerData;
using System.Collections.Generic;
using System;
using GALDETRO.Core;

namespace MainMenu
{
    public class DailyBonusPanel : MonoBehaviour
    {
        [SerializeField]
        DailyBonusCard dayZeroCard;
        [SerializeField]
        UIGrid cardsGrid;

        [SerializeField]
        string pastDayCardBorderSpriteName;
        [SerializeField]
        string currentDayCardBorderSpriteName;
        [SerializeField]
        string futureDayCardBorderSpriteName;

        [SerializeField]
        string dayTextFormat = "DAY {0}";
        [SerializeField]
        string valueTextFormat = "x{0}";

        [SerializeField]
        List<string> activeValueSpritesName = new List<string>();
        [SerializeField]
        List<string> inactiveValueSpritesName = new List<string>();


        [Header("Position correction")]
        [SerializeField]
        UIPanel correctPanel;
        [SerializeField]
        float correctPositionX = -828;
        [SerializeField]
        float correctPositionDay;

        [Space()]
        [SerializeField]
        GameObject getItButton;
        [SerializeField]
        GameObject doubleRewardButton;

        /// <summary>
        /// Index i holds the card for day i, with the scene's template card at index 0.
        /// </summary>
        List<DailyBonusCard> cards = new List<DailyBonusCard>();
        /// <summary>
        /// Set in Awake, which Unity runs before OnEnable, so it is ready for the first
        /// UpdatePanelContent.
        /// </summary>
        DailyBonusProgressData progressData;

        public void Awake()
        {
            progressData = PlayerDataManager.Instance.DailyBonusProgress.Data;
            CreateCardsList();
        }

        public void OnEnable()
        {
            // Runs on each enable, so reopening the panel after a claim or a day change redraws
            // it.
            UpdatePanelContent();
        }

        public void SetGameObjectActive()
        {
            gameObject.SetActive(true);
        }

        public void SetGameObjectInactive()
        {
            gameObject.SetActive(false);
        }

        public void GetTodayReward()
        {
            // GetTodayRewardAmount reads only LastDayNumber and ShouldDoubleValue, so setting
            // Rewarded first does not change the amount. Nothing here redraws the panel;
            // UpdatePanelContent must run for the cards and buttons to show the claim.
            progressData.Rewarded = true;
            Middle.Config.Instance.NumberDiamond += GetTodayRewardAmount();
            PlayerDataManager.Instance.DailyBonusProgress.SaveData();
        }

        public void UpdatePanelContent()
        {
            // Refreshing first means the buttons and cards below read the refreshed data.
            RefreshProgressData();

            getItButton.SetActive(!progressData.Rewarded);
            // The double button is shown only while doubling is not already on.
            doubleRewardButton.SetActive(!progressData.ShouldDoubleValue);

            UpdateCardsContent();
        }

        void RefreshProgressData()
        {
            if (progressData.ShouldRefresh)
            {
                progressData.Refresh();
            }
        }

        int GetTodayRewardAmount()
        {
            // Example: a day reward of 5 with ShouldDoubleValue set gives 10 diamonds; without it,
            // 5.
            return DailyBonusDefinition.Instance.GetRewardForDay(progressData.LastDayNumber)
                * (progressData.ShouldDoubleValue ? 2 : 1);
        }

        void CreateCardsList()
        {
            int numberOfDays = PlayerDataManager.Instance.DailyBonusProgress.Data.NumberOfDays;

            cards.Add(dayZeroCard);

            // With 7 days the loop makes 6 clones, for 7 cards in total; with 0 or 1 day only the
            // template card is used.
            for (int i = 0; i < numberOfDays - 1; i += 1)
            {
                // Clones are placed under the template's parent, beside it, before the grid is
                // repositioned.
                DailyBonusCard addedCard = Instantiate(dayZeroCard, dayZeroCard.transform.parent);
                cards.Add(addedCard);
            }

            cardsGrid.Reposition();
        }

        void UpdateCardsContent()
        {
            int lastDayNumber = progressData.LastDayNumber;
            bool rewarded = progressData.Rewarded;

            for (int i = 0; i < cards.Count; i += 1)
            {
                // Example with LastDayNumber 2: days 0 and 1 are Past, day 2 is Present (or Past
                // once claimed), and days 3 onward are Future.
                if (i == lastDayNumber)
                {
                    SetContentForCard(cards[i], i, rewarded ? CardType.Past : CardType.Present);
                }
                else
                {
                    SetContentForCard(cards[i], i, i < lastDayNumber ? CardType.Past : CardType.Future);
                }
            }

            CorrectViewPosition();
        }

        void SetContentForCard(DailyBonusCard card, int day, CardType cardType)
        {
            // Every card shows the doubled amount when ShouldDoubleValue is set, not only today's
            // card.
            int rewardValue = DailyBonusDefinition.Instance.GetRewardForDay(day)
                * (progressData.ShouldDoubleValue ? 2 : 1);

            string borderSpriteName = GetBorderSpriteName(cardType);
            // Titles are one-based, so day 0 reads "DAY 1" with the default format.
            string titleText = string.Format(dayTextFormat, (day + 1));
            string valueSpriteName = GetValueSpriteName(day, cardType);
            string valueText = string.Format(valueTextFormat, rewardValue);
            bool rewarded;

            // The rewarded marker follows the same split as the card type: past days are marked,
            // today only once claimed, and future days never.
            if (day == progressData.LastDayNumber)
            {
                rewarded = progressData.Rewarded;
            }
            else
            {
                rewarded = day < progressData.LastDayNumber;
            }

            card.SetContent(borderSpriteName,
                titleText,
                valueSpriteName,
                valueText,
                rewarded);
        }

        string GetBorderSpriteName(CardType cardType)
        {
            switch (cardType)
            {
                case CardType.Past:
                    return pastDayCardBorderSpriteName;
                case CardType.Present:
                    return currentDayCardBorderSpriteName;
                case CardType.Future:
                    return futureDayCardBorderSpriteName;
                default:
                    // Unreachable for the three defined CardType values.
                    throw new System.Exception();
            }
        }

        string GetValueSpriteName(int day, CardType cardType)
        {
            switch (cardType)
            {
                case CardType.Past:
                    // Both sprite lists are indexed by day, so each needs at least as many entries
                    // as there are cards; otherwise this throws ArgumentOutOfRangeException.
                    return activeValueSpritesName[day];
                case CardType.Present:
                    return activeValueSpritesName[day];
                case CardType.Future:
                    return inactiveValueSpritesName[day];
                default:
                    throw new System.Exception();
            }
        }

        void CorrectViewPosition()
        {
            // Compares the int day against a float threshold. Once the current day reaches it, the
            // clipping panel is moved so the later cards are in view.
            if (progressData.LastDayNumber >= correctPositionDay)
            {
                Vector3 currentPosition = correctPanel.transform.localPosition;
                currentPosition.x = correctPositionX;
                correctPanel.transform.localPosition = currentPosition;

                currentPosition = correctPanel.clipOffset;
                // The clip offset x is set to the negated panel x, so with the default -828 it
                // becomes 828.
                currentPosition.x = -correctPanel.transform.localPosition.x;
                correctPanel.clipOffset = currentPosition;
            }
        }

        /// <summary>
        /// Selects both the border sprite and the value sprite list for a card.
        /// </summary>
        enum CardType
        {
            Past,
            Present,
            Future
        }
    }
}
