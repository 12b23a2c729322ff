using System;
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Entities
{
    /// <summary>
    /// Class representing basic tutorial items.
    /// </summary>
    internal class TutorialItemBasic : TutorialItem
    {
        /// <summary>
        /// The entry type.
        /// </summary>
        public TutorialEntry Entry { get; private set; }

        /// <summary>
        /// The name.
        /// </summary>
        public override string Name
        {
            // The key is the text id looked up for this entry.
            get { return ResourceManager.GetTutorialId(Entry); }
        }

        /// <summary>
        /// Creates a new basic tutorial item instance.
        /// </summary>
        /// <param name="entry">The entry type.</param>
        public TutorialItemBasic(TutorialEntry entry)
        {
            Entry = entry;
        }

        /// <summary>
        /// Serializes this item.
        /// </summary>
        /// <returns>The serialized contents.</returns>
        public override JObject Serialize()
        {
            JObject destination = base.Serialize();
            // The enum is saved by name, so renaming a member stops older saves from loading,
            // though reordering members does not.
            destination.Add("entry", Entry.ToString());
            return destination;
        }

        /// <summary>
        /// Deserializes the given contents.
        /// </summary>
        /// <param name="contents">The contents to deserialize from.</param>
        /// <returns>The deserialized object.</returns>
        public static TutorialItem Deserialize(JToken contents)
        {
            // Enum.Parse throws if the saved name is not a current member of TutorialEntry.
            var entry = (TutorialEntry) Enum.Parse(typeof(TutorialEntry), contents["entry"].ToString());
            var destination = Create(entry);
            // The state is applied after the item is built, so it replaces the default Hidden
            // state.
            Deserialize(contents, destination);
            return destination;
        }
    }
}
