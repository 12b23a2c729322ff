/*
 * Builds the main window on the scene and keeps the single instance in a static field, so the
 * static accessors only work after the constructor has run. The constructor adds four border
 * sprites to one entity and fills the adjusted color cache, then creates the top, info and bottom
 * panels and the tabs. The cache must be filled first because WTopPanel reads it while it is being
 * built. Each update fires OnGuiUpdate while CWindow is visible, and the color cache is refreshed
 * once ten seconds have accumulated.
 */
using Idle3.Sources.Controls;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;
using Nez.Textures;
using System;
using System.Collections.Generic;
using i3 = Idle3.Sources;

namespace Idle3.Sources.Widgets
{
	class MainWindow
	{
		public static MainWindow Instance;

		public static Scene Scene => Instance.m_scene;
		public static Tabs.WTabs Tabs => Instance.m_tabs;
		public const uint MaxColorLevel = 200;

        public static View View;
		public static Action OnColorUpdate;
		public static Action OnGuiUpdate;

		private readonly Scene m_scene;
		private readonly WTopPanel m_top;
		private readonly WBottomPanel m_bottom;
		private readonly WInfoPanel m_info;
		private readonly Tabs.WTabs m_tabs;
		private readonly Entity m_entity;
		private readonly List<Sprite> m_borders;
		private IView m_view;
		private Dictionary<AdjustableColors, Color> m_adjustedColors;
		private TimeSpan timeSinceColorsUpdate;

		/// <summary>
		/// Keep track of actual changes in clean color, in order to avoid excessive updates.
		/// </summary>
		private Color m_lastCleanColor;

		public MainWindow(Scene scene)
		{
			Instance = this;

			m_scene = scene;
			m_entity = m_scene.createEntity("main-window", Vector2.Zero);

			// The 1x410 strip, cut from the vertical separator, forms the left and right edges;
			// the 400x1 strip forms the top and bottom.
			var borderHorzRect = new Rectangle(Point.Zero, new Point(1, 410));
			var borderVertRect = new Rectangle(Point.Zero, new Point(400, 1));

			var borderHorz = new Subtexture(ResourceManager.GetTexture(Resources.VertSeparator), borderHorzRect);
			var borderVert = new Subtexture(ResourceManager.GetTexture(Resources.HorzSeparator), borderVertRect);

			m_borders = new List<Sprite>();

			m_borders.Add(m_entity.addComponent(new Sprite(borderHorz)));
			m_borders.Add(m_entity.addComponent(new Sprite(borderHorz)));
			m_borders.Add(m_entity.addComponent(new Sprite(borderVert)));
			m_borders.Add(m_entity.addComponent(new Sprite(borderVert)));

			// Each offset is half a strip's length along that strip: the sides sit at x 1 and x
			// 400 centered at y 205, and the top and bottom sit at y 1 and y 410 centered at x
			// 200.
			m_borders[0].setLocalOffset(new Vector2(  1, borderHorzRect.Height / 2));
			m_borders[1].setLocalOffset(new Vector2(400, borderHorzRect.Height / 2));
			m_borders[2].setLocalOffset(new Vector2(borderVertRect.Width / 2,   410));
			m_borders[3].setLocalOffset(new Vector2(borderVertRect.Width / 2,     1));

			m_adjustedColors = new Dictionary<AdjustableColors, Color>();
			UpdateColors();

			m_top = new WTopPanel(new Vector2(   0,   1));
			m_info = new WInfoPanel(new Vector2( 5, 349));
			m_bottom = new WBottomPanel(new Vector2(0, 375));

			m_tabs = new Tabs.WTabs();

			m_tabs.OnTabEnabled += () => { Game.Player.Showcase.Trophies[i3.Types.Trophies.TabsDiscovered].Check(); };

			Game.Instance.OnUpdate += Update;
		}

		private void Update(GameTime gameTime)
		{
			// Time accumulates even while the window is hidden, so a refresh is due on the first
			// visible update after ten seconds.
			timeSinceColorsUpdate += gameTime.ElapsedGameTime;
			if(!CWindow.Visible) return;

			OnGuiUpdate?.Invoke();

			if(timeSinceColorsUpdate >= TimeSpan.FromSeconds(10))
				UpdateColors();
		}

		private void UpdateColors()
		{
			foreach(var col in Enum.GetValues(typeof(AdjustableColors)))
				m_adjustedColors[(AdjustableColors)col] = SkinManager.CalculateAdjustedColor((AdjustableColors)col);

			// When the clean color is unchanged, the border recolor, OnColorUpdate and the timer
			// reset are all skipped. After ten seconds with no change, the recalculation therefore
			// repeats on every visible update.
			if(m_lastCleanColor == m_adjustedColors[AdjustableColors.Clean])
				return;
			m_lastCleanColor = m_adjustedColors[AdjustableColors.Clean];

			foreach(var sprite in m_borders)
				sprite.setColor(m_adjustedColors[AdjustableColors.WindowBorders]);
			OnColorUpdate?.Invoke();
			timeSinceColorsUpdate = new TimeSpan();
		}

		public static Color GetAdjustedColor(AdjustableColors colorTag) => Instance.m_adjustedColors[colorTag];

		public static void SetView(IView view)
		{
			Instance.m_view?.Dispose();
			Instance.m_view = view;
		}
		public static IView GetView() => Instance.m_view;
	}
}
