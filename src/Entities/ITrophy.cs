using Idle3.Sources.Types;

namespace Idle3.Sources.Entities
{
    /// <summary>
    /// Represents a trophy. The trophy may or may not be collected.
    /// </summary>
    public interface ITrophy
    {
        /// <summary>
        /// Identifies which trophy this is; several instances may share a type.
        /// </summary>
        Trophies Type { get; }

        /// <summary>
        /// Tests whether the current state means to acquire this trophy.
        /// </summary>
        bool Check();
    }
}
