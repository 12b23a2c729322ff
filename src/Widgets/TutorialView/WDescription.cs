/*
 * Holds one text component on a child entity of the given parent; it starts empty in the Fairfax12
 * bitmap font with the border skin color, and SetText replaces what it shows.
 */
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets.TutorialView
{
    /// <summary>
    /// The text of the tutorial entry last opened, beside the list.
    /// </summary>
    class WDescription
    {
        private readonly Text m_text;

        public WDescription(Transform parent, Vector2 pos)
        {
            var entity = MainWindow.Scene.createEntity("tutorial-description", pos);
            entity.transform.setParent(parent);

            m_text = entity.addComponent(new Text(ResourceManager.GetBitmapFont(Fonts.Fairfax12), "", Vector2.Zero, SkinManager.GetColor(Colors.Borders)));
            m_text.setRenderLayer(0);
        }

        public void SetText(string text)
        {
            m_text.setText(text);
        }
    }
}
