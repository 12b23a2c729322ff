/*
 * A board tab whose badge counts the player's points and is refreshed on each points change; its
 * help text is filled with the board number and the points.
 */
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets.Tabs
{
	class WBoardTab : WTab
	{
		public WBoardTab(Scene scene, Transform parent, Vector2 pos, Vector2 boundsOffset, View view)
			: base("board", Translations.TabBoard, Translations.TabBoardHelp, scene, parent, pos, boundsOffset, view)
		{
			Game.Player.OnPointsChange += Update;
			Update();
		}

		/// <summary>
		/// Values above 99 show as 99, so 150 gives 99; smaller values are cast to int.
		/// </summary>
		public void Update() => ShowNumber(Game.Player.Points > 99 ? 99 : (int)Game.Player.Points);
		public override string GetHelp() => string.Format(m_help, Game.Player.BoardNum, Game.Player.Points);
		public override string GetWebPage() => "board";
		public override bool IsUpdateable() => true;
	}
}
