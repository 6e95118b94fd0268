using System.Collections.Generic;

namespace GalviTec
{
	/// <summary>
	/// A wrapper remembers the core it came from and that core's generation when it was made. The
	/// core moves to a new generation whenever the engine nullifies its scene references (file
	/// closed, nodes deleted), and when it is released; wrappers of an older generation are no
	/// longer valid.
	/// </summary>
	public partial class NullifiableBase
	{
		private static readonly Dictionary<uint, uint> s_generations = new Dictionary<uint, uint>();
		private static uint s_nextCoreID;

		/// <summary>
		/// True while the core this object belongs to is alive and has not nullified its scene
		/// references since the object was made.
		/// </summary>
		public bool IsValid
		{
			get
			{
				lock (s_generations)
				{
					return m_coreID != 0 && s_generations.TryGetValue(m_coreID, out uint generation) && generation == m_generation;
				}
			}
		}

		/// <summary>
		/// Ties this object to the current generation of a core.
		/// </summary>
		internal void Bind(uint coreID)
		{
			lock (s_generations)
			{
				m_coreID = coreID;
				s_generations.TryGetValue(coreID, out m_generation);
			}
		}

		/// <summary>
		/// Registers a new core and returns its ID.
		/// </summary>
		internal static uint RegisterCore()
		{
			lock (s_generations)
			{
				uint id = ++s_nextCoreID;
				s_generations[id] = 1;
				return id;
			}
		}

		/// <summary>
		/// Invalidates every object of a core made so far.
		/// </summary>
		internal static void NullifyCore(uint coreID)
		{
			lock (s_generations)
			{
				if (s_generations.TryGetValue(coreID, out uint generation))
					s_generations[coreID] = generation + 1;
			}
		}

		/// <summary>
		/// Invalidates every object of a released core for good.
		/// </summary>
		internal static void UnregisterCore(uint coreID)
		{
			lock (s_generations)
			{
				s_generations.Remove(coreID);
			}
		}
	}
}
