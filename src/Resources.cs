/*
 * Lists resource identifiers, grouped as source icons and the cell, top-bar and panel pieces,
 * item-title parts and trophy shapes; members take implicit values from zero in declaration order.
 */
using Idle3.Sources.Widgets;

namespace Idle3.Sources
{
    public enum Resources
    {
        IconIdle,
        IconKeyboard,
        IconMouse,
        Cell,

        TopBarBg,
        TopPanel,
        ExpBar,
        ExpBarBg,
        ComboBar,
        ComboBg,
        HorzSeparator,
        VertSeparator,
        HideIcon,
        CloseIcon,
        CheckIcon,

        SourceBg,
        ItemPowTitle,
        ItemCmbTitle,
        ItemMntTitle,
        ItemTitleBg,
        ItemTitleBorder,

        // Trophies
        Dots,
        Square,
        Circle,
        Dot,
        DotBg,
    }
}
