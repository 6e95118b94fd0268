/*
 * Holds input bindings as managed lists: global mouse and key bindings, plus a list of
 * manipulation modes that each carry their own bindings. The internal constructor fills these
 * lists from a native profile by fixed byte offsets. The public constructor starts with empty
 * lists for building a profile by hand. GetMode looks a mode up by id. GetToNativeConversionErrors
 * walks the same lists and gathers readable messages about null modes, duplicate ids, and whatever
 * Module1.ajnb and Module1.ajnc return for each binding list.
 */
using System;
using System.Collections.Generic;
using std;

namespace GalviTec
{
	public sealed partial class InputBindingProfile
	{
		/// <summary>
		/// The native profile's layout is read as follows: mouse bindings at byte 0, key bindings
		/// at byte 12, and a begin/end pair of pointers to mode records at bytes 24 and 32.
		/// </summary>
		internal unsafe InputBindingProfile(viz.InputBindingProfile* profile)
		{
			this.m_globalMouseBindings = Module1.ajnd((hgy*)profile);
			this.m_globalKeyBindings = Module1.ajne((hgz*)((IntPtr)((void*)profile) + 12));
			this.m_modes = new List<ManipulationMode>();
			viz.ManipulationMode* ptr = *(viz.ManipulationMode**)((IntPtr)((void*)profile) + 24);
			viz.ManipulationMode* ptr2 = *(viz.ManipulationMode**)((IntPtr)((void*)profile) + 24 + 8);
			// Walks the records in 48-byte steps until the end pointer is reached. For example, a
			// 144-byte span yields three modes, and equal pointers yield an empty Modes list.
			while (ptr != ptr2)
			{
				this.m_modes.Add(new ManipulationMode(ptr));
				ptr = (viz.ManipulationMode*)((IntPtr)((void*)ptr) + 48);
			}
			GC.KeepAlive(this);
		}

		public InputBindingProfile()
		{
			this.m_globalMouseBindings = new List<MouseBinding>();
			this.m_globalKeyBindings = new List<KeyBinding>();
			this.m_modes = new List<ManipulationMode>();
		}

		public List<MouseBinding> GlobalMouseBindings
		{
			get
			{
				return this.m_globalMouseBindings;
			}
		}

		public List<KeyBinding> GlobalKeyBindings
		{
			get
			{
				return this.m_globalKeyBindings;
			}
		}

		public List<ManipulationMode> Modes
		{
			get
			{
				return this.m_modes;
			}
		}

		/// <summary>
		/// Does a linear ordinal search in which the first mode with an equal Id wins. It returns
		/// null when nothing matches.
		/// </summary>
		public ManipulationMode GetMode(string id)
		{
			foreach (ManipulationMode manipulationMode in this.m_modes)
			{
				if (string.Equals(manipulationMode.Id, id))
				{
					GC.KeepAlive(this);
					return manipulationMode;
				}
			}
			return null;
		}

		/// <summary>
		/// Each message names its location as a path such as "Modes[2].KeyBindings", so it can be
		/// traced back to the entry. An empty list means nothing was found.
		/// </summary>
		private List<string> GetToNativeConversionErrors()
		{
			List<string> list = new List<string>();
			list.AddRange(Module1.ajnb(this.m_globalMouseBindings, "GlobalMouseBindings"));
			list.AddRange(Module1.ajnc(this.m_globalKeyBindings, "GlobalKeyBindings"));
			for (int i = 0; i < this.m_modes.Count; i++)
			{
				ManipulationMode manipulationMode = this.m_modes[i];
				if (manipulationMode == null)
				{
					// A null mode is reported here and then skipped, so its bindings and id are
					// never checked.
					list.Add(string.Format("Modes[{0}] 항목이 null입니다.", i));
				}
				else
				{
					string text = string.Format("Modes[{0}]", i);
					list.AddRange(Module1.ajnb(manipulationMode.MouseBindings, text + ".MouseBindings"));
					list.AddRange(Module1.ajnc(manipulationMode.KeyBindings, text + ".KeyBindings"));
					// Compares each mode only with the modes after it, so every duplicate pair is
					// reported once. For example, ids A, A, A give three messages, for pairs
					// (0,1), (0,2) and (1,2), while null entries are passed over.
					for (int j = i + 1; j < this.m_modes.Count; j++)
					{
						ManipulationMode manipulationMode2 = this.m_modes[j];
						if (manipulationMode2 != null)
						{
							if (string.Equals(manipulationMode.Id, manipulationMode2.Id))
							{
								list.Add(string.Format("Modes[{0}].Id와 Modes[{1}].Id가 중복되었습니다: '{2}'.", new object[]
								{
									i,
									j,
									manipulationMode.Id
								}));
							}
						}
					}
				}
			}
			GC.KeepAlive(this);
			return list;
		}

		private List<MouseBinding> m_globalMouseBindings;

		private List<KeyBinding> m_globalKeyBindings;

		private List<ManipulationMode> m_modes;
	}
}
