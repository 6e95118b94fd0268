/*
 * Wraps a native input manager held in m_inputManager. Its click tolerance, sensitivities, speed
 * ratios and wheel inversion are exposed as properties that read and write native memory directly
 * at fixed byte offsets, so a set reaches the native object at once, with no managed copy.
 * GetBindingProfile builds a managed InputBindingProfile from the profile embedded at offset 100.
 * HasKeyBinding supplies modifier state from the keyboard. BindingProfileChanged subscribers are
 * notified through OnBindingProfileChangedEvent. Each native access is followed by GC.KeepAlive so
 * the wrapper stays reachable until that access finishes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GalviTec
{
	public partial class InputManager
	{
		public event EventHandler BindingProfileChanged
		{
			// Synchronized locks on this instance, so concurrent add and remove calls cannot lose
			// a handler while combining delegates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_bindingProfileChanged = (EventHandler)Delegate.Combine(this.m_bindingProfileChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_bindingProfileChanged = (EventHandler)Delegate.Remove(this.m_bindingProfileChanged, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected void raise_BindingProfileChanged(object value0, EventArgs value1)
		{
			// Copies the handler into a local first, so a remove on another thread between the
			// null check and the call cannot leave a null delegate to be invoked.
			EventHandler bindingProfileChanged = this.m_bindingProfileChanged;
			if (bindingProfileChanged != null)
			{
				bindingProfileChanged(value0, value1);
			}
		}

		public unsafe uint ClickToleranceInPixels
		{
			get
			{
				// Stored natively as a 32-bit value. The setter writes it through an int cast,
				// which keeps the same bits.
				uint result = *(uint*)((IntPtr)((void*)this.m_inputManager) + 144);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(int*)((IntPtr)((void*)this.m_inputManager) + 144) = (int)value;
				GC.KeepAlive(this);
			}
		}

		public unsafe double OrbitSensitivity
		{
			get
			{
				// The sensitivity and speed values sit as consecutive doubles, 8 bytes apart, from
				// offset 168 up to 240, with the flag byte at 208 in between.
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 168);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 168) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe double PanSensitivity
		{
			get
			{
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 176);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 176) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe double ZoomDragSensitivity
		{
			get
			{
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 184);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 184) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe double RollSensitivity
		{
			get
			{
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 192);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 192) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe double LookSensitivity
		{
			get
			{
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 200);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 200) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IsWheelDirectionInverted
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Stored as one byte in which any nonzero value reads as true. The setter writes
				// exactly 1 or 0.
				bool result = *(byte*)((IntPtr)((void*)this.m_inputManager) + 208) != 0;
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(byte*)((IntPtr)((void*)this.m_inputManager) + 208) = (byte)(value ? 1 : 0);
				GC.KeepAlive(this);
			}
		}

		public unsafe double WalkSpeedRatio
		{
			get
			{
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 216);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 216) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe double FlySpeedRatio
		{
			get
			{
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 224);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 224) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe double WalkSpeedBoostScale
		{
			get
			{
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 232);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 232) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe double FlySpeedBoostScale
		{
			get
			{
				double result = *(double*)((IntPtr)((void*)this.m_inputManager) + 240);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				*(double*)((IntPtr)((void*)this.m_inputManager) + 240) = value;
				GC.KeepAlive(this);
			}
		}

		public unsafe InputBindingProfile GetBindingProfile()
		{
			// Points the profile constructor at the profile embedded at offset 100 of the native
			// manager. The result holds its own Modes list, so adding or removing modes on it does
			// not change the native array.
			InputBindingProfile result = new InputBindingProfile((viz.InputBindingProfile*)((IntPtr)((void*)this.m_inputManager) + 100));
			GC.KeepAlive(this);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasKeyBinding(string modeId, Keys key)
		{
			// Builds the modifier flags from the keys held right now. For example, holding Ctrl
			// and Shift gives Control | Shift. The first assignment can use = because the flags
			// start at None.
			Keys modifierKeys = Control.ModifierKeys;
			ModifierKeyFlags modifierKeyFlags = ModifierKeyFlags.None;
			if ((modifierKeys & Keys.Control) != Keys.None)
			{
				modifierKeyFlags = ModifierKeyFlags.Control;
			}
			if ((modifierKeys & Keys.Shift) != Keys.None)
			{
				modifierKeyFlags |= ModifierKeyFlags.Shift;
			}
			if ((modifierKeys & Keys.Alt) != Keys.None)
			{
				modifierKeyFlags |= ModifierKeyFlags.Alt;
			}
			GC.KeepAlive(this);
			return this.HasKeyBinding(modeId, key, modifierKeyFlags);
		}

		public unsafe void LoadDefault()
		{
			Module1.akuw(this.m_inputManager);
			GC.KeepAlive(this);
		}

		private void OnBindingProfileChangedEvent()
		{
			// Raises the event with this manager as sender and no event data, using the same
			// copy-to-local guard as raise_BindingProfileChanged.
			EventHandler bindingProfileChanged = this.m_bindingProfileChanged;
			if (bindingProfileChanged != null)
			{
				bindingProfileChanged(this, EventArgs.Empty);
			}
		}

		private EventHandler m_bindingProfileChanged;

		private unsafe viz.InputManager* m_inputManager;

		private BindingProfileChangedEventDelegate m_bindingProfileChangedEventDelegate;
	}
}
