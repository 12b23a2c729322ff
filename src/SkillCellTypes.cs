/*
 * Enumerates skill cell types; only Unknown, value zero, exists.
 */
namespace Idle3.Sources
{
    public enum SkillCellTypes
    {
        Unknown,
    }
}
