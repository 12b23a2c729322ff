using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;
using Nez.Textures;

namespace Idle3.Sources.Widgets
{
	/// <summary>
	/// The experience bar of the top panel, filled as far as the experience has come toward the
	/// requirement.
	/// </summary>
	class WExpBar : ActiveElement, IHelperEntity
	{
		public const int Width = 280;
		public const int Height = 8;

		private readonly Sprite m_bar;

		public WExpBar(Transform parent, Vector2 pos)
		{
			var entity = MainWindow.Scene.createEntity("exp-bar", pos);
			entity.transform.setParent(parent);

			var background = entity.addComponent(new Sprite(new Subtexture(ResourceManager.GetTexture(Resources.ExpBarBg), new Rectangle(0, 0, Width, Height))));
			background.setLocalOffset(new Vector2(Width / 2, Height / 2));
			background.setColor(SkinManager.Shadow(Colors.Borders));
			background.setRenderLayer(20);
			Bounds = background.bounds;

			m_bar = entity.addComponent(new Sprite());
			m_bar.setColor(SkinManager.GetColor(Colors.Borders));
			m_bar.setRenderLayer(10);

			Game.Player.OnUpdate += Update;
			Update();
			Enable();
		}

		public void Update()
		{
			var width = (int)(Width * Game.Player.Experience / Game.Player.Requirement);
			m_bar.setSubtexture(new Subtexture(ResourceManager.GetTexture(Resources.ExpBar), new Rectangle(0, 0, width, Height)));
			// Sprites are centred on their offset, so half the width keeps the left edge in place.
			m_bar.setLocalOffset(new Vector2(width / 2f, Height / 2));
		}

		public override void OnMouseEnter() => WHelper.Instance.SetEntity(this);
		public override void OnMouseExit() => WHelper.Instance.SetEntity(null);

		public string GetHelp() => string.Format(ResourceManager.GetTranslation(Translations.ExpHelp), Game.Player.Experience, Game.Player.Requirement);
		public string GetWebPage() => "leveling";
		public bool IsUpdateable() => true;
	}
}
