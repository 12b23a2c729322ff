/*
 * Adds a flat step plus the trophy's level times a multiplier on every growth; with flat 10,
 * multiplier 5 and level 3, the requirement rises by 25.
 */
namespace Idle3.Sources.Entities
{
    class LevelGrowthPolicy64 : IGrowthPolicy<Trophy64>
    {
        private ulong m_flat;
        private ulong m_multiplier;
        public LevelGrowthPolicy64(ulong flat, ulong multiplier)
        {
            m_flat = flat;
            m_multiplier = multiplier;
        }

        public void Grow(Trophy64 trophy)
        {
            trophy.Requirement += m_flat + trophy.Level * m_multiplier;
        }
    }
}
