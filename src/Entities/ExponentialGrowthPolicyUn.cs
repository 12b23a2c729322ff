/*
 * Doubles a trophy's requirement in place through Multiply on every growth, so 5 becomes 10.
 */
using Idle3.Sources.Engine;

namespace Idle3.Sources.Entities
{
    class ExponentialGrowthPolicyUn : IGrowthPolicy<TrophyUn>
    {
        public void Grow(TrophyUn trophy)
        {
            trophy.Requirement.Multiply(2);
        }
    }
}
