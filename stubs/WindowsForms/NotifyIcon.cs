// Stand-in for System.Windows.Forms' tray icon (NotifyIcon and what CTray uses): Windows Forms
// does not exist for .NET on Linux and Xvfb has no notification area. The icon keeps its
// state; Click is what the desktop does when the user clicks it.
using System;
using System.Drawing;

namespace System.Windows.Forms
{
    public class MouseEventArgs : EventArgs
    {
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public static class SystemInformation
    {
        public static Size SmallIconSize => new Size(16, 16);
    }

    public class NotifyIcon
    {
        /// <summary>
        /// The icon last made, as the desktop's notification area lists it.
        /// </summary>
        public static NotifyIcon Last { get; private set; }

        public NotifyIcon()
        {
            Last = this;
        }

        public Icon Icon { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }

        public event MouseEventHandler MouseClick;

        public void Click()
        {
            MouseClick?.Invoke(this, new MouseEventArgs());
        }
    }
}
