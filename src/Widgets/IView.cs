using System;

namespace Idle3.Sources.Widgets
{
    /// <summary>
    /// Views hold disposable resources, so they must be disposed when closed.
    /// </summary>
    internal interface IView : IDisposable
    {
        /// <summary>
        /// Forces the repaint.
        /// </summary>
        void SetDirty();
    }
}
