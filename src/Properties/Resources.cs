using System.Drawing;

namespace Idle3.Properties
{
    /// <summary>
    /// Icons embedded in the assembly (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        internal static Icon TrayIconUpgrade => Load("TrayIconUpgrade.ico");

        internal static Icon TrayIconEmpty => Load("TrayIconEmpty.ico");

        private static Icon Load(string name) => new Icon(typeof(Resources).Assembly.GetManifestResourceStream("Idle3.Properties." + name));
    }
}
