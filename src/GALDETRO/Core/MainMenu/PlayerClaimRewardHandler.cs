/*
 * Handler for claiming a quest's reward, given the quest and its list-view id.
 */
namespace GALDETRO.Core.MainMenu
{
    public delegate void PlayerClaimRewardHandler(IQuest quest, int idInListView);
}
