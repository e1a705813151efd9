using Platform;

/// <summary>
/// Hands analytics events and views to the platform's analytics, and opens the games service's
/// achievements and leaderboard screens.
/// </summary>
public class PlatformEvent
{
    public string analyticCataloryName;
    public string analyticActionName;
    public string analyticLabelName;
    public string analyticViewname;

    public void analyticEvent()
    {
        Analytics.LogEvent(analyticCataloryName, analyticActionName, analyticLabelName);
    }

    public void analyticView()
    {
        Analytics.LogView(analyticViewname);
    }

    public void openAchievement()
    {
        GamesService.ShowAchievements();
    }

    public void openLeaderboard()
    {
        GamesService.ShowLeaderboard();
    }
}
