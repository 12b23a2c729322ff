/*
 * A clickable tab made of a border strip, a background strip and a centered title on its own
 * entity, plus a WTabNumber badge. The style (neutral, hover or active) picks colors from two
 * ActiveElementColors tables. Neutral colors and the active background come from the skin once, at
 * construction. Hover colors and the active border come from adjusted colors, which UpdateColors
 * reloads on each color update. Hovering sets the help text, clicking asks MainWindow.Tabs to open
 * the tab's view, and Activate blocks clicks until Deactivate.
 */
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Microsoft.Xna.Framework;
using Nez;
using Nez.BitmapFonts;
using Nez.Sprites;
using Nez.Textures;
using System;

namespace Idle3.Sources.Widgets.Tabs
{
    internal class WTab : ActiveElement, IHelperEntity
    {
        public const int Width = 107;

        /// <summary>
        /// Filled in the constructor with the call that opens this tab's view.
        /// </summary>
        protected Action OnClick = null;

        private Entity m_entity;
        private readonly Sprite m_border;
        private readonly Sprite m_background;
        protected Text m_title;

        protected readonly string m_name;
        protected readonly string m_help;

        private WTabNumber m_number;
        private Style m_style;

        private ActiveElementColors m_borderColors;
        private ActiveElementColors m_backgroundColors;

        public WTab(string name, Translations nameTranslation, Translations helpTranslation, Scene scene, Transform parent, Vector2 pos, Vector2 boundsOffset, View view)
        {
            m_entity = scene.createEntity("tab-" + name.ToLower(), pos);
            m_entity.transform.parent = parent;

            // The border is a 106×2 region of the separator texture, starting at row 1.
            m_border = m_entity.addComponent(new Sprite(new Subtexture(ResourceManager.GetTexture(Resources.HorzSeparator), new Rectangle(new Point(0, 1), new Point(106, 2)))));
            m_border.setLocalOffset(new Vector2(24, 3));
            m_border.setRenderLayer(2);

            // The background is one pixel narrower than Width, giving a 106×24 region.
            Vector2 backgroundSize = new Vector2(Width - 1, 24);
            m_background = m_entity.addComponent(new Sprite(new Subtexture(ResourceManager.GetTexture(Resources.HorzSeparator), new Rectangle(new Point(0, 1), backgroundSize.ToPoint()))));
            // boundsOffset moves only the background, and with it the clickable Bounds.
            m_background.setLocalOffset(new Vector2(12, 3) + boundsOffset);
            m_background.setRenderLayer(3);

            // The cast copies the rectangle, so Bounds stays fixed even if the background moves
            // later.
            Bounds = (Rectangle)m_background.bounds;

            m_name = ResourceManager.GetTranslation(nameTranslation);
            m_help = ResourceManager.GetTranslation(helpTranslation);

            BitmapFont digits = ResourceManager.GetBitmapFont(Fonts.Fairfax24);
            m_title = m_entity.addComponent(new Text(digits, m_name, new Vector2(24, 3), SkinManager.GetColor(Colors.Borders)));
            m_title.setHorizontalAlign(HorizontalAlign.Center);
            m_title.setRenderLayer(2);

            // The badge is a child of the tab's entity, so it moves and rotates with the tab.
            m_number = new WTabNumber(name, scene, m_entity.transform);

            m_borderColors = new ActiveElementColors();
            m_backgroundColors = new ActiveElementColors();

            m_borderColors.neutral = SkinManager.GetColor(Colors.TabNeutralBorders);
            m_backgroundColors.neutral = SkinManager.GetColor(Colors.TabNeutralBackground);

            m_backgroundColors.active = SkinManager.GetColor(Colors.Background);

            MainWindow.OnColorUpdate += UpdateColors;
            // This must run before any SetStyle, because the hover colors and the active border
            // are only filled here. It calls SetStyle with the default m_style, and the line below
            // then sets Neutral.
            UpdateColors();

            SetStyle(Style.Neutral);

            // The lambda captures view, so every click on this tab opens the same view.
            OnClick += () => MainWindow.Tabs.Open(view);

            Clickable = true;

            Enable();
        }

        private void UpdateColors()
        {
            m_borderColors.hover = MainWindow.GetAdjustedColor(AdjustableColors.TabBorderHover);
            m_borderColors.active = MainWindow.GetAdjustedColor(AdjustableColors.TabBorderActive);

            m_backgroundColors.hover = MainWindow.GetAdjustedColor(AdjustableColors.TabBgHover);

            SetStyle(m_style);
        }

        public void ShowNumber(int number)
        {
            m_number.SetNumber(number);
        }

        private void SetStyle(Style style)
        {
            m_title.setColor(m_borderColors.Get(style));
            m_border.setColor(m_borderColors.Get(style));
            m_number.SetColor(m_borderColors.Get(style));
            m_background.setColor(m_backgroundColors.Get(style));

            m_style = style;
        }

        /// <summary>
        /// Help is shown even on the active tab, but its hover style is skipped so the active look
        /// stays.
        /// </summary>
        public override void OnMouseEnter()
        {
            WHelper.Instance.SetEntity(this);

            if (!Clickable)
                return;

            SetStyle(Style.Hover);
        }

        public override void OnMouseExit()
        {
            WHelper.Instance.SetEntity(null);

            if (!Clickable)
                return;

            SetStyle(Style.Neutral);
        }

        public override void OnMouseClick()
        {
            if (Clickable)
                OnClick?.Invoke();
        }

        /// <summary>
        /// Turning off Clickable keeps hover and exit from overwriting the active style and stops
        /// clicks from reopening the current view.
        /// </summary>
        public void Activate()
        {
            Clickable = false;

            SetStyle(Style.Active);
        }

        public void Deactivate()
        {
            Clickable = true;

            SetStyle(Style.Neutral);
        }

        // IHelperEntity

        public virtual string GetHelp()
        {
            return m_help;
        }

        public virtual string GetWebPage()
        {
            // This tab has no web page, so it returns an empty string.
            return "";
        }

        public virtual bool IsUpdateable()
        {
            return false;
        }
    }
}
