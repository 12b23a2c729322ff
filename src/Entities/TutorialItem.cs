using Idle3.Sources.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Entities
{
    /// <summary>
    /// Base class for a tutorial item entry.
    /// </summary>
    internal class TutorialItem : ISerializeable<JObject>
    {
        /// <summary>
        /// Tutorial item state.
        /// </summary>
        public enum ItemState
        {
            /// <summary>
            /// Hidden is the first member, so a new item starts Hidden until Show or Read is
            /// called.
            /// </summary>
            Hidden,
            Visible,
            Read
        }

        /// <summary>
        /// The visibility state of this tutorial entry.
        /// </summary>
        public ItemState State { get; private set; }

        /// <summary>
        /// The name.
        /// </summary>
        public virtual string Name
        {
            get { return ""; }
        }

        /// <summary>
        /// Creates a tutorial entry for the given cell type. The entry remains hidden by default.
        /// </summary>
        /// <param name="type">The cell type.</param>
        /// <returns>The new tutorial item instance.</returns>
        public static TutorialItem Create(Upgrades type)
        {
            return new TutorialItemBoardCell(type);
        }

        /// <summary>
        /// Creates a tutorial entry for the given basic type. The entry remains hidden by default.
        /// </summary>
        /// <param name="entry">The entry type.</param>
        /// <returns>The new tutorial item.</returns>
        public static TutorialItem Create(TutorialEntry entry)
        {
            return new TutorialItemBasic(entry);
        }

        /// <summary>
        /// Shows this tutorial item.
        /// </summary>
        public void Show()
        {
            // Can move an item out of Read back to Visible; nothing stops the state going
            // backward.
            State = ItemState.Visible;
        }

        /// <summary>
        /// Reads this tutorial item.
        /// </summary>
        public void Read()
        {
            State = ItemState.Read;
        }

        /// <summary>
        /// Serializes this item.
        /// </summary>
        /// <returns>The serialized contents.</returns>
        public virtual JObject Serialize()
        {
            JObject destination = new JObject();
            // The state is saved as a JSON text string inside the object, so loading parses it a
            // second time.
            destination.Add("state", JsonConvert.SerializeObject(State));
            return destination;
        }

        /// <summary>
        /// Deserializes the given contents.
        /// </summary>
        /// <param name="contents">The contents to deserialize from.</param>
        /// <param name="item">The item to which we should deserialize.</param>
        protected static void Deserialize(JToken contents, TutorialItem item)
        {
            // Parses that saved JSON string back into the enum; a missing "state" key fails here.
            item.State = JsonConvert.DeserializeObject<ItemState>(contents["state"].ToString());
        }
    }
}
