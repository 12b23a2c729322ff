/*
 * Config row that cycles through the color schemes, starting at the current one; each step stores
 * the scheme and saves the config immediately, always reporting success so the selector keeps it.
 */
using Microsoft.Xna.Framework;
using Nez;
using Idle3.Sources.Engine;

namespace Idle3.Sources.Widgets.ConfigView
{
    class WColorSchemeConfig : WConfigItemSelection<GameConfig.ColorSchemes>
    {
        public WColorSchemeConfig(Vector2 pos, Transform parent) :
            base("Color Scheme", pos, parent, Game.Config.ColorScheme)
        {}

        protected override bool SetOption(GameConfig.ColorSchemes newColor)
        {
            Game.Config.ColorScheme = newColor;
            Game.Config.Save();
            return true;
        }
    }
}
