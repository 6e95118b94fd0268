using System;

namespace GalviTec
{
    /// <summary>
    /// Class that manages commands
    /// </summary>
    public class CommandManager
    {
        /// <summary>
        /// True if it is possible to undo last command in the undo buffer
        /// </summary>
        public unsafe bool CanUndo
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // A cursor of 0 means there is nothing to undo. Any other value allows Undo.
                bool result = (m_commandManager->undoCommands.cursor != 0) ? true : false;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// True if it is possible to redo last command in the redo buffer
        /// </summary>
        public unsafe bool CanRedo
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Same test on the redo buffer. A cursor of 0 means there is nothing to redo.
                bool result = (m_commandManager->redoCommands.cursor != 0) ? true : false;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Delete all commands in command history managed by this object
        /// </summary>
        public unsafe void ClearCommandHistory()
        {
            NativeMethods.VIZ_CommandManager_ClearHistory(m_commandManager);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Undo last command in the undo buffer
        /// </summary>
        public unsafe void Undo()
        {
            NativeMethods.VIZ_CommandManager_Undo(m_commandManager);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Redo last command in the redo buffer
        /// </summary>
        public unsafe void Redo()
        {
            NativeMethods.VIZ_CommandManager_Redo(m_commandManager);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Lock the manager
        /// </summary>
        /// <remarks>
        /// Locked CommandManager does not accept new entry and flush the command history.
        /// </remarks>
        public unsafe void Lock()
        {
            viz.CommandManager* commandManager = m_commandManager;
            // The lock flag is set before the history is cleared, so the manager is already locked
            // when the clear runs.
            commandManager->isLocked = true;
            NativeMethods.VIZ_CommandManager_ClearHistory(commandManager);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Unlock the manager
        /// </summary>
        public unsafe void Unlock()
        {
            // Only clears the flag. History dropped by Lock stays gone.
            m_commandManager->isLocked = false;
            GC.KeepAlive(this);
        }

        internal unsafe CommandManager(viz.CommandManager* commandManager)
        {
            // Stores the pointer without taking ownership.
            m_commandManager = commandManager;
        }

        private unsafe viz.CommandManager* m_commandManager;
    }
}
