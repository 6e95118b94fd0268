/*
 * Exposes the native undo history limit, stored as a signed int, through a pointer given at
 * construction.
 */
using System;

namespace GalviTec.Settings
{
    /// <summary>
    /// Command settings
    /// </summary>
    public class CommandSettings
    {
        /// <summary>
        /// Undo history limit for each Core
        /// </summary>
        public unsafe uint UndoHistoryLimit
        {
            get
            {
                // The int is cast to uint in both directions. Outside a checked context,
                // 3000000000 is stored as -1294967296 and reads back as 3000000000.
                int result = m_commandSettings->undoHistoryCount;
                GC.KeepAlive(this);
                return (uint)result;
            }

            set
            {
                m_commandSettings->undoHistoryCount = (int)value;
                GC.KeepAlive(this);
            }
        }

        internal unsafe CommandSettings(viz.CommandSettings* commandSettings)
        {
            m_commandSettings = commandSettings;
        }

        private unsafe viz.CommandSettings* m_commandSettings;
    }
}
