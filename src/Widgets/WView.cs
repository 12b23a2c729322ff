/*
 * Abstract base that leaves each subclass to implement its own Dispose.
 */
using System;

namespace Idle3.Sources.Widgets {
    abstract class WView : IDisposable
    {
        public abstract void Dispose();
    }
}
