/*
 * Undoable snapshot commands over the SnapshotManager singleton: Execute creates, clones or
 * deletes a snapshot and Undo reverses it on the same instance.
 */
using System;
using VIZ;
using GalviTec.CoreEngine.ECS;
using static GalviTec.Core.Assert;

namespace GalviTec.Core
{
	// Snapshot Commands
	public class CloneSnapshotCommand : ICommandBase
	{
		private Snapshot _source;      // 원본 스냅샷
		/// <summary>
		/// Set only by Execute and cleared by Undo, so calling Undo before Execute, or twice, does
		/// nothing.
		/// </summary>
		private Snapshot _clone;        // 복제된 스냅샷
		
		public CloneSnapshotCommand(Snapshot source)
		{
			_source = source ?? throw new ArgumentNullException(nameof(source));
			_clone = null;
		}

		public void Execute()
		{
			if (_source == null)
				return; // 이미 삭제된 경우 실행하지 않음

			_clone = SnapshotManager.Instance.CloneSnapshot(_source);
		}

		public void Undo()
		{
			if (_clone != null)
			{
				SnapshotManager.Instance.DeleteSnapshot(_clone);
				_clone = null; // 복제본 제거
			}
		}
	}

	public class CreateSnapshotCommand : ICommandBase
	{		
		private Snapshot _createdSnapshot = null;  // 생성된 스냅샷

		public CreateSnapshotCommand()
		{
		}

		public void Execute()
		{
			var renderer = Engine.Instance.Get3DRenderer();
			// Each Execute after an Undo captures a new snapshot with a new name rather than
			// reviving the old one.
			_createdSnapshot = SnapshotManager.Instance.CreateSnapshot(renderer.cvBase);
		}

		public void Undo()
		{
			if (_createdSnapshot != null)
			{
				SnapshotManager.Instance.DeleteSnapshot(_createdSnapshot);
				_createdSnapshot = null;
			}
		}
	}

	public class DeleteSnapshotCommand : ICommandBase
	{		
		private Snapshot _deletedSnapshot;    // 삭제된 스냅샷 (복원용)

		public DeleteSnapshotCommand(Snapshot snapshot)
		{
			_deletedSnapshot = snapshot ?? throw new ArgumentNullException(nameof(snapshot));
		}

		public void Execute()
		{
			if (_deletedSnapshot == null)
				return; // 이미 삭제된 경우 실행하지 않음

			SnapshotManager.Instance.DeleteSnapshot(_deletedSnapshot);
		}

		public void Undo()
		{
			if (_deletedSnapshot != null)
			{
				// RestoreSnapshot re-adds this same instance only if it is absent, so repeated
				// Undo leaves a single entry.
				SnapshotManager.Instance.RestoreSnapshot(_deletedSnapshot);
			}
		}
	}
}
