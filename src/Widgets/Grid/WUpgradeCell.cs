/*
 * Grid cell for an upgrade: SetItem replaces the icon with one built for the upgrade's type and
 * enables, highlights or waits for OnEnable by state, like the trophy cell. A click with zero
 * points does nothing; otherwise it tries Activate and saves the player on success.
 */
using Idle3.Sources.Entities;
using Idle3.Sources.Widgets.Item;

namespace Idle3.Sources.Widgets.Grid
{
    class WUpgradeCell : WCell<Upgrade>
    {

        public override void SetItem(Upgrade item)
        {
            m_item = item;

            m_itemView?.Destroy(); // Erase preview icon
            m_itemView = WUpgrade.Create(item.Type, m_entity.transform);

            switch (m_item.State)
            {
                case Entities.Item.ItemState.Enabled:
                    Enable();
                    break;
                case Entities.Item.ItemState.Active:
                    Enable();
                    m_itemView.Highlight();
                    break;
                case Entities.Item.ItemState.Disabled:
                    m_item.OnEnable += Enable;
                    UpdateState();
                    break;
            }
        }

        public override void OnMouseClick()
        {
            if (Game.Player.Points == 0)
                return;
            // Random and RandomPlus are never highlighted, and a failed Activate cancels
            // highlighting for any type.
            bool highlight = m_item.Type != Upgrades.Random && m_item.Type != Upgrades.RandomPlus;

            if (m_item.Activate())
                Game.Player.Save();
            else
                highlight = false;
            if (highlight)
            {
                m_itemView.Highlight();
                UpdateState();
            }
        }

        public override string GetWebPage()
        {
            return "tutorial";
        }
    }
}
