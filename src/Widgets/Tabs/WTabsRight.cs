/*
 * Right-hand panel that creates the Board and Showcase tabs through their derived tab classes and
 * adds them to the panel's list. They sit at x 53 and 160, one WTab.Width (107) apart, with no
 * bounds offset.
 */
using Microsoft.Xna.Framework;

namespace Idle3.Sources.Widgets.Tabs
{
    internal class WTabsRight : WTabsPanel
    {
        public WTabsRight(Vector2 pos, float degrees)
            : base(pos, degrees)
        {
        }

        public WTab CreateBoardTab()
        {
            WBoardTab tab = new WBoardTab(m_entity.scene, m_entity.transform, new Vector2(53, 1), Vector2.Zero, View.Board);

            m_tabs.Add(tab);

            return tab;
        }

        public WTab CreateShowcaseTab()
        {
            WShowcaseTab tab = new WShowcaseTab(m_entity.scene, m_entity.transform, new Vector2(160, 1), Vector2.Zero, View.Showcase);

            m_tabs.Add(tab);

            return tab;
        }
    }
}
