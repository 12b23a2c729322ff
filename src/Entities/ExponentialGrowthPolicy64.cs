/*
 * Doubles a trophy's requirement on every growth, so 10 becomes 20, then 40.
 */
namespace Idle3.Sources.Entities
{
    class ExponentialGrowthPolicy64 : IGrowthPolicy<Trophy64>
    {
        public void Grow(Trophy64 trophy)
        {
            trophy.Requirement *= 2;
        }
    }
}
