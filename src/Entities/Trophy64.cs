/*
 * Builds and drives 64-bit trophies. Create picks four things for each Trophies value: a starting
 * requirement, a growth policy, a function that reads the tracked value from Game.Player, and a
 * description builder. It passes them to the constructor. Check reads the tracked value and, while
 * it meets Requirement, calls Achieve and the OnAchieve callback. Achieve raises Level, records
 * the level in the player's showcase, copies the threshold just met into Achieved, and asks the
 * growth policy to move Requirement on; the first level also activates the trophy. GetHelp renders
 * the description with the live tracked value and the current requirement.
 */
using System;
using Idle3.Sources.Engine;
using Idle3.Sources.Types;

namespace Idle3.Sources.Entities
{
    /// <summary>
    /// Class representing a trophy (achievement) using 64-bit unsigned integers.
    /// </summary>
    internal class Trophy64 : Trophy
    {
        /// <summary>
        /// The growth policy.
        /// </summary>
        private IGrowthPolicy<Trophy64> GrowthPolicy;

        /// <summary>
        /// The function used to check if the trophy should be awarded.
        /// </summary>
        private Func<ulong> CheckFunction;

        /// <summary>
        /// The function used to build the description of this trophy.
        /// </summary>
        private Func<Trophy64, string> DisplayFunction;

        /// <summary>
        /// The achievement requirement.
        /// </summary>
        public ulong Requirement { get; set; }

        /// <summary>
        /// The achievement progress.
        /// </summary>
        public ulong Achieved { get; private set; }

        /// <summary>
        /// The exponential growth policy (used by some complex trophies).
        /// </summary>
        private static ExponentialGrowthPolicy64 exponentialPolicy = new ExponentialGrowthPolicy64();

        /// <summary>
        /// Constructor of a trophy.
        /// </summary>
        /// <param name="type">Achievement type.</param>
        /// <param name="requirement">Achievement requirement.</param>
        /// <param name="growthPolicy">Growth policy.</param>
        /// <param name="checkFunction">Check function.</param>
        /// <param name="displayFunction">Display function.</param>
        protected Trophy64(Trophies type, ulong requirement, IGrowthPolicy<Trophy64> growthPolicy,
            Func<ulong> checkFunction, Func<Trophy64, string> displayFunction) : base(type)
        {
            // The constructor only stores the four parts chosen by Create; it is protected, so
            // code outside the class hierarchy builds trophies through Create.
            Requirement = requirement;
            GrowthPolicy = growthPolicy;
            CheckFunction = checkFunction;
            DisplayFunction = displayFunction;
        }

        /// <summary>
        /// Creates a new trophy for the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The tropht.</returns>
        public static Trophy64 Create(Trophies type)
        {
            // Four separate switches over the same type pick the requirement, growth policy, value
            // source and description; a type missing from one switch falls to that switch's
            // default (a requirement of 0, the shared exponential policy, a constant 0 value, or
            // the formatted default description).
            ulong requirement;
            switch (type)
            {
                case Trophies.IdleTimeSeconds:
                    // Requirement in seconds: 8,640,000 divided by 86,400 seconds per day is the
                    // 100 days shown by the IdleTimeSeconds description below.
                    requirement = 8640000;
                    break;
                case Trophies.MouseClicks:
                case Trophies.KeyboardPresses:
                    requirement = 100_000;
                    break;
                case Trophies.MouseTravelDistancePixels:
                    requirement = 100_000_000;
                    break;
                case Trophies.PlayerLevel:
                    requirement = 100;
                    break;
                case Trophies.BoardNumber:
                    requirement = 50;
                    break;
                case Trophies.StarsCollected:
                case Trophies.TrophyPoints:
                    // TrophyPoints and StarsCollected share a starting requirement of 10, while
                    // several other types share 50 through separate cases.
                    requirement = 10;
                    break;
                case Trophies.IdlePower:
                case Trophies.MousePower:
                case Trophies.KeyboardPower:
                    requirement = 500;
                    break;
                case Trophies.PointsPower:
                    requirement = 800;
                    break;
                case Trophies.IdleCombo:
                case Trophies.MouseCombo:
                case Trophies.KeyboardCombo:
                    requirement = 1000;
                    break;
                case Trophies.PointsCombo:
                    requirement = 50;
                    break;
                case Trophies.DiscountValue:
                    requirement = 10000;
                    break;
                case Trophies.BeaconsCollected:
                    requirement = 50;
                    break;
                case Trophies.PointsCellsCollected:
                    requirement = 50;
                    break;
                case Trophies.ExploreSkillGrid:
                    requirement = 40;
                    break;
                case Trophies.ColorSchemesViewed:
                    // ColorSchemesViewed adds two flags together, so a requirement of 2 is met
                    // only when both schemes were seen.
                    requirement = 2;
                    break;
                case Trophies.SpecializedBoardDiscovered:
                case Trophies.ActivityOn1stApril:
                case Trophies.FullyColored:
                case Trophies.VisitWebsite:
                    // The value sources of these types return only 0 or 1, so a requirement of 1
                    // is met by the first reading of 1.
                    requirement = 1;
                    break;
                case Trophies.ObtainCellTypes:
                    // ObtainCellTypes is compared with the count returned by
                    // CheckCollectedTypesCount.
                    requirement = 17;
                    break;
                case Trophies.TotalKeyboardButtonHoldSeconds:
                    requirement = 3600;
                    break;
                case Trophies.IdleCellsCollected:
                case Trophies.MouseCellsCollected:
                case Trophies.KeyboardCellsCollected:
                    requirement = 50;
                    break;
                case Trophies.TabsDiscovered:
                    requirement = 5;
                    break;
                default:
                    requirement = 0;
                    break;
            }

            IGrowthPolicy<Trophy64> growthPolicy;
            switch (type)
            {
                case Trophies.IdleTimeSeconds:
                    // 17,280,000 seconds is 200 days, twice the starting 100-day requirement, in
                    // the same seconds unit that the description divides down to days.
                    growthPolicy = new FixedGrowthPolicy64(17_280_000);
                    break;
                case Trophies.PlayerLevel:
                case Trophies.BoardNumber:
                case Trophies.TrophyPoints:
                case Trophies.StarsCollected:
                case Trophies.BeaconsCollected:
                case Trophies.PointsCellsCollected:
                case Trophies.MouseClicks:
                case Trophies.MouseTravelDistancePixels:
                case Trophies.KeyboardPresses:
                case Trophies.TotalKeyboardButtonHoldSeconds:
                case Trophies.IdleCellsCollected:
                case Trophies.MouseCellsCollected:
                case Trophies.KeyboardCellsCollected:
                    // These types build a level policy from their own starting requirement, passed
                    // as both arguments, so each trophy gets its own instance seeded with its own
                    // value.
                    growthPolicy = new LevelGrowthPolicy64(requirement, requirement);
                    break;
                case Trophies.PointsPower:
                case Trophies.PointsCombo:
                    // PointsPower and PointsCombo work in hundredths, so this fixed 50 appears as
                    // 0.50 in their description.
                    growthPolicy = new FixedGrowthPolicy64(50);
                    break;
                case Trophies.SpecializedBoardDiscovered:
                case Trophies.ObtainCellTypes:
                case Trophies.ActivityOn1stApril:
                case Trophies.FullyColored:
                case Trophies.VisitWebsite:
                case Trophies.ColorSchemesViewed:
                case Trophies.TabsDiscovered:
                    // A fixed step of 1 for the small-count trophies, whose requirements start at
                    // 1, 2, 5 or 17.
                    growthPolicy = new FixedGrowthPolicy64(1);
                    break;
                case Trophies.ExploreSkillGrid:
                    growthPolicy = new FixedGrowthPolicy64(20);
                    break;
                case Trophies.IdleCombo:
                case Trophies.IdlePower:
                case Trophies.MouseCombo:
                case Trophies.MousePower:
                case Trophies.KeyboardCombo:
                case Trophies.KeyboardPower:
                    // exponentialPolicy is one static instance shared by every trophy that gets it
                    // here; Grow receives the trophy itself, so the trophy to advance comes from
                    // the argument.
                    growthPolicy = exponentialPolicy;
                    break;
                default:
                    growthPolicy = exponentialPolicy;
                    break;
            }

            Func<ulong> checkFunction;
            switch (type)
            {
                case Trophies.IdleTimeSeconds:
                    // Each value source is a lambda over Game.Player that runs again on every
                    // Check and every GetHelp call, so it reflects the player's state at that
                    // moment.
                    checkFunction = () => Game.Player.Idle.TriggerCount;
                    break;
                case Trophies.MouseClicks:
                    checkFunction = () => Game.Player.Mouse.TriggerCount;
                    break;
                case Trophies.MouseTravelDistancePixels:
                    checkFunction = () => Game.Player.Mouse.TravelDistance;
                    break;
                case Trophies.KeyboardPresses:
                    checkFunction = () => Game.Player.Kboard.TriggerCount;
                    break;
                case Trophies.PlayerLevel:
                    checkFunction = () => Game.Player.Level;
                    break;
                case Trophies.BoardNumber:
                    checkFunction = () => Game.Player.BoardNum;
                    break;
                case Trophies.TrophyPoints:
                    checkFunction = () => Game.Player.Showcase.Achievements;
                    break;
                case Trophies.StarsCollected:
                    // The star count sums grey and normal stars, so either kind advances the
                    // trophy.
                    checkFunction = () => Game.Player.GetCollected(Upgrades.GreyStar) +
                                          Game.Player.GetCollected(Upgrades.Star);
                    break;
                case Trophies.IdlePower:
                    checkFunction = () => Game.Player.Idle.Power;
                    break;
                case Trophies.MousePower:
                    checkFunction = () => Game.Player.Mouse.Power;
                    break;
                case Trophies.KeyboardPower:
                    checkFunction = () => Game.Player.Kboard.Power;
                    break;
                case Trophies.PointsPower:
                    // The gain is scaled by 100 and cast to ulong, which keeps two decimals as an
                    // integer; a gain of 1.25 gives 125, shown as 1.25 against the 800 requirement
                    // shown as 8.00.
                    checkFunction = () => (ulong) (Game.Player.Other.MinPointsGain * 100);
                    break;
                case Trophies.IdleCombo:
                    checkFunction = () => Game.Player.Idle.MaxCombo;
                    break;
                case Trophies.MouseCombo:
                    checkFunction = () => Game.Player.Mouse.MaxCombo;
                    break;
                case Trophies.KeyboardCombo:
                    checkFunction = () => Game.Player.Kboard.MaxCombo;
                    break;
                case Trophies.PointsCombo:
                    // Both gains are scaled by 100 before subtracting, which gives the spread
                    // between max and min gain in hundredths; a max of 2.10 and a min of 1.50 give
                    // 60, which passes the starting requirement of 50.
                    checkFunction = () => (ulong) (Game.Player.Other.MaxPointsGain * 100 -
                                                   Game.Player.Other.MinPointsGain * 100);
                    break;
                case Trophies.BeaconsCollected:
                    checkFunction = () => Game.Player.GetCollected(Upgrades.Beacon);
                    break;
                case Trophies.ActivityOn1stApril:
                    checkFunction = () => 0;
                    break;
                case Trophies.DiscountValue:
                    checkFunction = () => Game.Player.Discounted;
                    break;
                case Trophies.PointsCellsCollected:
                    checkFunction = () => Game.Player.GetCollected(Upgrades.Points) +
                                          Game.Player.GetCollected(Upgrades.PointsPlus);
                    break;
                case Trophies.ExploreSkillGrid:
                    checkFunction = () => 0;
                    break;
                case Trophies.SpecializedBoardDiscovered:
                    checkFunction = () => 0;
                    break;
                case Trophies.ObtainCellTypes:
                    checkFunction = () => CheckCollectedTypesCount();
                    break;
                case Trophies.TotalKeyboardButtonHoldSeconds:
                    checkFunction = () => 0;
                    break;
                case Trophies.TabsDiscovered:
                    // Reports 0 until MainWindow.Instance is set, so the trophy stays unmet before
                    // the window exists; after that it counts the entries in MainWindow.Tabs.
                    checkFunction = () => Widgets.MainWindow.Instance == null ? 0 : (ulong) Widgets.MainWindow.Tabs.Count;
                    break;
                case Trophies.FullyColored:
                    // Becomes 1 at player level 200 and above, which meets the requirement of 1.
                    checkFunction = () => Game.Player.Level >= 200 ? 1UL : 0UL;
                    break;
                case Trophies.VisitWebsite:
                    // Turns the website-visited statistic into 0 or 1, so any nonzero value counts
                    // as visited.
                    checkFunction = () => Game.Player.Stats[Statistics.WebsiteVisited].Value.IsZero ? 0UL : 1UL;
                    break;
                case Trophies.ColorSchemesViewed:
                    // Adds one for each color scheme flag, giving 0, 1 or 2.
                    checkFunction = () => (Game.Player.SawClassic ? 1UL : 0UL) + (Game.Player.SawDark ? 1UL : 0UL);
                    break;
                case Trophies.IdleCellsCollected:
                    // Each cell trophy sums the three cell kinds of one input source, so
                    // collecting any of them counts.
                    checkFunction = () => Game.Player.GetCollected(Upgrades.IdlePower) +
                                          Game.Player.GetCollected(Upgrades.IdleCombo) +
                                          Game.Player.GetCollected(Upgrades.IdleSave);
                    break;
                case Trophies.MouseCellsCollected:
                    checkFunction = () => Game.Player.GetCollected(Upgrades.MousePower) +
                                          Game.Player.GetCollected(Upgrades.MouseCombo) +
                                          Game.Player.GetCollected(Upgrades.MouseSave);
                    break;
                case Trophies.KeyboardCellsCollected:
                    checkFunction = () => Game.Player.GetCollected(Upgrades.KeyboardPower) +
                                          Game.Player.GetCollected(Upgrades.KeyboardCombo) +
                                          Game.Player.GetCollected(Upgrades.KeyboardSave);
                    break;
                default:
                    checkFunction = () => 0;
                    break;
            }

            Func<Trophy64, string> displayFunction;
            switch (type)
            {
                case Trophies.PointsPower:
                case Trophies.PointsCombo:
                    // The hundredths values are divided by 100.0 and shown with two decimals; a
                    // requirement of 850 shows as 8.50.
                    displayFunction = trophy => ResourceManager.GetDescription(type) +
                                                $"\\n[{trophy.CheckFunction() / 100.0:N2} / {trophy.Requirement / 100.0:N2}]";
                    break;
                case Trophies.IdlePower:
                case Trophies.IdleCombo:
                case Trophies.MousePower:
                case Trophies.MouseCombo:
                case Trophies.KeyboardCombo:
                case Trophies.KeyboardPower:
                    displayFunction = trophy => ResourceManager.GetDescription(type) +
                                                $"\\n[{trophy.CheckFunction() / 100:N0} / {trophy.Requirement / 100:N0}]";
                    break;
                case Trophies.IdleTimeSeconds:
                    displayFunction = trophy => ResourceManager.GetDescription(type) +
                                                $"\\n[{trophy.CheckFunction() / 60 / 60 / 24:N0} / {trophy.Requirement / 60 / 60 / 24:N0}]";
                    break;
                case Trophies.VisitWebsite:
                case Trophies.FullyColored:
                    // These two trophies show only their description, with no progress counter.
                    displayFunction = trophy => ResourceManager.GetDescription(type);
                    break;
                case Trophies.ColorSchemesViewed:
                    // The description is a format string filled with the translated name of the
                    // scheme loaded now, classic or dark, not with a count.
                    displayFunction = trophy => string.Format(ResourceManager.GetDescription(type),
                        ResourceManager.GetTranslation(Game.Config.LoadedColorScheme == GameConfig.ColorSchemes.Classic
                            ? Translations.ColorClassicTrophy
                            : Translations.ColorDarkTrophy));
                    break;
                default:
                    // All other types show the live value and the requirement through the
                    // configured formatter.
                    displayFunction = trophy => ResourceManager.GetDescription(type) +
                                                $"\\n[{Game.Config.Formatter.Format(trophy.CheckFunction(), 16)} / {Game.Config.Formatter.Format(trophy.Requirement, 16)}]";
                    break;
            }

            return new Trophy64(type, requirement, growthPolicy, checkFunction, displayFunction);
        }

        /// <summary>
        /// Checks if this trophy was overcame.
        /// </summary>
        /// <returns>
        /// True if the tracked value is not zero, false otherwise.
        /// </returns>
        public override bool Check()
        {
            // The value is read once per call, so every level granted in this call is compared
            // against the same reading.
            var value = CheckFunction();
            // A zero reading returns false at once and leaves Requirement and Level untouched; any
            // nonzero reading returns true, whether or not a level was reached.
            if (value == 0)
            {
                return false;
            }

            // Each pass grants one level, so a reading that passes several thresholds grants
            // several levels in one call; the loop ends only when the growth step in Achieve lifts
            // Requirement above the reading.
            while (value >= Requirement)
            {
                Achieve();
                // OnAchieve fires after each level, by which time Requirement has already moved
                // on.
                OnAchieve?.Invoke();
            }

            return true;
        }

        /// <summary>
        /// Marks the current requirement of this trophy as accomplished.
        /// </summary>
        protected override void Achieve()
        {
            // The order matters: Level and the showcase update first, Achieved keeps the threshold
            // just met, and only then does Grow move Requirement on. If Achieved were set after
            // Grow, it would record the next threshold instead.
            Level++;
            Game.Player.Showcase.Achieve(Type);
            Achieved = Requirement;
            GrowthPolicy.Grow(this);
            // Only the first level activates the trophy; later levels do not touch State.
            if (Level == 1)
            {
                Activate();
            }
        }

        /// <summary>
        /// Activates this trophy.
        /// </summary>
        public override bool Activate()
        {
            // Always sets the state to Active and reports true.
            State = ItemState.Active;
            return true;
        }

        /// <summary>
        /// Gets the description for this trophy.
        /// </summary>
        public override string GetHelp()
        {
            // A null description from the display function becomes an empty string.
            return DisplayFunction(this) ?? "";
        }
    }
}
