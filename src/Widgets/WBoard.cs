using Idle3.Sources.Entities;
using Idle3.Sources.Widgets.Grid;
using Microsoft.Xna.Framework;

namespace Idle3.Sources.Widgets
{
	/// <summary>
	/// The player's board; after a roll it shows the new board at once.
	/// </summary>
	class WBoard : WGrid<WUpgradeCell, Upgrade>
	{
		public WBoard(Vector2 pos) : base("board", pos)
		{
			SetItems(Game.Player.Board.GetContents());
			Game.Player.OnAfterBoardChange += ShowBoard;
		}

		private void ShowBoard(Board board)
		{
			Disable();
			SetItems(board.GetContents());
		}

		public override void Dispose()
		{
			Game.Player.OnAfterBoardChange -= ShowBoard;
			base.Dispose();
		}
	}
}
