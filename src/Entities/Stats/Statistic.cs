/*
 * Statistic subclasses that each hook one game event in Subscribe and turn its arguments into a
 * value passed to Mod. Subscribe must run once, after Game.Player and its sources exist. A second
 * call adds the handler again, so each event would reach Mod twice. OnTimeSpanStatistic is built
 * with the Max policy and every other class with Add.
 */
using System;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;

namespace Idle3.Sources.Entities.Stats
{
    internal class OnActionStatistic : Statistic
    {
        private readonly Actions m_action;

        public OnActionStatistic(Statistics type, Actions action)
            : base(type, StatisticPolicy.Add) => m_action = action;

        public override void Subscribe()
            => Game.Instance.OnAction += Trigger;

        /// <summary>
        /// Every action calls Mod, with 1 for the matching action and 0 for any other.
        /// </summary>
        private void Trigger(Actions action)
            => Mod(action == m_action ? new UnlimitedNumber(1) : new UnlimitedNumber(0));
    }

    internal class AfterBoardChangeStatistic : Statistic
    {
        private readonly Func<Board, ulong> Check;

        public AfterBoardChangeStatistic(Statistics type, Func<Board, ulong> checkFun)
            : base(type, StatisticPolicy.Add)
            => Check = checkFun;


        public override void Subscribe()
            => Game.Player.OnAfterBoardChange += Trigger;

        private void Trigger(Board board)
            =>  Mod(Check(board));
    }

    internal class OnDecayFromStatistic : Statistic
    {
        private readonly Func<ulong, ulong, ulong> Check;
        private readonly SourceTypes m_source;

        public OnDecayFromStatistic(Statistics type, SourceTypes source, Func<ulong, ulong, ulong> checkFun)
            : base(type, StatisticPolicy.Add)
        {
            Check = checkFun;
            m_source = source;
        }

        public override void Subscribe()
        {
            // Listens to all three sources and filters by the reported type in Trigger;
            // OnDecayStatistic instead listens to a single source.
            Game.Player.Idle.OnDecay  += Trigger;
            Game.Player.Mouse.OnDecay  += Trigger;
            Game.Player.Kboard.OnDecay += Trigger;
        }
        private void Trigger(SourceTypes source, ulong decay, ulong modifier)
        {
            if (source == m_source)
                Mod(Check(decay, modifier));
        }
    }

    internal class OnTimeSpanStatistic : Statistic
    {
        private readonly Func<UnlimitedNumber> Check;
        private TimeSpan m_elapsed;
        private readonly TimeSpan m_span;

        public OnTimeSpanStatistic(Statistics type, TimeSpan span, Func<UnlimitedNumber> checkFun)
            : base(type, StatisticPolicy.Max)
        {
            m_span = span;
            // Starting at the full span makes the first update after Subscribe record a value at
            // once.
            m_elapsed = span;
            Check = checkFun;
        }

        public override void Subscribe()
            => Game.Instance.OnUpdate += Trigger;


        private void Trigger(GameTime gameTime)
        {
            m_elapsed += gameTime.ElapsedGameTime;
            if (m_elapsed < m_span)
                return;

            // Reset to zero rather than reduced by m_span, so the overshoot of each interval is
            // dropped.
            m_elapsed = default;
            Mod(Check());
        }
    }

    internal class BeforeBoardChangeStatistic : Statistic
    {
        private readonly Func<Board, ulong> Check;

        public BeforeBoardChangeStatistic(Statistics type, Func<Board, ulong> checkFun)
            : base(type, StatisticPolicy.Add)
            => Check = checkFun;

        public override void Subscribe()
            => Game.Player.OnBeforeBoardChange += Trigger;

        private void Trigger(Board board) => Mod(Check(board));
    }

    internal class OnDecayStatistic : Statistic
    {
        private readonly Func<ulong, ulong, ulong> Check;
        private readonly Source m_source;

        public OnDecayStatistic(Statistics type, Source source,  Func<ulong, ulong, ulong> checkFun)
            : base(type, StatisticPolicy.Add)
        {
            Check = checkFun;
            m_source = source;
        }

        public override void Subscribe()
            => m_source.OnDecay += Trigger;

        /// <summary>
        /// The SourceTypes argument is ignored because only m_source is subscribed.
        /// </summary>
        private void Trigger(SourceTypes source, ulong decay, ulong modifier) 
            => Mod(Check(decay, modifier));
    }

    internal class UnimplementedStatistic : Statistic
    {
        public UnimplementedStatistic(Statistics type) : base(type, StatisticPolicy.Add) { }

        /// <summary>
        /// Hooks nothing, so Mod is never called from this class.
        /// </summary>
        public override void Subscribe() { }
    }

    internal class OnTriggerStatistic : Statistic
    {
        private readonly Func<Source, ulong, ulong, ulong> Check;
        private readonly Source m_source;

        public OnTriggerStatistic(Statistics type, Source source, Func<Source, ulong, ulong, ulong> checkFun)
            : base(type, StatisticPolicy.Add)
        {
            Check = checkFun;
            m_source = source;
        }

        public override void Subscribe()
            => m_source.OnTrigger += Trigger;

        /// <summary>
        /// The source is passed along so Check can read more than the power and combo the event
        /// carries.
        /// </summary>
        private void Trigger(ulong power, ulong combo) => Mod(Check(m_source, power, combo));
    }
}
