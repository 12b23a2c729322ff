/*
 * Builds count-based trophies whose progress comes from a player total or statistic and whose
 * threshold rises through a growth policy each time it is reached. Create chooses the threshold,
 * policy, progress reader and help text for a trophy type through separate switches that must
 * agree on the set of types. Check reads progress and calls Achieve once per threshold passed.
 * Achieve raises the level, reports to the player's showcase, records the threshold just passed
 * and lets the policy set the next one.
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
	internal class TrophyUn : Trophy {

		/// <summary>
		/// One policy instance is shared by every trophy that grows exponentially. Per-trophy state
		/// has to live on the trophy passed to Grow, not on this object.
		/// </summary>
		static ExponentialGrowthPolicyUn exponentialPolicy = new ExponentialGrowthPolicyUn();
		
		private IGrowthPolicy<TrophyUn> GrowthPolicy;
		public UnlimitedNumber Requirement { get; private set; }
		public UnlimitedNumber Achieved { get; private set; }
		
		private Func<UnlimitedNumber> CheckFunction;
		
		private Func<TrophyUn, String> DisplayFunction;
		
		protected TrophyUn(Types.Trophies type, ulong requirement, IGrowthPolicy<TrophyUn> growthPolicy, Func<UnlimitedNumber> checkFunction, Func<TrophyUn, String> displayFunction) : base(type) {
			this.Requirement = new UnlimitedNumber(requirement);
			this.GrowthPolicy = growthPolicy;
			this.CheckFunction = checkFunction;
			this.DisplayFunction = displayFunction;
		}
		/// <summary>
		/// Any type outside the listed cases gets Requirement 0, the shared exponential policy and
		/// a progress reader that always returns 0. Check then returns false on the zero progress,
		/// so such a trophy never levels.
		/// </summary>
		public static TrophyUn Create(Types.Trophies type) {
			ulong Requirement;
			
			switch(type) {
				case Types.Trophies.TotalPointsAccumulated:
					Requirement = 10000000;
					break;
				case Types.Trophies.IdlePointsAccumulated:
				case Types.Trophies.MousePointsAccumulated:
				case Types.Trophies.KeyboardPointsAccumulated:
				case Types.Trophies.PlusPointsAccumulated:
					Requirement = 2500000;
					break;
				case Types.Trophies.MaxIdleComboSeconds:
					// Equals 86400 seconds, one full day of idle combo.
					Requirement = 1 * 24 * 60 * 60;
					break;
				case Types.Trophies.MaxMouseComboClicks:
				case Types.Trophies.MaxKeyboardComboPresses:
					Requirement = 10000;
					break;
				case Types.Trophies.BoardsCompletelyDiscovered:
					Requirement = 1;
					break;
				case Types.Trophies.BoardsRolledInstantly:
					Requirement = 10;
					break;
				case Types.Trophies.UselessBoardsDiscovered:
					Requirement = 1;
					break;
				case Types.Trophies.TotalPointsPerDay:
					Requirement = 100000;
					break;
				case Types.Trophies.ComboLostByIdling:
				case Types.Trophies.ComboSavedForIdle:
				case Types.Trophies.ComboLostByMouse:
				case Types.Trophies.ComboSavedForMouse:
				case Types.Trophies.ComboLostByKeyboard:
				case Types.Trophies.ComboSavedForKeyboard:
					Requirement = 10000;
					break;
				case Types.Trophies.MaxPlusComboObtained:
					Requirement = 25;
					break;
				case Types.Trophies.ComboLostForPoints:
					Requirement = 1000;
					break;
				default:
					Requirement = 0;
					break;
			}
			
			IGrowthPolicy<TrophyUn> Policy;
			switch(type) {
				case Types.Trophies.IdlePointsAccumulated:
				case Types.Trophies.MousePointsAccumulated:
				case Types.Trophies.KeyboardPointsAccumulated:
				case Types.Trophies.PlusPointsAccumulated:
				case Types.Trophies.TotalPointsPerDay:
				case Types.Trophies.ComboLostByIdling:
				case Types.Trophies.ComboLostByKeyboard:
				case Types.Trophies.ComboLostByMouse:
				case Types.Trophies.ComboSavedForIdle:
				case Types.Trophies.ComboSavedForKeyboard:
				case Types.Trophies.ComboSavedForMouse:
				case Types.Trophies.ComboLostForPoints:
				case Types.Trophies.TotalPointsAccumulated:
				case Types.Trophies.MaxPlusComboObtained:
					Policy = exponentialPolicy;
					break;
				case Types.Trophies.MaxIdleComboSeconds:
				case Types.Trophies.MaxMouseComboClicks:
				case Types.Trophies.MaxKeyboardComboPresses:
					// Both policy arguments are the starting requirement, so these three trophies
					// grow from their own first threshold.
					Policy = new LevelGrowthPolicyUn(Requirement, Requirement);
					break;
				case Types.Trophies.BoardsCompletelyDiscovered:
				case Types.Trophies.BoardsRolledInstantly:
				case Types.Trophies.UselessBoardsDiscovered:
					Policy = new LevelGrowthPolicyUn(1, 2);
					break;
				default:
					Policy = exponentialPolicy;
					break;
			}
			
			Func<UnlimitedNumber> CheckFunction;
			switch(type) {
				case Types.Trophies.TotalPointsAccumulated:
					CheckFunction = () => Game.Player.TotalPoints;
					break;
				case Types.Trophies.IdlePointsAccumulated:
					CheckFunction = () => Game.Player.Idle.PointsTotal;
					break;
				case Types.Trophies.MousePointsAccumulated:
					CheckFunction = () => Game.Player.Mouse.PointsTotal;
					break;
				case Types.Trophies.KeyboardPointsAccumulated:
					CheckFunction = () => Game.Player.Kboard.PointsTotal;
					break;
				case Types.Trophies.PlusPointsAccumulated:
					CheckFunction = () => Game.Player.Other.PointsTotal;
					break;
				case Types.Trophies.MaxIdleComboSeconds:
					CheckFunction = () => Game.Player.Stats[Statistics.MaxIdleComboSeconds].Value;
					break;
				case Types.Trophies.MaxMouseComboClicks:
					CheckFunction = () => Game.Player.Stats[Statistics.MaxMouseComboClicks].Value;
					break;
				case Types.Trophies.MaxKeyboardComboPresses:
					CheckFunction = () => Game.Player.Stats[Statistics.MaxKeyboardComboPresses].Value;
					break;
				case Types.Trophies.MaxPlusComboObtained:
					CheckFunction = () => Game.Player.Stats[Statistics.MaxPlusComboObtained].Value;
					break;
				case Types.Trophies.BoardsCompletelyDiscovered:
					CheckFunction = () => Game.Player.Stats[Statistics.BoardsDiscoveredCompletely].Value;
					break;
				case Types.Trophies.BoardsRolledInstantly:
					CheckFunction = () => Game.Player.Stats[Statistics.BoardsLeftClean].Value;
					break;
				case Types.Trophies.UselessBoardsDiscovered:
					CheckFunction = () => Game.Player.Stats[Statistics.UselessBoardsDiscovered].Value;
					break;
				case Types.Trophies.TotalPointsPerDay:
					CheckFunction = () => Game.Player.Stats[Statistics.MaxPointsDaily].Value;
					break;
				case Types.Trophies.ComboLostByIdling:
					// The combo-lost and combo-saved statistics are divided by 100 before
					// comparison. For example, a stored 1,000,000 reads as 10,000, which meets the
					// 10000 requirement set above.
					CheckFunction = () => {
						UnlimitedNumber Value = Game.Player.Stats[Statistics.ComboLostByIdle].Value;
						return Value.GetDivided(100);
					};
					break;
				case Types.Trophies.ComboLostByKeyboard:
					CheckFunction = () => {
						UnlimitedNumber Value = Game.Player.Stats[Statistics.ComboLostByKboard].Value;
						return Value.GetDivided(100);
					};
					break;
				case Types.Trophies.ComboLostByMouse:
					CheckFunction = () => {
						UnlimitedNumber Value = Game.Player.Stats[Statistics.ComboLostByMouse].Value;
						return Value.GetDivided(100);
					};
					break;
				case Types.Trophies.ComboSavedForIdle:
					CheckFunction = () => {
						UnlimitedNumber Value = Game.Player.Stats[Statistics.ComboSavedForIdle].Value;
						return Value.GetDivided(100);
					};
					break;
				case Types.Trophies.ComboSavedForKeyboard:
					CheckFunction = () => {
						UnlimitedNumber Value = Game.Player.Stats[Statistics.ComboSavedForKboard].Value;
						return Value.GetDivided(100);
					};
					break;
				case Types.Trophies.ComboSavedForMouse:
					CheckFunction = () => {
						UnlimitedNumber Value = Game.Player.Stats[Statistics.ComboSavedForMouse].Value;
						return Value.GetDivided(100);
					};
					break;
				case Types.Trophies.ComboLostForPoints:
					CheckFunction = () => {
						UnlimitedNumber Value = Game.Player.Stats[Statistics.ComboLostForPoints].Value;
						return Value.GetDivided(100);
					};
					break;
				default:
					CheckFunction = () => new UnlimitedNumber(0);
					break;
			}
			
			Func<TrophyUn, String> DisplayFunction;
			// The daily trophy shows three values: today's points from PointsLog, the best daily
			// statistic and the requirement. It passes 12 to the formatter for each, where the
			// other trophies pass 16 for their two values.
			if(type == Types.Trophies.TotalPointsPerDay)
				DisplayFunction = (trophy) => String.Format("{0} / {1} / {2}",
				                                            Game.Config.Formatter.Format(Game.Player.PointsLog.Daily, 12),
				                                            Game.Config.Formatter.Format(trophy.CheckFunction(), 12),
				                                            Game.Config.Formatter.Format(trophy.Requirement, 12));
			else
				DisplayFunction = (trophy) => Game.Config.Formatter.Format(trophy.CheckFunction(), 16)
					+ " / " + Game.Config.Formatter.Format(trophy.Requirement, 16);
			
			return new TrophyUn(type, Requirement, Policy, CheckFunction, DisplayFunction);
		}
		
		/// <summary>
		/// Returns false only when progress is zero and true otherwise, even when no level was
		/// gained.
		/// </summary>
		public override bool Check() {
			UnlimitedNumber Progress = CheckFunction();
			if(Progress.IsZero)
				return false;
			
			// Progress is read once, so one call can award several levels when it is far past the
			// threshold. The loop ends only when Grow raises Requirement above Progress.
			while(Progress.IsGreaterEqual(Requirement)) {
				Achieve();
				if(OnAchieve != null)
					OnAchieve();
			}

			return true;
		}
		/// <summary>
		/// Achieved takes a copy of the threshold just passed before GrowthPolicy.Grow replaces
		/// Requirement with the next one.
		/// </summary>
		protected override void Achieve() {
			ulong TrophyLevel = Level + 1;
			Level = TrophyLevel;
			
			Game.Player.Showcase.Achieve(Type);
			
			Achieved = Requirement.Copy();
			
			GrowthPolicy.Grow(this);
			
			// Only the first level switches the trophy to Active. Later levels leave the state as
			// it is.
			if(Level == 1)
				this.Activate();
		}
		public override bool Activate() {
			this.State = ItemState.Active;
			return true;
		}
		/// <summary>
		/// Joins the description and the bracketed progress text with the two characters backslash
		/// and n, not with a newline character.
		/// </summary>
		public override String GetHelp() {
			return
				ResourceManager.GetDescription(Type) + "\\n" +
				"[" + DisplayFunction(this) + "]";
		}
	}

}
