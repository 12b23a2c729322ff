/*
 * Left-hand panel that creates the Config and Help tabs as children of its rotated entity and adds
 * them to the panel's list. They sit at x -53 and -160, which is 107 apart, one WTab.Width, and
 * share a (24, 0) bounds offset.
 */
using Microsoft.Xna.Framework;

namespace Idle3.Sources.Widgets.Tabs
{
    internal class WTabsLeft : WTabsPanel
    {
        public WTabsLeft(Vector2 pos, float degrees)
            : base(pos, degrees)
        {
        }

        public WTab CreateConfigTab()
        {
            WTab tab = new WTab("config", Translations.TabConfig, Translations.TabConfigHelp
            , m_entity.scene, m_entity.transform, new Vector2(-53, 16), new Vector2(24, 0), View.Config);

            m_tabs.Add(tab);

            return tab;
        }

        public WTab CreateHelpTab()
        {
            WTab tab = new WTab("help", Translations.TabTutorial, Translations.TabTutorialHelp
            , m_entity.scene, m_entity.transform, new Vector2(-160, 16), new Vector2(24, 0), View.Tutorial);

            m_tabs.Add(tab);

            return tab;
        }
    }
}
