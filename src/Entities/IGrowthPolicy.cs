namespace Idle3.Sources.Entities
{
    /// <summary>
    /// Since it is a collection of policies for each entity growth (upgrade), there is no GrowOnce method,
    /// because each entity may be upgraded in a different (possibly unknown due to implementation) way.
    /// </summary>
    public interface IGrowthPolicy<TrophyT> where TrophyT : Trophy
    {
        /// <summary>
        /// Applies one growth step to the given trophy; how a trophy grows is left to the policy.
        /// </summary>
        void Grow(TrophyT trophy);
    }
}
