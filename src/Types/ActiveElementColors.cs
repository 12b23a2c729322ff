/*
 * Holds one color per interaction style and returns the one matching a Style; any value other than
 * Hover and Active, Neutral included, yields the neutral color.
 */
using Microsoft.Xna.Framework;

namespace Idle3.Sources.Types
{
    struct ActiveElementColors
    {
        public Color neutral;
        public Color hover;
        public Color active;

        public Color Get(Style style)
        {
            switch (style)
            {
                case Style.Neutral: return neutral;
                case Style.Hover: return hover;
                case Style.Active: return active;
            }
            return neutral;
        }
    }
}
