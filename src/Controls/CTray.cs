using Idle3.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Idle3.Sources.Controls
{
    /// <summary>
    /// Wraps a single NotifyIcon; CreateIcon must run before any other member, or they dereference
    /// a null field.
    /// </summary>
    static class CTray
    {
        static NotifyIcon m_trayIcon;

        /// <summary>
        /// Creates the tray icon instance.
        /// </summary>
        public static void CreateIcon()
        {
            // Create tray
            m_trayIcon = new NotifyIcon();
            m_trayIcon.MouseClick += OnIconMouseClick;

            // Set properties
            SetDesc(string.Format("Idle {0}", Game.Version));
            // Game.Player must already exist here, since the icon choice reads its points and the
            // handler below subscribes to it.
            UpdateIcon();

            // Callback when points change
            Game.Player.OnPointsChange += UpdateIcon;
        }

        /// <summary>
        /// When clicking on the tray icon.
        /// </summary>
        static void OnIconMouseClick(object sender, MouseEventArgs e)
        {
            // Hiding first means the icon and the window are never shown at the same time after a
            // click.
            HideIcon();
            CWindow.Restore();
        }

        /// <summary>
        /// Updates the tray icon depending on the points of player.
        /// </summary>
        static void UpdateIcon()
        {
            // Set icon, releasing the one it replaces
            m_trayIcon.Icon?.Dispose();
            m_trayIcon.Icon = Game.Player.Points > 0
                ? new Icon(Properties.Resources.TrayIconUpgrade, SystemInformation.SmallIconSize)
                : new Icon(Properties.Resources.TrayIconEmpty, SystemInformation.SmallIconSize);
        }

        /// <summary>
        /// Updates the description in the tray icon.
        /// </summary>
        public static void SetDesc(string desc)
        {
            // NotifyIcon rejects tooltip text of 64 characters or more, so long version strings
            // throw here.
            m_trayIcon.Text = desc;
        }

        /// <summary>
        /// Shows the tray icon.
        /// </summary>
        public static void ShowIcon()
        {
            m_trayIcon.Visible = true;
        }

        /// <summary>
        /// Hides the tray icon.
        /// </summary>
        public static void HideIcon()
        {
            m_trayIcon.Visible = false;
        }
    }
}
