/*
 * Managed copy of one key binding: a key code, modifier flags and an action. It moves to and from
 * a native record that holds the key as a 32-bit value at byte 0 and the modifiers and action as
 * single bytes at offsets 4 and 5.
 */
using System;

namespace GalviTec
{
	public sealed class KeyBinding
	{
		internal unsafe KeyBinding(viz.KeyBinding* binding)
		{
			this.m_key = (uint)(*(int*)binding);
			this.m_modifiers = (ModifierKeyFlags)(*(byte*)((IntPtr)((void*)binding) + 4));
			this.m_action = (KeyActionType)(*(byte*)((IntPtr)((void*)binding) + 5));
		}

		public KeyBinding()
		{
		}

		public uint Key
		{
			get
			{
				return this.m_key;
			}
			set
			{
				this.m_key = value;
			}
		}

		public ModifierKeyFlags Modifiers
		{
			get
			{
				return this.m_modifiers;
			}
			set
			{
				this.m_modifiers = value;
			}
		}

		public KeyActionType Action
		{
			get
			{
				return this.m_action;
			}
			set
			{
				this.m_action = value;
			}
		}

		/// <summary>
		/// Writes this binding into the caller's record and returns that same pointer. Modifiers
		/// and action are cast to byte, so only their low 8 bits reach the record.
		/// </summary>
		internal unsafe viz.KeyBinding* ToNative(viz.KeyBinding* native)
		{
			*(byte*)((IntPtr)((void*)native) + 4) = 0;
			*(byte*)((IntPtr)((void*)native) + 5) = 0;
			*(int*)native = (int)this.m_key;
			*(byte*)((IntPtr)((void*)native) + 4) = (byte)this.m_modifiers;
			*(byte*)((IntPtr)((void*)native) + 5) = (byte)this.m_action;
			return native;
		}

		private uint m_key;

		private ModifierKeyFlags m_modifiers;

		private KeyActionType m_action;
	}
}
