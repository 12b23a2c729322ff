/*
 * Interaction states; Neutral, value zero, is the type's default.
 */
namespace Idle3.Sources.Types
{
    internal enum Style
    {
        Neutral,
        Hover,
        Active,
    }
}
