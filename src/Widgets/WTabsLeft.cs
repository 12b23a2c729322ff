/*
 * A left-side tab panel that builds the configuration tab, registers it in the panel's list and
 * returns it.
 */
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets
{
    class WTabsLeft : WTabsPanel
    {
        public WTabsLeft(Vector2 pos, float degrees) : base(pos, degrees)
        {
        }

        public WTab CreateConfigTab()
        {
            // The tab is placed 53 units left of the panel entity, and its hit box is shifted 39
            // units right.
            var configTab = new WTab(ResourceManager.GetTranslation(Translations.TabConfig), m_entity.scene,
                    m_entity.transform, new Vector2(-53f, 1f), new Vector2(39f, 0f), () =>
             {
                 MainWindow.Tabs.Open(View.Config);
             });

            m_tabs.Add(configTab);

            return configTab;
        }
    }
}
