/*
 * Base for icon widgets that each own one Nez entity, created in the scene under the given parent
 * transform. Show and Highlight set their flags and call SetDirty, which hooks Refresh to the GUI
 * update event. Refresh clears Dirty and unhooks itself, so subclasses build their parts lazily in
 * Refresh overrides and then call this base.
 */
namespace Idle3.Sources.Widgets.Item
{
    using Idle3.Sources.Engine;

    using Nez;

    using System;
    internal abstract class WIcon : IUpdateable
    {
        protected readonly Entity m_entity;
        protected bool Dirty { get; private set; }
        protected bool Highlighted { get; private set; }
        protected bool Visible { get; private set; }

        public WIcon(Transform parent, String name)
        {
            m_entity = MainWindow.Scene.createEntity("icon-" + name);
            m_entity.transform.parent = parent;

            Visible = false;
            Highlighted = false;
        }

        public void Show()
        {
            Visible = true;
            SetDirty();
        }

        public void Highlight()
        {
            Highlighted = true;
            SetDirty();
        }

        public void SetDirty()
        {
            MainWindow.OnGuiUpdate += Refresh;
            Dirty = true;

        }

        public virtual void Refresh()
        {
            Dirty = false;
            MainWindow.OnGuiUpdate -= Refresh;
        }

        public void Destroy()
        {
            m_entity.destroy();
        }
    }
}
