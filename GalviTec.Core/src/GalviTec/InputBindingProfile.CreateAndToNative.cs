using System;
using System.Collections.Generic;

namespace GalviTec
{
	public sealed partial class InputBindingProfile
	{
		/// <summary>
		/// The engine's default bindings: global layer and every built-in manipulation mode.
		/// </summary>
		public static unsafe InputBindingProfile CreateDefault()
		{
			viz.InputManager* defaults = viz.InputManager.Create();
			try
			{
				return new InputBindingProfile(&defaults->m_profile);
			}
			finally
			{
				viz.InputManager.Destroy(defaults);
			}
		}

		/// <summary>
		/// A profile with no bindings and no modes: the preset builders add every mode they use
		/// (AddMode rejects an id that already exists), so every binding is left to the caller.
		/// </summary>
		public static InputBindingProfile CreateBase()
		{
			return new InputBindingProfile();
		}

		/// <summary>
		/// Everything that keeps this profile from being applied; empty when it is valid.
		/// </summary>
		public List<string> GetValidationErrors()
		{
			List<string> errors = GetToNativeConversionErrors();
			GC.KeepAlive(this);
			return errors;
		}

		/// <summary>
		/// Writes this profile into a native profile, replacing what it held. The profile must be
		/// valid (GetValidationErrors empty).
		/// </summary>
		internal unsafe void ToNative(viz.InputBindingProfile* native)
		{
			native->Clear();
			WriteMouseBindings(&native->m_globalMouseBindings, m_globalMouseBindings);
			WriteKeyBindings(&native->m_globalKeyBindings, m_globalKeyBindings);
			viz.ManipulationMode* modes = native->ResizeModes(m_modes.Count);
			for (int i = 0; i < m_modes.Count; i++)
			{
				modes[i].m_id.Assign(m_modes[i].Id);
				WriteMouseBindings(&modes[i].m_mouseBindings, m_modes[i].MouseBindings);
				WriteKeyBindings(&modes[i].m_keyBindings, m_modes[i].KeyBindings);
			}
			GC.KeepAlive(this);
		}

		private static unsafe void WriteMouseBindings(std.hgy* vector, List<MouseBinding> bindings)
		{
			viz.MouseBinding* items = viz.InputBindingProfile.ResizeMouseBindings(vector, bindings.Count);
			for (int i = 0; i < bindings.Count; i++)
			{
				MouseBinding binding = bindings[i];
				viz.MouseBinding* native = items + i;
				binding.Trigger.ToNative((viz.MouseTrigger*)native);
				*(byte*)((IntPtr)((void*)native) + 5) = (byte)binding.Action;
				*(byte*)((IntPtr)((void*)native) + 6) = (byte)binding.SecondaryAxisAction;
				*(byte*)((IntPtr)((void*)native) + 7) = (byte)(binding.IsDirectionInverted ? 1 : 0);
				*(double*)((IntPtr)((void*)native) + 8) = binding.SensitivityScale;
			}
		}

		private static unsafe void WriteKeyBindings(std.hgz* vector, List<KeyBinding> bindings)
		{
			viz.KeyBinding* items = viz.InputBindingProfile.ResizeKeyBindings(vector, bindings.Count);
			for (int i = 0; i < bindings.Count; i++)
			{
				bindings[i].ToNative(items + i);
			}
		}
	}
}
