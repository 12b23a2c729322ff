// Stand-in for the Nez framework's Transform: a position and rotation relative to a parent.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Nez
{
    public class Transform
    {
        public readonly Entity entity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_parent;

        public Transform(Entity entity)
        {
            this.entity = entity;
        }

        public Vector2 localPosition { get; set; }
        public float localRotationDegrees { get; set; }

        public Transform parent
        {
            get => m_parent;
            set => setParent(value);
        }

        /// <summary>
        /// The position in the scene: the local position turned by the parents' rotation.
        /// </summary>
        public Vector2 position => m_parent == null
            ? localPosition
            : m_parent.position + Rotate(localPosition, m_parent.rotationDegrees);

        public float rotationDegrees => (m_parent?.rotationDegrees ?? 0f) + localRotationDegrees;

        public Transform setParent(Transform parent)
        {
            m_parent?.children.Remove(this);
            m_parent = parent;
            m_parent?.children.Add(this);
            return this;
        }

        public Transform setLocalPosition(Vector2 position)
        {
            localPosition = position;
            return this;
        }

        public Transform setRotationDegrees(float degrees)
        {
            localRotationDegrees = degrees - (m_parent?.rotationDegrees ?? 0f);
            return this;
        }

        public static Vector2 Rotate(Vector2 vector, float degrees)
        {
            double radians = MathHelper.ToRadians(degrees);
            float cos = (float)Math.Round(Math.Cos(radians), 6), sin = (float)Math.Round(Math.Sin(radians), 6);
            return new Vector2(vector.X * cos - vector.Y * sin, vector.X * sin + vector.Y * cos);
        }
    }
}
