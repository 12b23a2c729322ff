using System;
using System.IO;
using Idle3.Sources.Widgets;
using Microsoft.Xna.Framework;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Engine
{
    /// <summary>
    /// Colours of the scheme loaded at start, from Content/Palettes/&lt;scheme&gt;.json: each colour
    /// an array of red, green and blue.
    /// </summary>
    static class SkinManager
    {
        private static JObject s_palette;

        public static void Load()
        {
            s_palette = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Content", "Palettes", Game.Config.LoadedColorScheme + ".json")));
        }

        public static Color GetColor(Colors color) => Read("Colors", color.ToString());

        /// <summary>
        /// The colour at half its brightness.
        /// </summary>
        public static Color Shadow(Colors color)
        {
            var bright = GetColor(color);
            return new Color(bright.R / 2, bright.G / 2, bright.B / 2, bright.A);
        }

        /// <summary>
        /// Grey of the same lightness at level 1, the palette colour from MainWindow.MaxColorLevel
        /// on, and in between by the level.
        /// </summary>
        public static Color CalculateAdjustedColor(AdjustableColors tag)
        {
            var color = Read("AdjustableColors", tag.ToString());
            var grey = (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
            var level = Math.Min(Game.Player.Level, MainWindow.MaxColorLevel);
            return Color.Lerp(new Color(grey, grey, grey), color, (level - 1f) / (MainWindow.MaxColorLevel - 1));
        }

        private static Color Read(string section, string name)
        {
            var rgb = s_palette[section][name].ToObject<int[]>();
            return new Color(rgb[0], rgb[1], rgb[2]);
        }
    }
}
