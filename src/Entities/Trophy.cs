/*
 * Base type for a showcase trophy: it has a type, an achieved level and the level the player has
 * seen. Subclasses decide when it is earned through Check and Achieve. Only the type and seen
 * level are written to JSON, so the achieved level has to come back from a later Check.
 */
#region Using Directives

using System;

using Microsoft.Xna.Framework;

using Newtonsoft.Json.Linq;

using Nez;
using Nez.Sprites;
using Nez.Textures;

using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Idle3.Sources.Widgets;

#endregion

namespace Idle3.Sources.Entities {
	public abstract class Trophy : Item {
		
		public readonly Types.Trophies Type;
		public ulong Level { get; protected set; }
		public ulong SawLevel { get; private set; }

		public Action OnAchieve;
		
		protected Trophy(Types.Trophies type) {
			this.Type = type;
		}
		public abstract bool Check();
		
		/// <summary>
		/// Counts how many Upgrades values the player has collected at least one of, whatever the
		/// amount.
		/// </summary>
		public static ulong CheckCollectedTypesCount() {
			ulong TypeCount = 0;
			
			foreach(Upgrades UpgradeType in Enum.GetValues(typeof(Upgrades)))
				if(Game.Player.GetCollected(UpgradeType) > 0)
					TypeCount++;
			
			return TypeCount;
		}

		protected abstract void Achieve();
		
		public override bool Activate() {
			this.State = ItemState.Active;
			return true;
		}
		
		public void See() {
			SawLevel = Level;
		}
		/// <summary>
		/// Caps the seen level at the achieved level. For example, Level 3 with a stored value of 5
		/// gives 3. If this runs before Check has raised Level, the seen level becomes 0.
		/// </summary>
		public void See(ulong value) {
			SawLevel = Math.Min(Level, value);
		}
		
		public override JObject Serialize() {
			JObject SerializeObject = new JObject();
			// The type is written as its integer value, and Showcase.Deserialize reads it back by
			// converting that number to the enum.
			SerializeObject.Add("type", (int)this.Type);
			SerializeObject.Add("saw", this.SawLevel);
			return SerializeObject;
		}
	}

}
