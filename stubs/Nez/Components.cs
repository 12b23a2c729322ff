// Stand-in for the Nez framework's components: Component and RenderableComponent keep what the
// game sets on them (colour, layer, offset) and give the sprite's bounds; nothing is drawn.
using System;
using Microsoft.Xna.Framework;

namespace Nez
{
    public class Component
    {
        public Entity entity;
        public bool enabled = true;
    }

    public abstract class RenderableComponent : Component
    {
        public Color color = Color.White;
        public int renderLayer;
        public Vector2 localOffset;

        public abstract float width { get; }
        public abstract float height { get; }

        public RenderableComponent setColor(Color color)
        {
            this.color = color;
            return this;
        }

        public RenderableComponent setRenderLayer(int renderLayer)
        {
            this.renderLayer = renderLayer;
            return this;
        }

        public RenderableComponent setLocalOffset(Vector2 offset)
        {
            localOffset = offset;
            return this;
        }

        /// <summary>
        /// The axis-aligned box of the component, centred on its entity's position plus its offset
        /// (both turned by the entity's rotation).
        /// </summary>
        public Rectangle bounds
        {
            get
            {
                var rotation = entity.transform.rotationDegrees;
                var centre = entity.transform.position + Transform.Rotate(localOffset, rotation);
                var across = Transform.Rotate(new Vector2(width, 0), rotation);
                var down = Transform.Rotate(new Vector2(0, height), rotation);
                var size = new Vector2(Math.Abs(across.X) + Math.Abs(down.X), Math.Abs(across.Y) + Math.Abs(down.Y));
                var topLeft = centre - size / 2;
                return new Rectangle((int)Math.Round(topLeft.X), (int)Math.Round(topLeft.Y), (int)Math.Round(size.X), (int)Math.Round(size.Y));
            }
        }
    }
}
