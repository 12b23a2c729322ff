/*
 * Builds content paths under the Content folder beside the executable from a folder or section
 * name and an enum member's name, and caches what it reads: translation files per localization,
 * textures per full path, fonts per font. Texts follow Game.Config's current localization, so
 * Game.Config must be loaded before the first text is asked for, and Load must hand over a device
 * before the first texture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Idle3.Sources.Types;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json.Linq;
using Nez.BitmapFonts;

namespace Idle3.Sources.Engine
{
    /// <summary>
    /// Texts from Content/Translations/&lt;Localization&gt;.json and textures from the PNG files in
    /// Content/, each read on first use.
    /// </summary>
    static class ResourceManager
    {
        private static readonly string ContentFolder = Path.Combine(AppContext.BaseDirectory, "Content");

        /// <summary>
        /// Each localization's file is parsed once and kept, so changing the localization loads the
        /// other file on the next text and keeps both.
        /// </summary>
        private static readonly Dictionary<GameConfig.Localizations, JObject> s_translations = new Dictionary<GameConfig.Localizations, JObject>();
        private static readonly Dictionary<string, Texture2D> s_textures = new Dictionary<string, Texture2D>();
        private static readonly Dictionary<Fonts, BitmapFont> s_fonts = new Dictionary<Fonts, BitmapFont>();
        private static GraphicsDevice s_device;

        /// <summary>
        /// Textures are made on this device from now on.
        /// </summary>
        public static void Load(GraphicsDevice device)
        {
            s_device = device;
            // Cached textures were made on the earlier device, so they are dropped and made again
            // on the new one when next asked for.
            s_textures.Clear();
        }

        public static string GetTranslation(Translations key) => GetText("Translations", key.ToString());

        public static string GetDescription(Upgrades type) => GetText("Upgrades", type.ToString());

        public static string GetDescription(Trophies type) => GetText("Trophies", type.ToString());

        public static string GetTutorialId(TutorialEntry entry) => entry.ToString();

        /// <summary>
        /// The upgrade's name prefixed with Cell, the key of its text in the Tutorial section.
        /// </summary>
        public static string GetTutorialId(Upgrades type) => "Cell" + type;

        public static string GetTutorial(string id) => GetText("Tutorial", id);

        private static string GetText(string section, string key)
        {
            var localization = Game.Config.Localization;
            if (!s_translations.TryGetValue(localization, out var translation))
            {
                translation = JObject.Parse(File.ReadAllText(Path.Combine(ContentFolder, "Translations", localization + ".json")));
                s_translations[localization] = translation;
            }

            // Looks up the section object first, then the key inside it, such as Upgrades and then
            // an upgrade's name.
            return (string)translation[section][key];
        }

        public static Texture2D GetTexture(Resources resource) => GetTexture("Textures", resource.ToString());

        public static Texture2D GetSprite(Upgrades type) => GetTexture("Upgrades", type.ToString());

        /// <summary>
        /// Three files per icon, so Star reads StarBody.png, StarOutline.png and StarShadow.png
        /// from Content/Icons.
        /// </summary>
        public static CommonIconData GetCommonIcon(CommonIcons icon) => new CommonIconData
        {
            Body = GetTexture("Icons", icon + "Body"),
            Outline = GetTexture("Icons", icon + "Outline"),
            Shadow = GetTexture("Icons", icon + "Shadow")
        };

        private static Texture2D GetTexture(string folder, string name)
        {
            var path = Path.Combine(ContentFolder, folder, name + ".png");
            // The key is the full path, so the same name in two folders gives two separate
            // textures.
            if (!s_textures.TryGetValue(path, out var texture))
            {
                texture = Texture2D.FromFile(s_device, path);
                s_textures[path] = texture;
            }

            return texture;
        }

        /// <summary>
        /// One shared font object for each font, as its users expect.
        /// </summary>
        public static BitmapFont GetBitmapFont(Fonts font)
        {
            if (!s_fonts.TryGetValue(font, out var bitmapFont))
            {
                bitmapFont = new BitmapFont();
                s_fonts[font] = bitmapFont;
            }

            return bitmapFont;
        }
    }
}
