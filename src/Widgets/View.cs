namespace Idle3.Sources.Widgets
{
    /// <summary>
    /// Loading and Unloading are transition states between active boards.
    /// </summary>
    internal enum BoardDisplayState
    {
        Active,
        Loading,
        Unloading,
    }

    /// <summary>
    /// List of names that can be displayed as software tabs.
    /// </summary>
    public enum View
    {
        /// <summary>
        /// None means no tab is selected.
        /// </summary>
        None,
        Board,
        Showcase,
        Config,
        Tutorial,
    }
}
