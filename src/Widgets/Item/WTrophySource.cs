namespace Idle3.Sources.Widgets.Item
{
    using Nez;

    using System;

    using Idle3.Sources.Types;
    /// <summary>
    /// Trophy widget drawn with a WSourceAttribute built from the trophy type.
    /// </summary>
    internal class WTrophySource : WTrophy
    {
        private WSourceAttribute m_display;

        public WTrophySource(Trophies type, Transform parent, UInt64 rank) : base(type, parent, rank)
        {
        }

        public override void Refresh()
        {
            if (Visible && m_display == null)
            {
                m_display = new WSourceAttribute(m_type, m_entity, 0u);
                m_display.Show();
            }

            // Highlighting is passed on to the child on every visible refresh while set, since
            // Highlighted is never cleared.
            if (Visible && Highlighted)
            {
                m_display.Highlight();
            }

            base.Refresh();
        }
    }
}
