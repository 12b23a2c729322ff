/*
 * Base for icon widgets that are built lazily. Show and Highlight only set flags and call
 * SetDirty, which subscribes Refresh to MainWindow.OnGuiUpdate. Subclasses override Refresh to
 * build or restyle their components and then call base.Refresh. That clears Dirty and removes one
 * subscription, so each dirtying leads to a refresh on a later GUI update.
 */
using Nez;

namespace Idle3.Sources.Widgets.Item
{
    internal abstract class WIconBase : IUpdateable
    {
        protected bool Dirty { get; private set; }
        protected bool Highlighted { get; private set; }
        protected bool Visible { get; private set; }

        protected readonly Entity m_entity;

        public WIconBase(Transform parent, string name)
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

        public virtual void Destroy()
        {
            m_entity.destroy();
        }
    }
}
