using Microsoft.Xna.Framework;

namespace Idle3.Sources.Widgets {
    
    /// <summary>
    /// An element is any input (button, textfield) 
    /// that can generate events upon interaction
    /// </summary>
    public abstract class ActiveElement {

        /// <summary>
        /// Unique ID allowing us to register/unregister stuff in the Layout engine
        /// </summary>
        public uint ElementId { get; private set; }
        /// <summary>
        /// Shared by every element, so ids are unique across types. The increment is not guarded
        /// against concurrent calls.
        /// </summary>
        private static uint nextId = 1; // Staring at 1, since 0 is the default uint value

        /// <summary>
        /// Rectangle, in local space, on which we listen for mouse events
        /// </summary>
        public Rectangle Bounds { get; protected set; }

        /// <summary>
        /// Disable the element without unregistering (avoids repetitive unregister/register calls when widget is created/destroyed frequently)
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Can mouse events register on this element ?
        /// </summary>
        public bool Clickable { get; protected set; }

        /// <summary>
        /// Persistend click events can repeat themselves multiple times between mouse down and mouse up
        /// </summary>
        public bool PersistentClick { get; protected set; }

        /// <summary>
        /// Enable may run repeatedly. The id is assigned once, on the first call, so later enables
        /// reuse it, and Layout.Register is called again on every call.
        /// </summary>
        public virtual void Enable() {

            if (ElementId == 0) {
                ElementId = nextId++;
            }

            Enabled = true;
            Engine.Layout.Register(this);
        }

        /// <summary>
        /// Disable unregisters but keeps ElementId, so a later Enable registers under the same id.
        /// </summary>
        public virtual void Disable() {
            Enabled = false;
            Engine.Layout.Unregister(this);
        }

        public virtual void OnMouseEnter() { }
        public virtual void OnMouseExit() { }
        public virtual void OnMouseClick() { }
        public virtual void OnMousePress() { }
        public virtual void OnMouseRelease() { }
    }
}
