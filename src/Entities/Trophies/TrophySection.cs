/*
 * Builds the trophy list for each trophy section, with one factory method per TrophySections
 * value. Each call returns a new list of nine entries created through Trophy64.Create or
 * TrophyUn.Create, with Trophies.Unknown filling positions that hold no trophy. TrophyUn is used
 * for points totals, for combo lost, saved and maximum entries, and for three board entries; all
 * others use Trophy64.
 */
using System.Collections.Generic;
using Idle3.Sources.Types;

namespace Idle3.Sources.Entities
{
    internal static class TrophySection
    {
        /// <summary>
        /// Any value without its own arm falls to GetEmptySection, so every section, named or not,
        /// yields nine entries.
        /// </summary>
        public static List<Trophy> GetSection(TrophySections section) => section switch
                                                                         {
                                                                             TrophySections.Idle     => GetIdleSection(),
                                                                             TrophySections.Mouse    => GetMouseSection(),
                                                                             TrophySections.Keyboard => GetKeyboardSection(),
                                                                             TrophySections.Bonus    => GetBonusSection(),
                                                                             TrophySections.Board    => GetBoardSection(),
                                                                             TrophySections.Totals   => GetTotalsSection(),
                                                                             TrophySections.Misc     => GetMiscSection(),
                                                                             _                       => GetEmptySection()
                                                                         };

        /// <summary>
        /// Idle section: one Unknown filler first, then idle time, cells, power and combo counts
        /// alongside combo lost, combo saved, max combo and points accumulated.
        /// </summary>
        private static List<Trophy> GetIdleSection() =>
            new List<Trophy>
            {
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.IdleTimeSeconds),
                TrophyUn.Create(Types.Trophies.ComboLostByIdling),
                TrophyUn.Create(Types.Trophies.ComboSavedForIdle),
                Trophy64.Create(Types.Trophies.IdleCellsCollected),
                Trophy64.Create(Types.Trophies.IdlePower),
                TrophyUn.Create(Types.Trophies.MaxIdleComboSeconds), 
                Trophy64.Create(Types.Trophies.IdleCombo),
                TrophyUn.Create(Types.Trophies.IdlePointsAccumulated)
            };

        /// <summary>
        /// Mouse section holds the same kinds as idle, with clicks in place of idle time; its
        /// Unknown filler is third.
        /// </summary>
        private static List<Trophy> GetMouseSection() =>
            new List<Trophy>
            {
                TrophyUn.Create(Types.Trophies.ComboLostByMouse),
                Trophy64.Create(Types.Trophies.MouseClicks),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.MousePower),
                Trophy64.Create(Types.Trophies.MouseCellsCollected),
                TrophyUn.Create(Types.Trophies.ComboSavedForMouse),
                TrophyUn.Create(Types.Trophies.MousePointsAccumulated),
                Trophy64.Create(Types.Trophies.MouseCombo),
                TrophyUn.Create(Types.Trophies.MaxMouseComboClicks)
            };

        /// <summary>
        /// Keyboard section mirrors mouse with presses instead of clicks, in a different order; the
        /// blank line adds no entry, so it still has nine.
        /// </summary>
        private static List<Trophy> GetKeyboardSection() =>
            new List<Trophy>
            {
                TrophyUn.Create(Types.Trophies.MaxKeyboardComboPresses),
                
                Trophy64.Create(Types.Trophies.KeyboardCombo),
                TrophyUn.Create(Types.Trophies.KeyboardPointsAccumulated),
                TrophyUn.Create(Types.Trophies.ComboSavedForKeyboard),
                Trophy64.Create(Types.Trophies.KeyboardCellsCollected),
                Trophy64.Create(Types.Trophies.KeyboardPower),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.KeyboardPresses),
                TrophyUn.Create(Types.Trophies.ComboLostByKeyboard)
            };

        /// <summary>
        /// Bonus section covers the points source, with two Unknown entries closing the list.
        /// </summary>
        private static List<Trophy> GetBonusSection() =>
            new List<Trophy>
            {
                TrophyUn.Create(Types.Trophies.PlusPointsAccumulated),
                Trophy64.Create(Types.Trophies.PointsCombo),
                TrophyUn.Create(Types.Trophies.MaxPlusComboObtained),
                Trophy64.Create(Types.Trophies.PointsPower),
                Trophy64.Create(Types.Trophies.PointsCellsCollected),
                Trophy64.Create(Types.Trophies.ComboForPointsEffect),
                TrophyUn.Create(Types.Trophies.ComboLostForPoints),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown)
            };

        /// <summary>
        /// Board section counts boards, stars, beacons and cell types; the rolled-instantly,
        /// completely-discovered and useless board counts use TrophyUn.
        /// </summary>
        private static List<Trophy> GetBoardSection() =>
            new List<Trophy>
            {
                Trophy64.Create(Types.Trophies.SpecializedBoardDiscovered),
                Trophy64.Create(Types.Trophies.StarsCollected),
                Trophy64.Create(Types.Trophies.ObtainCellTypes),
                TrophyUn.Create(Types.Trophies.BoardsRolledInstantly),
                TrophyUn.Create(Types.Trophies.BoardsCompletelyDiscovered),
                Trophy64.Create(Types.Trophies.BoardNumber),
                TrophyUn.Create(Types.Trophies.UselessBoardsDiscovered),
                Trophy64.Create(Types.Trophies.BeaconsCollected),
                Trophy64.Create(Types.Trophies.Unknown)
            };
        
        /// <summary>
        /// Totals section has four Unknown fillers; only total points and points per day use
        /// TrophyUn.
        /// </summary>
        private static List<Trophy> GetTotalsSection() =>
            new List<Trophy>
            {
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.TrophyPoints),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                TrophyUn.Create(Types.Trophies.TotalPointsAccumulated),
                Trophy64.Create(Types.Trophies.PlayerLevel),
                Trophy64.Create(Types.Trophies.Unknown),
                TrophyUn.Create(Types.Trophies.TotalPointsPerDay),
                Trophy64.Create(Types.Trophies.DiscountValue)
            };

        /// <summary>
        /// Misc section keeps every entry on Trophy64, four of them Unknown.
        /// </summary>
        private static List<Trophy> GetMiscSection() =>
            new List<Trophy>
            {
                Trophy64.Create(Types.Trophies.ActivityOn1stApril),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.VisitWebsite),
                Trophy64.Create(Types.Trophies.ColorSchemesViewed),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.FullyColored),
                Trophy64.Create(Types.Trophies.TabsDiscovered),
                Trophy64.Create(Types.Trophies.Unknown)
            };
        /// <summary>
        /// Fallback of nine Unknown entries, matching the size of every named section.
        /// </summary>
        private static List<Trophy> GetEmptySection() =>
            new List<Trophy>
            {
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown),
                Trophy64.Create(Types.Trophies.Unknown)
            };
    }
}
