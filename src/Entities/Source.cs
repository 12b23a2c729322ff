/*
 * Models the idle, keyboard and mouse point sources that turn player activity into points. Values
 * are kept in hundredths: a trigger adds Power plus CurrentCombo to pointsCached and raises the
 * combo toward MaxCombo. Flush later moves whole points into PointsTotal. Item counts read from
 * Game.Player set Power, Combo, Maintain and ComboSpeed through each subclass's multipliers, while
 * ComboDecay lets activity elsewhere drain the combo. Events report triggers and decay to
 * listeners, and Serialize and Deserialize store and restore the points, the cache and the trigger
 * count.
 */
using System;
using Idle3.Sources.Controls;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Entities
{
    #region Base

    internal abstract class Source : ISerializeable<JObject>
    {
        public readonly SourceTypes Type;
        public abstract ulong PowerMultiplier  { get; }
        public abstract ulong ComboMultiplier  { get; }
        public abstract float ComboSpeedMultiplier  { get; }
        public abstract ulong MaintainMultiplier  { get; }
        public ulong TriggerCount { get; protected set; }
        protected ulong Stars => Game.Player.GetCollected(Upgrades.Star);
        protected ulong pointsCached;
        /// <summary>
        /// Grey stars, stars and RandomPlus items raise the power of every source; each subclass
        /// adds its own power item count on top.
        /// </summary>
        protected virtual ulong PowItems
            => Game.Player.GetCollected(Upgrades.GreyStar) +
               Game.Player.GetCollected(Upgrades.Star) +
               Game.Player.GetCollected(Upgrades.RandomPlus);
        /// <summary>
        /// Both default to zero here, so a source that does not override them keeps Combo at 100
        /// and Maintain at 170.
        /// </summary>
        protected virtual ulong CmbItems { get; }
        protected virtual ulong MntItems { get; }
        /// <summary>
        /// Hundredths per trigger: keyboard with 3 counted items gives 100 + 3 * 9 = 127, worth
        /// 1.27 points.
        /// </summary>
        public ulong Power => 100 + PowItems * PowerMultiplier;
        public ulong Combo => 100 + CmbItems * ComboMultiplier;
        public virtual ulong Maintain => 170 + MntItems * MaintainMultiplier;
        /// <summary>
        /// The float product is truncated, so small counts add nothing: keyboard at 0.11 needs 10
        /// save items (1.1) before speed rises from 4 to 5.
        /// </summary>
        public virtual ulong ComboSpeed => 4 + (ulong)(ComboSpeedMultiplier * MntItems);
        public double ComboModifier => 1.0 + 0.01 * Game.Player.GetCollected(Upgrades.Star);
        /// <summary>
        /// Truncates the product: Combo 128 with 5 stars gives 128 * 1.05 = 134.4, so 134.
        /// </summary>
        public ulong MaxCombo => (ulong)(Combo * ComboModifier);
        public ulong CurrentCombo { get; protected set; }
        public UnlimitedNumber PointsTotal { get; protected set; }

        public System.Action<ulong, ulong> OnTrigger;
        public System.Action<ulong, double> OnTriggerModified;
        public System.Action<SourceTypes, ulong, ulong> OnDecay;


        public Source(SourceTypes type)
        {
            Type = type;

            PointsTotal = new UnlimitedNumber(0);
        }

        public virtual void Trigger()
        {
            ++TriggerCount;
            // Listeners get Power and CurrentCombo from before this trigger's combo increase, the
            // same pair that is added to the cache next.
            OnTrigger?.Invoke(Power, CurrentCombo);

            pointsCached += Power + CurrentCombo;

            // Combo grows by ComboSpeed per trigger and is clamped to MaxCombo.
            CurrentCombo += ComboSpeed;

            if (CurrentCombo > MaxCombo)
                CurrentCombo = MaxCombo;
        }
        /// <summary>
        /// The decay amount is otherPower plus the penweight share of Combo. Only the part above
        /// Maintain is removed from CurrentCombo, and both figures are capped at the current combo.
        /// Example: otherPower 100, Combo 128 and penweight 1 give 228, which is 58 over a Maintain
        /// of 170; with CurrentCombo 40 both become 40 and the combo falls to 0.
        /// </summary>
        public virtual void ComboDecay(SourceTypes type, ulong otherPower, double penweight = 1.0)
        {
            var decay = otherPower + (ulong)(Combo * penweight);
            // The comparison keeps the unsigned subtraction from wrapping when decay is at or
            // below Maintain.
            var decayUseless = (ulong)(decay > Maintain ? decay - Maintain : 0);
            decayUseless = CurrentCombo >= decayUseless ? decayUseless : CurrentCombo;
            decay = CurrentCombo >= decay ? decay : CurrentCombo;

            // No event fires when there is nothing to report.
            if (decay == 0 & decayUseless == 0)
                return;

            CurrentCombo -= decayUseless;
            OnDecay?.Invoke(type, decay, decayUseless);
        }

        /// <summary>
        /// Whole points leave the cache and the remainder stays: 250 cached hundredths add 2 to
        /// PointsTotal and leave 50. Returns the number of points added.
        /// </summary>
        public virtual ulong Flush()
        {
            var quotient = pointsCached / 100;
            pointsCached %= 100;

            PointsTotal.Increment(quotient);
            return quotient;
        }

        /// <summary>
        /// Truncates the sum to whole points, so 127 power plus 80 combo shows as 2.
        /// </summary>
        public virtual string GetPower() =>((ulong)Math.Floor(1.0 * Power / 100d + 1.0 * CurrentCombo / 100.0)).ToString();
        public virtual string GetInfo()  => $"{TriggerCount:N0}";
        /// <summary>
        /// The decay figure subtracts in double, so a Combo above Maintain shows as a negative
        /// value instead of wrapping.
        /// </summary>
        public virtual string GetHelp()
            => string.Format(ResourceManager.GetTranslation(Translations.SourceHelp),
                             1.0           * Power                    / 100.0, // raw power
                             1.0           * (Power + MaxCombo)       / 100.0, // plus max combo
                             (1.0 * Maintain - Combo)                 / 100.0, // points decay
                             Game.Config.Formatter.Format(PointsTotal, (short)16)); // total points
        /// <summary>
        /// Stores total points, the sub-point cache and the trigger count under the Property names;
        /// the combo is not written.
        /// </summary>
        public virtual JObject Serialize()
            => new JObject()
               {
                   {
                       Property.Points.ToString(), PointsTotal.Serialize()
                   },
                   {
                       Property.Cached.ToString(), pointsCached
                   },
                   {
                       Property.TriggerCount.ToString(), TriggerCount
                   }
               };

        /// <summary>
        /// Expects all three keys; CurrentCombo is not read, so a loaded source starts with zero
        /// combo.
        /// </summary>
        protected static void Deserialize(JToken json, Source source)
        {
            source.PointsTotal  = UnlimitedNumber.Deserialize(json[Property.Points.ToString()]);
            source.pointsCached = json[Property.Cached.ToString()].ToObject<ulong>();
            source.TriggerCount = json[Property.TriggerCount.ToString()].ToObject<ulong>();
        }

        protected enum Property
        {
            Points,
            Cached,
            TriggerCount,
            Combo
        }
    }

    #endregion
    #region Idle

    internal class SourceIdle : Source
    {
        protected override ulong PowItems => Game.Player.GetCollected(Upgrades.IdlePower) + base.PowItems;
        protected override ulong CmbItems => Game.Player.GetCollected(Upgrades.IdleCombo);
        protected override ulong MntItems => Game.Player.GetCollected(Upgrades.IdleSave);
        /// <summary>
        /// Idle keeps 20 hundredths less than the other sources, so its base Maintain is 150.
        /// </summary>
        public override ulong Maintain => base.Maintain - 20UL;

        public override ulong PowerMultiplier  => 6;
        public override ulong ComboMultiplier  => 8;
        public override ulong MaintainMultiplier  => 12;
        public override float ComboSpeedMultiplier  => .09f;

        /// <summary>
        /// Each instance, including one built by Deserialize, hooks Update into
        /// Game.Instance.OnUpdate.
        /// </summary>
        public SourceIdle() :
            base(SourceTypes.Idle)
            => Game.Instance.OnUpdate += Update;

        /// <summary>
        /// Triggers once per full second of game time. Subtracting 1000 ms instead of resetting
        /// keeps the leftover: a 2500 ms frame triggers once, and the remaining 1500 ms triggers
        /// again on the next update.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            timeSinceUpdate += gameTime.ElapsedGameTime;

            if (timeSinceUpdate < TimeSpan.FromMilliseconds(1000))
                return;

            Trigger();
            timeSinceUpdate -= TimeSpan.FromMilliseconds(1000);
        }

        private TimeSpan timeSinceUpdate;
        public override string GetHelp() => ResourceManager.GetTranslation(Translations.Idle) + " " + base.GetHelp();
        /// <summary>
        /// One trigger per second makes TriggerCount the idle time in seconds.
        /// </summary>
        public override string GetInfo() => TimeSpan.FromSeconds(TriggerCount).ToString();

        public static SourceIdle Deserialize(JToken json)
        {
            var retVal = new SourceIdle();
            Deserialize(json, retVal);
            return retVal;
        }
    }

    #endregion
    #region Keyboard

    internal class SourceKeyboard : Source
    {
        protected override ulong PowItems => Game.Player.GetCollected(Upgrades.KeyboardPower) + base.PowItems;
        protected override ulong CmbItems => Game.Player.GetCollected(Upgrades.KeyboardCombo);
        protected override ulong MntItems => Game.Player.GetCollected(Upgrades.KeyboardSave);

        public override ulong PowerMultiplier  => 9;
        public override ulong ComboMultiplier  => 14;
        public override ulong MaintainMultiplier  => 18;
        public override float ComboSpeedMultiplier  => .11f;

        public override string GetHelp()
            => ResourceManager.GetTranslation(Translations.Keyboard) + " " + base.GetHelp();

        public SourceKeyboard() :
            base(SourceTypes.Keyboard) { }

        public static SourceKeyboard Deserialize(JToken json)
        {
            var retVal = new SourceKeyboard();
            Deserialize(json, retVal);
            return retVal;
        }
    }

    #endregion
    #region Mouse

    internal class SourceMouse : Source
    {
        public ulong TotalTravelPoints { get; private set; }
        public ulong TravelDistance { get; private set; }
        private ulong cachedDistance;
        protected override ulong PowItems => Game.Player.GetCollected(Upgrades.MousePower) + base.PowItems;
        protected override ulong CmbItems => Game.Player.GetCollected(Upgrades.MouseCombo);
        protected override ulong MntItems => Game.Player.GetCollected(Upgrades.MouseSave);

        public override ulong PowerMultiplier  => 11;
        public override ulong ComboMultiplier  => 9;
        public override ulong MaintainMultiplier  => 23;
        public override float ComboSpeedMultiplier  => .14f;

        public SourceMouse()
            : base(SourceTypes.Mouse) { }


        /// <summary>
        /// delta is the distance as a fraction of CWindow.MonitorSize. The reported gain is Power
        /// scaled by delta, never below 1. No points are added here; they are added in Flush.
        /// </summary>
        public void TriggerMove(ulong distance)
        {
            cachedDistance += distance;
            TravelDistance += distance;

            double delta = 1.0 * distance / CWindow.MonitorSize;
            ulong powerGain = Math.Max((ulong)(Power * delta), 1UL);

            OnTriggerModified?.Invoke(powerGain, delta);
        }

        public override ulong Flush()
        {
            // Only a cache strictly above MonitorSize converts. Each whole MonitorSize of travel
            // earns one trigger's worth of Power plus combo, and the remainder waits for later
            // moves.
            if (cachedDistance > CWindow.MonitorSize)
            {
                ulong distanceToTravel = cachedDistance / CWindow.MonitorSize;

                cachedDistance %= CWindow.MonitorSize;

                pointsCached += (Power + CurrentCombo) * distanceToTravel;
                TotalTravelPoints += (Power + CurrentCombo) * distanceToTravel;
                // Integer division by 10: with ComboSpeed 4, two widths give 8 / 10 = 0, so short
                // travel adds no combo.
                CurrentCombo += distanceToTravel * ComboSpeed  / 10;
                
                if (CurrentCombo > MaxCombo)
                    CurrentCombo = MaxCombo;
            }

            return base.Flush();
        }

        /// <summary>
        /// Same figures as the base help, plus TravelDistance divided by 1000 as a whole number.
        /// </summary>
        public override string GetHelp()
        {
            var powerValue = 1.0 * Power / 100;
            var comboValue = 1.0 * (Power + MaxCombo) / 100;
            var decayUseless = (1.0 * Maintain - Combo) / 100;
            var strPointsTotal = Game.Config.Formatter.Format(PointsTotal, (short)16);

            return ResourceManager.GetTranslation(Translations.Mouse) + " " +
                String.Format(ResourceManager.GetTranslation(Translations.SourceMouseHelp), powerValue, comboValue, decayUseless, strPointsTotal, TravelDistance / 1000);
        }


        protected enum MouseProperty
        {
            TravelPoints,
            TravelDistance,
            CachedDistance
        }

        /// <summary>
        /// Appends the three mouse fields to the base object under the MouseProperty names.
        /// </summary>
        public override JObject Serialize()
        {
            var retVal = base.Serialize();

            retVal.Add(MouseProperty.CachedDistance.ToString(), cachedDistance);
            retVal.Add(MouseProperty.TravelDistance.ToString(), TravelDistance);
            retVal.Add(MouseProperty.TravelPoints.ToString(), TotalTravelPoints);

            return retVal;
        }

        public static SourceMouse Deserialize(JToken json)
        {
            // Missing mouse keys default to 0, while the base keys read next are still required.
            var retVal = new SourceMouse
                         {
                             cachedDistance    = json[MouseProperty.CachedDistance.ToString()]?.ToObject<ulong>() ?? 0,
                             TravelDistance    = json[MouseProperty.TravelDistance.ToString()]?.ToObject<ulong>() ?? 0,
                             TotalTravelPoints = json[MouseProperty.TravelPoints.ToString()]?.ToObject<ulong>() ?? 0
                         };

            Deserialize(json, retVal);
            return retVal;
        }
    }

    #endregion
}
