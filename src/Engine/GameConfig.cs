using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Idle3.Sources.Engine
{
    /// <summary>
    /// The player's settings, kept in config.json of the data folder. The autostart choice is kept
    /// by the desktop instead: it is the entry in its autostart folder.
    /// </summary>
    class GameConfig
    {
        public enum ColorSchemes
        {
            Classic,
            Dark
        }

        public enum Localizations
        {
            English,
            Russian
        }

        public enum BackupPolicies
        {
            None,
            Daily,
            Weekly
        }

        public enum AutoStartPolicies
        {
            Disabled,
            Enabled
        }

        /// <summary>
        /// The folder of the game's files: the application data folder ($XDG_CONFIG_HOME, else
        /// ~/.config) and the assembly name.
        /// </summary>
        public static string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Name);

        private static string Name => typeof(GameConfig).Assembly.GetName().Name;

        private static string FilePath => Path.Combine(Folder, "config.json");

        private static string AutoStartPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "autostart", Name + ".desktop");

        public ColorSchemes ColorScheme { get; set; }
        public Localizations Localization { get; set; }
        public BackupPolicies BackupPolicy { get; set; }
        public string WebsiteUrl { get; set; } = "http://localhost/";

        /// <summary>
        /// The scheme read at start: the skin in use until the next start.
        /// </summary>
        [JsonIgnore]
        public ColorSchemes LoadedColorScheme { get; private set; }

        [JsonIgnore]
        public INumberFormatter Formatter { get; } = new NumberFormatter();

        [JsonIgnore]
        public AutoStartPolicies AutoStartPolicy
        {
            get => File.Exists(AutoStartPath) ? AutoStartPolicies.Enabled : AutoStartPolicies.Disabled;
            set
            {
                if (value == AutoStartPolicies.Disabled)
                {
                    File.Delete(AutoStartPath);
                    return;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(AutoStartPath));
                File.WriteAllText(AutoStartPath, $"[Desktop Entry]\nType=Application\nName={Name}\nExec=\"{Environment.ProcessPath}\"\n");
            }
        }

        public static GameConfig Load()
        {
            var config = new GameConfig();
            if (File.Exists(FilePath))
                JsonConvert.PopulateObject(File.ReadAllText(FilePath), config, new JsonSerializerSettings { Converters = { new StringEnumConverter() } });
            config.LoadedColorScheme = config.ColorScheme;
            return config;
        }

        public void Save()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented, new StringEnumConverter()));
        }
    }
}
