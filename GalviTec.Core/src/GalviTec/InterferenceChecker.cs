using System;
using System.ComponentModel;
using viz;

namespace GalviTec {
    public partial class InterferenceChecker {
        private unsafe viz.InterferenceManager* m_interferenceManager;
        private BackgroundWorker m_interferenceCheckAsyncWorker;

        internal unsafe InterferenceChecker(viz.InterferenceManager* interferenceManager) {
            m_interferenceManager = interferenceManager;
        }

        #region Event logic handler
        /// <summary>
        /// Occurs when the check progress changes.
        /// </summary>
        public event EventHandler<InterferenceCheckEventArgs> InterferenceCheckProgressChanged;

        /// <summary>
        /// Occurs when the check completes.
        /// </summary>
        public event EventHandler<InterferenceCheckEventArgs> InterferenceCheckCompleted;

        /// <summary>
        /// Occurs when the check is cancelled.
        /// </summary>
        public event EventHandler<InterferenceCheckEventArgs> InterferenceCheckCancelled;
        #endregion

        /// <summary>
        /// Executes the interference check in a separate worker thread.
        /// </summary>
        public void CheckInterferenceAsync(InterferenceCheckTask task) {
            // Only one check runs at a time. A call made while a worker exists is ignored without
            // an error.
            if (m_interferenceCheckAsyncWorker == null) {
                m_interferenceCheckAsyncWorker = new BackgroundWorker();
                m_interferenceCheckAsyncWorker.WorkerReportsProgress = true;
                m_interferenceCheckAsyncWorker.WorkerSupportsCancellation = true;
                m_interferenceCheckAsyncWorker.DoWork += InterferenceCheckAsyncDoWork;
                m_interferenceCheckAsyncWorker.ProgressChanged += InterferenceCheckAsyncProgressChanged;
                m_interferenceCheckAsyncWorker.RunWorkerCompleted += InterferenceCheckAsyncRunWorkerCompleted;
                // The task is passed to DoWork as its argument.
                m_interferenceCheckAsyncWorker.RunWorkerAsync(task);
            }
        }
        /// <summary>
        /// BackgroundWorker raises ProgressChanged through the synchronization context of the
        /// thread that started it. In Windows Forms, that is the UI thread.
        /// </summary>
        private void InterferenceCheckAsyncProgressChanged(object sender, ProgressChangedEventArgs e) {
            InterferenceCheckEventArgs eventArgs = new InterferenceCheckEventArgs();
            eventArgs.Progress = e.ProgressPercentage;

            InterferenceCheckProgressChanged?.Invoke(this, eventArgs);
        }
        private void InterferenceCheckAsyncRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // The worker is cleared before the events are raised, so a handler can start a new
            // check.
            m_interferenceCheckAsyncWorker = null;
            // BackgroundWorker throws if e.Result is read after cancellation or an error in DoWork,
            // so the cancelled event reports progress 0 and no result in both cases.
            if (e.Cancelled || e.Error != null) {
                InterferenceCheckEventArgs eventArgs = new InterferenceCheckEventArgs();
                eventArgs.Progress = 0;

                InterferenceCheckCancelled?.Invoke(this, eventArgs);
            }
            else {
                // Completion expects DoWork to have stored an InterferenceCheckEventArgs in
                // e.Result.
                InterferenceCheckEventArgs eventArgs = (InterferenceCheckEventArgs)e.Result;

                InterferenceCheckCompleted?.Invoke(this, eventArgs);
            }
        }

        /// <summary>
        /// Cancel the interference check that is occurring asynchronously.
        /// </summary>
        public void CancelInterferenceCheckAsync() {
            // This only requests cancellation. InterferenceCheckCancelled arrives later, when the
            // worker finishes. It does nothing when no check is running.
            if (m_interferenceCheckAsyncWorker != null) {
                m_interferenceCheckAsyncWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Hide all interference items.
        /// </summary>
        public unsafe void HideAllInterferenceItems() {
            // Passes false to the native enable/disable command for all interference items.
            m_interferenceManager->InterfereCheckAllEnableDisableCommand(false);
        }
    }
}
