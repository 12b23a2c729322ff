/*
 * Tests of the tray icon and the window's title buttons. NotifyIcon.Last is the most recently
 * created icon. The tests check that minimizing hides the window and shows the icon, that idle
 * time keeps counting while hidden, that the icon's image changes once points are earned, and that
 * the close button writes the save.
 */
using System.Windows.Forms;
using Idle3.Sources.Controls;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// Minimize to the tray, restore, close.
    /// </summary>
    public class TrayTests
    {
        [Fact]
        public void MinimizeHidesTheWindowToTheTrayAndAClickOnTheIconRestoresIt()
        {
            using var run = new GameRun();
            var icon = NotifyIcon.Last;
            Assert.False(icon.Visible);
            Assert.Equal($"Idle {Game.Version}", icon.Text);

            // After this click the window is hidden and the tray icon is shown.
            run.Click(409, 13);
            Assert.False(CWindow.Visible);
            Assert.True(icon.Visible);

            // Idle time still counts while the window is hidden.
            var idle = Game.Player.Idle.TriggerCount;
            run.Frame(1);
            run.Frame(1);
            Assert.Equal(idle + 2, Game.Player.Idle.TriggerCount);

            // Clicking the tray icon reverses the minimize.
            icon.Click();
            Assert.True(CWindow.Visible);
            Assert.False(icon.Visible);
        }

        [Fact]
        public void TheTrayIconShowsWhetherPointsAreLeft()
        {
            using var run = new GameRun();
            // The pixel at (8, 8) is sampled while the player has no points, to compare with
            // later.
            var empty = NotifyIcon.Last.Icon.ToBitmap().GetPixel(8, 8);

            run.Press(1000);
            run.Frame(0.2);
            Assert.Equal(1ul, Game.Player.Points);
            Assert.NotEqual(empty, NotifyIcon.Last.Icon.ToBitmap().GetPixel(8, 8));
        }

        [Fact]
        public void TheCloseButtonSavesAndExits()
        {
            using var run = new GameRun();
            run.Press(10);
            run.Click(425, 13);
            // The save file is read only after one more frame has run.
            run.Game.RunOneFrame();
            Assert.Equal(10ul, (ulong)Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(run.SavePath))["SrcKeyboard"]["TriggerCount"]);
        }
    }
}
