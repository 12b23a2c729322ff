/*
 * Trophy widget that draws a shared category icon under the rank badge. On a visible refresh with
 * no icon yet, Refresh calls ShowIcon, and then the base adds the rank badge and clears the dirty
 * state. ShowIcon groups trophy types onto one of the shared icon shapes, with Unknown for any
 * type not listed. It builds a WCommonIcon on this entity and colours it with the adjusted item
 * body, outline and shadow colours.
 */
namespace Idle3.Sources.Widgets.Item
{
    using Idle3.Sources.Engine;

    using Nez;

    using System;

    using Idle3.Sources.Types;
    internal class WTrophyCommon : WTrophy
    {
        private WCommonIcon m_display;

        public WTrophyCommon(Trophies type, Transform parent, UInt64 rank) : base(type, parent, rank)
        {
        }

        public override void Refresh()
        {
            // m_display is set only inside ShowIcon, so the icon is built once. Running it before
            // base.Refresh means the icon exists before the rank badge is added.
            if (Visible && m_display == null)
            {
                ShowIcon();
            }

            base.Refresh();
        }

        public void ShowIcon()
        {
            // Show sets Visible and calls SetDirty, which hooks Refresh again. A direct call to
            // ShowIcon therefore still gets its rank badge on the next GUI update.
            Show();

            CommonIcons icon;
            // For example, MouseClicks maps to Mouse, BeaconsCollected to Beacon and DiscountValue
            // to Discount. A trophy type missing from every case list falls to Unknown.
            switch (m_type)
            {
                case Trophies.MousePointsAccumulated:
                case Trophies.MouseClicks:
                case Trophies.MouseTravelDistancePixels:
                case Trophies.MousePower:
                case Trophies.MouseCombo:
                case Trophies.MaxMouseComboClicks:
                case Trophies.MouseCellsCollected:
                case Trophies.ComboLostByMouse:
                case Trophies.ComboSavedForMouse:
                    icon = CommonIcons.Mouse;
                    break;
                case Trophies.IdlePointsAccumulated:
                case Trophies.IdleTimeSeconds:
                case Trophies.IdlePower:
                case Trophies.IdleCombo:
                case Trophies.IdleCellsCollected:
                case Trophies.MaxIdleComboSeconds:
                case Trophies.ComboLostByIdling:
                case Trophies.ComboSavedForIdle:
                    icon = CommonIcons.Idle;
                    break;
                case Trophies.KeyboardPointsAccumulated:
                case Trophies.KeyboardPresses:
                case Trophies.KeyboardCombo:
                case Trophies.MaxKeyboardComboPresses:
                case Trophies.TotalKeyboardButtonHoldSeconds:
                case Trophies.KeyboardCellsCollected:
                case Trophies.KeyboardPower:
                case Trophies.ComboLostByKeyboard:
                case Trophies.ComboSavedForKeyboard:
                    icon = CommonIcons.Keyboard;
                    break;
                case Trophies.BeaconsCollected:
                    icon = CommonIcons.Beacon;
                    break;
                case Trophies.PlusPointsAccumulated:
                case Trophies.PointsPower:
                case Trophies.PointsCombo:
                case Trophies.MaxPlusComboObtained:
                case Trophies.PointsCellsCollected:
                case Trophies.ComboLostForPoints:
                    icon = CommonIcons.Plus;
                    break;
                case Trophies.StarsCollected:
                    icon = CommonIcons.Star;
                    break;
                case Trophies.DiscountValue:
                    icon = CommonIcons.Discount;
                    break;
                case Trophies.BoardNumber:
                case Trophies.BoardsCompletelyDiscovered:
                case Trophies.BoardsRolledInstantly:
                case Trophies.UselessBoardsDiscovered:
                case Trophies.SpecializedBoardDiscovered:
                case Trophies.ObtainCellTypes:
                    icon = CommonIcons.Board;
                    break;
                default:
                    icon = CommonIcons.Unknown;
                    break;
            }

            // The icon hangs off this trophy's entity, so it takes the entity's transform.
            m_display = new WCommonIcon(icon, m_entity, 3);
            m_display.Show();

            // The colours are read once, when the icon is built, and are not refreshed by later
            // calls to Refresh.
            CommonIconColor color = new CommonIconColor();
            color.Body = MainWindow.GetAdjustedColor(AdjustableColors.ItemBody);
            color.Outline = MainWindow.GetAdjustedColor(AdjustableColors.ItemOutline);
            color.Shadow = MainWindow.GetAdjustedColor(AdjustableColors.ItemShadow);

            m_display.SetColor(color);
        }
    }
}
