/*
 * Builds the configuration view: one entity at the given position with four option rows, color
 * scheme, backup, locale and auto start, each given the entity's transform and stacked 18 pixels
 * apart. Dispose disposes every row and then destroys the view's entity.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Nez;
using Nez.Sprites;
using Nez.Textures;
using Idle3.Sources.Engine;

namespace Idle3.Sources.Widgets.ConfigView
{
    class WConfig : IView
    {
        readonly List<WConfigItem> m_entries;
        readonly Entity m_entity;
        readonly List<Sprite> m_borders;

        public WConfig(Vector2 pos)
        {
            m_entity = MainWindow.Scene.createEntity("config", pos);
            m_entries = new List<WConfigItem>();
            // The 1 by 322 and 322 by 1 rectangles cut one-pixel-wide vertical and horizontal
            // strips from the separator textures.
            Rectangle vert = new Rectangle(Point.Zero, new Point(1, 322));
            Rectangle horz = new Rectangle(Point.Zero, new Point(322, 1));

            Subtexture vertTexture = new Subtexture(ResourceManager.GetTexture(Resources.VertSeparator), vert);
            Subtexture horzTexture = new Subtexture(ResourceManager.GetTexture(Resources.HorzSeparator), horz);

            m_entries.Add(new WColorSchemeConfig(new Vector2(2,2), m_entity.transform));
            m_entries.Add(new WBackupPolicyConfig(new Vector2(2, 20), m_entity.transform));
            m_entries.Add(new WLocalizationConfig(new Vector2(2, 38), m_entity.transform));
            m_entries.Add(new WStartupPolicyConfig(new Vector2(2, 56), m_entity.transform));
        }

        public void SetDirty()
        {

        }

        public void Dispose()
        {
            foreach (WConfigItem entry in m_entries)
                entry.Dispose();
            m_entity.destroy();
        }
    }
}
