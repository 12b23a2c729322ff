/*
 * A clickable tab widget, drawn as a centered title above a thin separator line on its own entity
 * under a panel transform. It is clickable only when given a callback. While clickable, hovering
 * tints it with the hover color. Activate shows it as selected and stops it reacting until
 * Deactivate. Colors are re-read whenever the main window raises its color update.
 */
using System;
using Idle3.Sources.Engine;
using Nez;
using Nez.Sprites;
using Nez.Textures;
using Microsoft.Xna.Framework;

namespace Idle3.Sources.Widgets
{
    public class WTab : ActiveElement
    {
        public const int Width = 107;

        protected Text m_title;

        private Color m_normalColor;
        private Color m_selectedColor;
        /// <summary>
        /// This initializer is overwritten by the UpdateColors call at the end of the constructor.
        /// </summary>
        private Color m_hoverColor = SkinManager.GetColor(Colors.Borders);

        private Entity m_entity;

        private readonly Sprite m_border;

        private Action OnClick;

        public WTab(string name, Scene scene, Transform parent, Vector2 pos, Vector2 boundsOffset, Action onClick = null)
        {
            // The hit box sits at the parent's position plus boundsOffset and is 39 wide by Width
            // (107) tall, a vertical strip, while the drawn line is 106 long horizontally.
            Bounds = new Rectangle(parent.position.ToPoint() + boundsOffset.ToPoint(), new Point(39, Width));

            m_entity = scene.createEntity($"tab-{name.ToLower()}", pos);
            m_entity.transform.parent = parent;

            // Only a 106 by 2 slice of the separator texture, starting one pixel down, is drawn.
            m_border = m_entity.addComponent(new Sprite(new Subtexture(
                        ResourceManager.GetTexture(Resources.HorzSeparator),
                        new Rectangle(new Point(0, 1), new Point(106, 2)))));
            m_border.setColor(SkinManager.GetColor(Colors.Borders));
            // The border and the title share the offset (39, 3), so the centered title sits over
            // the line.
            m_border.setLocalOffset(new Vector2(39f, 3f));

            var font = ResourceManager.GetBitmapFont(Fonts.Fairfax24);
            m_title = m_entity.addComponent(new Text(font, name, new Vector2(39f, 3f),
                        SkinManager.GetColor(Colors.Borders)));
            m_title.setHorizontalAlign(HorizontalAlign.Center);
            m_title.setRenderLayer(0);

            // A null callback leaves OnClick null, so the tab stays non-clickable and ignores
            // hover.
            OnClick += onClick;

            if (OnClick != null)
            {
                Clickable = true;
                Enable();
            }

            MainWindow.OnColorUpdate += UpdateColors;

            // Called once here so that all three color fields are set before any mouse event
            // arrives.
            UpdateColors();
        }

        /// <summary>
        /// This only refreshes the stored colors and does not recolor the sprites, so new colors
        /// show on the next hover, exit, activate or deactivate.
        /// </summary>
        private void UpdateColors()
        {
            m_hoverColor = MainWindow.MainColor;

            m_normalColor = SkinManager.GetColor(Colors.Borders);

            m_selectedColor = MainWindow.GetColor(SkinManager.HoverShift);
        }

        public override void OnMouseEnter()
        {
            if (!Clickable)
                return;

            m_title.setColor(m_hoverColor);
            m_border.setColor(m_hoverColor);
        }

        public override void OnMouseExit()
        {
            if (!Clickable)
                return;

            m_title.setColor(m_normalColor);
            m_border.setColor(m_normalColor);
        }

        public override void OnMouseClick()
        {
            if (Clickable)
                OnClick?.Invoke();
        }

        /// <summary>
        /// Turning off Clickable keeps the selected color from being replaced by hover or exit
        /// colors.
        /// </summary>
        public void Activate()
        {
            Clickable = false;
            m_title.setColor(m_selectedColor);
            m_border.setColor(m_selectedColor);
        }

        public void Deactivate()
        {
            // This makes the tab clickable even if it was built without a callback, in which case
            // clicks do nothing because of the null-conditional invoke.
            Clickable = true;
            m_title.setColor(m_normalColor);
            m_border.setColor(m_normalColor);
        }

    }
}
