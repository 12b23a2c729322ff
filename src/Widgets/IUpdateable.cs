namespace Idle3.Sources.Widgets
{
    /// <summary>
    /// Updateable entities are these that must be updated more often than the default app frequency.
    /// That is an optimization policy.
    /// </summary>
    internal interface IUpdateable
    {
        void SetDirty();

        void Refresh();
    }
}
