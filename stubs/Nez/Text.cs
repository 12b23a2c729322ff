// Stand-in for Nez.Text and Nez.BitmapFonts.BitmapFont: the text and its settings are kept;
// no glyphs are drawn.
using Microsoft.Xna.Framework;
using Nez.BitmapFonts;

namespace Nez.BitmapFonts
{
    public class BitmapFont
    {
        public int spacing;
    }
}

namespace Nez
{
    public enum HorizontalAlign
    {
        Left,
        Center,
        Right
    }

    public class Text : RenderableComponent
    {
        public readonly BitmapFont font;
        public string text;
        public HorizontalAlign horizontalAlign;

        public Text(BitmapFont font, string text, Vector2 localOffset, Color color)
        {
            this.font = font;
            this.text = text;
            this.localOffset = localOffset;
            this.color = color;
        }

        /// <summary>
        /// Always zero here; Nez measures the text with its font.
        /// </summary>
        public override float width => 0;
        public override float height => 0;

        public Text setText(string text)
        {
            this.text = text;
            return this;
        }

        public Text setHorizontalAlign(HorizontalAlign align)
        {
            horizontalAlign = align;
            return this;
        }
    }
}
