// Stand-in for the Nez framework's Scene (Nez is served by no package registry here).
// It keeps the entities the game creates; it draws nothing.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Nez
{
    public class Scene
    {
        public readonly List<Entity> entities = new List<Entity>();

        public Entity createEntity(string name)
        {
            return createEntity(name, Vector2.Zero);
        }

        public Entity createEntity(string name, Vector2 position)
        {
            var entity = new Entity(name, this);
            entity.transform.setLocalPosition(position);
            entities.Add(entity);
            return entity;
        }
    }
}
