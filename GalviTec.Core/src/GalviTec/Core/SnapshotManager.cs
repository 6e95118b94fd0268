/*
 * Keeps the in-memory snapshot list that the commands change; Snapshot does not override equality,
 * so Remove and Contains match by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VIZ;
using GalviTec.CoreEngine.ECS;

namespace GalviTec.Core
{
	public interface ISnapshotManager : VZEvents<SnapshotEventType, SnapshotEventArgs> { }

	public partial class SnapshotManager : ISnapshotManager
	{
		private List<Snapshot> _snapshots = new List<Snapshot>();

		public void DeleteSnapshot(Snapshot snapshot)
		{
			if (snapshot == null)
				return;

			_snapshots.Remove(snapshot);
		}

		public Snapshot CreateSnapshot(vzBaseController cv)
		{
			var option = vzScreenShotOptions.CreateDefault();
			option.width = cv.width;
			option.height = cv.height;

			// Name joins a local timestamp with the first 8 GUID characters, e.g.
			// Snapshot_<timestamp>_1a2b3c4d, so snapshots taken in the same second still differ.
			var snapshot = new Snapshot
			{
				Name = $"Snapshot_{DateTime.Now.ToString("yyyyMMdd_HH.mm.ss")}_{Guid.NewGuid().ToString().Substring(0, 8)}",
				Tag = string.Empty,
				Option = option,
				Bitmap = cv.CreateScreenShot(option)
			 };

			_snapshots.Add(snapshot);

			return snapshot;
		}

		public void RestoreSnapshot(Snapshot snapshot)
		{
			if (snapshot == null)
				return;

			if (!_snapshots.Contains(snapshot))
				_snapshots.Add(snapshot);
		}

		public Snapshot CloneSnapshot(Snapshot source)
		{
			// 복제본도 동일한 properties를 갖도록 새로 생성
			var cloned = new Snapshot
			{
				Name = source.Name + "_clone",
				Tag = source.Tag,
				Option = source.Option,
				Bitmap = source.Bitmap,
			};

			// The clone shares the source's Bitmap array, and its name only gains "_clone", so
			// cloning a clone of A gives A_clone_clone.
			_snapshots.Add(cloned);

			return cloned;
		}
	}
}
