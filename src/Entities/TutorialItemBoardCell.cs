using System;
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Entities
{
    /// <summary>
    /// Class representing tutorial items relative to board cells.
    /// </summary>
    internal class TutorialItemBoardCell : TutorialItem
    {
        /// <summary>
        /// The cell type corresponding to this item.
        /// </summary>
        public Upgrades Type { get; private set; }

        /// <summary>
        /// The name.
        /// </summary>
        public override string Name
        {
            get { return ResourceManager.GetTutorialId(Type); }
        }

        /// <summary>
        /// Creates a new board relative tutorial item instance.
        /// </summary>
        /// <param name="type">The board cell type.</param>
        public TutorialItemBoardCell(Upgrades type)
        {
            Type = type;
        }

        /// <summary>
        /// Serializes this item.
        /// </summary>
        /// <returns>The serialized contents.</returns>
        public override JObject Serialize()
        {
            JObject destination = base.Serialize();
            // The cell type is saved by name, so saved data survives reordering but not renaming.
            destination.Add("type", Type.ToString());
            return destination;
        }

        /// <summary>
        /// Deserializes the given contents.
        /// </summary>
        /// <param name="contents">The contents to deserialize from.</param>
        /// <returns>The deserialized object.</returns>
        public static TutorialItem Deserialize(JToken contents)
        {
            // Enum.Parse throws if the saved name is no longer a member of Upgrades.
            var type = (Upgrades) Enum.Parse(typeof(Upgrades), contents["type"].ToString());
            var destination = Create(type);
            // The state is applied after the item is built, so it replaces the default Hidden
            // state.
            Deserialize(contents, destination);
            return destination;
        }
    }
}
