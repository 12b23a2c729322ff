using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets
{
	/// <summary>
	/// The player's level at the left of the top panel.
	/// </summary>
	class WLevel : ActiveElement, IHelperEntity
	{
		private readonly Text m_text;

		public WLevel(Transform parent, Vector2 pos)
		{
			var entity = MainWindow.Scene.createEntity("level", pos);
			entity.transform.setParent(parent);

			// Starts empty until the Update call below writes the level.
			m_text = entity.addComponent(new Text(ResourceManager.GetBitmapFont(Fonts.FairfaxBold24), "", Vector2.Zero, SkinManager.GetColor(Colors.Borders)));
			// The hover area is 48 wide and as tall as the top panel's content, placed at the
			// entity's scene position.
			Bounds = new Rectangle(entity.position.ToPoint(), new Point(48, WTopPanel.ContentHeight));

			Game.Player.OnLevelUp += Update;
			Update();
			// Enabled last, once Bounds and the text are set.
			Enable();
		}

		public void Update() => m_text.setText(Game.Player.Level.ToString());

		public override void OnMouseEnter() => WHelper.Instance.SetEntity(this);
		public override void OnMouseExit() => WHelper.Instance.SetEntity(null);

		/// <summary>
		/// Placeholder {0} takes the level and {1} the points.
		/// </summary>
		public string GetHelp() => string.Format(ResourceManager.GetTranslation(Translations.LevelHelp), Game.Player.Level, Game.Player.Points);
		public string GetWebPage() => "leveling";
		public bool IsUpdateable() => true;
	}
}
