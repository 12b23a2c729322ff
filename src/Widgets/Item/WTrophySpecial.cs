/*
 * Special trophy widget whose icon is a sprite that ResourceManager looks up by trophy type. On
 * the first visible refresh it adds that sprite once, and then the base adds the rank badge.
 */
namespace Idle3.Sources.Widgets.Item
{
    using Idle3.Sources.Engine;

    using Nez;
    using Nez.Sprites;

    using System;

    using Idle3.Sources.Types;
    internal class WTrophySpecial : WTrophy
    {
        private Sprite m_icon;

        public WTrophySpecial(Trophies type, Transform parent, UInt64 rank) : base(type, parent, rank)
        {
        }

        public override void Refresh()
        {
            if (Visible && m_icon == null)
            {
                m_icon = m_entity.addComponent(new Sprite(ResourceManager.GetSprite(m_type)));
                // Layer 3 keeps this sprite behind the rank badge layers 0 to 2.
                m_icon.setRenderLayer(3);
            }

            base.Refresh();
        }
    }
}
