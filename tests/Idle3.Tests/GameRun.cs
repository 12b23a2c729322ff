using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Game = Idle3.Sources.Game;
using Idle3.Sources.Engine;
using Idle3.Sources.Widgets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Newtonsoft.Json.Linq;
using Nez;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Idle3.Tests
{
    /// <summary>
    /// The real game, started with XDG_CONFIG_HOME in a temporary folder and driven one frame at a
    /// time through its own per-frame input method.
    /// </summary>
    sealed class GameRun : IDisposable
    {
        public readonly string ConfigHome;
        public string DataFolder => Path.Combine(ConfigHome, "Idle3");
        public string SavePath => Path.Combine(DataFolder, "save.json");
        public Game Game { get; private set; }

        private TimeSpan m_total;
        private MouseState m_mouse;

        public GameRun(string configHome = null)
        {
            ConfigHome = configHome ?? Directory.CreateTempSubdirectory("idle3-").FullName;
            Start();
        }

        /// <summary>
        /// Starts the game on the folder: the static state a previous game in this process left is
        /// cleared first, as a new process would have it.
        /// </summary>
        public void Start()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            MainWindow.View = View.None;
            MainWindow.OnColorUpdate = null;
            MainWindow.OnGuiUpdate = null;
            var elements = typeof(Layout).GetField("s_elements", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            elements.GetType().GetMethod("Clear").Invoke(elements, null);

            Game = new Game();
            Game.RunOneFrame();
            m_mouse = Mouse.GetState();
        }

        /// <summary>
        /// Closes the game as its window would, so it saves.
        /// </summary>
        public void Restart()
        {
            Close();
            Start();
        }

        public void Close()
        {
            if (Game == null)
                return;
            Game.Exit();
            Game.RunOneFrame();
            Game.Dispose();
            Game = null;
        }

        public void Frame(double seconds = 1 / 60.0, KeyboardState keyboard = default, MouseState? mouse = null)
        {
            var elapsed = TimeSpan.FromSeconds(seconds);
            m_total += elapsed;
            m_mouse = mouse ?? m_mouse;
            Game.Frame(new GameTime(m_total, elapsed), keyboard, m_mouse);
        }

        /// <summary>
        /// Closes the game, changes its save and starts it again on the changed save.
        /// </summary>
        public void EditSave(Action<JObject> edit)
        {
            Close();
            var save = JObject.Parse(File.ReadAllText(SavePath));
            edit(save);
            File.WriteAllText(SavePath, save.ToString());
            Start();
        }

        /// <summary>
        /// Presses and releases that many keys, at most a hundred a frame.
        /// </summary>
        public void Press(int count)
        {
            var keys = Enum.GetValues<Keys>().Where(key => key != Keys.None).Take(100).ToArray();
            for (; count > 0; count -= keys.Length)
            {
                Frame(keyboard: new KeyboardState(keys.Take(Math.Min(count, keys.Length)).ToArray()));
                Frame();
            }
        }

        /// <summary>
        /// The text of the first Text component of the scene entity of that name.
        /// </summary>
        public static string TextOf(string entityName)
            => MainWindow.Scene.entities.Last(entity => entity.name == entityName).components.OfType<Text>().First().text;

        public static MouseState MouseAt(int x, int y, bool pressed = false)
            => new MouseState(x, y, 0, pressed ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);

        /// <summary>
        /// Moves the pointer to the window point, then presses and releases the left button there.
        /// </summary>
        public void Click(int x, int y)
        {
            Frame(mouse: MouseAt(x, y));
            Frame(mouse: MouseAt(x, y, true));
            Frame(mouse: MouseAt(x, y));
        }

        /// <summary>
        /// The window point at the centre of a board cell.
        /// </summary>
        public static Point Cell(int column, int row) => new Point(93 + 36 * column, 48 + 36 * row);

        public void Dispose()
        {
            Close();
        }
    }
}
