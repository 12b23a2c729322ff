/*
 * A right-side tab panel that creates the board and showcase tabs. Each tab opens its view when
 * clicked, is added to the panel's list and is returned to the caller.
 */
using Idle3.Sources.Engine;
using Idle3.Sources.Widgets.Tabs;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets
{
    class WTabsRight : WTabsPanel
    {
        public WTabsRight(Vector2 pos, float degrees) : base(pos, degrees)
        {
        }

        public WTab CreateBoardTab()
        {
            // The board tab sits at local x 53 and keeps its hit box at the panel's position.
            var boardTab = new WBoardTab(m_entity.scene, m_entity.transform, new Vector2(53f, 1f),
                Vector2.Zero, () => { MainWindow.Tabs.Open(View.Board); });

            m_tabs.Add(boardTab);

            return boardTab;
        }

        public WTab CreateShowcaseTab()
        {
            // At x 160 this tab sits 107 units, one WTab.Width, past the board tab, and its hit
            // box is shifted 110 units down.
            var showcaseTab = new WShowcaseTab(m_entity.scene, m_entity.transform, new Vector2(160f, 1f),
                    new Vector2(0f, 110f), () => { MainWindow.Tabs.Open(View.Showcase); });

            m_tabs.Add(showcaseTab);

            return showcaseTab;
        }
    }
}
