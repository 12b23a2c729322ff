namespace Idle3.Sources
{
    /// <summary>
    /// Colours that move from grey toward the palette as the player levels up.
    /// </summary>
    public enum AdjustableColors
    {
        Clean,
        WindowBorders,
        TopPanelBackground,

        TabBorderHover,
        TabBorderActive,
        TabBgHover,

        ItemBody,
        ItemOutline,
        ItemShadow,

        ConfigText,
        ConfigButtonHover,
    }
}
