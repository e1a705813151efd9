using System.Collections.Generic;

namespace GALDETRO.Core
{
    /// <summary>
    /// Keeps the quests being tracked. Their progress comes from the battles, which are not in this code.
    /// </summary>
    public class QuestUpdater
    {
        readonly List<IQuest> trackedQuests = new List<IQuest>();

        public void Register(IQuest quest)
        {
            trackedQuests.Add(quest);
        }
    }
}
