using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Graphics;

namespace Idle3.Sources.Controls
{
    /// <summary>
    /// The game window: hidden to the tray and shown again through SDL, which MonoGame draws it
    /// with.
    /// </summary>
    static class CWindow
    {
        private const string Sdl = "libSDL2-2.0.so.0";

        [DllImport(Sdl)]
        private static extern void SDL_HideWindow(IntPtr window);

        [DllImport(Sdl)]
        private static extern void SDL_ShowWindow(IntPtr window);

        public static bool Visible { get; private set; } = true;

        /// <summary>
        /// The diagonal of the display in pixels.
        /// </summary>
        public static ulong MonitorSize
        {
            get
            {
                var mode = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
                return (ulong)Math.Sqrt(1.0 * mode.Width * mode.Width + 1.0 * mode.Height * mode.Height);
            }
        }

        public static void Minimize()
        {
            SDL_HideWindow(Game.Instance.Window.Handle);
            Visible = false;
            CTray.ShowIcon();
        }

        public static void Restore()
        {
            SDL_ShowWindow(Game.Instance.Window.Handle);
            Visible = true;
        }
    }
}
