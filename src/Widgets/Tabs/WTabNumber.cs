/*
 * A small rotated badge that shows a count on a tab, made of a circle sprite and a centered number
 * on a child entity. SetNumber skips unchanged values, hides both components at zero and shows
 * them again when leaving zero. m_value starts at -1, so the constructor's SetNumber(0) always
 * runs and the badge starts hidden.
 */
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;

namespace Idle3.Sources.Widgets.Tabs
{
    internal class WTabNumber
    {
        private Entity m_entity;
        private readonly Sprite m_circle;
        private Text m_text;

        private int m_value = -1;

        public WTabNumber(string name, Scene scene, Transform parent)
        {
            m_entity = scene.createEntity("tab-number-" + name.ToLower(), new Vector2(45, -12));
            m_entity.transform.parent = parent;
            m_entity.transform.localRotationDegrees = -90;

            m_circle = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.Circle)));
            m_circle.setRenderLayer(1);

            m_text = m_entity.addComponent(new Text(ResourceManager.GetBitmapFont(Fonts.Fairfax12), "0", new Vector2(1, -5), SkinManager.GetColor(Colors.Background)));
            m_text.setHorizontalAlign(HorizontalAlign.Center);
            m_text.setRenderLayer(0);

            SetNumber(0);
        }

        public void SetNumber(int value)
        {
            if (m_value == value)
                return;

            if (value == 0)
            {
                Hide();

                m_value = value;

                return;
            }

            // Components are re-enabled only when leaving zero. Going from 0 to 3 shows the badge
            // and writes "3", while going from 3 to 5 only rewrites the text.
            if (m_value == 0)
                Show();

            m_value = value;

            m_text.setText(value.ToString());
        }

        private void Hide()
        {
            m_circle.enabled = false;
            m_text.enabled = false;
        }

        private void Show()
        {
            m_circle.enabled = true;
            m_text.enabled = true;
        }

        /// <summary>
        /// Only the circle takes the tab's style color. The digits keep the skin background color.
        /// </summary>
        public void SetColor(Color color)
        {
            m_circle.setColor(color);
        }
    }
}
