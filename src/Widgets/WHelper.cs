using System.Diagnostics;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets
{
	/// <summary>
	/// The help panel: it shows the help of the entity under the mouse, or a placeholder, and a
	/// click on it opens that entity's page of the website.
	/// </summary>
	class WHelper : ActiveElement
	{
		public static WHelper Instance { get; private set; }

		private readonly Text m_text;
		private IHelperEntity m_entity;
		private string m_webPage = "";

		public WHelper(Vector2 pos)
		{
			Instance = this;

			var entity = MainWindow.Scene.createEntity("helper", pos);
			m_text = entity.addComponent(new Text(ResourceManager.GetBitmapFont(Fonts.Fairfax12), "", new Vector2(5, 2), SkinManager.GetColor(Colors.Borders)));
			Bounds = new Rectangle(pos.ToPoint(), new Point(400, 29));

			MainWindow.OnGuiUpdate += Refresh;
			SetEntity(null);

			Clickable = true;
			Enable();
		}

		/// <summary>
		/// Null shows the placeholder; the page of the last entity shown stays for a click.
		/// </summary>
		public void SetEntity(IHelperEntity entity)
		{
			m_entity = entity;
			if (entity != null)
				m_webPage = entity.GetWebPage();
			Show();
		}

		private void Show()
		{
			var help = m_entity?.GetHelp() ?? ResourceManager.GetTranslation(Translations.HelpPlaceholder);
			m_text.setText(help.Replace("\\n", "\n"));
		}

		private void Refresh()
		{
			if (m_entity != null && m_entity.IsUpdateable())
				Show();
		}

		public override void OnMouseClick()
		{
			Process.Start(new ProcessStartInfo(Game.Config.WebsiteUrl + m_webPage) { UseShellExecute = true })?.Dispose();
			Game.Instance.OnAction?.Invoke(Actions.WebsiteVisit);
		}
	}
}
