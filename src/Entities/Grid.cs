/*
 * Holds 81 items as a 9 by 9 board stored row by row, so cell (x, y) sits at index y * 9 + x, and
 * m_contents must hold all 81 before FillNeighbors runs. FillNeighbors hands every item a list of
 * eight neighbors, Dispose disposes every item, and Serialize writes each item into a JSON array
 * in storage order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Entities
{
    class Grid<T> : IDisposable, ISerializeable<JArray>
        where T : Item
    {
        protected List<T> m_contents;

        public IList<T> GetContents()
        {
            return m_contents.AsReadOnly();
        }

        protected T At(int x, int y)
        {
            return m_contents[y * 9 + x];
        }

        protected int Index(int x, int y)
        {
            return y * 9 + x;
        }

        protected void FillNeighbors()
        {
            // Each neighbor list has a fixed slot order: up, left, right, down, then up-left,
            // up-right, down-left, down-right, with null in any slot past the board's edge; the
            // corner (0, 0) gets only right, down and down-right.
            const int Top = 9 - 1;
            for (int y = 0; y <= Top; ++y)
            {
                for (int x = 0; x <= Top; ++x)
                {
                    Item current = At(x, y);
                    var neighbors = new List<Item>();
                    neighbors.Add((y != 0) ? At(x, y - 1) : null);
                    neighbors.Add((x != 0) ? At(x - 1, y) : null);
                    neighbors.Add((x != Top) ? At(x + 1, y) : null);
                    neighbors.Add((y != Top) ? At(x, y + 1) : null);
                    neighbors.Add((x != 0 && y != 0) ? At(x - 1, y - 1) : null);
                    neighbors.Add((x != Top && y != 0) ? At(x + 1, y - 1) : null);
                    neighbors.Add((x != 0 && y != Top) ? At(x - 1, y + 1) : null);
                    neighbors.Add((x != Top && y != Top) ? At(x + 1, y + 1) : null);
                    current.SetNeighbors(neighbors);
                }
            }
        }

        void IDisposable.Dispose()
        {
            foreach (T item in m_contents)
                item.Dispose();
        }

        public JArray Serialize()
        {
            JArray cells = new JArray();
            foreach (T item in m_contents)
                cells.Add(item.Serialize());
            return cells;
        }
    }
}
