/*
 * GridView names the cell size and padding that WCell's layout math uses as literals. WGrid builds
 * 81 cells row by row under one root entity, so list index y * 9 + x matches At and the item
 * grid's layout, fills them through SetItems or SetItemAt, and tears them down in Dispose.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Nez;
using Idle3.Sources.Entities;

namespace Idle3.Sources.Widgets.Grid
{
    class GridView
    {
        public const int CellSize = 34;
        public const int Padding = 2;
    }

    class WGrid<CellT, ItemT> : IView
        where CellT : WCell<ItemT>, new()
        where ItemT : Entities.Item
    {
        public const int Size = 322;
        protected readonly List<CellT> m_cells;
        readonly Entity m_entity;

        public WGrid(string name, Vector2 pos)
        {

            m_cells = new List<CellT>(9 * 9);
            m_entity = MainWindow.Scene.createEntity("grid-" + name, pos);
            for (uint y = 0; y < 9; ++y)
                for (uint x = 0; x < 9; ++x)
                {
                    var cell = new CellT();
                    cell.Init(name, new Vector2(x, y), m_entity.transform);
                    m_cells.Add(cell);
                }
        }

        protected void SetItems(IList<ItemT> items)
        {
            // Cell i gets item i, so items must hold at least 81 entries in the same row-major
            // order.
            for (int i = 0; i < 81; ++i)
                m_cells[i].SetItem(items[i]);
        }

        public void SetDirty()
        {
            foreach (CellT cell in m_cells)
                cell.SetDirty();
        }

        public void SetItemAt(int x, int y, ItemT item)
        {
            At(x, y).SetItem(item);
        }

        protected CellT At(int x, int y)
        {
            return m_cells[y * 9 + x];
        }

        public void Disable()
        {
            foreach (var cell in m_cells)
                cell.Disable();
        }

        public virtual void Dispose()
        {
            // Cells are disabled first, which destroys their item views, before each cell and then
            // the root entity is disposed.
            Disable();
            foreach (var cell in m_cells)
                cell.Dispose();

            m_entity.destroy();
        }
    }
}
