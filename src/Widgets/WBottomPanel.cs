using Microsoft.Xna.Framework;

namespace Idle3.Sources.Widgets
{
	/// <summary>
	/// The strip under the sources, holding the help panel.
	/// </summary>
	class WBottomPanel
	{
		private readonly WHelper m_helper;

		public WBottomPanel(Vector2 pos)
		{
			m_helper = new WHelper(pos + new Vector2(0, 6));
		}
	}
}
