using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
	/// <summary>
	/// Provides methods for creating and manipulating with decals.
	/// </summary>
	public partial class DecalManager
	{
		private unsafe viz.DecalManager* m_decalManager;

		private List<Decal> m_decals;

		// Prevent GC of delegates while callbacks provided to a C++ API.
		private FileEventDelegate m_fileEventDelegate;
		private DecalEventDelegate m_decalEventDelegate;

		/// <summary>
		/// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
		/// </summary>
		internal unsafe DecalManager(Core core, viz.DecalManager* native)
		{
			m_decalManager = native;
			m_decals = new List<Decal>();
			m_fileEventDelegate = OnFileEvent;
			core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
			m_decalEventDelegate = OnDecalEvent;
			native->SetOnDecalEventCallback(m_decalEventDelegate);
		}

		/// <summary>
		/// Only file event kind 4 (closed) is handled: every wrapper is dropped before Closed fires
		/// with a count of zero.
		/// </summary>
		private unsafe void OnFileEvent(viz.FileEventArgs* args)
		{
			if (*(int*)args == 4)
			{
				Nullify();
				Closed?.Invoke(this, new DecalEventArgs(0U));
			}
		}

		/// <summary>
		/// Linear search by native pointer. Returns null when no wrapper exists, so event args can
		/// hold null entries.
		/// </summary>
		internal unsafe Decal GetDecal(viz.Decal* decal)
		{
			foreach (Decal _decal in m_decals)
			{
				if (_decal.GetNative() == decal)
					return _decal;
			}
			return null;
		}

		internal void Nullify()
		{
			// Nullifies every wrapper before clearing, so references kept by callers are detached
			// too.
			foreach (Decal _decal in m_decals)
			{
				_decal.Nullify();
			}
			m_decals.Clear();
		}

		/// <summary>
		/// Occurs when one or more decals have been loaded from file.
		/// </summary>
		public event EventHandler<DecalEventArgs> Loaded;

		/// <summary>
		/// Occurs when decals have been closed.
		/// </summary>
		public event EventHandler<DecalEventArgs> Closed;

		/// <summary>
		/// Occurs when a decal has been created.
		/// </summary>
		public event EventHandler<DecalEventArgs> Created;

		/// <summary>
		/// Occurs when a decal has been deleted.
		/// </summary>
		public event EventHandler<DecalEventArgs> Deleted;

		/// <summary>
		/// Occurs when a decal has been shown.
		/// </summary>
		public event EventHandler<DecalEventArgs> Shown;

		/// <summary>
		/// Occurs when a decal has been hidden.
		/// </summary>
		public event EventHandler<DecalEventArgs> Hidden;

		/// <summary>
		/// Occurs when a decal has been selected.
		/// </summary>
		public event EventHandler<DecalEventArgs> Selected;

		/// <summary>
		/// Occurs when a decal has been deselected.
		/// </summary>
		public event EventHandler<DecalEventArgs> Deselected;

		/// <summary>
		/// Occurs when a decal has been moved.
		/// </summary>
		public event EventHandler<DecalEventArgs> Moved;

		/// <summary>
		/// Occurs when a decal has been rotated.
		/// </summary>
		public event EventHandler<DecalEventArgs> Rotated;

		/// <summary>
		/// Occurs when a decal has been imported.
		/// </summary>
		public event EventHandler<DecalEventArgs> Imported;

		/// <summary>
		/// List of decals.
		/// </summary>
		public IReadOnlyList<Decal> Decals
		{
			get
			{
				return m_decals.AsReadOnly();
			}
		}

		private unsafe void OnDecalEvent(viz.DecalEventArgs* args)
		{
			viz.Decal** nativeDecals = args->Decals.Data();
			int decalCount = (int)args->Decals.Size();
			DecalEventArgs marsEventArgs = new DecalEventArgs((uint)decalCount);
			// Wrappers must exist before the lookup below, or new decals would appear as null in
			// the event args.
			if (args->Type == viz.DecalEventType.Created || args->Type == viz.DecalEventType.Imported)
			{
				for (int i = 0; i < decalCount; i++)
				{
					m_decals.Add(new Decal(nativeDecals[i]));
				}
			}
			for (int i = 0; i < decalCount; i++)
			{
				marsEventArgs.AddDecal(GetDecal(nativeDecals[i]));
			}
			// Removed from the list before handlers run, so handlers see Decals without the
			// deleted ones.
			if (args->Type == viz.DecalEventType.Deleted)
			{
				foreach (Decal decal in marsEventArgs.Decals)
				{
					m_decals.Remove(decal);
				}
			}

			switch (args->Type)
			{
			case viz.DecalEventType.Created:
				Created?.Invoke(this, marsEventArgs);
				break;
			case viz.DecalEventType.Deleted:
				Deleted?.Invoke(this, marsEventArgs);
				break;
			case viz.DecalEventType.Show:
				Shown?.Invoke(this, marsEventArgs);
				break;
			case viz.DecalEventType.Hide:
				Hidden?.Invoke(this, marsEventArgs);
				break;
			case viz.DecalEventType.Select:
				Selected?.Invoke(this, marsEventArgs);
				break;
			case viz.DecalEventType.Deselect:
				Deselected?.Invoke(this, marsEventArgs);
				break;
			case viz.DecalEventType.Move:
				Moved?.Invoke(this, marsEventArgs);
				break;
			case viz.DecalEventType.Rotate:
				Rotated?.Invoke(this, marsEventArgs);
				break;
			case viz.DecalEventType.Imported:
				Imported?.Invoke(this, marsEventArgs);
				break;
			// Other event types raise nothing; Loaded and Closed are not raised here.
			default:
				break;
			}
			// Nullified only after handlers run, so handlers can still read the deleted decals.
			if (args->Type == viz.DecalEventType.Deleted)
			{
				foreach (Decal decal in marsEventArgs.Decals)
				{
					decal?.Nullify();
				}
			}
		}
	}
}
