/*
 * Tests of trophies, statistics and the showcase. Each test builds a save with EditSave or plays
 * through frames, then reads trophy levels, statistics and the UI from the shared Game.Player and
 * MainWindow. The checks cover how trophy levels follow their growth policies, how the showcase
 * tab appears and counts achievements, how hovering marks a trophy as seen, and how combo losses
 * and daily peaks are recorded.
 */
using System.IO;
using System.Linq;
using Idle3.Sources;
using Idle3.Sources.Types;
using Idle3.Sources.Widgets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// Trophies, statistics and the showcase.
    /// </summary>
    public class ShowcaseTests
    {
        /// <summary>
        /// Finds the Statistics entry whose serialized type matches and sets its value as a string.
        /// First throws if the save has no entry of that type.
        /// </summary>
        static void SetStatistic(JObject save, Statistics type, ulong value)
            => save["Statistics"].First(entry => JsonConvert.DeserializeObject<Statistics>((string)entry["type"]) == type)["value"] = value.ToString();

        [Fact]
        public void TheTenthAchievementOpensTheShowcaseAndHoveringATrophyMarksItsLevelSeen()
        {
            using var run = new GameRun();
            // Nine trophies met; the total of points stays ten short of the tenth.
            run.EditSave(save =>
            {
                save["Level"] = 100;
                save["BoardNum"] = 50;
                save["SrcKeyboard"]["TriggerCount"] = 100_000;
                save["SrcMouse"]["TriggerCount"] = 100_000;
                save["SrcMouse"]["TravelDistance"] = 100_000_000;
                save["SrcIdle"]["TriggerCount"] = 8_640_000;
                foreach (var source in new[] { "SrcKeyboard", "SrcMouse", "SrcIdle" })
                    save[source]["Points"] = "2500000";
                // Three sources at 2,500,000 plus 2,499,990 make 9,999,990.
                save["SrcOther"]["Points"] = "2499990";
            });
            Assert.Equal(3u, MainWindow.Tabs.Count);

            // Twenty presses push the total past the threshold. A fourth tab appears, and its
            // label shows the achievement count of 11.
            run.Press(20);
            run.Frame(0.2);
            Assert.Equal(4u, MainWindow.Tabs.Count);
            Assert.Equal(11ul, Game.Player.Showcase.Achievements);
            Assert.Equal("11", GameRun.TextOf("tab-number-showcase"));

            run.Click(407, 201);
            Assert.IsType<WShowcase>(MainWindow.GetView());
            var index = Game.Player.Showcase.GetContents().ToList().FindIndex(trophy => trophy.Type == Trophies.PlayerLevel);
            // Showcase cells sit nine to a row: the column is index % 9 and the row is index / 9.
            var cell = GameRun.Cell(index % 9, index / 9);
            // Hovering over the PlayerLevel trophy marks one level as seen, so the tab number
            // drops from 11 to 10.
            run.Frame(mouse: GameRun.MouseAt(cell.X, cell.Y));
            Assert.Equal("10", GameRun.TextOf("tab-number-showcase"));

            // The seen level and the fourth tab are both kept across a restart.
            run.Restart();
            Assert.Equal(4u, MainWindow.Tabs.Count);
            Assert.Equal(1ul, Game.Player.Showcase.Trophies[Trophies.PlayerLevel].SawLevel);
            Assert.Equal("10", GameRun.TextOf("tab-number-showcase"));
        }

        [Fact]
        public void ACheckPassesEveryLevelTheValueHasReachedUnderEachGrowthPolicy()
        {
            using var run = new GameRun();
            run.EditSave(save =>
            {
                save["SrcIdle"]["TriggerCount"] = 30_000_000;    // Trophy64, fixed: 8.64M, 25.92M
                save["SrcKeyboard"]["TriggerCount"] = 700_000;   // Trophy64, level: 100k, 300k, 600k
                save["Discounted"] = 50_000;                     // Trophy64, exponential: 10k, 20k, 40k
                save["SrcOther"]["Points"] = "50000000";         // TrophyUn, exponential: 10M, 20M, 40M
                SetStatistic(save, Statistics.BoardsLeftClean, 25); // TrophyUn, level: 10, 13, 18, 25
            });
            var trophies = Game.Player.Showcase.Trophies;

            // Each level is the number of thresholds, listed beside the save values, that the
            // value has reached. For example, 700,000 presses pass 100k, 300k and 600k, which
            // gives level 3.
            Assert.Equal(2ul, trophies[Trophies.IdleTimeSeconds].Level);
            Assert.Equal(3ul, trophies[Trophies.KeyboardPresses].Level);
            Assert.Equal(3ul, trophies[Trophies.DiscountValue].Level);
            Assert.Equal(3ul, trophies[Trophies.TotalPointsAccumulated].Level);
            Assert.Equal(4ul, trophies[Trophies.BoardsRolledInstantly].Level);

            // The showcase labels a cell with its trophy's level, once.
            run.Click(407, 201);
            // One frame is run so that the cell entities exist before they are searched.
            run.Frame();
            var index = Game.Player.Showcase.GetContents().ToList().FindIndex(trophy => trophy.Type == Trophies.KeyboardPresses);
            // Cell names put the row first and the column second. Last takes the newest entity
            // with that name.
            var cell = MainWindow.Scene.entities.Last(entity => entity.name == $"showcase-cell {index / 9}-{index % 9}");
            // Single requires the cell to have exactly one child, the icon. Both of the icon's
            // Text components read 3, the KeyboardPresses level.
            var icon = MainWindow.Scene.entities.Single(entity => entity.transform.parent == cell.transform);
            Assert.Equal(new[] { "3", "3" }, icon.components.OfType<Nez.Text>().Select(text => text.text));
        }

        [Fact]
        public void CellsCollectedTrophiesCountTheirSourcesCells()
        {
            using var run = new GameRun();
            run.EditSave(save =>
            {
                // Collection counts of 50 are enough for level 1. Mouse has no entry, so its
                // trophy stays at 0.
                save["CollectionData"]["IdleCombo"] = 50;
                save["CollectionData"]["KeyboardCombo"] = 50;
            });
            var trophies = Game.Player.Showcase.Trophies;

            Assert.Equal(1ul, trophies[Trophies.IdleCellsCollected].Level);
            Assert.Equal(1ul, trophies[Trophies.KeyboardCellsCollected].Level);
            Assert.Equal(0ul, trophies[Trophies.MouseCellsCollected].Level);
        }

        [Fact]
        public void AMaxStatisticKeepsTheHighestSampleWhereAnAddOneSums()
        {
            using var run = new GameRun();
            run.Press(100);
            run.Frame(0.2);
            // A full hour completes a snapshot, which makes Daily nonzero.
            run.Frame(3600);
            var daily = Game.Player.PointsLog.Daily;
            Assert.False(daily.IsZero);

            // After two more frames the statistic still equals Daily; it would be larger if each
            // sample were added to it.
            run.Frame(300);
            run.Frame(300);
            var stats = Game.Player.Stats;
            Assert.Equal(daily.ToString(), stats[Statistics.MaxPointsDaily].Value.ToString());
        }

        [Fact]
        public void ADecayIsCountedOnlyForTheSourceThatCausedIt()
        {
            using var run = new GameRun();
            // Ten idle seconds build up an idle combo.
            for (int i = 0; i < 10; i++)
                run.Frame(1);
            var idleCombo = Game.Player.Idle.CurrentCombo;
            Assert.True(idleCombo > 0);

            // One key press takes away the whole idle combo. The loss is recorded under the
            // keyboard, the source that pressed, while the mouse and idle counters stay zero.
            run.Press(1);
            var stats = Game.Player.Stats;
            Assert.Equal(idleCombo.ToString(), stats[Statistics.ComboLostByKboard].Value.ToString());
            Assert.True(stats[Statistics.ComboLostByMouse].Value.IsZero);
            Assert.True(stats[Statistics.ComboLostByIdle].Value.IsZero);
        }
    }
}
