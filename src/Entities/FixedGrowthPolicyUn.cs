/*
 * Raises a trophy's requirement in place through Increment by one fixed step per growth; with step
 * 5, 10 becomes 15, then 20.
 */
using Idle3.Sources.Engine;

namespace Idle3.Sources.Entities
{
    class FixedGrowthPolicyUn : IGrowthPolicy<TrophyUn>
    {
        private ulong m_speed;
        public FixedGrowthPolicyUn(ulong speed)
        {
            m_speed = speed;
        }

        public void Grow(TrophyUn trophy)
        {
            trophy.Requirement.Increment(m_speed);
        }
    }
}
