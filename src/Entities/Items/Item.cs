/*
 * Defines the upgrade item kinds, each overriding part of Upgrade. Normal builds its help text
 * from the current multipliers of the matching source. Cap, Points and Roll run a player action,
 * but only after base.Activate succeeds; a false result from the base stops the item's own effect.
 * Beacon and Roll replace the neighbor-enabling step: Beacon enables its whole neighbor list.
 */
using System;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Entities.Items
{
    internal class Normal : Upgrade
    {
        /// <summary>
        /// Fills the base help placeholders with multipliers divided by 100, so a power multiplier
        /// of 9 shows as 0.09. Combo entries pass the star-scaled value first: a multiplier of 14
        /// with 5 stars gives 1.05 * 14 / 100 = 0.147, then the plain 0.14. Save entries pass the
        /// combo speed multiplier undivided. Star and GreyStar use the base text unchanged, and any
        /// other type yields a fixed fallback string.
        /// </summary>
        public override string GetHelp() => Type switch
                                            {
                                                Upgrades.KeyboardPower => string.Format(base.GetHelp(), 1.0f * Game.Player.Kboard.PowerMultiplier / 100), 
                                                Upgrades.KeyboardCombo => string.Format(base.GetHelp(), Game.Player.Kboard.ComboModifier * Game.Player.Kboard.ComboMultiplier / 100, 1.0f * Game.Player.Kboard.ComboMultiplier / 100), 
                                                Upgrades.KeyboardSave => string.Format(base.GetHelp(), 1.0f * Game.Player.Kboard.MaintainMultiplier / 100, 1.0f * Game.Player.Kboard.ComboSpeedMultiplier), 
                                                Upgrades.MousePower => string.Format(base.GetHelp(), 1.0f * Game.Player.Mouse.PowerMultiplier / 100), 
                                                Upgrades.MouseCombo => string.Format(base.GetHelp(), Game.Player.Mouse.ComboModifier * Game.Player.Mouse.ComboMultiplier / 100, 1.0f * Game.Player.Mouse.ComboMultiplier / 100), 
                                                Upgrades.MouseSave => string.Format(base.GetHelp(), 1.0f * Game.Player.Mouse.MaintainMultiplier / 100, 1.0f * Game.Player.Mouse.ComboSpeedMultiplier), 
                                                Upgrades.IdlePower => string.Format(base.GetHelp(), 1.0f * Game.Player.Idle.PowerMultiplier / 100), 
                                                Upgrades.IdleCombo => string.Format(base.GetHelp(), Game.Player.Idle.ComboModifier * Game.Player.Idle.ComboMultiplier / 100, 1.0f * Game.Player.Idle.ComboMultiplier / 100), 
                                                Upgrades.IdleSave => string.Format(base.GetHelp(), 1.0f * Game.Player.Idle.MaintainMultiplier / 100, 1.0f * Game.Player.Idle.ComboSpeedMultiplier), 
                                                Upgrades.Star => base.GetHelp(), 
                                                Upgrades.GreyStar => base.GetHelp(), 
                                                _ => "Unknown item"
                                            };

        public Normal() { }
    }

    internal class Beacon : Upgrade
    {
        /// <summary>
        /// Calls EnableNeighbor for every entry with no further check, so an empty m_neighbors
        /// enables nothing.
        /// </summary>
        protected override void EnableNeighbors()
        {
            foreach (var neighbor in m_neighbors)
                EnableNeighbor(neighbor);
        }

        public Beacon() { }
    }

    internal class Cap : Upgrade
    {
        public override bool Activate()
        {
            // A failed base activation returns false and leaves the player's cap untouched.
            if (!base.Activate())
                return false;

            Game.Player.DecreaseCap();
            return true;
        }

        /// <summary>
        /// CapDecrement fills the first placeholder and a fixed 1 fills the second.
        /// </summary>
        public override string GetHelp() => string.Format(base.GetHelp(), Game.Player.CapDecrement, 1);

        public Cap() { }
    }

    internal class Points : Upgrade
    {
        private readonly float m_percent;

        public Points(float percent) =>
            m_percent = percent;

        public override bool Activate()
        {
            if (!base.Activate())
                return false;

            // m_percent is a fraction, passed unchanged to Game.Player.Other.Trigger.
            Game.Player.Other.Trigger(m_percent);
            return true;
        }

        /// <summary>
        /// PointsGain is in percent while m_percent is a fraction. Example: m_percent 0.05,
        /// PointsGain 2 and Requirement 1000 give 5 + 2 = 7, then floor(1000 * 0.07) = 70, then the
        /// gain difference after an increase.
        /// </summary>
        public override string GetHelp() =>
            string.Format(base.GetHelp(),
                m_percent * 100 + Game.Player.Other.PointsGain,
                (ulong) Math.Floor(Game.Player.Requirement * (m_percent + Game.Player.Other.PointsGain / 100d)),
                Game.Player.Other.PointsGainAfterIncrease - Game.Player.Other.PointsGain);
    }

    internal class Roll : Upgrade
    {
        public override bool Activate()
        {
            if (!base.Activate())
                return false;

            // Simulate is static, so the same roll can be run without an item instance.
            Simulate();
            return true;
        }

        protected override void EnableNeighbors()
        {
            // Do absolutely nothing.
        }

        public static void Simulate() => Game.Player.Roll();

        public Roll() { }
    }
}
