// Stand-in for Nez.Sprites.Sprite and Nez.Textures.Subtexture: a texture region held for a
// renderer that this stand-in does not have.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nez.Textures;

namespace Nez.Textures
{
    public class Subtexture
    {
        public readonly Texture2D texture2D;
        public readonly Rectangle sourceRect;

        public Subtexture(Texture2D texture, Rectangle sourceRect)
        {
            texture2D = texture;
            this.sourceRect = sourceRect;
        }

        public Subtexture(Texture2D texture, int x, int y, int width, int height)
            : this(texture, new Rectangle(x, y, width, height))
        {
        }
    }
}

namespace Nez.Sprites
{
    public class Sprite : RenderableComponent
    {
        public Subtexture subtexture { get; private set; }

        public Sprite()
        {
        }

        public Sprite(Texture2D texture)
            : this(new Subtexture(texture, texture.Bounds))
        {
        }

        public Sprite(Subtexture subtexture)
        {
            this.subtexture = subtexture;
        }

        public override float width => subtexture?.sourceRect.Width ?? 0;
        public override float height => subtexture?.sourceRect.Height ?? 0;

        public Sprite setSubtexture(Subtexture subtexture)
        {
            this.subtexture = subtexture;
            return this;
        }
    }
}
