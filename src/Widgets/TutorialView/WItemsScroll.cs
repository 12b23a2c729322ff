/*
 * A scroll button for the tutorial entry list. Its frame sprite stays hidden and only supplies the
 * click bounds, while the dots icon is visible only when the button is enabled. Hover swaps the
 * icon between the hover and active cell colors, a click runs the callback given at construction,
 * and Dispose only disables the button.
 */
using Idle3.Sources.Controls;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;
using System;

namespace Idle3.Sources.Widgets.TutorialView
{
	class WItemsScroll : ActiveElement, IDisposable
	{
		readonly Action OnClick;

		private readonly Entity m_entity;
		private readonly Sprite m_icon;

		public WItemsScroll(Transform parent, Vector2 pos, Action onClick, string name)
		{
			m_entity = MainWindow.Scene.createEntity(name, pos);
			m_entity.parent = parent;

			var frame = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.Cell)));
			// The frame is hidden, yet its bounds still define the clickable area set below.
			frame.enabled = false;

			m_icon = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.Dots)));
			m_icon.enabled = false;
			m_icon.setColor(SkinManager.GetColor(Colors.CellActive));
			m_icon.setRenderLayer(8);

			Bounds = (Rectangle)frame.bounds;
			OnClick += onClick;
		}

		public override void Enable()
		{
			m_icon.enabled = true;
			Clickable = true;
			base.Enable();
		}
		public override void Disable()
		{
			m_icon.enabled = false;
			Clickable = false;
			base.Disable();
		}
		public override void OnMouseEnter() => m_icon.setColor(SkinManager.GetColor(Colors.CellHover));
		public override void OnMouseExit() => m_icon.setColor(SkinManager.GetColor(Colors.CellActive));
		public override void OnMouseClick() => OnClick?.Invoke();

		public void Dispose() => Disable();
	}
}
