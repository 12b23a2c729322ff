/*
 * Names the point sources; Unknown is zero, so it's the default.
 */
namespace Idle3.Sources
{
    public enum SourceTypes
    {
        Unknown,
        Idle,
        Keyboard,
        Mouse,
        Plus
    }
}
