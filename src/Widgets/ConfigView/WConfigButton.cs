/*
 * A 12-pixel square icon button for config rows: it creates a child entity at a local position,
 * tints its sprite with the border color, switches to the hover color while the pointer is over it
 * and runs OnClick when clicked. Show and Hide toggle only the sprite's visibility, and Dispose
 * disables the element.
 */
using System;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;
using Nez.Textures;

namespace Idle3.Sources.Widgets.ConfigView
{
    class WConfigButton : ActiveElement, IDisposable
    {
        public Action OnClick;

        public const int Size = 12;
        readonly Entity m_entity;
        readonly Sprite m_sprite;

        public WConfigButton (string name, Resources icon, Vector2 pos, Transform parent, Action onClick)
        {
            m_entity = MainWindow.Scene.createEntity(name + "-button");
            m_entity.transform.setParent(parent);
            m_entity.transform.setLocalPosition(pos);

            // The hit box is taken from the entity's world position once, after parenting, and is
            // not recomputed here when the parent moves.
            Bounds = new Rectangle(m_entity.position.ToPoint(), new Point(Size, Size));

            var spriteTex = new Subtexture(ResourceManager.GetTexture(icon), 0, 0, Size, Size);
            m_sprite = m_entity.addComponent<Sprite>(new Sprite(spriteTex));
            m_sprite.setColor(SkinManager.GetColor(Colors.Borders));
            // The offset of 6 is half of Size.
            m_sprite.setLocalOffset(new Vector2(6, 6));
            m_sprite.setRenderLayer(19);

            // OnClick is a public delegate, so further handlers can be added beside the one given
            // here; with none, a click does nothing.
            OnClick += onClick;
            Clickable = true;
        }

        public void Show()
        {
            m_sprite.enabled = true;
        }

        public void Hide()
        {
            m_sprite.enabled = false;
        }

        public override void OnMouseEnter()
        {
            m_sprite.setColor(MainWindow.GetAdjustedColor(AdjustableColors.ConfigButtonHover));
        }
        public override void OnMouseExit()
        {
            m_sprite.setColor(SkinManager.GetColor(Colors.Borders));
        }

        public override void OnMouseClick()
        {
            OnClick?.Invoke();
        }

        public void Dispose()
        {
            Disable();
        }
    }
}
