using System.Linq;
using Idle3.Sources;
using Game = Idle3.Sources.Game;
using Idle3.Sources.Entities;
using Xunit;

namespace Idle3.Tests
{
    public class BuildTests
    {
        [Fact]
        public void ANewPlayersBoardIsOpenInTheBoardView()
        {
            using var run = new GameRun();
            run.Frame();

            Assert.Equal(Idle3.Sources.Widgets.View.Board, Idle3.Sources.Widgets.MainWindow.View);
            Assert.IsType<Idle3.Sources.Widgets.WBoard>(Idle3.Sources.Widgets.MainWindow.GetView());
            var cells = Game.Player.Board.GetContents();
            Assert.Equal(81, cells.Count);
            // Cell 40 and its four side neighbours, as row * 9 + column: 31, 39, 40, 41 and 49.
            int[] centre = { 3 * 9 + 4, 4 * 9 + 3, 4 * 9 + 4, 4 * 9 + 5, 5 * 9 + 4 };
            for (int i = 0; i < 81; i++)
                Assert.Equal(centre.Contains(i) ? Item.ItemState.Enabled : Item.ItemState.Disabled, cells[i].State);
            Assert.Equal(1u, Game.Player.BoardNum);
        }
    }
}
