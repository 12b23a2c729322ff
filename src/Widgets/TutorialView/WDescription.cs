using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets.TutorialView
{
    /// <summary>
    /// Constructor takes a parent and position but creates nothing.
    /// </summary>
    class WDescription
    {
        public WDescription(Transform parent, Vector2 pos)
        {
            
        }
    }
}
