namespace Idle3.Sources
{
    /// <summary>
    /// The source attribute an upgrade raises; Unknown for anything else.
    /// </summary>
    public enum AttributeTypes
    {
        Power,
        Combo,
        Maintain,
        Unknown,
    }
}
