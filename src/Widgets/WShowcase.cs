/*
 * A grid of trophy cells named showcase, filled once at construction from the player's showcase
 * contents.
 */
using Idle3.Sources.Controls;
using Idle3.Sources.Engine;
using Idle3.Sources.Entities;
using Idle3.Sources.Types;
using Idle3.Sources.Widgets.Grid;
using Microsoft.Xna.Framework;
using Nez;
using Nez.BitmapFonts;

namespace Idle3.Sources.Widgets
{
	class WShowcase : WGrid<WTrophyCell, Trophy>
	{
		public WShowcase(Vector2 pos) : base("showcase", pos) => SetItems(Game.Player.Showcase.GetContents());
	}
}
