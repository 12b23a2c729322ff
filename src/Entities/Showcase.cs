/*
 * Lays out 81 trophies as a 9 by 9 grid built from nine sections of nine, indexes them by trophy
 * type, and tracks how many have been achieved and how many levels the player has seen.
 * TrophyUn.Achieve reports each level-up here through Achieve. Once ten achievements exist,
 * Achieve enables the showcase tab, raises OnAchieve and refreshes the open view. Deserialize
 * restores seen levels from JSON and must run after the constructor has built the grid.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Nez;

using Newtonsoft.Json.Linq;

using Idle3.Sources.Types;
using Idle3.Sources.Widgets;

#endregion

namespace Idle3.Sources.Entities {
	internal class Showcase : Grid<Trophy> {
		
		public ulong SawValue { get; private set; }
		private ulong __achievements;
		/// <summary>
		/// Reports 0 until ten achievements have been counted. From then on it reports the real
		/// count, for example 9 reads as 0 but 10 reads as 10.
		/// </summary>
		public ulong Achievements {
			get {
				if(__achievements < 10)
					return 0;
				return __achievements;
			}
		}
		
		public System.Action OnAchieve;
		public System.Action OnSee;
		
		public Dictionary<Types.Trophies, Trophy> Trophies { get; private set; }

		public Showcase() {
			SawValue = 0;
			__achievements = 0;

			// Starts with 81 null slots, one per grid cell. The nine PopulateSection calls below
			// must fill every slot before the dictionary loop reads .Type.
			m_contents = new List<Trophy>(new Trophy[81]);
			
			// Idle
			PopulateSection(0, TrophySections.Idle);
			// Misc
			PopulateSection(1, TrophySections.Misc);
			// Mouse
			PopulateSection(2, TrophySections.Mouse);
			// Board
			PopulateSection(3, TrophySections.Board);
			// Totals
			PopulateSection(4, TrophySections.Totals);
			// Challenges
			PopulateSection(5, TrophySections.Challenges);
			// Keyboard
			PopulateSection(6, TrophySections.Keyboard);
			// Skills
			PopulateSection(7, TrophySections.Skills);
			// Bonus
			PopulateSection(8, TrophySections.Bonus);
			
			Trophies = new Dictionary<Types.Trophies, Trophy>();
			// Unknown entries are left out of the dictionary. Two trophies sharing any other type
			// would make Add throw.
			foreach(var trophy in m_contents)
				if(trophy.Type != Types.Trophies.Unknown)
					Trophies.Add(trophy.Type, trophy);
		}
		
		/// <summary>
		/// Places a section's nine trophies into a 3 by 3 block of the 9 by 9 grid chosen by index.
		/// For index 4, s=0 gives row 3, col 3 and slot 30, while s=8 gives row 5, col 5 and slot
		/// 50, so the block sits in the centre.
		/// </summary>
		private void PopulateSection(int index, TrophySections type) {
			var section = TrophySection.GetSection(type);
			
			for(var s = 0; s < 9; s++) {
				var row = s % 3 + (index % 3) * 3;
				var col = s / 3 + (index / 3) * 3;
				
				m_contents[row + col * 9] = section[s];
			}
		}
		
		/// <summary>
		/// The counter rises even before the game is initialized. The UI side effects only run once
		/// Game.Initialized is set.
		/// </summary>
		public void Achieve(Types.Trophies trophy) {
			__achievements++;

			if(Game.Initialized) {
				// TrophyPoints is re-checked whenever another trophy levels. It is skipped when it
				// reports its own level, so its own achievement does not trigger its check again.
				if(trophy != Types.Trophies.TrophyPoints)
					Game.Player.Showcase.Trophies[Types.Trophies.TrophyPoints].Check();
				
				// Once the count reaches ten, every later achievement re-enables the tab and
				// raises OnAchieve again.
				if(__achievements >= 10) {
					MainWindow.Tabs.Enable(View.Showcase);
					if(OnAchieve != null)
						OnAchieve();
					
					if(MainWindow.View == View.Showcase)
						MainWindow.GetView().SetDirty();
                }
			}
		}
		
		/// <summary>
		/// Every other trophy is checked first and TrophyPoints once at the end, after the others'
		/// achievements have been counted.
		/// </summary>
		public void Check() {
			foreach(var trophy in m_contents)
				if(trophy.Type != Types.Trophies.TrophyPoints)
					trophy.Check();
			
			this.Trophies[Types.Trophies.TrophyPoints].Check();
		}
		
		/// <summary>
		/// Each type listed here must exist in the grid, or CheckRegular throws on the dictionary
		/// lookup.
		/// </summary>
		static IReadOnlyList<Types.Trophies> regulars = new List<Types.Trophies> {
			Types.Trophies.TotalPointsAccumulated,
			Types.Trophies.IdlePointsAccumulated,
			Types.Trophies.MousePointsAccumulated,
			Types.Trophies.KeyboardPointsAccumulated,
			Types.Trophies.PlusPointsAccumulated,
			Types.Trophies.IdleTimeSeconds,
			Types.Trophies.MouseClicks,
			Types.Trophies.KeyboardPresses,
			Types.Trophies.MaxIdleComboSeconds,
			Types.Trophies.MaxMouseComboClicks,
			Types.Trophies.MaxKeyboardComboPresses,
			Types.Trophies.MaxPlusComboObtained,
			Types.Trophies.ActivityOn1stApril,
			Types.Trophies.TotalPointsPerDay,
			Types.Trophies.DiscountValue,
			Types.Trophies.SpecializedBoardDiscovered,
			Types.Trophies.ComboSavedForIdle,
			Types.Trophies.ComboSavedForMouse,
			Types.Trophies.ComboSavedForKeyboard,
			Types.Trophies.ComboLostForPoints,
			Types.Trophies.ComboLostByIdling,
			Types.Trophies.ComboLostByMouse,
			Types.Trophies.ComboLostByKeyboard,
			Types.Trophies.VisitWebsite,
		};
		
		public void CheckRegular() {
			foreach(var trophyType in regulars)
				Trophies[trophyType].Check();
		}
		
		/// <summary>
		/// Rebuilds SawValue from scratch as the sum of every trophy's SawLevel, then notifies
		/// listeners.
		/// </summary>
		public void See() {
			SawValue = 0;
			foreach(var trophy in Trophies.Values)
				SawValue += trophy.SawLevel;
			
			if(OnSee != null)
				OnSee();
		}
		
		/// <summary>
		/// Adds to SawValue without resetting it first. Entries of Unknown type or of types not in
		/// the grid are skipped. Each stored seen level is capped at the trophy's current Level.
		/// </summary>
		public void Deserialize(IEnumerable<JToken> contents) {
			foreach(var readTrophy in contents) {
				var trophyType = readTrophy["type"].ToObject<Types.Trophies>();
				if(trophyType == Types.Trophies.Unknown)
					continue;
				var saw = readTrophy["saw"].Value<ulong>();
				
				if(Trophies.ContainsKey(trophyType)) {
					Trophies[trophyType].See(saw);
					SawValue += Trophies[trophyType].SawLevel;
				}
			}
		}
	}
	
}
