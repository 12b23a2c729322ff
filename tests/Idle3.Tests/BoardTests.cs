using System.IO;
using System.Linq;
using Idle3.Sources;
using Idle3.Sources.Entities;
using Idle3.Sources.Widgets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// Spending upgrade points on the board.
    /// </summary>
    public class BoardTests
    {
        /// <summary>
        /// Type and state are stored as JsonConvert-serialized strings, the same form the saved
        /// state is compared against below.
        /// </summary>
        static JObject Cell(Upgrades type, Item.ItemState state)
            => new JObject { { "type", JsonConvert.SerializeObject(type) }, { "state", JsonConvert.SerializeObject(state) } };

        /// <summary>
        /// A save whose board holds the given cell at the centre, enabled, and the given points.
        /// </summary>
        static GameRun StartWith(Upgrades centre, ulong points)
        {
            var run = new GameRun();
            run.EditSave(save =>
            {
                save["Points"] = points;
                // Index 40 is row 4, column 4 of the 9 by 9 board: 4 * 9 + 4.
                save["BoardData"][40] = Cell(centre, Item.ItemState.Enabled);
            });
            return run;
        }

        [Fact]
        public void AClickOnAnEnabledCellSpendsAPointAndEnablesItsSideNeighbours()
        {
            using var run = StartWith(Upgrades.KeyboardPower, 1);
            var cells = Game.Player.Board.GetContents();

            // Cell(4, 4) is window point (93 + 36 * 4, 48 + 36 * 4) = (237, 192), the centre cell
            // 40.
            var centre = GameRun.Cell(4, 4);
            run.Click(centre.X, centre.Y);

            Assert.Equal(Item.ItemState.Active, cells[40].State);
            Assert.Equal(0ul, Game.Player.Points);
            Assert.Equal(1ul, Game.Player.GetCollected(Upgrades.KeyboardPower));
            // The side neighbours of 40 on a 9-wide board are 40 - 9, 40 - 1, 40 + 1 and 40 + 9.
            foreach (var side in new[] { 31, 39, 41, 49 })
                Assert.NotEqual(Item.ItemState.Disabled, cells[side].State);
            // Cell 30 is the diagonal at row 3, column 3, which an ordinary cell leaves closed.
            Assert.Equal(Item.ItemState.Disabled, cells[30].State);
            // The save is read while the game is still running, so the activation must already be
            // written to disk.
            var saved = JObject.Parse(File.ReadAllText(run.SavePath));
            Assert.Equal(JsonConvert.SerializeObject(Item.ItemState.Active), (string)saved["BoardData"][40]["state"]);
            Assert.Equal(0ul, (ulong)saved["Points"]);
        }

        [Fact]
        public void ABeaconEnablesAllEightNeighbours()
        {
            using var run = StartWith(Upgrades.Beacon, 1);
            var centre = GameRun.Cell(4, 4);
            run.Click(centre.X, centre.Y);

            var cells = Game.Player.Board.GetContents();
            // These are the eight cells of the 3 by 3 block around 40, diagonals included.
            foreach (var neighbour in new[] { 30, 31, 32, 39, 41, 48, 49, 50 })
                Assert.NotEqual(Item.ItemState.Disabled, cells[neighbour].State);
        }

        [Fact]
        public void ARandomCellRollsANewBoardIntoTheView()
        {
            using var run = StartWith(Upgrades.Random, 2);
            var old = Game.Player.Board;
            var centre = GameRun.Cell(4, 4);
            run.Click(centre.X, centre.Y);

            // The roll moves the player from board 1 to board 2 and puts a new Board object in
            // place.
            Assert.Equal(2u, Game.Player.BoardNum);
            Assert.NotSame(old, Game.Player.Board);
            // One of the two points was spent; the other pays for the click on the new board
            // below.
            Assert.Equal(1ul, Game.Player.Points);

            // The view holds the new board: a click on its centre activates the new cell, whatever
            // its type (a roll cell is activated before it rolls again).
            var rolled = Game.Player.Board.GetContents()[40];
            run.Click(centre.X, centre.Y);
            Assert.Equal(Item.ItemState.Active, rolled.State);
        }

        [Fact]
        public void BoardRules()
        {
            using var run = new GameRun();
            // Takes 81 cells in row order, where index = row * 9 + column.
            Board Make(System.Func<int, JObject> cell) => Board.Deserialize(Enumerable.Range(0, 81).Select(cell).ToList());

            // With only a Random cell enabled the board is useless; one enabled Points cell beside
            // it is enough to change that.
            var randomOnly = Make(i => i == 40 ? Cell(Upgrades.Random, Item.ItemState.Enabled) : Cell(Upgrades.Points, Item.ItemState.Disabled));
            Assert.True(randomOnly.IsUseless());
            var pointsToo = Make(i => i == 40 || i == 41 ? Cell(i == 40 ? Upgrades.Random : Upgrades.Points, Item.ItemState.Enabled) : Cell(Upgrades.Points, Item.ItemState.Disabled));
            Assert.False(pointsToo.IsUseless());

            // Activity inside the centre counts as clean and discovered; a lone active corner,
            // cell 0, counts as neither.
            var centreActive = Make(i => Cell(Upgrades.Points, i == 40 || i == 31 ? Item.ItemState.Active : Item.ItemState.Enabled));
            Assert.True(centreActive.IsClean());
            Assert.True(centreActive.IsDiscovered());
            var outsideActive = Make(i => Cell(Upgrades.Points, i == 0 ? Item.ItemState.Active : Item.ItemState.Disabled));
            Assert.False(outsideActive.IsClean());
            Assert.False(outsideActive.IsDiscovered());
        }

        [Fact]
        public void ActivationIsRefusedWithoutPointsOrOnADisabledCell()
        {
            using var run = StartWith(Upgrades.KeyboardPower, 0);
            var cells = Game.Player.Board.GetContents();
            // Refused with 0 points even though the cell is enabled.
            Assert.False(cells[40].Activate());

            run.EditSave(save => save["Points"] = 1);
            // Editing the save restarts the game, so the cell list has to be fetched again.
            cells = Game.Player.Board.GetContents();
            // Cell 0 is a disabled corner, so it is refused and the point is kept.
            Assert.False(cells[0].Activate());
            Assert.Equal(1ul, Game.Player.Points);
        }

        [Fact]
        public void CapLowersTheRequirementAndPointsGrantExperience()
        {
            using var run = StartWith(Upgrades.Cap, 2);
            var player = Game.Player;
            Assert.True(player.Board.GetContents()[40].Activate());
            // Cap takes 31 off a starting requirement of 1000.
            Assert.Equal(1000ul - 31, player.Requirement);
            Assert.Equal(31ul, player.Discounted);

            run.EditSave(save => save["BoardData"][40] = Cell(Upgrades.Points, Item.ItemState.Enabled));
            player = Game.Player;
            var requirement = player.Requirement;
            var gain = player.Other.PointsGain;
            Assert.True(player.Board.GetContents()[40].Activate());
            // Gain is floor(requirement * (0.15 + PointsGain / 100)); for example, requirement
            // 1000 with gain 5 gives 200.
            Assert.Equal((ulong)System.Math.Floor(requirement * (0.15f + gain / 100d)), player.Experience);
        }
    }
}
