/*
 * Loads each achievement's level from the "Achievement{id}.Level" key when made, one per
 * AchievementsDefinition entry. LevelUp changes memory only, and Save writes every level back.
 */
using System.Linq;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// The level each achievement has reached: the number of its levels claimed.
    /// </summary>
    public class AchievementProgressData : PlayerDataProgressData
    {
        public int[] AchievementsLevels { get; } = Enumerable.Range(0, AchievementsDefinition.Instance.Count)
            .Select(id => PlayerPrefs.GetInt("Achievement" + id + ".Level", 0)).ToArray();

        public void LevelUp(int id)
        {
            // An id outside 0 to Count-1 throws IndexOutOfRangeException.
            AchievementsLevels[id]++;
        }

        public override void Save()
        {
            for (int id = 0; id < AchievementsLevels.Length; id++)
            {
                PlayerPrefs.SetInt("Achievement" + id + ".Level", AchievementsLevels[id]);
            }
        }
    }
}
