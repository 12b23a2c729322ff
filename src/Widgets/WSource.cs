/*
 * Shows one Source as a 96x31 panel: a tinted slice of the top-panel texture as background, a
 * combo bar whose width follows the source's combo ratio over a full-width bar background, an info
 * line and a right-aligned power value. The constructor builds a main entity with a child
 * background entity, adds the sprites and texts, then calls Enable so the layout engine sends it
 * mouse events. Update refreshes the bar and both texts from the Source. Hovering hands the widget
 * to WHelper, which can then read GetHelp and GetWebPage.
 */
using Idle3.Sources.Entities;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;
using Nez.BitmapFonts;
using Nez.Sprites;
using Nez.Textures;
using System;

namespace Idle3.Sources.Widgets
{
    internal class WSource : ActiveElement, IHelperEntity
    {
        public const int Width = 96;
        private readonly Entity m_etMain;
        private readonly Entity m_etBg;          // Background
        private Sprite m_comboBar;          // The combo bar itself
        private Sprite m_comboBg;           // The combo bar background
        private Text m_powerText;
        private Text m_subscript;

        private readonly Source m_source;

        private readonly int barYOffset = 18;
        public WSource(string name, Source source, Vector2 pos, Colors baseColor)
        {
            m_source = source;
            Bounds = new Rectangle(pos.ToPoint(), new Point(Width, 31));

            m_etMain = MainWindow.Scene.createEntity(name, pos);
            m_etBg = MainWindow.Scene.createEntity(name + "-bg");
            m_etBg.transform.parent = m_etMain.transform;
            m_etBg.transform.setRotationDegrees(180f);
            // The background is a child of the main entity, so it moves with it; it is rotated
            // half a turn and placed at (48, 17) inside the 96x31 bounds.
            m_etBg.transform.setLocalPosition(new Vector2(48f, 17f));

            var texture = ResourceManager.GetTexture(Resources.TopPanel);
            // The slice's x depends on the widget's x, so each widget shows a different part of
            // the panel texture: at pos.X 102 the slice starts at x 200.
            var subTexture = new Subtexture(texture, new Rectangle((int)(302f - pos.X), 0, 100, 31));

            m_etBg.addComponent<Sprite>(new Sprite(subTexture))
                .setColor(SkinManager.Shadow(baseColor))
                .setRenderLayer(20);

            var barShape = new Rectangle(Point.Zero, new Point(Width, 4));

            m_comboBar = m_etMain.addComponent<Sprite>(new Sprite());
            m_comboBar.color = SkinManager.GetColor(baseColor);
            m_comboBar.setRenderLayer(0);

            m_comboBg = m_etMain.addComponent<Sprite>(new Sprite(new Subtexture(ResourceManager.GetTexture(Resources.ComboBar),
                new Rectangle(new Point(0, 0), new Point(barShape.Width, 1)))));
            m_comboBg.color = SkinManager.GetColor(baseColor);
            // Centered at (48, 21), the same height the combo bar uses, so the bar is drawn over a
            // full-width background.
            m_comboBg.setLocalOffset(barShape.Center.ToVector2() + new Vector2(0f, barYOffset + 3));
            m_comboBg.setRenderLayer(10);

            var headerFont = ResourceManager.GetBitmapFont(Fonts.Fairfax12);
            m_subscript = m_etMain.addComponent<Text>(new Text(headerFont, "Aloe", new Vector2(48f, 22f),
                SkinManager.GetColor(baseColor)));
            m_subscript.setHorizontalAlign(HorizontalAlign.Center);

            var powerFont = ResourceManager.GetBitmapFont(Fonts.FairfaxBold24);
            m_powerText = m_etMain.addComponent<Text>(new Text(powerFont, "Aloe",
                new Vector2(Width, 0), SkinManager.GetColor(baseColor)));
            m_powerText.setHorizontalAlign(HorizontalAlign.Right);

            // Gives the widget an ElementId and registers it with the layout so hover events reach
            // it.
            Enable();
        }

        public void Update()
        {
            float normalizedCombo = (1f * m_source.CurrentCombo) / m_source.MaxCombo;
            // For example a combo of 3 out of 8 gives 0.375, so the bar is floor(96 * 0.375) = 36
            // pixels wide.
            int comboWidth = (int)Math.Floor(Width * normalizedCombo);
            var barShape = new Rectangle(new Point(0, 0), new Point(comboWidth, 4));

            m_comboBar.setSubtexture(new Subtexture(ResourceManager.GetTexture(Resources.ComboBar),
                barShape));
            // The x offset is half the width (18 for 36 pixels) so the bar's left edge stays at x
            // 0 as it grows.
            m_comboBar.setLocalOffset(new Vector2((float)Math.Ceiling(1d * comboWidth / 2),
                barYOffset + 3));

            m_subscript.text = m_source.GetInfo();
            m_powerText.text = m_source.GetPower();
        }



        public override void OnMouseEnter()
        {
            WHelper.Instance.SetEntity(this);
        }

        public override void OnMouseExit()
        {
            WHelper.Instance.SetEntity(null);
        }

        public string GetHelp()
        {
            return m_source.GetHelp();
        }

        public string GetWebPage()
        {
            return "source-stats";
        }

        /// <summary>
        /// Tells the helper this entity's text should keep being refreshed.
        /// </summary>
        public bool IsUpdateable()
        {
            return true;
        }
    }
}
