/*
 * Declares trophy identifiers and a separate list of trophy sections. Trophies members are grouped
 * under headings with Unknown placeholders and numbered implicitly in declaration order; nothing
 * here ties a trophy to a section.
 */
using Idle3.Sources.Types;
using Idle3.Sources.Engine;

namespace Idle3.Sources.Types
{
    /// <summary>
    /// Values follow position: IdlePointsAccumulated is 0, KeyboardPointsAccumulated is 54 because
    /// 54 members precede it, and Unknown is 81; inserting a member anywhere raises every later
    /// value.
    /// </summary>
    public enum Trophies
    {
        // Idle
        IdlePointsAccumulated,
        IdleTimeSeconds,

        IdlePower,
        IdleCombo,
        IdleCellsCollected,

        MaxIdleComboSeconds,
        ComboLostByIdling,
        ComboSavedForIdle,

        /// <summary>
        /// Groups end with Unknown placeholders; every heading except Mouse covers nine members,
        /// while Mouse covers eighteen, running on through the misc entries.
        /// </summary>
        UnknownIdleTrophy,

        // Board
        BoardNumber,
        StarsCollected,
        BeaconsCollected,
        BoardsCompletelyDiscovered,
        BoardsRolledInstantly,
        UselessBoardsDiscovered,
        SpecializedBoardDiscovered,
        ObtainCellTypes,

        UnknownBoardTrophy,

        // Mouse
        MousePointsAccumulated,
        MouseClicks,
        MouseTravelDistancePixels,

        MousePower,
        MouseCombo,

        MaxMouseComboClicks,
        MouseCellsCollected,

        ComboLostByMouse,
        ComboSavedForMouse,

        ActivityOn1stApril,
        TabsDiscovered,
        FullyColored,
        VisitWebsite,
        ColorSchemesViewed,

        UnknownMiscTrophy1,
        UnknownMiscTrophy2,
        UnknownMiscTrophy3,
        UnknownMiscTrophy4,

        // Totals
        TotalPointsAccumulated,
        PlayerLevel,
        TrophyPoints,
        TotalPointsPerDay,
        DiscountValue,

        UnknownTotalsTrophy1,
        UnknownTotalsTrophy2,
        UnknownTotalsTrophy3,
        UnknownTotalsTrophy4,

        // Challenges
        UnknownChallengeTrophy1,
        UnknownChallengeTrophy2,
        UnknownChallengeTrophy3,
        UnknownChallengeTrophy4,
        UnknownChallengeTrophy5,
        UnknownChallengeTrophy6,
        UnknownChallengeTrophy7,
        UnknownChallengeTrophy8,
        UnknownChallengeTrophy9,

        // Keyboard
        KeyboardPointsAccumulated,
        KeyboardPresses,
        KeyboardCombo,
        MaxKeyboardComboPresses,
        TotalKeyboardButtonHoldSeconds,
        KeyboardCellsCollected,
        KeyboardPower,
        ComboLostByKeyboard,
        ComboSavedForKeyboard,

        // Bonus
        ExploreSkillGrid,
        SkillsUsed,
        TotalSkillLevels,
        ExtraPointsWithSkillsGained,
        TotalSourceBuffValue,

        UnknownSkillTrophy1,
        UnknownSkillTrophy2,
        UnknownSkillTrophy3,
        UnknownSkillTrophy4,

        // Plus
        PlusPointsAccumulated,
        PointsPower,
        PointsCombo,
        MaxPlusComboObtained,
        PointsCellsCollected,

        ComboLostForPoints,
        ComboForPointsEffect,
        
        UnknownPointsTrophy1,
        UnknownPointsTrophy2,

        /// <summary>
        /// Unknown is last rather than first, so the default value of Trophies is
        /// IdlePointsAccumulated.
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Section order differs from the Trophies grouping and has no Plus entry, so a trophy's
    /// section cannot be found by matching positions.
    /// </summary>
    public enum TrophySections
    {
        Idle,
        Mouse,
        Keyboard,
        Bonus,
        Board,
        Totals,
        Misc,
        Skills,
        Challenges,
    }
}
