/*
 * Builds one item icon from three sprites (body, outline and shadow) on an entity the caller
 * supplies, and recolors them. The constructor only stores its arguments. Show must run before
 * SetColor, because SetColor writes to the sprites that Show creates.
 */
using Idle3.Sources.Engine;
using Nez;
using Nez.Sprites;

namespace Idle3.Sources.Widgets.Item
{
    internal class WCommonIcon
    {
        private Sprite m_bodySprite;
        private Sprite m_outlineSprite;
        private Sprite m_shadowSprite;

        private CommonIconColor m_color;

        private CommonIcons m_icon;
        private Entity m_entity;
        private int m_layer;

        public WCommonIcon(CommonIcons icon, Entity parent, int layer)
        {
            m_icon = icon;
            m_entity = parent;
            m_layer = layer;
        }

        public void Show()
        {
            CommonIconData data = ResourceManager.GetCommonIcon(m_icon);

            m_bodySprite = m_entity.addComponent(new Sprite(data.Body));
            m_outlineSprite = m_entity.addComponent(new Sprite(data.Outline));
            m_shadowSprite = m_entity.addComponent(new Sprite(data.Shadow));

            // Each part gets its own layer, offset from the given one: with layer 5 the outline is
            // on 5, the shadow on 6 and the body on 7. In Nez lower layers draw in front, so the
            // outline sits over the shadow, which sits over the body.
            m_bodySprite.setRenderLayer(m_layer + 2);
            m_outlineSprite.setRenderLayer(m_layer);
            m_shadowSprite.setRenderLayer(m_layer + 1);
        }

        public void SetColor(CommonIconColor color)
        {
            m_color = color;

            // Each color channel goes to its matching sprite. A null sprite here means Show has
            // not run yet.
            m_bodySprite.setColor(m_color.Body);
            m_outlineSprite.setColor(m_color.Outline);
            m_shadowSprite.setColor(m_color.Shadow);
        }
    }
}
