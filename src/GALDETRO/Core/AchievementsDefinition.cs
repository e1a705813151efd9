using System;
using System.Linq;

namespace GALDETRO.Core
{
    /// <summary>
    /// The achievements table, and the quest of each achievement level.
    /// </summary>
    public class AchievementsDefinition
    {
        public static AchievementsDefinition Instance { get; } = new AchievementsDefinition();

        readonly AchievementPrototype[] prototypes =
        {
            new AchievementPrototype { Name = "Slayer", Description = "Defeat enemies", TrackAllLevelsSimultaneously = true,
                Targets = new[] { 100, 1000, 10000 }, Rewards = new[] { 10, 30, 100 } },
            new AchievementPrototype { Name = "Conqueror", Description = "Win battles", TrackAllLevelsSimultaneously = true,
                Targets = new[] { 5, 20, 50 }, Rewards = new[] { 10, 30, 100 } },
            new AchievementPrototype { Name = "Architect", Description = "Build towers in one battle", TrackAllLevelsSimultaneously = false,
                Targets = new[] { 10, 20 }, Rewards = new[] { 20, 50 } },
        };

        public int Count
        {
            get { return prototypes.Length; }
        }

        public int TotalQuestsCount
        {
            get { return prototypes.Sum(p => p.Targets.Length); }
        }

        public int CompletedQuestsCount
        {
            get { return Enumerable.Range(0, Count).Sum(id => Enumerable.Range(0, prototypes[id].Targets.Length).Count(level => GetQuest(id, level).Completed)); }
        }

        public AchievementPrototype GetAchievementPrototype(int id)
        {
            return prototypes[id];
        }

        /// <summary>
        /// The quest of that level, the level held within the achievement's levels.
        /// </summary>
        public IQuest GetQuestWithClampedLevel(int id, int level)
        {
            return GetQuest(id, Math.Max(0, Math.Min(level, prototypes[id].Targets.Length - 1)));
        }

        IQuest GetQuest(int id, int level)
        {
            AchievementPrototype prototype = prototypes[id];
            string key = "Achievement" + id;
            string progressKey = prototype.TrackAllLevelsSimultaneously ? key : key + "." + level;
            return new Quest(key + "." + level, progressKey + ".Progress", prototype.Name + " " + (level + 1),
                prototype.Description, prototype.Targets[level], prototype.Rewards[level], null);
        }
    }
}
