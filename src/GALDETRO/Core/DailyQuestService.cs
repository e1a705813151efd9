/*
 * Builds today's daily quests from a fixed six-row table and resets their saved state when the
 * calendar day changes. The constructor compares the saved day with PlayerDataProgressData.Today.
 * On a new day it zeroes each slot's progress and rewarded keys in PlayerPrefs and saves the new
 * day, then makes one Quest per slot. Each Quest gets OnQuestSaved as its callback, so saving any
 * of them raises QuestsChanged.
 */
using System;
using System.Linq;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// Today's quests: QuestsPerDay rows of the daily-quest table, a new set each calendar day, their progress
    /// and rewards saved per slot. QuestsChanged is raised when one of them is saved.
    /// </summary>
    public class DailyQuestService
    {
        const int QuestsPerDay = 3;

        static readonly (string name, string description, int target, int reward)[] table =
        {
            ("Builder", "Build towers", 20, 10),
            ("Hunter", "Defeat enemies", 100, 15),
            ("Victor", "Win battles", 3, 20),
            ("Upgrader", "Upgrade towers", 10, 10),
            ("Perfectionist", "Win a battle with 3 stars", 1, 25),
            ("Caster", "Use ultimate skills", 5, 15),
        };

        public event Action QuestsChanged;

        public DailyQuestService()
        {
            DailyQuestProgressData progress = PlayerDataManager.Instance.DailyQuestProgress.Data;
            // A saved day of 0 never equals Today, which counts days from year 1, so a first run
            // also resets the slots.
            if (progress.LastDayNumber != PlayerDataProgressData.Today)
            {
                for (int slot = 0; slot < QuestsPerDay; slot++)
                {
                    // Slot 0 uses "DailyQuest0.Progress" and "DailyQuest0.Rewarded", the keys
                    // Quest reads, so this reset must come before MakeQuest below.
                    PlayerPrefs.SetInt(SlotKey(slot) + ".Progress", 0);
                    PlayerPrefs.SetInt(SlotKey(slot) + ".Rewarded", 0);
                }
                progress.LastDayNumber = PlayerDataProgressData.Today;
                PlayerDataManager.Instance.DailyQuestProgress.SaveData();
            }

            CurrentQuests = Enumerable.Range(0, QuestsPerDay).Select(slot => MakeQuest(slot, progress.LastDayNumber)).ToArray();
        }

        public IQuest[] CurrentQuests { get; private set; }

        public int CurrentCompletedQuestsCount
        {
            get { return CurrentQuests.Count(quest => quest.Completed); }
        }

        public int CurrentTotalQuestsCount
        {
            get { return CurrentQuests.Length; }
        }

        static string SlotKey(int slot)
        {
            return "DailyQuest" + slot;
        }

        IQuest MakeQuest(int slot, int day)
        {
            // Rows rotate by day: day 738000 gives 2214000, divisible by 6, so slots 0-2 take rows
            // 0-2, and day 738001 gives 2214003, so slots take rows 3-5; the two sets alternate.
            var row = table[(day * QuestsPerDay + slot) % table.Length];
            return new Quest(SlotKey(slot), SlotKey(slot) + ".Progress", row.name, row.description, row.target, row.reward, OnQuestSaved);
        }

        /// <summary>
        /// Runs after a Quest writes its rewarded flag.
        /// </summary>
        void OnQuestSaved()
        {
            if (QuestsChanged != null)
            {
                QuestsChanged();
            }
        }
    }
}
