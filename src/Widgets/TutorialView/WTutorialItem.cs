/*
 * One cell of the tutorial entry list, named with a static counter so each entity name is
 * distinct, with a background that takes the hover color under the mouse. SetEntry binds a
 * TutorialItem, builds an icon for its kind and highlights entries already read; Clean removes the
 * icon and makes the cell unclickable. Clicking marks a visible entry read and has the owning
 * WTutorial show that entry's text.
 */
using Idle3.Sources.Controls;
using Idle3.Sources.Engine;
using Idle3.Sources.Entities;
using Idle3.Sources.Types;
using Idle3.Sources.Widgets.Item;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;
using System;

namespace Idle3.Sources.Widgets.TutorialView
{
	class WTutorialItem : ActiveElement, IDisposable
	{
		public const int Size = 34;

		private static int count;

		private readonly WTutorial m_tutorial;
		private readonly Entity m_entity;

		private readonly Sprite m_background;

		private TutorialItem m_item;
		private WIconBase m_icon;

		public WTutorialItem(Transform parent, Vector2 pos, WTutorial tutorial)
		{
			m_tutorial = tutorial;

			// The pre-increment makes the first name tutorial-item-1.
			m_entity = MainWindow.Scene.createEntity($"tutorial-item-{++count}", pos);
			m_entity.transform.setParent(parent);

			m_background = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.Cell)));
			m_background.setColor(SkinManager.GetColor(Colors.CellActive));
			m_background.setRenderLayer(8);

			Bounds = (Rectangle)m_background.bounds;
		}

		/// <summary>
		/// The old icon is destroyed before a new one is created. A cell type that has no icon
		/// (Unknown) leaves m_icon null.
		/// </summary>
		public void SetEntry(TutorialItem item)
		{
			// The cell is disabled while the icon is swapped and enabled again at the end.
			Disable();
			m_item = item;
			m_icon?.Destroy();

			if (m_item is TutorialItemBasic)
				m_icon = new WTutorialIcon(m_entity.transform, (m_item as TutorialItemBasic).Entry);
			else if (m_item is TutorialItemBoardCell)
				m_icon = WUpgrade.Create((m_item as TutorialItemBoardCell).Type, m_entity.transform);

			m_icon?.Show();
			if (item.State == TutorialItem.ItemState.Read) m_icon?.Highlight();

			Clickable = true;
			Enable();
		}

		public void Clean()
		{
			Disable();
			m_icon?.Destroy();
			m_icon = null;
			Clickable = false;
		}

		public void Dispose() => Disable();

		public override void OnMouseEnter() => m_background.setColor(SkinManager.GetColor(Colors.CellHover));
		public override void OnMouseExit() => m_background.setColor(SkinManager.GetColor(Colors.CellActive));

		public override void OnMouseClick()
		{
			// Only the Visible state moves to read here; an entry that is already read just
			// reopens its text.
			if (m_item.State == TutorialItem.ItemState.Visible)
			{
				m_item.Read();
				m_icon?.Highlight();
			}

			m_tutorial.ShowTutorial(m_item.Name);
		}
	}
}
