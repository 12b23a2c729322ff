using System;
using System.Collections.Generic;
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Entities
{
    /// <summary>
    /// Class of entities that stores all tutorial references.
    /// </summary>
    internal class Tutorial : ISerializeable<JObject>
    {
        /// <summary>
        /// List of basic tutorial entity references.
        /// </summary>
        private readonly List<TutorialItem> m_entriesBasic;

        /// <summary>
        /// List of board cell tutorial entity references.
        /// </summary>
        private readonly List<TutorialItem> m_entriesCells;

        /// <summary>
        /// Creates a new tutorial instance with all entries visible.
        /// </summary>
        public Tutorial()
        {
            // A new tutorial lists every basic entry and every cell type, and each one starts
            // Visible.
            m_entriesBasic = new List<TutorialItem>();
            m_entriesCells = new List<TutorialItem>();
            foreach (object e in Enum.GetValues(typeof(TutorialEntry)))
            {
                // Create makes the item hidden, so Show is called right after to make it visible.
                var item = TutorialItem.Create((TutorialEntry) e);
                item.Show();
                m_entriesBasic.Add(item);
            }

            foreach (object e in Enum.GetValues(typeof(Upgrades)))
            {
                var item = TutorialItem.Create((Upgrades) e);
                item.Show();
                m_entriesCells.Add(item);
            }
        }

        /// <summary>
        /// Serializing constructor.
        /// </summary>
        /// <param name="entriesBasic">The basic entries.</param>
        /// <param name="entriesCells">The cell entries.</param>
        private Tutorial(List<TutorialItem> entriesBasic, List<TutorialItem> entriesCells)
        {
            // Keeps the lists it is given as they are; entries missing from the saved data stay
            // missing.
            m_entriesBasic = entriesBasic;
            m_entriesCells = entriesCells;
        }

        /// <summary>
        /// Gets the information about all visible tutorial item references.
        /// </summary>
        /// <returns>Copy of the visible forming part of the tutorial's entities.</returns>
        public IReadOnlyList<TutorialItem> GetEntries()
        {
            // Builds a new list on each call, with basic entries first and cell entries after, and
            // leaves out Hidden items. Read items are still included.
            var list = new List<TutorialItem>();
            foreach (TutorialItem te in m_entriesBasic)
            {
                if (te.State != TutorialItem.ItemState.Hidden)
                {
                    list.Add(te);
                }
            }
            foreach (TutorialItem te in m_entriesCells)
            {
                if (te.State != TutorialItem.ItemState.Hidden)
                {
                    list.Add(te);
                }
            }
            return list;
        }

        /// <summary>
        /// Serializes the tutorial.
        /// </summary>
        /// <returns>The serialized contents.</returns>
        public JObject Serialize()
        {
            // Saves the lists under the keys "basic" and "cells"; Deserialize reads back the same
            // keys.
            JObject destination = new JObject();
            JArray basic = new JArray();
            JArray cells = new JArray();
            foreach (TutorialItem v in m_entriesBasic)
            {
                basic.Add(v.Serialize());
            }
            foreach (TutorialItem v in m_entriesCells)
            {
                cells.Add(v.Serialize());
            }
            destination.Add("basic", basic);
            destination.Add("cells", cells);
            return destination;
        }

        /// <summary>
        /// Deserializes the tutorial.
        /// </summary>
        /// <param name="contents">The contents to deserialize.</param>
        /// <returns>The deserialized tutorial.</returns>
        public static Tutorial Deserialize(JToken contents)
        {
            var entriesBasic = new List<TutorialItem>();
            var entriesCells = new List<TutorialItem>();
            // Fails if the "basic" or "cells" key is missing, because contents[...] would be null
            // and ToString is then called on it.
            foreach (var v in JsonConvert.DeserializeObject<IEnumerable<JToken>>(contents["basic"].ToString()))
            {
                entriesBasic.Add(TutorialItemBasic.Deserialize(v));
            }
            foreach (var v in JsonConvert.DeserializeObject<IEnumerable<JToken>>(contents["cells"].ToString()))
            {
                entriesCells.Add(TutorialItemBoardCell.Deserialize(v));
            }
            return new Tutorial(entriesBasic, entriesCells);
        }
    }
}
