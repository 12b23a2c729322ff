/*
 * Tutorial sections with explicit values zero to six, fixed regardless of order.
 */
using Idle3.Sources.Widgets;

namespace Idle3.Sources
{
    public enum TutorialEntry
    {
        Basic = 0,
        Board = 1,
        Leveling = 2,
        Idle = 3,
        Keyboard = 4,
        Mouse = 5,
        Points = 6
    }
}
