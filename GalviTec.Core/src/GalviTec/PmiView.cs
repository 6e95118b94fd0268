using System;

namespace GalviTec
{
	/// <summary>
	/// A saved view of a PMI set. The name is copied when the wrapper is made, so it stays readable
	/// after Nullify, while IsValid turns false.
	/// </summary>
	public class PmiView
	{
		private unsafe viz.PmiView* m_view;
		private string m_name;

		public unsafe bool IsValid => m_view != null;

		public string Name => m_name;

		internal unsafe PmiView(viz.PmiView* view)
		{
			m_view = view;
			m_name = view->GetName();
		}

		internal unsafe viz.PmiView* GetNative()
		{
			return m_view;
		}

		internal unsafe void Nullify()
		{
			m_view = null;
		}
	}
}
