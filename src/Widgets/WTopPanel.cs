using Idle3.Sources.Controls;
using Idle3.Sources.Widgets.Item;
using Microsoft.Xna.Framework;
using Nez;
using Nez.BitmapFonts;
using Nez.Sprites;
using Nez.Textures;
using Idle3.Sources;
using i3 = Idle3.Sources;

namespace Idle3.Sources.Widgets
{
	/// <summary>
	/// Top strip of the main window; UpdateColors must be called after m_panelBg is assigned, or it
	/// throws.
	/// </summary>
	class WTopPanel
	{
		public const int ContentHeight = 24;

		private WExpBar m_expBar;
		private WLevel m_level;
		private WTopPanelButton m_buttonMinimize;
		private WTopPanelButton m_buttonClose;

		private readonly Entity m_entity;
		private Sprite m_panelBg;

		public void UpdateColors() => m_panelBg.setColor(MainWindow.GetAdjustedColor(AdjustableColors.TopPanelBackground));
	}
}
