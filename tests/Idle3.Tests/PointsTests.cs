/*
 * Tests of how points are earned. Each test opens its own GameRun, which is disposed at the end,
 * and drives it with key presses, mouse positions and frame times. The results are then read from
 * the shared Game.Player: its keyboard, mouse and idle sources, its experience and its levels.
 */
using Idle3.Sources.Controls;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// Points from idle time, key presses, mouse clicks and travel; experience and levels.
    /// </summary>
    public class PointsTests
    {
        [Fact]
        public void InputAndIdleTimeBecomeTriggersExperienceAndLevels()
        {
            using var run = new GameRun();
            var player = Game.Player;
            // The first frame sets where the mouse starts. Travel and idle counts are read after
            // it, so the checks below measure only what this test adds.
            run.Frame(mouse: GameRun.MouseAt(100, 100));
            var travel = player.Mouse.TravelDistance;
            var idle = player.Idle.TriggerCount;

            run.Press(30);
            for (int i = 0; i < 5; i++)
            {
                // A frame with the button held, followed by one with it released, counts as one
                // click: five pairs give a TriggerCount of 5.
                run.Frame(mouse: GameRun.MouseAt(100, 100, true));
                run.Frame(mouse: GameRun.MouseAt(100, 100));
            }
            // Moving from (100, 100) to (400, 500) is dx 300 and dy 400. The check expects 500,
            // which is the straight-line distance, not the 700 of the two sides added together.
            run.Frame(mouse: GameRun.MouseAt(400, 500));
            // Six frames of 0.5 s add up to 3 s, and the check expects 3 idle triggers: one for
            // each whole second.
            for (int i = 0; i < 6; i++)
                run.Frame(0.5);

            Assert.Equal(30ul, player.Kboard.TriggerCount);
            Assert.Equal(5ul, player.Mouse.TriggerCount);
            Assert.Equal(travel + 500, player.Mouse.TravelDistance);
            Assert.Equal(idle + 3, player.Idle.TriggerCount);
            Assert.True(player.Experience > 0);

            // A thousand more presses and one frame raise the player to level 2, which grants
            // exactly one point.
            run.Press(1000);
            run.Frame(0.2);
            Assert.Equal(2ul, player.Level);
            Assert.Equal(1ul, player.Points);
        }

        [Fact]
        public void FlushKeepsTheRemainderOfCachedPoints()
        {
            using var run = new GameRun();
            var keyboard = Game.Player.Kboard;
            ulong flushed = 0;
            // Triggers of 1.00, 1.04, ... 1.36 points: 11.80 in all.
            for (int i = 0; i < 10; i++)
            {
                keyboard.Trigger();
                // Flush hands out only whole points and keeps the fraction. If the remainder were
                // dropped, each of the ten flushes would return 1 and the total would be 10
                // instead of 11.
                flushed += keyboard.Flush();
            }

            Assert.Equal(11ul, flushed);
        }

        [Fact]
        public void ATriggerDecaysTheOtherCombosOnlyAboveTheirMaintain()
        {
            using var run = new GameRun();
            var player = Game.Player;
            for (int i = 0; i < 10; i++)
                player.Kboard.Trigger();
            // The ten triggers raise the keyboard combo to 40.
            Assert.Equal(40ul, player.Kboard.CurrentCombo);

            // Decay 1.00 power + 1.00 combo against the keyboard's maintain of 1.70: 0.30 is lost.
            player.Mouse.Trigger();
            Assert.Equal(10ul, player.Kboard.CurrentCombo);

            // The mouse's combo (4) is below what the keyboard takes, so all of it goes.
            player.Kboard.Trigger();
            Assert.Equal(0ul, player.Mouse.CurrentCombo);
        }

        [Fact]
        public void MouseTravelPaysOncePastTheMonitorSize()
        {
            using var run = new GameRun();
            var mouse = Game.Player.Mouse;
            // Travel of exactly the monitor size pays nothing; the next unit is what crosses the
            // line and pays 1 point.
            mouse.TriggerMove(CWindow.MonitorSize);
            Assert.Equal(0ul, mouse.Flush());

            mouse.TriggerMove(1);
            Assert.Equal(1ul, mouse.Flush());
        }

        [Fact]
        public void OneUpdateCanRaiseSeveralLevels()
        {
            using var run = new GameRun();
            var player = Game.Player;
            int levelUps = 0;
            player.OnLevelUp += () => levelUps++;
            // The 2000 triggers are only cached here; all of their experience arrives in the
            // single frame that follows.
            for (int i = 0; i < 2000; i++)
                player.Kboard.Trigger();

            run.Frame(0.125);

            Assert.True(player.Level >= 3);
            // One point is granted per level gained after level 1.
            Assert.Equal(player.Level - 1, player.Points);
            Assert.True(player.Experience <= player.Requirement);
            // The requirement for level L is 1000 + 101(L−1) + (L−1)(L−2)/2. For example, level 2
            // gives 1101 and level 3 gives 1000 + 202 + 1 = 1203.
            Assert.Equal(1000ul + 101 * (player.Level - 1) + (player.Level - 1) * (player.Level - 2) / 2, player.Requirement);
            // OnLevelUp fires once for the whole update, even though several levels were gained in
            // it.
            Assert.Equal(1, levelUps);
        }
    }
}
