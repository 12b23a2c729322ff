/*
 * Builds, updates and saves game statistics. Create maps each Statistics value to a subclass that
 * turns one kind of game event (a board change, a source trigger, a combo decay, a timer or an
 * action) into an amount, then seeds it with a starting value. Types without a case become
 * UnimplementedStatistic. Subclasses pass their amounts to Mod, which adds them or keeps the
 * largest, depending on the policy. Deserialize rebuilds through Create, so a loaded statistic
 * gets the same callbacks as a new one, while Create never calls Subscribe itself.
 */
using Idle3.Sources.Engine;
using Idle3.Sources.Entities.Stats;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace Idle3.Sources.Entities {
    abstract class Statistic : ISerializeable<JObject> {
        public UnlimitedNumber Value { get; private set; }

        public readonly Statistics Type;
        /// <summary>
        /// Fixed at construction and Add unless a subclass passes Max; Mod reads it on every
        /// update.
        /// </summary>
        private readonly StatisticPolicy m_policy;
        public abstract void Subscribe();

        public enum StatisticPolicy {
            Add,
            Max
        }

        protected Statistic(Statistics type, StatisticPolicy policy = StatisticPolicy.Add) {
            Type = type;
            m_policy = policy;
        }

        /// <summary>
        /// Reads Game.Player's Idle, Kboard, Mouse and Other sources when it is called, so those
        /// must already exist for the cases that use them.
        /// </summary>
        public static Statistic Create(Statistics type, UnlimitedNumber value) {
            Statistic statistic;
            switch (type) {
                case Statistics.UselessBoardsDiscovered:
                    statistic = new AfterBoardChangeStatistic(type, board => board.IsUseless() ? 1ul : 0ul);
                    break;
                case Statistics.BoardsDiscoveredCompletely:
                    statistic = new BeforeBoardChangeStatistic(type, board => board.IsDiscovered() ? 1ul : 0ul);
                    break;
                case Statistics.BoardsLeftClean:
                    statistic = new BeforeBoardChangeStatistic(type, board => board.IsClean() ? 1ul : 0ul);
                    break;
                case Statistics.MaxIdleComboSeconds:
                    // Adds 1 on each trigger where the current combo equals the maximum combo, and
                    // 0 otherwise.
                    statistic = new OnTriggerStatistic(type, Game.Player.Idle, (source, power, combo) => source.CurrentCombo == source.MaxCombo ? 1ul : 0ul);
                    break;
                case Statistics.MaxKeyboardComboPresses:
                    statistic = new OnTriggerStatistic(type, Game.Player.Kboard, (source, power, combo) => source.CurrentCombo == source.MaxCombo ? 1ul : 0ul);
                    break;
                case Statistics.MaxMouseComboClicks:
                    statistic = new OnTriggerStatistic(type, Game.Player.Mouse, (source, power, combo) => source.CurrentCombo == source.MaxCombo ? 1ul : 0ul);
                    break;
                case Statistics.MaxPlusComboObtained:
                    statistic = new OnTriggerStatistic(type, Game.Player.Other, (source, power, combo) => source.CurrentCombo == source.MaxCombo ? 1ul : 0ul);
                    break;
                case Statistics.MaxPointsDaily:
                    // Passes a five-minute span and a getter for the player's daily points, not a
                    // per-event amount.
                    statistic = new OnTimeSpanStatistic(type, TimeSpan.FromMinutes(5), () => Game.Player.PointsLog.Daily);
                    break;
                case Statistics.ComboLostForIdle:
                    // The Lost variants record the modifier itself, while the Saved variants below
                    // record decay minus modifier.
                    statistic = new OnDecayStatistic(type, Game.Player.Idle, (decay, modifier) => modifier);
                    break;
                case Statistics.ComboLostForMouse:
                    statistic = new OnDecayStatistic(type, Game.Player.Mouse, (decay, modifier) => modifier);
                    break;
                case Statistics.ComboLostForKboard:
                    statistic = new OnDecayStatistic(type, Game.Player.Kboard, (decay, modifier) => modifier);
                    break;
                case Statistics.ComboLostForPoints:
                    statistic = new OnDecayStatistic(type, Game.Player.Other, (decay, modifier) => modifier);
                    break;
                case Statistics.ComboSavedForIdle:
                    statistic = new OnDecayStatistic(type, Game.Player.Idle, (decay, modifier) => decay - modifier);
                    break;
                case Statistics.ComboSavedForMouse:
                    statistic = new OnDecayStatistic(type, Game.Player.Mouse, (decay, modifier) => decay - modifier);
                    break;
                case Statistics.ComboSavedForKboard:
                    statistic = new OnDecayStatistic(type, Game.Player.Kboard, (decay, modifier) => decay - modifier);
                    break;
                case Statistics.ComboLostByIdle:
                    // Unlike OnDecayStatistic, these take a SourceTypes value rather than a player
                    // source object.
                    statistic = new OnDecayFromStatistic(type, SourceTypes.Idle, (decay, modifier) => modifier);
                    break;
                case Statistics.ComboLostByMouse:
                    statistic = new OnDecayFromStatistic(type, SourceTypes.Mouse, (decay, modifier) => modifier);
                    break;
                case Statistics.ComboLostByKboard:
                    statistic = new OnDecayFromStatistic(type, SourceTypes.Keyboard, (decay, modifier) => modifier);
                    break;
                case Statistics.ComboPlusEffect:
                    // Records the combo value passed with each trigger, not a 0 or 1 count.
                    statistic = new OnTriggerStatistic(type, Game.Player.Other, (source, power, combo) => combo);
                    break;
                case Statistics.WebsiteVisited:
                    statistic = new OnActionStatistic(type, Actions.WebsiteVisit);
                    break;
                default:
                    statistic = new UnimplementedStatistic(type);
                    break;
            }
            // The constructors take no value, so the starting value is assigned here and replaces
            // the default whatever the policy.
            statistic.Set(value);
            return statistic;
        }

        private void Set(UnlimitedNumber value) {
            Value = value;
        }

        /// <summary>
        /// Add grows Value in place through Increment. Max replaces it when the new value is
        /// greater or equal, so a tie at 10 swaps in the new object with the same amount.
        /// </summary>
        protected void Mod(UnlimitedNumber value) {
            if (m_policy == StatisticPolicy.Add) {
                Value.Increment(value);
            } else if (m_policy == StatisticPolicy.Max) {
                if (value.IsGreaterEqual(Value))
                    Value = value;
            }
        }

        /// <summary>
        /// Same policy for plain counts, but Max replaces only when the new value is strictly
        /// larger. With a current value of 5, passing 5 keeps the old object and passing 6 replaces
        /// it.
        /// </summary>
        protected void Mod(ulong value) {
            if (m_policy == StatisticPolicy.Add) {
                Value.Increment(value);
            } else if (m_policy == StatisticPolicy.Max) {
                if (!Value.IsGreaterEqual(value))
                    Value = new UnlimitedNumber(value);
            }
        }

        public JObject Serialize() {
            JObject obj = new JObject();
            // The enum goes through JsonConvert and is stored as a string; Deserialize parses that
            // string back with the same library.
            obj.Add("type", JsonConvert.SerializeObject(Type));
            obj.Add("value", Value.Serialize());
            return obj;
        }

        public static Statistic Deserialize(JToken obj) {
            Statistics type = JsonConvert.DeserializeObject<Statistics>(obj["type"].ToString());
            UnlimitedNumber value = UnlimitedNumber.Deserialize(obj["value"]);
            // Going through Create restores the matching subclass and its callbacks. A type with
            // no case comes back as UnimplementedStatistic that still holds the saved value.
            return Create(type, value);
        }
    }
}
