/*
 * A showcase tab whose badge shows how many achievements the player has not yet seen, refreshed
 * when one is achieved or seen. It hands itself to the shared helper while the mouse is over it.
 */
using Microsoft.Xna.Framework;
using Nez;
using i3 = Idle3.Sources;

namespace Idle3.Sources.Widgets.Tabs
{
	class WShowcaseTab : WTab, IHelperEntity
	{
		public WShowcaseTab(Scene scene, Transform parent, Vector2 pos, Vector2 boundsOffset, View view)
			: base("showcase", Translations.TabShowcase, Translations.TabShowcaseHelp, scene, parent, pos, boundsOffset, view)
		{
			Game.Player.Showcase.OnAchieve += Update;
			Game.Player.Showcase.OnSee += Update;
			Update();
		}

		public void Update()
		{
			// Unseen count: 12 achievements with 9 seen gives 3; anything above 99 is clamped to
			// 99.
			var num = Game.Player.Showcase.Achievements - Game.Player.Showcase.SawValue;
			ShowNumber(num > 99 ? 99 : (int)num);
		}

		public override void OnMouseEnter()
		{
			base.OnMouseEnter();
			WHelper.Instance.SetEntity(this);
		}

		public override void OnMouseExit()
		{
			base.OnMouseExit();
			WHelper.Instance.SetEntity(null);
		}

		public override string GetHelp() => string.Format(m_help, Game.Player.Showcase.Achievements);
		public override string GetWebPage() => "showcase";
		public override bool IsUpdateable() => true;
	}
}
