namespace GALDETRO.Core
{
    public class ApplicationService
    {
        public DailyQuestService DailyQuest { get; } = new DailyQuestService();

        public QuestUpdater QuestUpdater { get; } = new QuestUpdater();
    }
}
