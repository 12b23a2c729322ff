using System;
using Idle3.Sources.Engine;
using Idle3.Sources.Widgets.ConfigView;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets
{
	/// <summary>
	/// A small button of the top panel that tells the help panel what it does.
	/// </summary>
	class WTopPanelButton : WConfigButton, IHelperEntity
	{
		private readonly string m_help;

		public WTopPanelButton(string name, Resources icon, Translations help, Vector2 pos, Transform parent, Action onClick)
			: base(name, icon, pos, parent, onClick)
		{
			m_help = ResourceManager.GetTranslation(help);
			Enable();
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

		public string GetHelp() => m_help;
		public string GetWebPage() => "";
		public bool IsUpdateable() => false;
	}
}
