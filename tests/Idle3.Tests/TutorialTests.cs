/*
 * Tests of the help view: paging through the tutorial entries, marking an entry Read when it is
 * clicked, showing its text, and keeping the Read states across a restart.
 */
using System.Linq;
using Idle3.Sources.Engine;
using Idle3.Sources.Entities;
using Idle3.Sources.Widgets;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// The help (tutorial) view.
    /// </summary>
    public class TutorialTests
    {
        /// <summary>
        /// These are the y positions of the back and forward buttons, both clicked at x 97.
        /// </summary>
        const int Back = 48, Forward = 336;

        /// <summary>
        /// Entry slots are 36 apart starting at 84, so slot 3 is clicked at y 192.
        /// </summary>
        static void ClickEntry(GameRun run, int slot) => run.Click(97, 84 + 36 * slot);

        [Fact]
        public void TheHelpViewPagesThroughTheEntriesAndShowsTheOneClicked()
        {
            using var run = new GameRun();
            run.Click(19, 153);
            Assert.IsType<WTutorial>(MainWindow.GetView());
            var entries = Game.Player.Tutorial.GetEntries();
            Assert.Equal(7 + 18, entries.Count);

            // No page before the first: back does nothing.
            run.Click(97, Back);
            ClickEntry(run, 0);
            Assert.Equal(TutorialItem.ItemState.Read, entries[0].State);
            Assert.Equal(ResourceManager.GetTutorial(entries[0].Name), GameRun.TextOf("tutorial-description"));

            run.Click(97, Forward);
            // Each page holds seven entries, so slot 1 on the second page is entry 8.
            ClickEntry(run, 1);
            Assert.Equal(TutorialItem.ItemState.Read, entries[8].State);

            // The last page holds entries 21 to 24; forward does nothing there.
            run.Click(97, Forward);
            // The first two of these clicks reach the last page, and the third has no effect. Slot
            // 3 there is entry 24, and slot 4 is empty, so the description stays on entry 24.
            run.Click(97, Forward);
            run.Click(97, Forward);
            ClickEntry(run, 3);
            ClickEntry(run, 4);
            Assert.Equal(TutorialItem.ItemState.Read, entries[24].State);
            Assert.Equal(ResourceManager.GetTutorial(entries[24].Name), GameRun.TextOf("tutorial-description"));

            run.Click(97, Back);
            // Back leads to the third page, where slot 0 is entry 14.
            ClickEntry(run, 0);
            Assert.Equal(TutorialItem.ItemState.Read, entries[14].State);

            int[] read = { 0, 8, 14, 24 };
            // Every entry that was not clicked is still only Visible.
            Assert.All(Enumerable.Range(0, entries.Count).Where(i => !read.Contains(i)), i => Assert.Equal(TutorialItem.ItemState.Visible, entries[i].State));

            run.Restart();
            entries = Game.Player.Tutorial.GetEntries();
            Assert.All(Enumerable.Range(0, entries.Count), i => Assert.Equal(read.Contains(i) ? TutorialItem.ItemState.Read : TutorialItem.ItemState.Visible, entries[i].State));
        }
    }
}
