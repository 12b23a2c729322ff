using System.Collections.Generic;
using System.Linq;
using Idle3.Sources.Widgets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Idle3.Sources.Engine
{
    /// <summary>
    /// Turns the mouse into events of the registered elements: the element under the pointer gets
    /// enter and exit, a clickable one press, release and click. Of overlapping elements the one
    /// made last is on top.
    /// </summary>
    static class Layout
    {
        /// <summary>
        /// The scene point at the window's top left corner: the window holds everything the main
        /// window places, and the left tabs start at x = -37.
        /// </summary>
        public static readonly Point Origin = new Point(-37, 0);

        private static readonly SortedDictionary<uint, ActiveElement> s_elements = new SortedDictionary<uint, ActiveElement>();
        private static ActiveElement s_hovered;
        private static ActiveElement s_pressed;
        private static bool s_wasPressed;

        public static void Register(ActiveElement element) => s_elements[element.ElementId] = element;

        public static void Unregister(ActiveElement element) => s_elements.Remove(element.ElementId);

        /// <summary>
        /// Handlers may register and unregister elements while this runs.
        /// </summary>
        public static void Update(MouseState mouse)
        {
            var point = mouse.Position + Origin;
            var under = s_elements.Values.LastOrDefault(element => element.Bounds.Contains(point));

            if (under != s_hovered)
            {
                s_hovered?.OnMouseExit();
                s_hovered = under;
                under?.OnMouseEnter();
            }

            var pressed = mouse.LeftButton == ButtonState.Pressed;
            if (pressed && !s_wasPressed && under != null && under.Clickable)
            {
                s_pressed = under;
                under.OnMousePress();
            }

            // A persistent click repeats every frame the button is held over the element.
            if (pressed && s_pressed != null && s_pressed == under && s_pressed.PersistentClick)
                s_pressed.OnMouseClick();

            if (!pressed && s_pressed != null)
            {
                var released = s_pressed;
                s_pressed = null;
                released.OnMouseRelease();
                if (released == under && released.Clickable && !released.PersistentClick)
                    released.OnMouseClick();
            }

            s_wasPressed = pressed;
        }
    }
}
