using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Idle3.Sources
{
    /// <summary>
    /// Icon families drawn by WCommonIcon, each made of a body, an outline and a shadow.
    /// </summary>
    public enum CommonIcons
    {
        Idle,
        Keyboard,
        Mouse,
        Plus,
        Beacon,
        Star,
        Discount,
        Board,
        Unknown,
    }

    /// <summary>
    /// The three textures of a common icon.
    /// </summary>
    public struct CommonIconData
    {
        public Texture2D Body;
        public Texture2D Outline;
        public Texture2D Shadow;
    }

    /// <summary>
    /// The tint of each part of a common icon.
    /// </summary>
    public struct CommonIconColor
    {
        public Color Body;
        public Color Outline;
        public Color Shadow;
    }
}
