namespace Idle3.Sources
{
    /// <summary>
    /// Actions that the player can do.
    /// </summary>
    public enum Actions
    {
        /// <summary>
        /// Only one action exists so far.
        /// </summary>
        WebsiteVisit
    }
}
