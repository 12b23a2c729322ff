/*
 * Grid cell for a trophy: it picks an icon from the trophy's type, rebuilds its icon whenever the
 * trophy is achieved, shows the level as a badge and marks levels the player hasn't seen yet.
 * Hovering an unseen trophy records it as seen on the trophy and on the showcase; clicking does
 * nothing, and its help page is "showcase".
 */
using System;
using Idle3.Sources.Entities;
using Idle3.Sources.Engine;
using Idle3.Sources.Widgets.Item;

namespace Idle3.Sources.Widgets.Grid
{
    class WTrophyCell : WCell<Trophy>
    {
        CommonIcons m_icon;

        bool m_visited;

        public override void SetItem(Trophy item)
        {
            // Types are grouped by the input or resource they track, mouse, keyboard, idle,
            // points, beacons, stars, discount or boards; any type not listed falls to the Unknown
            // icon.
            switch (item.Type)
            {
                case Types.Trophies.MousePointsAccumulated:
                case Types.Trophies.MouseClicks:
                case Types.Trophies.MouseTravelDistancePixels:
                case Types.Trophies.MousePower:
                case Types.Trophies.MouseCombo:
                case Types.Trophies.MaxMouseComboClicks:
                case Types.Trophies.MouseCellsCollected:
                case Types.Trophies.ComboLostByMouse:
                case Types.Trophies.ComboSavedForMouse:
                    m_icon = CommonIcons.Mouse;
                    break;
                case Types.Trophies.KeyboardPointsAccumulated:
                case Types.Trophies.KeyboardPresses:
                case Types.Trophies.KeyboardCombo:
                case Types.Trophies.MaxKeyboardComboPresses:
                case Types.Trophies.TotalKeyboardButtonHoldSeconds:
                case Types.Trophies.KeyboardCellsCollected:
                case Types.Trophies.KeyboardPower:
                case Types.Trophies.ComboLostByKeyboard:
                case Types.Trophies.ComboSavedForKeyboard:
                    m_icon = CommonIcons.Keyboard;
                    break;
                case Types.Trophies.IdlePointsAccumulated:
                case Types.Trophies.IdleTimeSeconds:
                case Types.Trophies.IdlePower:
                case Types.Trophies.IdleCombo:
                case Types.Trophies.IdleCellsCollected:
                case Types.Trophies.MaxIdleComboSeconds:
                case Types.Trophies.ComboLostByIdling:
                case Types.Trophies.ComboSavedForIdle:
                    m_icon = CommonIcons.Idle;
                    break;
                case Types.Trophies.PlusPointsAccumulated:
                case Types.Trophies.PointsPower:
                case Types.Trophies.PointsCombo:
                case Types.Trophies.MaxPlusComboObtained:
                case Types.Trophies.PointsCellsCollected:
                case Types.Trophies.ComboLostForPoints:
                    m_icon = CommonIcons.Plus;
                    break;
                case Types.Trophies.BeaconsCollected:
                    m_icon = CommonIcons.Beacon;
                    break;
                case Types.Trophies.StarsCollected:
                    m_icon = CommonIcons.Star;
                    break;
                case Types.Trophies.DiscountValue:
                    m_icon = CommonIcons.Discount;
                    break;
                case Types.Trophies.BoardNumber:
                case Types.Trophies.BoardsCompletelyDiscovered:
                case Types.Trophies.BoardsRolledInstantly:
                case Types.Trophies.UselessBoardsDiscovered:
                case Types.Trophies.SpecializedBoardDiscovered:
                case Types.Trophies.ObtainCellTypes:
                    m_icon = CommonIcons.Board;
                    break;
                default:
                    m_icon = CommonIcons.Unknown;
                    break;
            }
            // A swapped-out trophy stops refreshing this cell; Dispose undoes the last subscription.
            if (m_item != null)
                m_item.OnAchieve -= Refresh;
            m_item = item;
            m_item.OnAchieve += Refresh;
            // Builds the first view right away instead of waiting for an achievement.
            Refresh();
        }

        public void Refresh()
        {
            // Disable tears down the old view through WCell before a new one is built; Enable
            // below shows the new one for enabled and active trophies.
            Disable();

            m_itemView?.Destroy();
            // A trophy counts as seen only while its seen level matches its current level, so any
            // gap between the two sets m_visited to false.
            m_visited = m_item.Level == m_item.SawLevel;
            // The badge caps at 99 and is blank for levels 0 and 1: level 150 shows "99", level 1
            // shows nothing.
            ulong level = (m_item.Level > 99) ? 99 : m_item.Level;
            m_itemView = new WIconCommon(m_icon, m_entity.transform, (level > 1) ? level.ToString() : "", !m_visited);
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
                    // Enable is attached once however often a disabled trophy is refreshed, and
                    // removed in WCell.Dispose.
                    m_item.OnEnable -= Enable;
                    m_item.OnEnable += Enable;
                    // A disabled trophy is not enabled here; UpdateState leaves it unclickable
                    // with its background hidden until OnEnable fires.
                    UpdateState();
                    break;
            }
        }

        public override void Dispose()
        {
            // Unsubscribed before base.Dispose, which clears the entity and the OnEnable handler.
            m_item.OnAchieve -= Refresh;
            base.Dispose();
        }

        public override void OnMouseEnter()
        {
            // The first hover on an unseen trophy marks it seen and rebuilds the view;
            // base.OnMouseEnter runs after, so its hover flag and UpdateState apply to the rebuilt
            // view.
            if (!m_visited)
            {
                m_item.See();
                Game.Player.Showcase.See();
                m_visited = true;
                Refresh();
            }
            base.OnMouseEnter();
        }

        public override void OnMouseClick() { }

        public override string GetWebPage()
        {
            return "showcase";
        }
    }
}
