/*
 * Checks the world-map scene end to end by running the host as a separate process through GameRun.
 * Each run starts from a saved-data string of key=value lines and a script of commands. The test
 * then asserts on three things: the printed output, the lines of the last show, and the saved
 * values the run leaves behind. OnMap puts the clicks that lead from the start screen through
 * Campaign ahead of the given commands, so tests built on it act on the map itself. Tests that
 * start with only "click PlayButton" check what appears before the map. GameRun fails any run
 * whose output contains "exception:".
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The world-map scene, opened from the start screen's play button and the main menu's Campaign button.
    /// </summary>
    public class WorldMapTests
    {
        /// <summary>
        /// Each call is a new process with its own temporary prefs file, so nothing saved by one
        /// run reaches the next. The two fixed clicks always run first, in this order.
        /// </summary>
        static GameRun OnMap(string prefs, params string[] commands)
        {
            return new GameRun(prefs, new[] { "click PlayButton", "click Campaign" }.Concat(commands).ToArray());
        }

        /// <summary>
        /// Counts the lines under the map's first shown line that start with Star. A map that is
        /// shown with no such children counts 0.
        /// </summary>
        static int StarsShown(GameRun run, string map)
        {
            return run.Under(map).Count(l => l.StartsWith("Star"));
        }

        [Fact]
        public void WorldMapShowsProgress()
        {
            // The asserts tie MapStatus0 and MapStatus1 to Map (1) and Map (2), so a status key's
            // index is the map number minus one; the Stars text reads "5/5" with 3 + 2 stars
            // earned.
            GameRun run = OnMap("MapStatus0=3\nMapStatus1=2\nNumberDiamond=50", "show");

            Assert.Equal(3, StarsShown(run, "Map (1)"));
            Assert.Equal(2, StarsShown(run, "Map (2)"));
            // Map (3) follows a starred map and shows its Box, while Map (4) has nothing under it
            // but its Lock.
            Assert.Contains("Box", run.Under("Map (3)"));
            Assert.Equal(new[] { "Lock" }, run.Under("Map (4)"));
            Assert.Equal(new[] { "Active" }, run.Under("Theme1").Take(1));
            Assert.Equal(new[] { "Inactive" }, run.Under("Theme2").Take(1));
            Assert.Equal("Stars \"5/5\"", run.Line("Stars"));
            // The gem counter shows the NumberDiamond value as its text.
            Assert.Equal("Gems \"50\"", run.Line("Gems"));
        }

        /// <summary>
        /// Map 1 has stars, so map 2 is open despite its negative status; map 3 is within one of the highest
        /// bought map (4); map 4's status is negative; map 7 is past the bought range; the tester's
        /// maxMapIdUnlocked opens every map below it.
        /// </summary>
        [Fact]
        public void MapLockRules()
        {
            GameRun run = OnMap("MapStatus0=1\nMapStatus2=0\nMapUnlocked4=1\nMapStatus4=0\nMapStatus6=0", "show");

            Assert.Contains("Box", run.Under("Map (2)"));
            Assert.Contains("Box", run.Under("Map (3)"));
            Assert.Equal(new[] { "Lock" }, run.Under("Map (4)"));
            Assert.Contains("Box", run.Under("Map (5)"));
            Assert.Equal(new[] { "Lock" }, run.Under("Map (7)"));

            // The value 4 leaves Map (4) open with nothing played, and the lock starts at Map (5).
            run = OnMap("TESTmaxMapIdUnlocked=4", "show");
            Assert.Contains("Box", run.Under("Map (4)"));
            Assert.Equal(new[] { "Lock" }, run.Under("Map (5)"));

            // The tester key also changes saved data: the last map, Map (16), is open, and its
            // status 5 is written under MapStatus15.
            run = OnMap("TESTunlockAllMaps=1", "show");
            Assert.Contains("Box", run.Under("Map (16)"));
            Assert.Equal(5, run.Prefs["MapStatus15"]);
        }

        [Fact]
        public void ChooseAMap()
        {
            // Only Map (1) has stars and nothing was bought, so Map (3) is locked and clicking it
            // must show the Warning.
            GameRun run = OnMap("MapStatus0=3", "click Map (3)", "show");
            Assert.NotNull(run.Line("Warning"));

            // The asserts place maps 2.5 apart from x -30: Map (2) sits at -30 + 2.5 = -27.5. Both
            // clicks play the click sound, so there must be exactly two.
            run = OnMap("MapStatus0=3", "click Map (3)", "click Map (2)", "show");
            Assert.Null(run.Line("Warning"));
            Assert.Equal("TargetMap @(-27.5, 0)", run.Line("TargetMap"));
            Assert.Equal(2, Regex.Matches(run.Output, "sound: click").Count);

            // A second click on the selected map opens its popup after a delay that lies between
            // 0.7 s and 0.75 s.
            run = OnMap("MapStatus0=3", "click Map (2)", "click Map (2)", "wait 0.7", "show");
            Assert.Null(run.Line("MapLevelPopup"));
            run = OnMap("MapStatus0=3", "click Map (2)", "click Map (2)", "wait 0.75", "show");
            // Map (2)'s popup opens with its name as the first line below it, and the target
            // marker shows a Highlight.
            Assert.Equal("MapName \"Old Mill\"", run.Under("MapLevelPopup")[0]);
            Assert.Contains("Highlight", run.Under("TargetMap"));
        }

        /// <summary>
        /// Map 6 asks for 12 stars: with fewer the click does nothing, unless the map was bought.
        /// </summary>
        [Fact]
        public void StarRequirement()
        {
            // With 3 stars in all, below the 12 that map 6 asks for, the marker must stay at -30,
            // where Map (1) sits.
            GameRun run = OnMap("MapStatus4=3\nMapStatus5=0", "click Map (6)", "show");
            Assert.Equal("TargetMap @(-30, 0)", run.Line("TargetMap"));

            // Once map 6 is bought, the same click moves the marker to its x, -30 + 5 × 2.5 =
            // -17.5.
            run = OnMap("MapStatus4=3\nMapStatus5=0\nMapUnlocked5=1", "click Map (6)", "show");
            Assert.Equal("TargetMap @(-17.5, 0)", run.Line("TargetMap"));
        }

        [Fact]
        public void EnterALevel()
        {
            // The popup's PlayButton loads gameplay. Escape there must print nothing, and the last
            // show lists only the build-tower hint, so the output has to end exactly with these
            // lines.
            GameRun run = OnMap("", "click Map (1)", "click Map (1)", "wait 0.75", "click PlayButton", "key escape", "show");

            Assert.EndsWith("load scene: gameplay\n> key escape\n> show\nBuildTowerHint\n", run.Output);
        }

        [Fact]
        public void WorldMapStart()
        {
            // GamesCount 3 brings up the rate popup. The tester star count of 7 ends up saved as
            // StarsSpent -7, and the loading screen is still up at 0.46 s.
            GameRun run = new GameRun("GamesCount=3\nTESTstarsNumber=7", "click PlayButton", "wait 0.46", "show");

            // These four lines must appear together and in this order right after the worldmap
            // load.
            Assert.Contains("load scene: worldmap\nread slot data 0\nsound: menu music\nanalytics view: MainMenu\n", run.Output);
            Assert.NotNull(run.Line("Loading"));
            Assert.NotNull(run.Line("AskRatePopup"));
            Assert.Equal(-7, run.Prefs["StarsSpent"]);

            // With no saved data, GamesCount is below the threshold of 3, so no rate popup
            // appears, and Loading is gone by 0.5 s.
            run = new GameRun("", "click PlayButton", "wait 0.5", "show");
            Assert.Null(run.Line("Loading"));
            Assert.Null(run.Line("AskRatePopup"));
        }

        [Fact]
        public void RatePopup()
        {
            GameRun run = new GameRun("GamesCount=3", "click PlayButton", "click RateButton", "show");
            Assert.Contains("open URL: market://", run.Output);
            Assert.Null(run.Line("AskRatePopup"));
            Assert.Equal(1, run.Prefs["Rate"]);

            // Later puts the next prompt off to 6 games and leaves Rate unset, so the popup can
            // return.
            run = new GameRun("GamesCount=3", "click PlayButton", "click LaterButton");
            Assert.Equal(6, run.Prefs["NextRatePopupGamesCount"]);
            Assert.False(run.Prefs.ContainsKey("Rate"));

            // No puts the prompt off to 999999 games and also sets Rate.
            run = new GameRun("GamesCount=3", "click PlayButton", "click NoButton");
            Assert.Equal(999999, run.Prefs["NextRatePopupGamesCount"]);
            Assert.Equal(1, run.Prefs["Rate"]);
        }

        [Fact]
        public void RatePopupThreshold()
        {
            // Two games are too few, a saved Rate blocks the popup, and a GamesCount equal to
            // NextRatePopupGamesCount (9 and 9) shows it, so the check includes equality.
            Assert.Null(new GameRun("GamesCount=2", "click PlayButton", "show").Line("AskRatePopup"));
            Assert.Null(new GameRun("GamesCount=3\nRate=1", "click PlayButton", "show").Line("AskRatePopup"));
            Assert.NotNull(new GameRun("GamesCount=9\nNextRatePopupGamesCount=9", "click PlayButton", "show").Line("AskRatePopup"));
        }

        [Fact]
        public void BackKey()
        {
            // Five Escape presses with shows in between, starting from the rate popup, the map and
            // the settings popup.
            GameRun run = new GameRun("GamesCount=3", "click PlayButton", "click Campaign", "click Settings",
                "key escape", "show", "key escape", "show", "key escape", "show", "key escape", "key escape");

            Assert.Equal(2, Regex.Matches(run.Output, "load scene: mainmenu").Count);
            // Splitting on the echoed show command and dropping the text before the first one
            // leaves one entry per show. shows[0] is the tree printed after the first Escape, plus
            // any output up to the next show.
            string[] shows = run.Output.Split("> show").Skip(1).ToArray();
            // The first Escape must close the rate popup and leave settings open. The second
            // closes settings but keeps the map, and the third replaces the map with the main
            // menu.
            Assert.Contains("SettingPopup", shows[0]);
            Assert.DoesNotContain("AskRatePopup", shows[0]);
            Assert.DoesNotContain("SettingPopup", shows[1]);
            Assert.Contains("MapView", shows[1]);
            Assert.Contains("MainMenu", shows[2]);
            Assert.DoesNotContain("MapView", shows[2]);
        }

        /// <summary>
        /// One popup a press: wiki, settings, the shop confirmation before its map popup, upgrade tutorial, help.
        /// </summary>
        [Fact]
        public void EscapeOrder()
        {
            // The popups are opened in this order, each by a call to its Open method. Then each
            // Escape press is followed by a show.
            string[] popups = { "WikiPopup", "SettingPopup", "ConfirmShopPopup", "MapLevelPopup", "UpgradeTutorialPopup", "HelpPopup" };
            GameRun run = OnMap("", popups.Select(p => "call " + p + " Open")
                .Concat(popups.SelectMany(p => new[] { "key escape", "show" })).ToArray());

            string[] shows = run.Output.Split("> show").Skip(1).ToArray();
            for (int i = 0; i < popups.Length; i++)
            {
                // After press i + 1, the first i + 1 popups must be gone and the rest still shown.
                // For example, at i = 2, Wiki, Setting and ConfirmShop are gone, and MapLevel,
                // UpgradeTutorial and Help remain. Contains matches a name anywhere in the show's
                // text.
                Assert.All(popups.Take(i + 1), closed => Assert.DoesNotContain(closed, shows[i]));
                Assert.All(popups.Skip(i + 1), open => Assert.Contains(open, shows[i]));
            }
        }

        [Fact]
        public void MainMenu()
        {
            // Going through Campaign leaves the map view on screen with the main menu hidden.
            GameRun run = OnMap("", "show");
            Assert.NotNull(run.Line("MapView"));
            Assert.Null(run.Line("MainMenu"));

            // With BackToWMap set, PlayButton alone leads straight to the map view.
            run = new GameRun("BackToWMap=1", "click PlayButton", "show");
            Assert.NotNull(run.Line("MapView"));
            Assert.Null(run.Line("MainMenu"));
        }

        [Fact]
        public void BackButtons()
        {
            GameRun run = new GameRun("", "click PlayButton", "click BackToStart", "show");
            // This exact run of lines requires the back sound and analytics event to come before
            // the click sound and the mainmenu load.
            Assert.Contains("> click BackToStart\nsound: back\nanalytics event: WorldMapButton/ClickButton/BackButton\nsound: click\nload scene: mainmenu", run.Output);
            Assert.NotNull(run.Line("StartScreen"));

            // BackToMenu on the map returns to the main menu and hides the map view.
            run = OnMap("", "click BackToMenu", "show");
            Assert.NotNull(run.Line("MainMenu"));
            Assert.Null(run.Line("MapView"));
        }

        [Fact]
        public void SettingsButton()
        {
            GameRun run = OnMap("", "click Settings", "show");
            Assert.NotNull(run.Line("SettingPopup"));
            Assert.Contains("analytics event: WorldMapButton/ClickButton/SettingButton", run.Output);

            // The Settings button toggles the popup: a second click closes it.
            run = OnMap("", "click Settings", "click Settings", "show");
            Assert.Null(run.Line("SettingPopup"));
        }

        [Fact]
        public void PlatformButtonsAndMissions()
        {
            GameRun run = OnMap("", "click Achievements", "click Leaderboard", "click Mission", "show");
            // Each games-service button prints one line naming its service.
            Assert.Contains("games service: achievements\n", run.Output);
            Assert.Contains("games service: leaderboard\n", run.Output);
            Assert.NotNull(run.Line("MissionPopup"));

            run = OnMap("", "click Mission", "click MissionClose", "show");
            Assert.Null(run.Line("MissionPopup"));
        }

        /// <summary>
        /// The view starts scrolled from map 1 (x 30) to the last map (x 0), with no spring; each arrow press shifts
        /// the spring's target by 5, kept within -8..30.
        /// </summary>
        [Fact]
        public void MapScrolling()
        {
            // Worked example: one ArrowLeft moves the target from 0 to 5; two ArrowRight presses
            // give -10, which is clamped to -8. A wait of 1 s is enough for the view to settle
            // there.
            Assert.Equal("ScrollView", OnMap("", "show").Line("ScrollView"));
            Assert.Equal("ScrollView @(5, 0)", OnMap("", "click ArrowLeft", "wait 1", "show").Line("ScrollView"));
            Assert.Equal("ScrollView @(-8, 0)", OnMap("", "click ArrowRight", "click ArrowRight", "wait 1", "show").Line("ScrollView"));
        }

        /// <summary>
        /// Select-map and select-towers show until passed; the global-upgrade ones only with a star. The build-tower
        /// hint stays on map 1 until the first tower, and hides at once on another map.
        /// </summary>
        [Fact]
        public void Tutorials()
        {
            GameRun run = OnMap("", "show");
            // While the first tutorial is up, Map (1) is shown under it at -30, beside its bubble
            // and OK button.
            Assert.Equal(new[] { "Bubble", "OkButton", "Map (1) @(-30, 0)" }, run.Under("TutorialSelectMap").Take(3));
            Assert.Null(run.Line("TutorialGlobalUpgradeButton"));

            run = OnMap("", "click OkButton", "show");
            Assert.Null(run.Line("TutorialSelectMap"));
            // After OK, Map (1) is back under Theme1 as its second child at the same position, and
            // the pass is saved.
            Assert.Equal("Map (1) @(-30, 0)", run.Under("Theme1")[1]);
            Assert.Equal(1, run.Prefs["TutorialSelectMapPassed"]);

            run = OnMap("TutorialSelectMapPassed=1\nMapStatus0=1", "click Map (1)", "click Map (1)", "wait 0.75", "show");
            Assert.Null(run.Line("TutorialSelectMap"));
            // A starred map 1 brings up both global-upgrade tutorials in its popup. The
            // instruction shows Stars "1/1", matching the one saved star.
            Assert.Equal(new[] { "Bubble", "OkButton", "GlobalUpgradeButton" }, run.Under("TutorialGlobalUpgradeButton"));
            Assert.Equal(new[] { "Bubble", "OkButton", "Stars \"1/1\"" }, run.Under("TutorialGlobalUpgradeInstruction"));
            Assert.Equal(new[] { "Bubble", "OkButton", "PlayButton" }, run.Under("TutorialSelectTowers"));

            run = OnMap("", "click Map (1)", "click Map (1)", "wait 0.75", "click PlayButton", "show", "tower", "show");
            // The hint is listed in the first show and gone after the tower command, so the output
            // must end with an empty show.
            Assert.EndsWith("> show\nBuildTowerHint\n> tower\n> show\n", run.Output);
            run = OnMap("MapStatus0=1", "click Map (2)", "click Map (2)", "wait 0.75", "click PlayButton", "show");
            // On map 2, the show right after the gameplay load must already be empty.
            Assert.EndsWith("load scene: gameplay\n> show\n", run.Output);
        }

        /// <summary>
        /// The screen spans -6.4..6.4 by -3.6..3.6; a line is 100 pixels a unit, plus 2, or 0 behind the marker.
        /// </summary>
        [Fact]
        public void TargetCrosshair()
        {
            GameRun run = OnMap("TESTunlockAllMaps=1", "show");

            // The marker rests on Map (1) at x -30, y 0. LineRight spans from -30 to the right
            // edge 6.4, which gives 36.4 × 100 + 2 = 3642. LineUp and LineDown each give 3.6 × 100
            // + 2 = 362.
            Assert.Equal(new[] { "LineRight [line 3642x100]", "LineLeft [line 0x100]", "LineUp [line 100x362]", "LineDown [line 100x362]" },
                run.Under("TargetMap"));
            run = OnMap("TESTunlockAllMaps=1", "click Map (13)", "show");
            // Map (13) sits at -30 + 12 × 2.5 = 0, so both horizontal lines span 6.4 units and
            // come to 6.4 × 100 + 2 = 642.
            Assert.Equal(new[] { "LineRight [line 642x100]", "LineLeft [line 642x100]" }, run.Under("TargetMap").Take(2));
        }
    }
}
