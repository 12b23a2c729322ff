/*
 * The tutorial view shown in the main window: a 322-pixel square frame with four borders, a column
 * of seven entry cells between back and forward scroll buttons, and a description text to their
 * right. Entries are read once from the player's tutorial at construction. m_page holds the index
 * of the first entry shown and moves by seven on each flip. UpdateItems binds each cell to the
 * entry at m_page plus its slot, or cleans the cell past the end, and enables each scroll button
 * only when entries lie in its direction. Cells call ShowTutorial with an entry name to load its
 * text.
 */
using Idle3.Sources.Controls;
using Idle3.Sources.Entities;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;
using System;
using System.Collections.Generic;

namespace Idle3.Sources.Widgets
{
	class WTutorial : IView
	{
		private readonly Entity m_entity;
		private readonly List<Nez.Sprites.Sprite> m_borders;
		private readonly List<TutorialView.WTutorialItem> m_items;
		private readonly IReadOnlyList<TutorialItem> m_entries;
		private readonly TutorialView.WItemsScroll m_flipFwdButton;
		private readonly TutorialView.WItemsScroll m_flipBwdButton;
		private readonly TutorialView.WDescription m_description;

		private int m_page = 0;

		public WTutorial(Vector2 pos)
		{
			m_entity = MainWindow.Scene.createEntity("tutorial", pos);

			// A capacity of 7 is the page size used by every loop and flip below.
			m_items = new List<TutorialView.WTutorialItem>(7);

			var frame = m_entity.addComponent(
				new Nez.Sprites.Sprite(
					new Nez.Textures.Subtexture(
						ResourceManager.GetTexture(Resources.Cell),
						new Rectangle(Point.Zero, new Point(322, 322)))));

			// This is half of 322, so the frame's top-left corner sits at the entity origin.
			frame.setLocalOffset(new Vector2(161, 161));
			frame.setColor(SkinManager.GetColor(Colors.CellInactive));
			frame.setRenderLayer(20);

			var borderVertRect = new Rectangle(Point.Zero, new Point(1, 322));
			var borderHorzRect = new Rectangle(Point.Zero, new Point(322, 1));

			var borderVert = new Nez.Textures.Subtexture(ResourceManager.GetTexture(Resources.VertSeparator), borderVertRect);
			var borderHorz = new Nez.Textures.Subtexture(ResourceManager.GetTexture(Resources.HorzSeparator), borderHorzRect);

			m_borders = new List<Nez.Sprites.Sprite>();

			m_borders.Add(m_entity.addComponent(new Sprite(borderVert)));
			m_borders.Add(m_entity.addComponent(new Sprite(borderVert)));
			m_borders.Add(m_entity.addComponent(new Sprite(borderHorz)));
			m_borders.Add(m_entity.addComponent(new Sprite(borderHorz)));

			m_borders[0].setLocalOffset(new Vector2(  1, borderVertRect.Height / 2));
			m_borders[1].setLocalOffset(new Vector2(322, borderVertRect.Height / 2));
			m_borders[2].setLocalOffset(new Vector2(borderHorzRect.Width / 2,   322));
			m_borders[3].setLocalOffset(new Vector2(borderHorzRect.Width / 2,     1));

			foreach (var border in m_borders) { border.setRenderLayer(10); border.setColor(SkinManager.GetColor(Colors.Borders)); }

			var x = 21;
			// Stepping by 36 for 34-pixel cells leaves a 2-pixel gap: the back button is at y 17,
			// the cells run from 53 to 269, and the forward button is at 305.
			var y = 17; // passing header size

			m_flipBwdButton = new TutorialView.WItemsScroll(m_entity.transform, new Vector2(x, y), FlipBackward, "entries-prev-button");

			for (var i = 0; i < m_items.Capacity; i++)
			{
				y += 36;
				m_items.Add(new TutorialView.WTutorialItem(m_entity.transform, new Vector2(x, y), this));
			}

			y += 36;
			m_flipFwdButton = new TutorialView.WItemsScroll(m_entity.transform, new Vector2(x, y), FlipForward, "entries-next-button");

			m_description = new TutorialView.WDescription(m_entity.transform, new Vector2(x + 40, 17));

			m_entries = Game.Player.Tutorial.GetEntries();
			UpdateItems();
		}

		public void ShowTutorial(string name)
		{
			m_description.SetText(ResourceManager.GetTutorial(name));
		}

		public void FlipForward()
		{
			m_page += m_items.Capacity;
			UpdateItems();
		}
		public void FlipBackward()
		{
			m_page -= m_items.Capacity;
			UpdateItems();
		}

		private void UpdateItems()
		{
			// With 10 entries, page 0 disables back, enables forward (0+7<10) and fills all seven
			// cells. Page 7 enables back, disables forward (14>=10), fills slots 0-2 with entries
			// 7-9 and cleans the rest.
			if (m_page > 0 && !m_flipBwdButton.Enabled) m_flipBwdButton.Enable();
			else if (m_page == 0 && m_flipBwdButton.Enabled) m_flipBwdButton.Disable();

			if (m_page + m_items.Capacity < m_entries.Count && !m_flipFwdButton.Enabled) m_flipFwdButton.Enable();
			else if (m_page + m_items.Capacity >= m_entries.Count && m_flipFwdButton.Enabled) m_flipFwdButton.Disable();

			for (int i = 0; i < m_items.Capacity; i++)
			{
				if (m_page + i < m_entries.Count) m_items[i].SetEntry(m_entries[m_page + i]);
				else m_items[i].Clean();
			}
		}

		public void SetDirty()
		{

		}

		public void Dispose()
		{
			foreach (var item in m_items) item.Dispose();
			m_flipBwdButton.Dispose();
			m_flipFwdButton.Dispose();
			m_entity.destroy();
		}
	}
}
