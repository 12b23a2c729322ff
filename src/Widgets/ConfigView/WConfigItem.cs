using System;
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets.ConfigView
{
    /// <summary>
    /// One row of the config view: an entity under the view's, with the row's name at its left.
    /// </summary>
    class WConfigItem : IDisposable
    {
        protected readonly Entity m_entity;

        public WConfigItem(string name, Vector2 pos, Transform parent)
        {
            m_entity = MainWindow.Scene.createEntity("config-" + name.ToLower(), pos);
            m_entity.transform.setParent(parent);

            m_entity.addComponent(new Text(ResourceManager.GetBitmapFont(Fonts.Fairfax24), name, new Vector2(2, 0), SkinManager.GetColor(Colors.Borders)))
                .setRenderLayer(0);
        }

        public virtual void Dispose()
        {
            m_entity.destroy();
        }
    }
}
