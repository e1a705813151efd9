/*
 * Drives the start screen end to end through GameRun. Each test seeds saved prefs as key=value
 * lines, sends click, call and show commands, and checks the tree from the last show, the printed
 * output, or the prefs written back. Day-based prefs are built from Today, so the host sees them
 * as today, yesterday or earlier.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start screen: daily bonus, daily quests, achievements, badge, gem counter, tester panel and popups.
    /// </summary>
    public class StartScreenTests
    {
        /// <summary>
        /// Computed with the same formula as PlayerDataProgressData.Today, so a seeded calendar day
        /// lines up with the host's day.
        /// </summary>
        static readonly int Today = GameRun.Today;

        /// <summary>
        /// Today's daily quests: the first completed, the second completed and claimed, the third not completed.
        /// </summary>
        static readonly string DailyQuests = "DailyQuest.LastDayNumber=" + Today
            + "\nDailyQuest0.Progress=1000\nDailyQuest1.Progress=1000\nDailyQuest1.Rewarded=1\n";

        /// <summary>
        /// Today's bonus is already claimed, so ShouldRefresh is false and the bonus panel stays
        /// hidden (see the check at 1092); other tests use this to keep the panel out of the way.
        /// </summary>
        static readonly string BonusClaimed = "DailyBonus.CalendarDay=" + Today + "\nDailyBonus.Rewarded=1\n";

        [Fact]
        public void DailyBonus()
        {
            // With no prefs the saved calendar day is 0, not today, so Refresh runs; Rewarded is
            // false, so the bonus day becomes 0 and the first card is today's. There are seven
            // cards, one per reward in DailyBonusDefinition.
            GameRun run = new GameRun("", "show");
            Assert.Equal(new[] { "Border [card_today 100x100]", "Title \"DAY 1\"" }, run.Under("DayCard").Take(2));
            Assert.Equal(7, run.Under("Cards").Count(l => l.StartsWith("DayCard")));
            Assert.NotNull(run.Line("GetItButton"));

            // Day 0 pays 10, so a balance of 5 becomes 15.
            run = new GameRun("NumberDiamond=5", "click GetItButton", "show");
            Assert.Equal("GemCounter \"15\"", run.Line("GemCounter"));
            Assert.Null(run.Line("GetItButton"));
            Assert.Equal("Border [card_past 100x100]", run.Under("DayCard")[0]);
            Assert.Equal(1, run.Prefs["DailyBonus.Rewarded"]);

            // Yesterday was claimed and LastDayNumber defaults to 0, and 0 + 1 < 7, so Refresh
            // moves to day 1: the second card.
            run = new GameRun("DailyBonus.CalendarDay=" + (Today - 1) + "\nDailyBonus.Rewarded=1", "show");
            Assert.Equal("Border [card_today 100x100]", run.Under("DayCard", 2)[0]);
            Assert.Null(new GameRun(BonusClaimed, "show").Line("DailyBonusPanel"));
        }

        /// <summary>
        /// On a new calendar day: the next bonus day after a claimed yesterday; day 0 after a missed or unclaimed
        /// day, or after the last day. The same day keeps its bonus day.
        /// </summary>
        [Theory]
        [InlineData(-1, 2, 1, 3)]
        [InlineData(-2, 2, 1, 0)]
        [InlineData(-1, 2, 0, 0)]
        [InlineData(-1, 6, 1, 0)]
        [InlineData(0, 2, 0, 2)]
        public void DailyBonusRefresh(int calendarDay, int lastDay, int rewarded, int today)
        {
            // Example: the row (-1, 6, 1, 0) has yesterday claimed, but 6 + 1 is not below 7, so
            // the day wraps to 0. The row (-2, 2, 1, 0) has calendarDay equal to Today - 2, which
            // is not yesterday, so it also gets 0.
            GameRun run = new GameRun("DailyBonus.CalendarDay=" + (Today + calendarDay) + "\nDailyBonus.LastDayNumber=" + lastDay
                + "\nDailyBonus.Rewarded=" + rewarded, "show");

            // DayCard indexes count from 1, hence today + 1.
            Assert.Equal("Border [card_today 100x100]", run.Under("DayCard", today + 1)[0]);
            // Every day before today's index is drawn as past, so the count equals the index.
            Assert.Equal(today, run.Under("Cards").Count(l => l.StartsWith("Border [card_past")));
        }

        /// <summary>
        /// Day 5 of 7, doubled: past cards show the active sprite and the check mark, future ones the inactive
        /// sprite; every value is doubled; the view is moved from day 4 on; the sprite fits in 200x200.
        /// </summary>
        [Fact]
        public void DailyBonusCards()
        {
            // LastDayNumber=4 makes day 5 today. The card checks read the first show; the prefs
            // checks come after the click.
            GameRun run = new GameRun("DailyBonus.CalendarDay=" + Today + "\nDailyBonus.LastDayNumber=4\nDailyBonus.Double=1",
                "show", "click GetItButton");

            // Day 1 pays 10; doubled, it shows x20.
            Assert.Equal(new[] { "Border [card_past 100x100]", "Title \"DAY 1\"", "Value [gems_1 120x90]", "ValueText \"x20\"", "Rewarded" },
                run.Under("DayCard"));
            // Day 5 pays 50; doubled, it shows x100.
            Assert.Equal(new[] { "Border [card_today 100x100]", "Title \"DAY 5\"", "Value [gems_5 200x150]", "ValueText \"x100\"" },
                run.Under("DayCard", 5));
            Assert.Equal("Value [gems_6_off 200x150]", run.Under("DayCard", 6)[2]);
            Assert.Equal("CardsPanel @(-828, 0)", run.Line("CardsPanel"));
            Assert.Null(run.Line("DoubleRewardButton"));
            // The claim adds the doubled 100 to an empty balance.
            Assert.Equal(100, run.Prefs["NumberDiamond"]);
        }

        [Fact]
        public void TodaysDailyQuests()
        {
            // DailyQuest.LastDayNumber is today, so the seeded quests are kept rather than
            // replaced. Rows end in Claim, Claimed and NotCompleted, and the count includes both
            // completed rows, claimed or not.
            GameRun run = new GameRun(DailyQuests + BonusClaimed, "click QuestsButton", "show");
            Assert.Equal(new[] { "Claim", "Claimed", "NotCompleted" }, new[] { 1, 2, 3 }.Select(n => run.Under("QuestRow", n).Last()));
            Assert.Equal("Completed \"COMPLETED 2/3\"", run.Line("Completed"));

            // Quest 0 pays 10. Its flag is saved under its key plus ".Rewarded", as Quest.SaveData
            // does.
            run = new GameRun(DailyQuests + BonusClaimed, "click QuestsButton", "call QuestRow#1 ClaimReward", "show");
            Assert.Equal("Claimed", run.Under("QuestRow").Last());
            Assert.Equal("GemCounter \"10\"", run.Line("GemCounter"));
            Assert.Equal(1, run.Prefs["DailyQuest0.Rewarded"]);
        }

        /// <summary>
        /// The template is the first row and two clones follow, each with its own labels; a second opening
        /// reuses them.
        /// </summary>
        [Fact]
        public void QuestRowPooling()
        {
            // Opening the panel twice still leaves three rows, not six. Three distinct first lines
            // show that each clone has its own labels.
            GameRun run = new GameRun(BonusClaimed, "click QuestsButton", "click DailyQuestsPanelClose", "click QuestsButton", "show");

            Assert.Equal(3, run.Under("QuestList").Count(l => l.StartsWith("QuestRow")));
            Assert.Equal(3, new[] { 1, 2, 3 }.Select(n => run.Under("QuestRow", n)[0]).Distinct().Count());
        }

        [Fact]
        public void Achievements()
        {
            // Under reads the last show, which comes after the claim. Level 1 paid 10, and the row
            // moved on to Slayer 2.
            GameRun run = new GameRun(BonusClaimed + "Achievement0.Progress=100", "click AchievementsButton", "show",
                "call QuestRow#1 ClaimReward", "show");

            // The color loses its '#', and the progress shown is capped by Math.Min at the target.
            Assert.Equal(new[] { "Name \"Slayer 2\"", "Description \"Defeat enemies [00ffffff]100/1000[-]\"", "Reward \"x30\"", "NotCompleted" },
                run.Under("QuestRow"));
            Assert.Equal(10, run.Prefs["NumberDiamond"]);
            Assert.Equal(1, run.Prefs["Achievement0.Level"]);
            Assert.Equal("Completed \"COMPLETED 1/8\"", run.Line("Completed"));
        }

        /// <summary>
        /// Architect counts each level on its own: its next level starts from nothing. At the top level the claim
        /// pays and the row stays on that level, claimed.
        /// </summary>
        [Fact]
        public void AchievementClaimLevels()
        {
            // Only level 0's progress is seeded. After the claim, level 1 reads its own unset key
            // and shows 0/20.
            GameRun run = new GameRun(BonusClaimed + "Achievement2.0.Progress=10", "click AchievementsButton", "call QuestRow#3 ClaimReward", "show");
            Assert.Equal(new[] { "Name \"Architect 2\"", "Description \"Build towers in one battle [00ffffff]0/20[-]\"", "Reward \"x50\"", "NotCompleted" },
                run.Under("QuestRow", 3));

            // Claiming at the top level pays 50 and saves Level as 2. The row still shows
            // Architect 2, now marked Claimed.
            run = new GameRun(BonusClaimed + "Achievement2.Level=1\nAchievement2.1.Progress=20", "click AchievementsButton", "call QuestRow#3 ClaimReward", "show");
            Assert.Equal(new[] { "Name \"Architect 2\"", "Claimed" }, new[] { run.Under("QuestRow", 3)[0], run.Under("QuestRow", 3)[3] });
            Assert.Equal(50, run.Prefs["NumberDiamond"]);
            Assert.Equal(2, run.Prefs["Achievement2.Level"]);
        }

        [Fact]
        public void UnclaimedBadge()
        {
            // Quest 0 is completed and unclaimed, which is enough for the badge.
            GameRun run = new GameRun(DailyQuests + BonusClaimed, "show");
            Assert.Equal(new[] { "Badge" }, run.Under("QuestsButton"));

            // Claiming the only unclaimed quest removes the badge once the panel closes.
            run = new GameRun(DailyQuests + BonusClaimed, "click QuestsButton", "call QuestRow#1 ClaimReward", "click DailyQuestsPanelClose", "show");
            Assert.Empty(run.Under("QuestsButton"));

            // Back on the start screen, the first screen's listener is gone with its scene.
            run = new GameRun(DailyQuests + BonusClaimed, "click PlayButton", "click BackToStart",
                "click QuestsButton", "call QuestRow#1 ClaimReward", "click DailyQuestsPanelClose", "show");
            Assert.Empty(run.Under("QuestsButton"));
        }

        /// <summary>
        /// A completed achievement counts until claimed; yesterday's daily quests are replaced and count no more.
        /// </summary>
        [Fact]
        public void UnclaimedCount()
        {
            // Progress 5 completes level 0 of achievement 1. Its per-level flag,
            // Achievement1.0.Rewarded, clears the count in the next line.
            Assert.Equal(new[] { "Badge" }, new GameRun(BonusClaimed + "Achievement1.Progress=5", "show").Under("QuestsButton"));
            Assert.Empty(new GameRun(BonusClaimed + "Achievement1.Progress=5\nAchievement1.0.Rewarded=1", "show").Under("QuestsButton"));
            // Only LastDayNumber holds Today, so only it becomes yesterday. That makes the host
            // replace the quests.
            Assert.Empty(new GameRun(BonusClaimed + DailyQuests.Replace("=" + Today, "=" + (Today - 1)), "show").Under("QuestsButton"));
        }

        [Fact]
        public void GemCounters()
        {
            // GemCounter appears in the first show and Gems on the campaign screen, both from the
            // same balance.
            GameRun run = new GameRun(BonusClaimed + "NumberDiamond=50", "show", "click PlayButton", "click Campaign", "show");
            Assert.Contains("GemCounter \"50\"", run.Output);
            Assert.Equal("Gems \"50\"", run.Line("Gems"));

            // A tester gem value overrides the saved balance and is written into NumberDiamond.
            run = new GameRun(BonusClaimed + "NumberDiamond=50\nTESTgemNumber=99", "show");
            Assert.Equal("GemCounter \"99\"", run.Line("GemCounter"));
            Assert.Equal(99, run.Prefs["NumberDiamond"]);
        }

        [Fact]
        public void TesterSettings()
        {
            // Turning the ulti toggle off clears each ulti flag through ClearDataUnlockUlti2,
            // which is why index 11 reads 0.
            GameRun run = new GameRun(BonusClaimed + "TESTnumberTowerCanBuy=3\nTESTunlockAllUlti2=1", "click TesterButton", "show",
                "call toggleUnlockUlti2 isOn false");
            Assert.Equal("sliderNumberTowerCanBuy value=3", run.Line("sliderNumberTowerCanBuy"));
            Assert.Equal(0, run.Prefs["UnlockUlti2_11"]);

            run = new GameRun(BonusClaimed, "click TesterButton", "call toggleUnlockUlti2 isOn true");
            Assert.Equal(1, run.Prefs["UnlockUlti2_0"]);
            Assert.Equal(1, run.Prefs["UnlockUlti2_11"]);
            // Without TesterClose, the tester key itself is not written, although the ulti flags
            // are.
            Assert.False(run.Prefs.ContainsKey("TESTunlockAllUlti2"));

            // The gem field is saved on close and reaches the campaign screen's gem label.
            run = new GameRun(BonusClaimed, "click TesterButton", "call inputFieldGem text 77", "click TesterClose",
                "click PlayButton", "click Campaign", "show");
            Assert.Null(run.Line("TesterPanel"));
            Assert.Equal(77, run.Prefs["TESTgemNumber"]);
            Assert.Equal("Gems \"77\"", run.Line("Gems"));
        }

        /// <summary>
        /// Unsaved values open as off or 0, but 6 towers and max map 1; sliders are saved truncated.
        /// </summary>
        [Fact]
        public void TesterDefaults()
        {
            // The slider value 5.9 is saved as 5. The defaults 6 and 1 are written even though
            // they were never touched.
            GameRun run = new GameRun(BonusClaimed, "click TesterButton", "show", "call sliderNumberWave value 5.9", "click TesterClose");

            Assert.Equal("sliderNumberTowerCanBuy value=6", run.Line("sliderNumberTowerCanBuy"));
            Assert.Equal("sliderMaxMapIdUnlocked value=1", run.Line("sliderMaxMapIdUnlocked"));
            Assert.Equal("toggleUnlockAllMap isOn=False", run.Line("toggleUnlockAllMap"));
            Assert.Equal(6, run.Prefs["TESTnumberTowerCanBuy"]);
            Assert.Equal(1, run.Prefs["TESTmaxMapIdUnlocked"]);
            Assert.Equal(5, run.Prefs["TESTnumberWave"]);
            Assert.Equal(0, run.Prefs["TESTunlockAllMaps"]);
        }

        [Fact]
        public void QuitPopup()
        {
            // Yes prints Quit and then the application quit line, and these end the output.
            GameRun run = new GameRun(BonusClaimed, "click QuitButton", "show", "click Yes");
            Assert.NotNull(run.Line("QuitPopup"));
            Assert.EndsWith("> click Yes\nQuit\napplication quit\n", run.Output);

            // Both No and a click on the popup itself close it.
            Assert.Null(new GameRun(BonusClaimed, "click QuitButton", "click No", "show").Line("QuitPopup"));
            Assert.Null(new GameRun(BonusClaimed, "click QuitButton", "click QuitPopup", "show").Line("QuitPopup"));
        }

        [Fact]
        public void MessagePopup()
        {
            // Show fills the title and the content labels from its two arguments.
            GameRun run = new GameRun(BonusClaimed, "call MessagePopup Show \"Daily bonus\" \"Come back tomorrow\"", "show");

            Assert.Equal(new[] { "Title \"Daily bonus\"", "Content \"Come back tomorrow\"" }, run.Under("MessagePopup"));
        }
    }
}
