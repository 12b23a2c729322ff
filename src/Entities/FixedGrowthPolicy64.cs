/*
 * Raises a trophy's requirement by one fixed step on every growth; with step 5, 10 becomes 15,
 * then 20.
 */
namespace Idle3.Sources.Entities
{
    class FixedGrowthPolicy64 : IGrowthPolicy<Trophy64>
    {
        private ulong m_speed;
        public FixedGrowthPolicy64(ulong speed)
        {
            m_speed = speed;
        }

        public void Grow(Trophy64 trophy)
        {
            trophy.Requirement += m_speed;
        }
    }
}
