// Stand-in for the platform's analytics and games services (achievements and leaderboard screens):
// each call is printed as one line.
using System;

namespace Platform
{
    public static class Analytics
    {
        public static void LogEvent(string category, string action, string label)
        {
            Console.WriteLine("analytics event: " + category + "/" + action + "/" + label);
        }

        public static void LogView(string viewName)
        {
            Console.WriteLine("analytics view: " + viewName);
        }
    }

    public static class GamesService
    {
        public static void ShowAchievements()
        {
            Console.WriteLine("games service: achievements");
        }

        public static void ShowLeaderboard()
        {
            Console.WriteLine("games service: leaderboard");
        }
    }
}
