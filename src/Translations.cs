/*
 * Keys for translated text: game names, help messages, tab titles, and color scheme labels. Values
 * are implicit in declaration order.
 */
using Idle3.Sources.Widgets;

namespace Idle3.Sources
{
    public enum Translations
    {
        // Game Names
        Company,
        Idle,
        Keyboard,
        Mouse,
        Points,

        // Help Messages
        SourceHelp,
        SourcePointsHelp,
        SourceMouseHelp,
        ExpHelp,
        LevelHelp,
        HideHelp,
        CloseHelp,
        PointsHelp,

        /// <summary>
        /// Each tab key is directly followed by its Help key.
        /// </summary>
        TabConfig,
        TabConfigHelp,
        TabTutorial,
        TabTutorialHelp,
        TabBoard,
        TabBoardHelp,
        TabShowcase,
        TabShowcaseHelp,

        ColorSchemeHelp,
        HelpPlaceholder,
        HelpPlaceholderHelp,
        ColorClassicTrophy,
        ColorDarkTrophy,
    }
}
