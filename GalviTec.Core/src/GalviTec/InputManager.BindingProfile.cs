using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GalviTec
{
	public partial class InputManager
	{
		internal unsafe InputManager(viz.InputManager* inputManager)
		{
			this.m_inputManager = inputManager;
			this.m_bindingProfileChangedEventDelegate = new BindingProfileChangedEventDelegate(this.OnBindingProfileChangedEvent);
			this.m_inputManager->SetOnBindingProfileChangedCallback(this.m_bindingProfileChangedEventDelegate);
		}

		/// <summary>
		/// Applies a profile (see InputBindingProfileBuilder). The profile is copied, so later
		/// changes to it need another call. Raises BindingProfileChanged.
		/// </summary>
		public unsafe void SetBindingProfile(InputBindingProfile profile)
		{
			if (profile == null)
			{
				throw new ArgumentNullException("profile");
			}
			var errors = profile.GetValidationErrors();
			if (errors.Count > 0)
			{
				throw new ArgumentException("유효하지 않은 바인딩 프로파일입니다:\n- " + string.Join("\n- ", errors), "profile");
			}
			profile.ToNative((viz.InputBindingProfile*)((IntPtr)((void*)this.m_inputManager) + 100));
			this.m_inputManager->RaiseBindingProfileChanged();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Whether the key with exactly these modifiers is bound to an action (not None) in the
		/// mode modeId, or in the global layer when modeId is null or empty.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasKeyBinding(string modeId, Keys key, ModifierKeyFlags modifiers)
		{
			InputBindingProfile profile = this.GetBindingProfile();
			var bindings = profile.GlobalKeyBindings;
			if (!string.IsNullOrEmpty(modeId))
			{
				ManipulationMode mode = profile.GetMode(modeId);
				if (mode == null)
				{
					return false;
				}
				bindings = mode.KeyBindings;
			}
			foreach (KeyBinding binding in bindings)
			{
				if (binding.Key == (uint)(key & Keys.KeyCode) && binding.Modifiers == modifiers && binding.Action != KeyActionType.None)
				{
					GC.KeepAlive(this);
					return true;
				}
			}
			GC.KeepAlive(this);
			return false;
		}
	}
}
