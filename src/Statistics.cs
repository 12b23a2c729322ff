/*
 * Identifies tracked statistics: board results, best combo records, combo losses and saves per
 * source, the plus combo effect, and a hidden entry. Values are implicit from zero in declaration
 * order.
 */
namespace Idle3.Sources
{
    public enum Statistics
    {
        // Boards
        UselessBoardsDiscovered,
        BoardsDiscoveredCompletely,
        BoardsLeftClean,

        // Misc
        MaxIdleComboSeconds,
        MaxKeyboardComboPresses,
        MaxMouseComboClicks,
        MaxPlusComboObtained,
        MaxPointsDaily,

        ComboLostForPoints,
        ComboLostForIdle,
        ComboLostForMouse,
        ComboLostForKboard,

        ComboSavedForIdle,
        ComboSavedForMouse,
        ComboSavedForKboard,

        ComboLostByIdle,
        ComboLostByMouse,
        ComboLostByKboard,
        ComboPlusEffect,

        // Hidden Statistics
        WebsiteVisited,
    }
}
