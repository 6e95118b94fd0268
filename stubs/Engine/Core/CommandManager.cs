// Stand-in for the native 3D engine: the undo/redo command manager (viz.CommandManager).
// A command is a pair of actions (undo, redo) kept in a managed table keyed by the block's address;
// the cursors count the commands that can be undone and redone.
using System;
using System.Collections.Generic;

namespace viz
{
    public unsafe partial struct CommandBuffer
    {
        /// <summary>Number of commands in the buffer.</summary>
        public int cursor;
    }

    /// <summary>One undoable command.</summary>
    public sealed class EngineCommand
    {
        public string Name;
        public Action Undo;
        public Action Redo;
    }

    public sealed class CommandManagerData
    {
        public readonly List<EngineCommand> Undo = new List<EngineCommand>();
        public readonly List<EngineCommand> Redo = new List<EngineCommand>();
    }

    public unsafe partial struct CommandManager
    {
        public Core* m_core;
        public CommandBuffer undoCommands;
        public CommandBuffer redoCommands;
        public bool isLocked;

        private CommandManager* Self
        {
            get { fixed (CommandManager* p = &this) return p; }
        }

        public CommandManagerData Data => EngineState<CommandManagerData>.Of(Self);

        public static CommandManager* Create(Core* core)
        {
            var m = EngineHeap.New<CommandManager>();
            m->m_core = core;
            return m;
        }

        public static void Destroy(CommandManager* m)
        {
            if (m == null) return;
            EngineState<CommandManagerData>.Remove(m);
            EngineHeap.Free(m);
        }

        /// <summary>Records a command that has just been executed; drops the redo history. Nothing is recorded while locked.</summary>
        public void Push(string name, Action undo, Action redo)
        {
            if (isLocked) return;
            var data = Data;
            data.Undo.Add(new EngineCommand { Name = name, Undo = undo, Redo = redo });
            data.Redo.Clear();
            Sync(data);
        }

        public void ClearHistory()
        {
            var data = Data;
            data.Undo.Clear();
            data.Redo.Clear();
            Sync(data);
        }

        public void Undo()
        {
            var data = Data;
            if (data.Undo.Count == 0) return;
            var c = data.Undo[data.Undo.Count - 1];
            data.Undo.RemoveAt(data.Undo.Count - 1);
            c.Undo?.Invoke();
            data.Redo.Add(c);
            Sync(data);
        }

        public void Redo()
        {
            var data = Data;
            if (data.Redo.Count == 0) return;
            var c = data.Redo[data.Redo.Count - 1];
            data.Redo.RemoveAt(data.Redo.Count - 1);
            c.Redo?.Invoke();
            data.Undo.Add(c);
            Sync(data);
        }

        private void Sync(CommandManagerData data)
        {
            undoCommands.cursor = data.Undo.Count;
            redoCommands.cursor = data.Redo.Count;
        }
    }
}

namespace GalviTec
{
    public static unsafe partial class NativeMethods
    {
        public static void VIZ_CommandManager_ClearHistory(viz.CommandManager* m) { m->ClearHistory(); }
        public static void VIZ_CommandManager_Undo(viz.CommandManager* m) { m->Undo(); }
        public static void VIZ_CommandManager_Redo(viz.CommandManager* m) { m->Redo(); }
    }
}
