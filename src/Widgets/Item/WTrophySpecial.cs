namespace Idle3.Sources.Widgets.Item
{
    using Idle3.Sources.Engine;

    using Nez;
    using Nez.Sprites;

    using System;

    using Idle3.Sources.Types;
    /// <summary>
    /// Trophy widget using a dedicated sprite looked up by trophy type.
    /// </summary>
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
                // Layer 2 keeps this sprite separate from the rank badge layers 0 and 1.
                m_icon.setRenderLayer(2);
            }

            base.Refresh();
        }
    }
}
