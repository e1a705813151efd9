namespace GALDETRO.Core
{
    /// <summary>
    /// The gems given on each day of the daily bonus.
    /// </summary>
    public class DailyBonusDefinition
    {
        public static DailyBonusDefinition Instance { get; } = new DailyBonusDefinition();

        readonly int[] rewards = { 10, 20, 30, 40, 50, 75, 100 };

        public int NumberOfDays
        {
            get { return rewards.Length; }
        }

        public int GetRewardForDay(int day)
        {
            return rewards[day];
        }
    }
}
