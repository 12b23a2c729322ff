/*
 * A bare WIconBase whose entity name comes from a tutorial entry. It draws nothing itself.
 */
using Nez;

namespace Idle3.Sources.Widgets.Item
{
    internal class WTutorialIcon : WIconBase
    {
        public WTutorialIcon(Transform parent, TutorialEntry entry)
            : base(parent, entry.ToString())
        {
        }
    }
}
