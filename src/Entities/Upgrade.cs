/*
 * Represents one board cell holding an upgrade type; Create maps each type to a cell subclass, and
 * Deserialize rebuilds a cell from its saved type and state. Activating an Enabled cell marks it
 * Active, opens its disabled neighbours and spends a player point, so play spreads outward from
 * the enabled center.
 */
using Idle3.Sources.Entities.Items;
using Idle3.Sources.Engine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Idle3.Sources.Entities
{
    class Upgrade : Item, ISerializeable<JObject>
    {
        public Upgrades Type { get; protected set; }

        public override bool Activate()
        {
            // Points is unsigned, so this is the zero check; with no points, or a cell that is not
            // Enabled, nothing changes.
            if (Game.Player.Points <= 0)
                return false;

            if (State != ItemState.Enabled)
                return false;

            State = ItemState.Active;
            EnableNeighbors();
            Game.Player.Collect(this.Type);
            return true;
        }

        /// <summary>
        /// Only the first four neighbour entries are opened, so the list must hold at least four;
        /// EnableNeighbor skips null entries.
        /// </summary>
        protected virtual void EnableNeighbors()
        {
            int i = 0;
            while (i < 4)
            {
                EnableNeighbor(m_neighbors[i]);
                i++;
            }
        }

        protected void EnableNeighbor(Item neighbor)
        {
            if (neighbor == null)
                return;

            if (neighbor.State != Item.ItemState.Disabled)
                return;

            neighbor.Enable();
        }

        /// <summary>
        /// Star and GreyStar share the Normal class with the source upgrades, and the two Points
        /// variants differ only in the value given, 0.15 or 0.35. Any type not listed returns null.
        /// </summary>
        public static Upgrade Create(Upgrades type)
        {
            Upgrade upgrade = null;

            switch (type)
            {
                case Upgrades.KeyboardPower:
                case Upgrades.KeyboardCombo:
                case Upgrades.KeyboardSave:

                case Upgrades.MousePower:
                case Upgrades.MouseCombo:
                case Upgrades.MouseSave:

                case Upgrades.IdlePower:
                case Upgrades.IdleCombo:
                case Upgrades.IdleSave:

                case Upgrades.Star:
                case Upgrades.GreyStar:
                    return new Normal { Type = type }; 
                    
                case Upgrades.Points:
                    return new Points(0.15f) { Type = type };

                case Upgrades.PointsPlus:
                    return new Points(0.35f) { Type = type };

                case Upgrades.Cap:
                    return new Cap() { Type = type };

                case Upgrades.Random:
                case Upgrades.RandomPlus:
                    return new Roll() { Type = type };

                case Upgrades.Beacon:
                    return new Beacon() { Type = type };

            }

            return upgrade;
        }
        
        public override string GetHelp()
        {
            return ResourceManager.GetDescription(this.Type) +
                String.Format(" [{0}]", Game.Player.GetCollected(this.Type));
        }

        public override JObject Serialize()
        {
            JObject contents = new JObject();
            // Each value is stored as its JSON text inside a string, which Deserialize parses back
            // with JsonConvert.
            contents.Add("type", JsonConvert.SerializeObject(this.Type));
            contents.Add("state", JsonConvert.SerializeObject(this.State));
            return contents;
        }

        public static Upgrade Deserialize(JToken contents)
        {
            Upgrades upgradeType = JsonConvert.DeserializeObject<Upgrades>(contents["type"].ToString());
            Item.ItemState itemState = JsonConvert.DeserializeObject<Item.ItemState>(contents["state"].ToString());
            
            Upgrade result = Create(upgradeType);
            // State is assigned directly, so Enable and OnEnable do not run for cells loaded as
            // Enabled.
            result.State = itemState;
            return result;
        }

    }
}
