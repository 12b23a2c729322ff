/*
 * Builds and inspects the 9 by 9 grid of upgrade cells a player works through. Create fills 81
 * cells from a fixed quota per upgrade type and shuffles them, while Load and Deserialize rebuild
 * a grid from saved cells in their stored order. Every route ends in the constructor, so the base
 * grid's neighbour setup always runs. IsUseless, IsClean and IsDiscovered judge a board by its
 * cell states, and ActivateCenter enables the plus-shaped group of five middle cells that a fresh
 * board starts from.
 */
using Idle3.Sources.Types;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Idle3.Sources.Entities 
{
    class Board : Grid<Upgrade>
    {
        protected Board(List<Upgrade> contents) 
        { 
            this.m_contents = contents;
            // Runs only after m_contents is set, because it is the base grid's step over those
            // contents.
            this.FillNeighbors();
        }

        public static Board Load(List<Upgrade> contents)
        {
            return new Board(contents);
        }

        public static Board Create()
        {
            // The quotas add up to 81, exactly one per cell of the 9 by 9 grid that IsClean walks.
            var items = new (Upgrades type, int quan)[]
            {
                (Upgrades.Points, 16),
                (Upgrades.PointsPlus, 5),
                (Upgrades.Cap, 5),
                (Upgrades.Random, 13),
                (Upgrades.RandomPlus, 1),
                (Upgrades.Beacon, 3),
                (Upgrades.KeyboardPower, 5),
                (Upgrades.KeyboardCombo, 4),
                (Upgrades.KeyboardSave, 3),
                (Upgrades.MousePower, 5),
                (Upgrades.MouseCombo, 4),
                (Upgrades.MouseSave, 3),
                (Upgrades.IdlePower, 4),
                (Upgrades.IdleCombo, 4),
                (Upgrades.IdleSave, 4),
                (Upgrades.Star, 1),
                (Upgrades.GreyStar, 1)
            };

            List<Upgrade> list = new List<Upgrade>(81);
            foreach ((Upgrades type, int qty) in items)
                for (int q = 0; q < qty; q++)
                    list.Add(Upgrade.Create(type));

            //shuffle items
            Random randomGen = new Random();
            // Each item gets one random sort key, so ordering by those keys gives a random
            // arrangement.
            list = list.OrderBy(item => randomGen.Next()).ToList();

            return new Board(list);
        }

        /// <summary>
        /// True only when every cell is still Disabled or is a Random cell; an empty board also
        /// counts as useless.
        /// </summary>
        public bool IsUseless()
        {
            foreach (Upgrade item in this.m_contents)
            {
                if (item.State != Item.ItemState.Disabled && item.Type != Upgrades.Random)
                    return false;
            }

            return true;
        }
        
        //nothing activated outside the center?
        public bool IsClean()
        {
            for (int row = 0; row < 9; row++)
            {
                for (int col = 0; col < 9; col++)
                {
                    // The skipped cells are the same five that ActivateCenter enables: (3,4),
                    // (4,3), (4,4), (4,5) and (5,4).
                    if (!((row == 3 && col == 4) ||
                    (row == 4 && (col >= 3 && col <= 5)) ||
                    (row == 5 && col == 4)))
                    {
                        if (this.At(row, col).State == Item.ItemState.Active)
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True once no cell is left Disabled.
        /// </summary>
        public bool IsDiscovered()
        {
            foreach (Upgrade item in this.m_contents)
            {
                if (item.State == Item.ItemState.Disabled)
                    return false;
            }

            return true;
        }

        public void ActivateCenter()
        {            
            this.At(3, 4).Enable();
            this.At(4, 3).Enable();
            this.At(4, 4).Enable();
            this.At(4, 5).Enable();
            this.At(5, 4).Enable();
        }

        public static Board Deserialize(IEnumerable<JToken> contents)
        {
            List<Upgrade> tuples = new List<Upgrade>();
            foreach (JToken token in contents)
                tuples.Add(Upgrade.Deserialize(token));

            return Board.Load(tuples);
        }
    }
}
