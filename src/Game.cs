/*
 * Starts the game in a fixed order and drives it each frame. LoadContent reads the config first,
 * since resources and skin depend on it, then the save or a new player, and only then builds the
 * main window, whose widgets read Game.Player. Each Update hands the live keyboard and mouse to
 * Frame, which compares them with the states kept from the previous frame to find new presses,
 * then runs the layout, the frame handlers and the player. The static properties are the shared
 * access point the other classes use.
 */
using System;
using System.IO;
using System.Linq;
using Idle3.Sources.Controls;
using Idle3.Sources.Engine;
using Idle3.Sources.Entities;
using Idle3.Sources.Widgets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Nez;

namespace Idle3.Sources
{
    /// <summary>
    /// The game: loads the config and the save, builds the main window, and turns each frame's
    /// input into the player's triggers.
    /// </summary>
    class Game : Microsoft.Xna.Framework.Game
    {
        public static Game Instance { get; private set; }
        public static Player Player { get; private set; }
        public static GameConfig Config { get; private set; }
        public static bool Initialized { get; private set; }
        public static Version Version => typeof(Game).Assembly.GetName().Version;

        public Action<GameTime> OnUpdate;
        public Action<Actions> OnAction;

        private KeyboardState m_keyboard;
        private MouseState m_mouse;

        public Game()
        {
            Instance = this;
            Initialized = false;

            new GraphicsDeviceManager(this)
            {
                // Layout.Origin.X is -37, so the width is 401 + 37 = 438, leaving room for the
                // tabs left of the scene's zero.
                PreferredBackBufferWidth = 401 - Layout.Origin.X,
                PreferredBackBufferHeight = 411
            };
            IsMouseVisible = true;
            Window.Title = "Idle";
        }

        protected override void LoadContent()
        {
            Config = GameConfig.Load();
            ResourceManager.Load(GraphicsDevice);
            SkinManager.Load();

            var save = SaveFile.Read();
            if (save != null)
            {
                Player = Player.CreateBlank();
                Player.Load(save);
            }
            else
                Player = Player.CreateNew();
            // A loaded and a new player both pass through AfterLoad and subscribe to triggers
            // before any widget exists.
            Player.AfterLoad();
            Player.SubscribeTriggers();

            new MainWindow(new Scene());
            MainWindow.Tabs.Enable(View.Board);
            MainWindow.Tabs.Enable(View.Config);
            MainWindow.Tabs.Enable(View.Tutorial);
            // The showcase tab appears only once the showcase has an achievement.
            if (Player.Showcase.Achievements > 0)
                MainWindow.Tabs.Enable(View.Showcase);
            MainWindow.Tabs.Open(View.Board);

            CTray.CreateIcon();
            Backup();

            // Starting states make keys and buttons held at start count as already down, not as
            // new presses on the first frame.
            m_keyboard = Keyboard.GetState();
            m_mouse = Mouse.GetState();
            Initialized = true;
        }

        /// <summary>
        /// Writes a backup when the policy asks for one and the newest in backups/ is older than a
        /// day (Daily) or a week (Weekly).
        /// </summary>
        public static void Backup()
        {
            if (Config.BackupPolicy == GameConfig.BackupPolicies.None)
                return;

            var folder = Path.Combine(GameConfig.Folder, "backups");
            var newest = Directory.Exists(folder)
                ? Directory.GetFiles(folder).Select(File.GetLastWriteTimeUtc).DefaultIfEmpty(DateTime.MinValue).Max()
                : DateTime.MinValue;
            var period = TimeSpan.FromDays(Config.BackupPolicy == GameConfig.BackupPolicies.Daily ? 1 : 7);
            // With Weekly and the newest backup 3 days old this returns; at 8 days old a backup is
            // written.
            if (DateTime.UtcNow - newest < period)
                return;

            Directory.CreateDirectory(folder);
            Player.SaveBackup(Path.Combine(folder, $"save-{DateTime.Now:yyyyMMdd-HHmmss}.json"));
        }

        protected override void Update(GameTime gameTime)
        {
            Frame(gameTime, Keyboard.GetState(), Mouse.GetState());
            base.Update(gameTime);
        }

        /// <summary>
        /// One frame on the given input: every new key press is a keyboard trigger, every new mouse
        /// button press a mouse trigger, and the pointer's travel in pixels feeds the mouse source.
        /// </summary>
        public void Frame(GameTime gameTime, KeyboardState keyboard, MouseState mouse)
        {
            // A key counts only on the frame it goes from up to down, so holding it down triggers
            // once.
            foreach (var key in keyboard.GetPressedKeys())
                if (m_keyboard.IsKeyUp(key))
                    Player.Kboard.Trigger();

            foreach (var (now, before) in new[] { (mouse.LeftButton, m_mouse.LeftButton), (mouse.RightButton, m_mouse.RightButton), (mouse.MiddleButton, m_mouse.MiddleButton) })
                if (now == ButtonState.Pressed && before == ButtonState.Released)
                    Player.Mouse.Trigger();

            // The straight-line distance is truncated: moving from (0,0) to (3,4) gives 5, and a
            // move shorter than one pixel gives 0 and no trigger.
            var travel = (ulong)Vector2.Distance(mouse.Position.ToVector2(), m_mouse.Position.ToVector2());
            if (travel > 0)
                Player.Mouse.TriggerMove(travel);

            // The states are kept before the handlers run, ready for the next frame's comparison.
            m_keyboard = keyboard;
            m_mouse = mouse;

            Layout.Update(mouse);
            OnUpdate?.Invoke(gameTime);
            Player.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(SkinManager.GetColor(Colors.Background));
            base.Draw(gameTime);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            Player.Save(true);
            base.OnExiting(sender, args);
        }
    }
}
