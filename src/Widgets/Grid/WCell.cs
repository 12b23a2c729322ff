/*
 * Base for one square of a grid view: after the parameterless constructor, Init must run before
 * anything else, because it creates the cell's entity and background sprite. A subclass's SetItem
 * stores the item and builds m_itemView; Enable shows that view, Disable destroys it, and
 * UpdateState recolors the background from the item's state and hover. Hovering also registers the
 * cell with WHelper.
 */
using Microsoft.Xna.Framework;
using Nez;
using Idle3.Sources.Engine;
using Idle3.Sources.Entities;
using Idle3.Sources.Widgets.Item;
using System;
using Nez.Sprites;

namespace Idle3.Sources.Widgets.Grid
{
    abstract class WCell<ItemT> : ActiveElement, IHelperEntity, IDisposable
        where ItemT : Entities.Item
    {
        bool m_mouseOver = false;
        string m_name;
        protected Entity m_entity;
        protected WIconBase m_itemView;
        Sprite m_background;

        protected ItemT m_item;

        public abstract void SetItem(ItemT item);

        public abstract string GetWebPage();

        public WCell() { }

        public void Init(string gridName, Vector2 coordinates, Transform parent)
        {
            m_name = gridName + "-cell " + coordinates.Y + "-" + coordinates.X;
            m_entity = MainWindow.Scene.createEntity(m_name);
            m_entity.transform.parent = parent;
            // Cells are 36 pixels apart, 34 for the cell and 2 for padding: column 0 sits at 19
            // and column 1 at 55.
            m_entity.transform.localPosition = new Vector2(17 + coordinates.X * 34 + (coordinates.X + 1) * 2,
                                                           17 + coordinates.Y * 34 + (coordinates.Y + 1) * 2);
            m_background = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.Cell)));
            m_background.setRenderLayer(10);
            Bounds = (Rectangle)m_background.bounds;
        }

        public override void Enable()
        {
            base.Enable();
            // m_itemView must be set before Enable, since Disable destroys it and sets it to null.
            m_itemView.Show();
            UpdateState();
        }

        public override void Disable()
        {
            base.Disable();

            if (m_itemView != null)
            {
                m_itemView.Destroy();
                m_itemView = null;
            }

            UpdateState();
        }

        public void SetDirty()
        {
            // Calls into the item view without a null check, so a view must exist.
            m_itemView.SetDirty();
        }

        protected void UpdateState()
        {
            if (m_item == null)
                return;
            switch (m_item.State)
            {
                case Entities.Item.ItemState.Enabled:
                    Clickable = true;
                    m_background.color = m_mouseOver ? SkinManager.GetColor(Colors.CellHover) : SkinManager.GetColor(Colors.CellActive);
                    break;
                case Entities.Item.ItemState.Disabled:
                    Clickable = false;
                    m_background.color = SkinManager.GetColor(Colors.CellInactive);
                    break;
                case Entities.Item.ItemState.Active:
                    Clickable = false;
                    m_background.color = SkinManager.GetColor(Colors.CellActive);
                    break;
            }
            // The background is drawn only while the pointer is over a cell whose item isn't
            // disabled; otherwise the colors picked above stay hidden.
            m_background.enabled = m_item.State != Entities.Item.ItemState.Disabled && m_mouseOver;
        }

        public override void OnMouseEnter()
        {
            m_mouseOver = true;
            UpdateState();
            // Registers this cell with WHelper; OnMouseExit clears it by passing null.
            WHelper.Instance.SetEntity(this);
        }

        public override void OnMouseExit()
        {
            m_mouseOver = false;
            UpdateState();
            WHelper.Instance.SetEntity(null);
        }

        public string GetHelp()
        {
            if (m_item.State != Entities.Item.ItemState.Disabled)
                return m_item.GetHelp();
            return "";
        }

        public bool IsUpdateable()
        {
            return true;
        }

        public virtual void Dispose()
        {
            // m_item must be set, since its OnEnable handler is removed after the entity is
            // destroyed.
            m_entity.destroy();
            m_entity = null;
            m_item.OnEnable -= Enable;
        }
    }
}
