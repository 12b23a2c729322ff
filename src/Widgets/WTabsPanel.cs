/*
 * A base tab panel that owns one rotated entity in the main scene and the list of tabs its
 * subclasses create.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Idle3.Sources.Widgets
{
    class WTabsPanel
    {
        public const int ContentWidth = 39;

        protected List<WTab> m_tabs;
        protected Nez.Entity m_entity;

        public WTabsPanel(Vector2 pos, float degrees)
        {
            m_entity = MainWindow.Scene.createEntity("tabs", pos);
            m_entity.setRotationDegrees(degrees);
            m_tabs = new List<WTab>();
        }
    }
}
