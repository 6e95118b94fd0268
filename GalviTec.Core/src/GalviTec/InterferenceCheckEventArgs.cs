using System;

namespace GalviTec {
    /// <summary>
    /// Only internal code can set Progress and Result. Progress and cancelled events leave Result
    /// null.
    /// </summary>
    public class InterferenceCheckEventArgs : EventArgs {
        private int m_progress;
        private InterferenceResult m_result;

        /// <summary>
        /// Internal, so only this library creates instances.
        /// </summary>
        internal InterferenceCheckEventArgs() {
        }

        /// <summary>
        /// The progress of the interference check.
        /// </summary>
        public int Progress { get => m_progress; internal set => m_progress = value; }

        /// <summary>
        /// The result of the interference check.
        /// </summary>
        public InterferenceResult Result { get => m_result; internal set => m_result = value; }
    }
}
