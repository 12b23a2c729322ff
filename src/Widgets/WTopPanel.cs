/*
 * Builds the top bar: a background strip that follows the window's adjusted top panel color, the
 * level display, the experience bar, and minimize and close buttons at the right end. The
 * constructor reads MainWindow.GetAdjustedColor and subscribes to OnColorUpdate, so MainWindow
 * must already exist with its colors filled.
 */
using Idle3.Sources.Controls;
using Idle3.Sources.Engine;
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
	class WTopPanel
	{
		public const int ContentHeight = 24;

		private WExpBar m_expBar;
		private WLevel m_level;
		private WTopPanelButton m_buttonMinimize;
		private WTopPanelButton m_buttonClose;

		private readonly Entity m_entity;
		private Sprite m_panelBg;

		public WTopPanel(Vector2 pos)
		{
			m_entity = MainWindow.Scene.createEntity("top-panel", pos);

			m_panelBg = m_entity.addComponent(new Sprite(new Subtexture(ResourceManager.GetTexture(Resources.TopBarBg), new Rectangle(0, 0, 398, ContentHeight))));
			// The 398x24 strip is centered at x 200 and at y 12, half the content height.
			m_panelBg.setLocalOffset(new Vector2(200, ContentHeight / 2));
			m_panelBg.setRenderLayer(30);
			UpdateColors();
			MainWindow.OnColorUpdate += UpdateColors;

			m_level = new WLevel(m_entity.transform, new Vector2(6, 0));
			m_expBar = new WExpBar(m_entity.transform, new Vector2(60, 8));
			// The two buttons sit 16 pixels apart, at x 366 and x 382.
			m_buttonMinimize = new WTopPanelButton("minimize", Resources.HideIcon, Translations.HideHelp, new Vector2(366, 6), m_entity.transform, CWindow.Minimize);
			// Closing the game saves the player on the way out.
			m_buttonClose = new WTopPanelButton("close", Resources.CloseIcon, Translations.CloseHelp, new Vector2(382, 6), m_entity.transform, Game.Instance.Exit);
		}

		public void UpdateColors() => m_panelBg.setColor(MainWindow.GetAdjustedColor(AdjustableColors.TopPanelBackground));
	}
}
