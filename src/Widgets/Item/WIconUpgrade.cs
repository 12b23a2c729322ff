/*
 * Upgrade icons in two variants, chosen by Create from the upgrade type: special upgrades show a
 * single sprite and source upgrades show a WSourceAttribute. Both build their display on the first
 * Refresh while visible. They switch it to the highlighted look once Highlighted is set, then
 * defer to WIconBase.Refresh to clear the dirty state.
 */
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;

namespace Idle3.Sources.Widgets.Item
{
    internal abstract class WUpgrade : WIconBase
    {
        protected readonly Upgrades m_type;

        public WUpgrade(Upgrades type, Transform parent)
            : base(parent, type.ToString())
        {
            m_type = type;
        }

        /// <summary>
        /// Any upgrade not listed in the switch returns null, so callers get no icon for it.
        /// </summary>
        public static WUpgrade Create(Upgrades type, Transform parent)
        {
            switch (type)
            {
                case Upgrades.Points:
                case Upgrades.PointsPlus:
                case Upgrades.Cap:
                case Upgrades.Random:
                case Upgrades.RandomPlus:
                case Upgrades.Beacon:
                case Upgrades.Star:
                case Upgrades.GreyStar:
                    return new WUpgradeSpecial(type, parent);

                case Upgrades.KeyboardPower:
                case Upgrades.KeyboardCombo:
                case Upgrades.KeyboardSave:
                case Upgrades.MousePower:
                case Upgrades.MouseCombo:
                case Upgrades.MouseSave:
                case Upgrades.IdlePower:
                case Upgrades.IdleCombo:
                case Upgrades.IdleSave:
                    return new WUpgradeSource(type, parent);

                default:
                    return null;
            }
        }
    }

    internal class WUpgradeSource : WUpgrade
    {
        private WSourceAttribute m_display;

        public WUpgradeSource(Upgrades type, Transform parent)
            : base(type, parent)
        {
        }

        public override void Refresh()
        {
            if (Visible && m_display == null)
            {
                // Built once. Later refreshes reuse it and only apply the highlight.
                m_display = new WSourceAttribute(m_type, m_entity, 0);
                m_display.Show();
            }

            // A highlight set before the icon is visible waits for the Refresh that builds it.
            if (Visible && Highlighted)
                m_display.Highlight();

            base.Refresh();
        }
    }

    internal class WUpgradeSpecial : WUpgrade
    {
        private Sprite m_icon;

        public WUpgradeSpecial(Upgrades type, Transform parent)
            : base(type, parent)
        {
        }

        public override void Refresh()
        {
            if (Visible && m_icon == null)
            {
                m_icon = m_entity.addComponent(new Sprite(ResourceManager.GetSprite(m_type)));
                // The icon starts as a dim grey at alpha 50 of 255. The highlight later sets
                // opaque white, which shows the sprite's own colors.
                m_icon.setColor(new Color(50, 50, 50, 50));
            }

            // Needs m_icon, so a highlight waits until the icon has been shown.
            if (Visible && Highlighted)
                m_icon.setColor(new Color(255, 255, 255, 255));

            base.Refresh();
        }
    }
}
