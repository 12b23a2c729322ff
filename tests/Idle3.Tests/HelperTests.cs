using System;
using System.IO;
using System.Threading;
using Idle3.Sources;
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// The help panel, the website visit and the number formatter.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void TheHelpPanelShowsWhatIsHoveredAndItsClickOpensTheWebsite()
        {
            using var run = new GameRun();
            var log = Path.Combine(run.ConfigHome, "browser.log");
            // BROWSER points at a script five folders up from the build output; the test expects
            // it to write the opened address to BROWSER_LOG.
            Environment.SetEnvironmentVariable("BROWSER", Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/browser")));
            Environment.SetEnvironmentVariable("BROWSER_LOG", log);
            Assert.Equal(ResourceManager.GetTranslation(Translations.HelpPlaceholder), GameRun.TextOf("helper"));

            run.Frame(mouse: GameRun.MouseAt(90, 364));
            var idle = Game.Player.Idle;
            // The help holds literal \n pairs that the panel shows as line breaks.
            Assert.Equal(idle.GetHelp().Replace("\\n", "\n"), GameRun.TextOf("helper"));
            Assert.StartsWith(ResourceManager.GetTranslation(Translations.Idle), GameRun.TextOf("helper"));
            Assert.Contains(Game.Config.Formatter.Format(idle.PointsTotal, 16), GameRun.TextOf("helper"));

            run.Click(237, 395);
            // The browser runs as its own process, so the log can appear late: up to 100 waits of
            // 100 ms, 10 s in all.
            for (int i = 0; i < 100 && !File.Exists(log); i++)
                Thread.Sleep(100);
            Assert.Equal(Game.Config.WebsiteUrl + "source-stats", File.ReadAllText(log).Trim());

            run.Frame(0.2);
            Assert.Equal("1", Game.Player.Stats[Statistics.WebsiteVisited].Value.ToString());
            Assert.Equal(1ul, Game.Player.Showcase.Trophies[Trophies.VisitWebsite].Level);
        }

        [Fact]
        public void TheFormatterSeparatesThousandsWhereTheyFitAndShortensPastThat()
        {
            var formatter = new NumberFormatter();
            // N0 uses the current culture's group separator, so the expected text follows the
            // culture.
            var full = 1234567UL.ToString("N0");
            Assert.Equal(full, formatter.Format(1234567UL, (short)full.Length));
            // Eight characters are too few for the grouped 1,234,567, so the number is cut to
            // mantissa and exponent; the 6 after 1.2345 is dropped, not rounded.
            Assert.Equal("1.2345e6", formatter.Format(1234567UL, (short)8));
            Assert.Equal("1e6", formatter.Format(1234567UL, (short)3));

            var big = new UnlimitedNumber(ulong.MaxValue);
            // 18446744073709551615 * 64 = 1180591620717411303360; in 16 characters this is
            // 1.18059162071e21, again cut rather than rounded.
            big.Multiply(64);
            Assert.Equal("1.18059162071e21", formatter.Format(big, (short)16));
        }
    }
}
