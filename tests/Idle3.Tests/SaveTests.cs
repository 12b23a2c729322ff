/*
 * Tests of saving and loading. The game's save JSON is edited with EditSave, and the game is
 * stopped and started with Close, Start and Restart. Snapshot gathers the player's state into one
 * JObject, so a single deep comparison covers everything before and after a reload. The same file
 * also covers daily backups, UnlimitedNumber arithmetic past 64 bits and the hourly points log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Idle3.Sources;
using Idle3.Sources.Engine;
using Idle3.Sources.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// Save, load and backups.
    /// </summary>
    public class SaveTests
    {
        /// <summary>
        /// Only the log's span is turned into a TimeSpan. That lets a test allow for the time that
        /// passes between the two snapshots and then overwrite the span before comparing. Every
        /// other value is kept as it was serialized.
        /// </summary>
        static JObject Snapshot()
        {
            var player = Game.Player;
            return new JObject
            {
                { "numbers", new JArray(player.Level, player.Points, player.Experience, player.Requirement, player.Discounted, player.TotalDiscounted, player.BoardNum, player.SawClassic, player.SawDark) },
                { "collected", player.SerializeCollected() },
                { "sources", new JArray(player.Kboard.Serialize(), player.Mouse.Serialize(), player.Idle.Serialize(), player.Other.Serialize()) },
                { "log", new JObject { { "log", player.PointsLog.Serialize()["log"] }, { "span", JsonConvert.DeserializeObject<TimeSpan>((string)player.PointsLog.Serialize()["span"]) } } },
                { "board", player.Board.Serialize() },
                { "stats", player.SerializeStats() },
                { "showcase", player.Showcase.Serialize() },
                { "tutorial", player.Tutorial.Serialize() },
            };
        }

        [Fact]
        public void AClosedGameGoesOnExactlyWhereItWas()
        {
            using var run = new GameRun();
            // The save is seeded with one point and an enabled Points upgrade at board slot 40.
            run.EditSave(save =>
            {
                save["Points"] = 1;
                save["BoardData"][40] = new JObject { { "type", JsonConvert.SerializeObject(Upgrades.Points) }, { "state", JsonConvert.SerializeObject(Item.ItemState.Enabled) } };
            });
            // Key presses, a click, mouse travel, a board click and idle time put state into every
            // part of the snapshot.
            run.Press(40);
            run.Frame(mouse: GameRun.MouseAt(10, 10));
            run.Frame(mouse: GameRun.MouseAt(10, 10, true));
            run.Frame(mouse: GameRun.MouseAt(300, 300));
            var centre = GameRun.Cell(4, 4);
            run.Click(centre.X, centre.Y);
            run.Frame(2.5);
            // Reading tutorial entry 2 makes the tutorial state differ from a fresh game's.
            Game.Player.Tutorial.GetEntries()[2].Read();
            // The click on the centre cell turned the seeded slot 40 from Enabled to Active.
            Assert.Equal(Item.ItemState.Active, Game.Player.Board.GetContents()[40].State);

            // Close writes the save, and Start reads it back into a new game.
            run.Close();
            var before = Snapshot();
            run.Start();
            var after = Snapshot();

            // The new game's first frame has moved the hour in progress on by a frame.
            var span = (TimeSpan)before["log"]["span"];
            var spanAfter = (TimeSpan)after["log"]["span"];
            Assert.InRange(spanAfter - span, TimeSpan.Zero, TimeSpan.FromSeconds(0.1));
            // Once the spans match, any other difference fails the test, and the message prints
            // both snapshots.
            after["log"]["span"] = before["log"]["span"];
            Assert.True(JToken.DeepEquals(before, after), $"{before}\n---\n{after}");
        }

        [Fact]
        public void ASaveFromBefore1_0_18ReadsItsStatisticsFromExtraData()
        {
            using var run = new GameRun();
            // Each call rewrites the save as the given version, drops its Statistics array and
            // puts the two counters in ExtraData instead. The player is then read from that save.
            void StartAsVersion(string version) => run.EditSave(save =>
            {
                save["Vers"] = version;
                save.Remove("Statistics");
                save["ExtraData"] = new JObject { { "UselessBoardsDiscovered", 3 }, { "BoardsLeftClean", 5 } };
            });

            // A 1.0.15 save takes UselessBoardsDiscovered from ExtraData but leaves
            // BoardsLeftClean at zero.
            StartAsVersion("1.0.15");
            Assert.Equal("3", Game.Player.Stats[Statistics.UselessBoardsDiscovered].Value.ToString());
            Assert.True(Game.Player.Stats[Statistics.BoardsLeftClean].Value.IsZero);

            // A 1.0.17 save also takes BoardsLeftClean.
            StartAsVersion("1.0.17");
            Assert.Equal("5", Game.Player.Stats[Statistics.BoardsLeftClean].Value.ToString());
        }

        [Fact]
        public void ADailyPolicyWritesABackupWhenTheNewestIsADayOld()
        {
            using var run = new GameRun();
            run.Close();
            // The config is written while the game is closed, so the next Start reads the Daily
            // policy.
            File.WriteAllText(Path.Combine(run.DataFolder, "config.json"), "{ \"BackupPolicy\": \"Daily\" }");
            var backups = Path.Combine(run.DataFolder, "backups");

            run.Start();
            // The first start under Daily writes exactly one backup, and its Level matches the
            // loaded player.
            var backup = Assert.Single(Directory.GetFiles(backups));
            Assert.Equal(Game.Player.Level, (ulong)JObject.Parse(File.ReadAllText(backup))["Level"]);

            // A restart soon after writes no second backup, because the newest one is under a day
            // old.
            run.Restart();
            Assert.Single(Directory.GetFiles(backups));

            // Dating the backup two days back makes the next Save write a new one.
            File.SetLastWriteTimeUtc(backup, DateTime.UtcNow.AddDays(-2));
            Game.Player.Save();
            Assert.True(Directory.GetFiles(backups).Max(File.GetLastWriteTimeUtc) > DateTime.UtcNow.AddMinutes(-1));
        }

        [Fact]
        public void UnlimitedNumbersGrowPast64BitsAndReadBack()
        {
            var number = new UnlimitedNumber(ulong.MaxValue);
            // ulong.MaxValue plus 1 is 18446744073709551616; multiplied by 10 it becomes
            // 184467440737095516160.
            number.Increment(1);
            number.Multiply(10);
            Assert.Equal("184467440737095516160", number.ToString());
            Assert.True(number.IsGreaterEqual(ulong.MaxValue));

            var small = new UnlimitedNumber(5);
            // Distance is the absolute difference, so it gives the same result whichever operand
            // comes first.
            Assert.Equal("184467440737095516155", number.Distance(small).ToString());
            Assert.Equal("184467440737095516155", small.Distance(number).ToString());
            Assert.Equal("36893488147419103232", number.GetDivided(5).ToString());
            // GetDivided returns a new value and leaves the original unchanged.
            Assert.Equal("184467440737095516160", number.ToString());

            // The value survives being serialized to compact JSON text and parsed back.
            var read = UnlimitedNumber.Deserialize(JToken.Parse(number.Serialize().ToString(Formatting.None)));
            Assert.Equal(number.ToString(), read.ToString());
        }

        [Fact]
        public void ThePointsLogKeepsADayOfHourlySnapshots()
        {
            using var run = new GameRun();
            var snapshots = new List<UnlimitedNumber>();
            for (int hour = 1; hour <= 25; hour++)
            {
                // Each hour adds its own number of presses, so every snapshot of the total is
                // different.
                run.Press(hour);
                run.Frame(0.2);
                snapshots.Add(Game.Player.TotalPoints.Copy());
                run.Frame(3600);
                if (hour == 1)
                    Assert.Equal(snapshots[0].ToString(), Game.Player.PointsLog.Daily.ToString());
            }

            // 26 snapshots with the first: the oldest two are gone.
            Assert.Equal(snapshots[24].Distance(snapshots[1]).ToString(), Game.Player.PointsLog.Daily.ToString());
        }
    }
}
