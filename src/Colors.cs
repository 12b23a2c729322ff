namespace Idle3.Sources
{
    /// <summary>
    /// Fixed colours of the loaded colour scheme, read from its palette by SkinManager.
    /// </summary>
    public enum Colors
    {
        Background,
        Borders,

        CellActive,
        CellHover,
        CellInactive,

        Idle,
        Keyboard,
        Mouse,
        Other,

        ItemNoteEnabled,
        ItemNoteActivated,

        TabNeutralBackground,
        TabNeutralBorders,
    }
}
