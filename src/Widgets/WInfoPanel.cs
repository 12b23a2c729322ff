using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Idle3.Sources.Widgets
{
	/// <summary>
	/// The row of the four sources: idle, keyboard, mouse and points.
	/// </summary>
	class WInfoPanel
	{
		private readonly List<WSource> m_sources;

		public WInfoPanel(Vector2 pos)
		{
			// Sources sit Width + 2 apart, so the fourth starts at pos.X + 3 * (Width + 2).
			var step = new Vector2(WSource.Width + 2, 0);
			m_sources = new List<WSource>
			{
				new WSource("source-idle", Game.Player.Idle, pos, Colors.Idle),
				new WSource("source-keyboard", Game.Player.Kboard, pos + step, Colors.Keyboard),
				new WSource("source-mouse", Game.Player.Mouse, pos + 2 * step, Colors.Mouse),
				new WSource("source-points", Game.Player.Other, pos + 3 * step, Colors.Other),
			};

			Game.Player.OnUpdate += Update;
			// Fills the values now, before any player update arrives.
			Update();
		}

		public void Update()
		{
			foreach (var source in m_sources)
				source.Update();
		}
	}
}
