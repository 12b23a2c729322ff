/*
 * Base for grid cells: each holds a state, a neighbour list and an OnEnable callback that fires on
 * the first move out of Disabled.
 */
using Idle3.Sources.Engine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Idle3.Sources.Entities
{
    public abstract class Item : IDisposable, ISerializeable<JObject> 
    {
        public enum ItemState
        { 
            Disabled,
            Enabled,
            Active
        }

        public Action OnEnable;
        protected List<Item> m_neighbors = new List<Item>(8);
        public ItemState State { get; protected set; }
        
        /// <summary>
        /// Keeps the given list itself rather than a copy.
        /// </summary>
        public void SetNeighbors(List<Item> neighbors)
        {
            this.m_neighbors = neighbors;
        }

        public abstract bool Activate();

        /// <summary>
        /// Only a Disabled item moves to Enabled and fires OnEnable; later calls do nothing.
        /// </summary>
        public virtual void Enable()
        {
            if (this.State != ItemState.Disabled)
                return;

            this.State = ItemState.Enabled;
            OnEnable?.Invoke();
        }

        public void Dispose()
        {
            this.OnEnable = null;
        }

        public abstract string GetHelp();
        public abstract JObject Serialize();
    }
}
