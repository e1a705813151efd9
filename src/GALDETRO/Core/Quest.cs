using System;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// A quest made from a table row. Its progress is read from saved data and its rewarded flag is saved
    /// under its key.
    /// </summary>
    public class Quest : IQuest
    {
        readonly string key;
        readonly string description;
        readonly int target;
        readonly int progress;
        readonly Action saved;

        /// <param name="progressKey">where the progress toward the target is saved</param>
        /// <param name="saved">called after SaveData, or null</param>
        public Quest(string key, string progressKey, string name, string description, int target, int reward, Action saved)
        {
            this.key = key;
            this.description = description;
            this.target = target;
            this.saved = saved;
            QuestName = name;
            Reward = reward;
            progress = PlayerPrefs.GetInt(progressKey, 0);
            RewardedFlag = PlayerPrefs.GetInt(key + ".Rewarded", 0) == 1;
        }

        public string QuestName { get; private set; }

        public int Reward { get; private set; }

        public bool Completed
        {
            get { return progress >= target; }
        }

        public bool RewardedFlag { get; set; }

        /// <summary>
        /// The description, then the progress toward the target in the given colour (NGUI markup).
        /// </summary>
        public string GetProgressDescription(string color)
        {
            return string.Format("{0} [{1}]{2}/{3}[-]", description, color.TrimStart('#'), Math.Min(progress, target), target);
        }

        public void SaveData()
        {
            PlayerPrefs.SetInt(key + ".Rewarded", RewardedFlag ? 1 : 0);
            if (saved != null)
            {
                saved();
            }
        }
    }
}
