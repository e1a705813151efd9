/*
 * A quest's name, reward, completion and progress text, and a rewarded flag that SaveData stores.
 */
namespace GALDETRO.Core
{
    public interface IQuest
    {
        string QuestName { get; }

        int Reward { get; }

        bool Completed { get; }

        bool RewardedFlag { get; set; }

        string GetProgressDescription(string color);

        void SaveData();
    }
}
