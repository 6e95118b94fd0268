/*
 * Shows one reusable modeless form per cache field: the caller's ref variable holds the instance,
 * and the factory creates a new one only when it is missing or disposed.
 */
using System;
using System.Windows.Forms;

namespace GalviTec.NET.Utility
{
	/// <summary>
	/// 對話輔助工具
	/// </summary>
	internal static class DialogHelper
	{
		/// <summary>
		/// 以非阻塞模式，顯示對話視窗
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="cache"></param>
		/// <param name="owner"></param>
		/// <param name="factory"></param>
		internal static void ShowModeless<T>(ref T cache, IWin32Window owner, Func<T> factory) where T : Form
		{
			if (factory == null)
			{
				return;
			}

			// Closing a modeless form disposes it, so IsDisposed calls for a fresh form, while a
			// form that is still visible is only brought to the front.
			if (cache == null || cache.IsDisposed)
			{
				cache = factory();
			}

			if (cache == null)
			{
				return;
			}

			if (cache.Visible)
			{
				cache.Activate();
			}
			else if (owner == null)
			{
				cache.Show();
			}
			else
			{
				cache.Show(owner);
			}
		}
	}
}
