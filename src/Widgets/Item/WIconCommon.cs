/*
 * Shows an item icon with an optional dot and a right-aligned text label, built on the first
 * refresh after the icon becomes visible. Refresh adds the WCommonIcon, the dot and the label as
 * needed. Each is guarded so that repeated refreshes add nothing twice, and then everything is
 * recolored. UpdateColors also runs on each MainWindow.OnColorUpdate, from construction until
 * Destroy unsubscribes it.
 */
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nez;
using Nez.BitmapFonts;
using Nez.Sprites;

namespace Idle3.Sources.Widgets.Item
{
    internal class WIconCommon : WIconBase
    {
        private readonly string m_text;
        private readonly CommonIcons m_icon;
        private readonly bool m_marked;

        protected WCommonIcon m_display;
        private Sprite m_dot;
        private Sprite m_dotBg;
        private Text m_textDisplay;
        private Text m_textDisplayOutline;

        public WIconCommon(CommonIcons icon, Transform parent, string text, bool marked)
            : base(parent, icon.ToString())
        {
            m_marked = marked;
            m_icon = icon;
            m_text = text;

            // The event keeps this object referenced and recolored until Destroy removes the
            // handler.
            MainWindow.OnColorUpdate += UpdateColors;
        }

        public override void Refresh()
        {
            if (Visible && m_display == null)
                ShowIcon();

            if (Visible && m_marked)
                ShowDot();

            // ShowRank returns once the label exists, so a later Refresh adds no second pair of
            // text components.
            if (Visible)
                ShowRank();

            UpdateColors();

            base.Refresh();
        }

        private void ShowIcon()
        {
            // Show calls SetDirty again while Refresh is running, which adds a second
            // subscription. base.Refresh removes only one, so the next GUI update refreshes once
            // more. That pass finds m_display set and, through the guards, only recolors.
            Show();

            // Layer 5 places the icon's sprites on layers 5 to 7, behind the label and dot, which
            // use layers 0 and 1.
            m_display = new WCommonIcon(m_icon, m_entity, 5);
            m_display.Show();
        }

        private void ShowRank()
        {
            // An empty string means no label is shown. The null check stops a second pair of Text
            // components from being added.
            if (m_text.Length == 0 || m_textDisplay != null)
                return;

            BitmapFont font = ResourceManager.GetBitmapFont(Fonts.Rabbitmapism24);

            // Both texts share this offset so the outline font lines up with the fill text.
            Vector2 offset = new Vector2(13, -5);

            font.spacing = 1;
            m_textDisplay = m_entity.addComponent(new Text(font, m_text, offset, new Color(255, 255, 255)));
            m_textDisplay.setHorizontalAlign(HorizontalAlign.Right);
            m_textDisplay.setRenderLayer(1);

            font = ResourceManager.GetBitmapFont(Fonts.RabbitmapismOutline24);

            font.spacing = 1;
            // The outline text starts transparent. UpdateColors gives it the outline color on the
            // same refresh.
            m_textDisplayOutline = m_entity.addComponent(new Text(font, m_text, offset, Color.Transparent));
            m_textDisplayOutline.setHorizontalAlign(HorizontalAlign.Right);
            m_textDisplayOutline.setRenderLayer(0);
        }

        private void ShowDot()
        {
            if (m_dot != null)
                return;

            Texture2D dot = ResourceManager.GetTexture(Resources.Dot);
            Texture2D dotBg = ResourceManager.GetTexture(Resources.DotBg);

            Vector2 offset = new Vector2(10, -10);

            // The dot on layer 0 draws over its background on layer 1, and both use the same
            // offset.
            m_dot = m_entity.addComponent(new Sprite(dot));
            m_dot.setRenderLayer(0);
            m_dot.setLocalOffset(offset);

            m_dotBg = m_entity.addComponent(new Sprite(dotBg));
            m_dotBg.setRenderLayer(1);
            m_dotBg.setLocalOffset(offset);
        }

        public void UpdateColors()
        {
            CommonIconColor color = new CommonIconColor();
            color.Body = MainWindow.GetAdjustedColor(AdjustableColors.ItemBody);
            color.Outline = MainWindow.GetAdjustedColor(AdjustableColors.ItemOutline);
            color.Shadow = MainWindow.GetAdjustedColor(AdjustableColors.ItemShadow);

            if (m_display != null)
                m_display.SetColor(color);

            // Only the outline text and the dot follow the adjustable colors. The fill text stays
            // white and the dot background keeps its texture colors. Both text components are
            // created together, so checking one is enough.
            if (m_textDisplay != null)
                m_textDisplayOutline.setColor(color.Outline);

            if (m_dot != null)
                m_dot.setColor(color.Outline);
        }

        public override void Destroy()
        {
            // Unsubscribe before the entity is destroyed, so later color updates do not touch its
            // removed components.
            MainWindow.OnColorUpdate -= UpdateColors;

            base.Destroy();
        }
    }
}
