using System;
using System.IO;
using Idle3.Sources;
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Idle3.Sources.Widgets;
using Idle3.Sources.Widgets.ConfigView;
using Newtonsoft.Json.Linq;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// The config view: colour scheme, backup policy, locale and auto start.
    /// </summary>
    public class ConfigTests
    {
        [Fact]
        public void EachChoiceIsKeptAndTheSchemeIsUsedFromTheNextStart()
        {
            using var run = new GameRun();
            // Taken before the locale changes, so the test can show that the translation changed.
            var englishBoard = ResourceManager.GetTranslation(Translations.TabBoard);
            // This click opens the config view, as the next assert checks.
            run.Click(19, 46);
            Assert.IsType<WConfig>(MainWindow.GetView());

            // The rows are 18 apart (45, 63, 81, 99); a click at x 390 gives the choices asserted
            // below, and x 244 on row 99 turns auto start off.
            run.Click(390, 45);
            run.Click(390, 63);
            run.Click(390, 81);
            var config = JObject.Parse(File.ReadAllText(Path.Combine(run.DataFolder, "config.json")));
            Assert.Equal("Dark", (string)config["ColorScheme"]);
            Assert.Equal("Daily", (string)config["BackupPolicy"]);
            Assert.Equal("Russian", (string)config["Localization"]);
            Assert.NotEqual(englishBoard, ResourceManager.GetTranslation(Translations.TabBoard));
            // The new scheme is saved but not loaded, so the running game keeps Classic until a
            // restart.
            Assert.Equal(GameConfig.ColorSchemes.Classic, Game.Config.LoadedColorScheme);

            // The entry goes under XDG_CONFIG_HOME, which GameRun points at the run's temporary
            // folder.
            var autostart = Path.Combine(run.ConfigHome, "autostart", "Idle3.desktop");
            run.Click(390, 99);
            Assert.True(File.Exists(autostart));
            run.Click(244, 99);
            Assert.False(File.Exists(autostart));

            // Restart saves and reloads, so Dark is now loaded and both schemes count as seen.
            run.Restart();
            Assert.Equal(GameConfig.ColorSchemes.Dark, Game.Config.LoadedColorScheme);
            Assert.True(Game.Player.SawClassic);
            Assert.True(Game.Player.SawDark);
            Assert.Equal(1ul, Game.Player.Showcase.Trophies[Trophies.ColorSchemesViewed].Level);
        }

        [Fact]
        public void EveryTextTheGameAsksForIsInBothTranslations()
        {
            using var run = new GameRun();
            foreach (GameConfig.Localizations localization in Enum.GetValues<GameConfig.Localizations>())
            {
                // Setting Localization changes what GetTranslation gives at once, as the test
                // above shows with TabBoard.
                Game.Config.Localization = localization;
                foreach (var key in Enum.GetValues<Translations>())
                    Assert.False(string.IsNullOrEmpty(ResourceManager.GetTranslation(key)), $"{localization} {key}");
                foreach (var type in Enum.GetValues<Upgrades>())
                {
                    Assert.False(string.IsNullOrEmpty(ResourceManager.GetDescription(type)), $"{localization} {type}");
                    Assert.False(string.IsNullOrEmpty(ResourceManager.GetTutorial(ResourceManager.GetTutorialId(type))), $"{localization} tutorial {type}");
                }
                foreach (var type in Enum.GetValues<Trophies>())
                    Assert.False(string.IsNullOrEmpty(ResourceManager.GetDescription(type)), $"{localization} {type}");
                foreach (var entry in Enum.GetValues<TutorialEntry>())
                    Assert.False(string.IsNullOrEmpty(ResourceManager.GetTutorial(ResourceManager.GetTutorialId(entry))), $"{localization} {entry}");
            }
        }
    }
}
