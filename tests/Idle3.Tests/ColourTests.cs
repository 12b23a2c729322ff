using System;
using System.IO;
using Idle3.Sources;
using Idle3.Sources.Types;
using Idle3.Sources.Widgets;
using Microsoft.Xna.Framework;
using Newtonsoft.Json.Linq;
using Xunit;
using Game = Idle3.Sources.Game;

namespace Idle3.Tests
{
    /// <summary>
    /// Colours that move with the level.
    /// </summary>
    public class ColourTests
    {
        [Fact]
        public void ColoursMoveFromGreyToThePaletteAsTheLevelRises()
        {
            using var run = new GameRun();
            var grey = MainWindow.GetAdjustedColor(AdjustableColors.WindowBorders);
            // At level 1 the adjusted colour is grey, with equal red, green and blue.
            Assert.True(grey.R == grey.G && grey.G == grey.B);
            int updates = 0;
            MainWindow.OnColorUpdate += () => updates++;

            run.Press(1000);
            run.Frame(0.2);
            // Level 2 is checked after a 0.2 s frame, but the colour update is counted only after
            // a further 10 s frame.
            Assert.Equal(2ul, Game.Player.Level);
            run.Frame(10);
            Assert.Equal(1, updates);
            Assert.NotEqual(grey, MainWindow.GetAdjustedColor(AdjustableColors.WindowBorders));

            // The clean colour has not changed since: nothing is recoloured.
            run.Frame(10);
            Assert.Equal(1, updates);

            run.EditSave(save =>
            {
                save["Level"] = 199;
                // Experience is set equal to the requirement, so the next presses take the player
                // from 199 to 200.
                save["Experience"] = save["Requirement"];
            });
            run.Press(10);
            run.Frame(0.2);
            Assert.Equal(200ul, Game.Player.Level);
            run.Frame(10);

            // At level 200 every adjustable colour must equal its RGB triple in the Classic
            // palette shipped with the build.
            var palette = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Content", "Palettes", "Classic.json")));
            foreach (var tag in Enum.GetValues<AdjustableColors>())
            {
                var rgb = palette["AdjustableColors"][tag.ToString()].ToObject<int[]>();
                Assert.Equal(new Color(rgb[0], rgb[1], rgb[2]), MainWindow.GetAdjustedColor(tag));
            }
            // Reaching full colour also grants the FullyColored trophy.
            Assert.Equal(1ul, Game.Player.Showcase.Trophies[Trophies.FullyColored].Level);
        }
    }
}
