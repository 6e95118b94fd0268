using System;

namespace GalviTec.NET.Controls.Timeline
{
    /// <summary>
    /// Holds the rendering of every view of a core for the length of a using block: views are
    /// locked on creation, then unlocked and rendered once on Dispose, so a batch of selection or
    /// action changes shows as one frame.
    /// </summary>
    internal sealed class RenderViewsLocker : IDisposable
    {
        private GalviTec.Core _core;

        internal RenderViewsLocker(GalviTec.Core core)
        {
            _core = core;
            _core?.ViewManager.LockRenderViews();
        }

        public void Dispose()
        {
            // A second Dispose does nothing, so the views are never unlocked twice.
            GalviTec.Core core = _core;
            _core = null;
            if (core == null) return;
            core.ViewManager.UnlockRenderViews();
            core.ViewManager.RenderViews();
        }
    }
}
