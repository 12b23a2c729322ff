// Stand-in for the Nez framework's Entity: a named holder of a Transform and components.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Nez
{
    public class Entity
    {
        public readonly string name;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();
        public Scene scene { get; private set; }
        public bool isDestroyed { get; private set; }

        public Entity(string name, Scene scene)
        {
            this.name = name;
            this.scene = scene;
            transform = new Transform(this);
        }

        public Vector2 position => transform.position;

        public Transform parent
        {
            get => transform.parent;
            set => transform.setParent(value);
        }

        public Entity setRotationDegrees(float degrees)
        {
            transform.setRotationDegrees(degrees);
            return this;
        }

        /// <summary>
        /// This stub only links and lists the component; Nez also calls its initialize and
        /// added-to-entity hooks.
        /// </summary>
        public T addComponent<T>(T component) where T : Component
        {
            component.entity = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Removes the entity and its children from the scene.
        /// </summary>
        public void destroy()
        {
            if (isDestroyed)
                return;
            isDestroyed = true;
            foreach (var child in transform.children.ToArray())
                child.entity.destroy();
            transform.setParent(null);
            scene?.entities.Remove(this);
        }
    }
}
