namespace GALDETRO.Core
{
    /// <summary>
    /// One achievement: a target and a reward for each of its levels.
    /// </summary>
    public class AchievementPrototype
    {
        public string Name;
        public string Description;

        /// <summary>
        /// When set, all levels count the same progress; otherwise each level counts from when it is reached.
        /// </summary>
        public bool TrackAllLevelsSimultaneously;

        public int[] Targets;
        public int[] Rewards;
    }
}
