/*
 * Holds player statistics keyed by Statistics and creates each one at zero the first time it is
 * asked for. It writes the statistics created so far to a JSON array.
 */
#region Using Directives

using System.Collections.Generic;

using Newtonsoft.Json.Linq;

using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Idle3.Sources.Widgets;

#endregion

namespace Idle3.Sources.Entities {
	internal class Info : ISerializeable<JArray> {
		
		private Dictionary<Statistics, Statistic> m_stats;
		
		public Info() {
			m_stats = new Dictionary<Statistics, Statistic>();
		}
		
		/// <summary>
		/// Any Statistics value is accepted. A missing entry is added with value 0 and is kept, so
		/// from then on it also appears in Serialize.
		/// </summary>
		public Statistic Get(Statistics statistic) {
			if(!m_stats.ContainsKey(statistic))
				m_stats.Add(statistic, Statistic.Create(statistic, new UnlimitedNumber(0)));
			
			return m_stats[statistic];
		}
		
		public JArray Serialize() {
			var SerializeObject = new JArray();
			
			// Writes one element per stored statistic, in dictionary order. If Get was never
			// called, the array is empty.
			foreach(var stat in m_stats.Values)
				SerializeObject.Add(stat.Serialize());
			
			return SerializeObject;
		}
		
		public static Info FromPlayerProperties(Dictionary<PlayerProperties, ulong> properties) {
			var StatObject = new Info();
			
			return StatObject;
		}
		
		public static Info Deserialize(IEnumerable<JToken> contents) {
			var info = new Info();
			return info;
		}
	}
}
