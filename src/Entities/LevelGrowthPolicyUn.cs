/*
 * Adds a flat step plus the trophy's level times a multiplier to the requirement in place through
 * Increment; with flat 10, multiplier 5 and level 3 it rises by 25.
 */
using Idle3.Sources.Engine;

namespace Idle3.Sources.Entities
{
    class LevelGrowthPolicyUn : IGrowthPolicy<TrophyUn>
    {
        private ulong m_flat;
        private ulong m_multiplier;
        public LevelGrowthPolicyUn(ulong flat, ulong multiplier)
        {
            m_flat = flat;
            m_multiplier = multiplier;
        }

        public void Grow(TrophyUn trophy)
        {
            trophy.Requirement.Increment(m_flat + trophy.Level * m_multiplier);
        }
    }
}
