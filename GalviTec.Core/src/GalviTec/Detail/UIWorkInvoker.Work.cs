using System;

namespace GalviTec.Detail
{
    internal partial class UIWorkInvoker
    {
        /// <summary>
        /// Runs the engine's UI work item once, on the thread that calls this (the UI thread when
        /// posted through a synchronization context), and frees it.
        /// </summary>
        private void InvokeAction()
        {
            IntPtr work = m_work;
            m_work = IntPtr.Zero;
            if (work != IntPtr.Zero)
                viz.UIWork.Run(work);
        }
    }
}
