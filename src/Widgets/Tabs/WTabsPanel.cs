/*
 * Base for the tab panels. It holds one rotated entity named "tabs" in the main scene, which the
 * tabs use as their parent, plus the list of tabs created on it.
 */
using Microsoft.Xna.Framework;
using Nez;
using System.Collections.Generic;

namespace Idle3.Sources.Widgets.Tabs
{
    internal class WTabsPanel
    {
        public const int ContentWidth = 24;
        public const int ContentPadding = 39;

        protected List<WTab> m_tabs;
        protected Entity m_entity;

        public WTabsPanel(Vector2 pos, float degrees)
        {
            m_entity = MainWindow.Scene.createEntity("tabs", pos);
            m_entity.setRotationDegrees(degrees);

            m_tabs = new List<WTab>();
        }
    }
}
