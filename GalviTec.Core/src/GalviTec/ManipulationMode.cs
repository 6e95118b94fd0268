/*
 * Managed form of one manipulation mode: a string id with its own mouse and key binding lists. The
 * internal constructor copies these from a native mode record, while the public one starts with
 * empty lists and requires a non-null id.
 */
using System;
using System.Collections.Generic;
using std;

namespace GalviTec
{
	public sealed class ManipulationMode
	{
		internal unsafe ManipulationMode(viz.ManipulationMode* mode)
		{
			sbyte* ptr = (sbyte*)mode;
			// If the 32-bit value at offset 20 exceeds 15, the id's characters are reached through
			// the pointer stored at offset 0. Otherwise they are read in place starting at offset
			// 0.
			if ((uint)(*(int*)((IntPtr)((void*)mode) + 20)) > 15U)
			{
				ptr = *(sbyte**)mode;
			}
			// Reads bytes up to the first zero byte and decodes them with the system's default
			// ANSI code page.
			this.m_id = new string(ptr);
			// The mode's binding blocks sit at offsets 24 and 36, laid out the same way as the
			// profile's global blocks at 0 and 12.
			this.m_mouseBindings = Module1.ajnd((hgy*)((IntPtr)((void*)mode) + 24));
			this.m_keyBindings = Module1.ajne((hgz*)((IntPtr)((void*)mode) + 36));
			GC.KeepAlive(this);
		}

		public ManipulationMode(string id)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			this.m_id = id;
			this.m_mouseBindings = new List<MouseBinding>();
			this.m_keyBindings = new List<KeyBinding>();
		}

		public string Id
		{
			get
			{
				return this.m_id;
			}
		}

		public List<MouseBinding> MouseBindings
		{
			get
			{
				return this.m_mouseBindings;
			}
		}

		public List<KeyBinding> KeyBindings
		{
			get
			{
				return this.m_keyBindings;
			}
		}

		private string m_id;

		private List<MouseBinding> m_mouseBindings;

		private List<KeyBinding> m_keyBindings;
	}
}
