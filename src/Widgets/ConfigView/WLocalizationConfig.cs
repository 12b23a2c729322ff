/*
 * Config row that cycles through the localizations, starting at the current one; each step stores
 * the locale and saves the config at once, always reporting success.
 */
using Microsoft.Xna.Framework;
using Nez;
using Idle3.Sources.Engine;

namespace Idle3.Sources.Widgets.ConfigView
{
    class WLocalizationConfig : WConfigItemSelection<GameConfig.Localizations>
    {
        public WLocalizationConfig(Vector2 pos, Transform parent) : 
            base("Locale", pos, parent, Game.Config.Localization)
        {}

        protected override bool SetOption(GameConfig.Localizations newLocale)
        {
            Game.Config.Localization = newLocale;
            Game.Config.Save();
            return true;
        }
    }
}
