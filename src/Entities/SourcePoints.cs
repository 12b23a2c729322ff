/*
 * Models the source fed by points upgrades: it pays experience as a share of the player's current
 * level requirement, and its bonus is the base-2 logarithm of power plus combo. Each trigger
 * raises the combo by a tenth of MaxCombo. Each ComboDecay, which the player calls when collecting
 * a type outside NoDecayTypes, cuts it by a third. Its power, combo and maintain item counts come
 * from the player's collected PointsPlus cells.
 */
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Idle3.Sources.Entities
{
    class SourcePoints : Source
    {
        /// <summary>
        /// Collecting these types leaves this source's combo untouched; Player.Collect checks this
        /// list.
        /// </summary>
        public static List<Upgrades> NoDecayTypes = new List<Upgrades>() 
        {
            Upgrades.PointsPlus, 
            Upgrades.Points,
            Upgrades.Random,
            Upgrades.RandomPlus
        };

        public double PointsGain
        {
            // With Power 6 and CurrentCombo 2, this gives log2(8) = 3.
            get { return GetModifier(this.Power + this.CurrentCombo); }
        }

        public double PointsGainAfterDecay
        {
            get { return GetModifier(this.Power + this.ComboAfterDecay); }
        }

        public double PointsGainAfterIncrease
        {
            get { return GetModifier(this.Power + this.ComboAfterIncrease); }
        }

        public double MinPointsGain
        {
            get { return GetModifier(this.Power); }
        }

        public double MaxPointsGain
        {
            get { return GetModifier(this.Power + this.MaxCombo); }
        }

        /// <summary>
        /// Combo minus a third of MaxCombo, floored at zero: with MaxCombo 30, a combo of 25
        /// becomes 15 and a combo of 8 becomes 0.
        /// </summary>
        private ulong ComboAfterDecay
        {
            get
            {
                if (this.CurrentCombo <= this.MaxCombo / 3)
                    return 0;

                return this.CurrentCombo - this.MaxCombo / 3;
            }
        }

        /// <summary>
        /// Combo plus a tenth of MaxCombo, capped at MaxCombo: with MaxCombo 30, a combo of 28
        /// gives 31, which is capped to 30.
        /// </summary>
        private ulong ComboAfterIncrease
        {
            get 
            {
                ulong result = this.CurrentCombo + this.MaxCombo / 10;
                if (result > this.MaxCombo)
                    result = this.MaxCombo;

                return result;
            }

        }

        public override ulong Maintain { get { return base.Maintain - 80; } }

        public override ulong PowerMultiplier
        {
            get { return 2; }
        }

        public override ulong ComboMultiplier
        {
            get { return 4; }
        }

        public override ulong MaintainMultiplier
        {
            get { return 1; }
        }

        public override float ComboSpeedMultiplier
        {
            get{ return 0.4f; }
        }

        public override ulong ComboSpeed
        {
            get { return 0; }
        }

        protected override ulong PowItems
        {
            get{ return Game.Player.GetCollected(Upgrades.PointsPlus) + base.PowItems; }
        }

        protected override ulong CmbItems
        {
            get{ return Game.Player.GetCollected(Upgrades.PointsPlus); }
        }

        protected override ulong MntItems
        {
            get{ return Game.Player.GetCollected(Upgrades.PointsPlus); }
        }

        public SourcePoints() : base(SourceTypes.Plus) { }

        //Вызывается триггер.
        public override void Trigger()
        {
            throw new NotImplementedException();
        }

        //Накрутка очков опыта.
        public void Trigger(double percentage)
        {
            TriggerCount++;
            // The gain is added as a percentage to the base share. With Requirement 1000,
            // percentage 0.15, MinPointsGain 2 and PointsGain 3, pointsMin is 170 and pointsMax is
            // 180, so handlers get 180 and the combo part of 10.
            ulong pointsMin = (ulong)Math.Floor(Game.Player.Requirement * (percentage + MinPointsGain / 100));
            ulong pointsMax = (ulong)Math.Floor(Game.Player.Requirement * (percentage + PointsGain / 100));
            ulong points = pointsMax - pointsMin;

            this.OnTrigger?.Invoke(pointsMax, points);
            this.PointsTotal.Increment(pointsMax);
            // The combo grows only after the current gain has been paid out.
            this.CurrentCombo = ComboAfterIncrease;
        }

        /// <summary>
        /// otherPower and penweight are not used; the cut is always a third of MaxCombo, and the
        /// amount removed is passed in both decay arguments.
        /// </summary>
        public override void ComboDecay(SourceTypes type, ulong otherPower, double penweight = 1)
        {
            ulong decay = this.CurrentCombo - this.ComboAfterDecay;
            this.CurrentCombo = this.ComboAfterDecay;
            
            this.OnDecay?.Invoke(type, decay, decay);
        }

        public override string GetHelp()
        {
            return ResourceManager.GetTranslation(Translations.Points) + " " +
                String.Format(ResourceManager.GetTranslation(Translations.SourcePointsHelp),
                this.MinPointsGain, //interest
                this.MaxPointsGain, //max interest
                this.PointsGainAfterDecay - this.PointsGain, //decay
                Game.Config.Formatter.Format(this.PointsTotal, 16)); // points total
        }

        public override string GetPower()
        {
            return String.Format("{0:N0}", Math.Floor(this.PointsGain));
        }

        public override JObject Serialize()
        {
            JObject contents = base.Serialize();
            contents.Add(SourcePoints.Property.Combo.ToString(), this.CurrentCombo);
            return contents;
        }

        static double GetModifier(ulong power)
        {
            return Math.Log(power, 2);
        }

        public static SourcePoints Deserialize(JToken json)
        {
            // The combo is set before the shared Source fields are filled in.
            SourcePoints result = new SourcePoints
            {
                CurrentCombo = json[SourcePoints.Property.Combo.ToString()].ToObject<ulong>()
            };

            Source.Deserialize(json, result);
            return result;
        }
    }
}
