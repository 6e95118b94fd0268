using System;
using System.Collections.Generic;
using viz;

namespace GalviTec
{
	/// <summary>
	/// A PMI is a collection of <see cref="PmiElement"/> as well as PMI <see cref="PmiView"/>s in a scene.
	/// 
	/// This is a read-only representation of <see cref="viz.Pmi"/>.
	/// </summary>
	public class Pmi
	{
		/// <summary>
		/// EntityID and Name are plain managed fields and stay readable after Nullify.
		/// </summary>
		private unsafe viz.Pmi* m_pmi;
		private uint m_entityID;
		private string m_name;
		private List<PmiElement> m_elements;
		private List<PmiView> m_views;

		/// <summary>
		/// Gets a value indicating whether this Pmi is valid or not.
		/// </summary>
		public unsafe bool IsValid => m_pmi != null;

		/// <summary>
		/// Gets the PMI entity identifier.
		/// This is usually the value defined by the CAD modeler.
		/// </summary>
		public uint EntityID => m_entityID;

		/// <summary>
		/// Gets the name of this PMI.
		/// This is usually the name given by the CAD user.
		/// </summary>
		public string Name => m_name;

		/// <summary>
		/// Gets a collection of <see cref="PmiElement"/>s in this <see cref="Pmi"/>.
		/// </summary>
		public IReadOnlyList<PmiElement> Elements
		{
			get
			{
				// AsReadOnly wraps the list without copying it. After Nullify the same elements
				// are still listed, but they are invalid.
				IReadOnlyList<PmiElement> returnValue = m_elements.AsReadOnly();

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="PmiView"/>s in this <see cref="Pmi"/>.
		/// </summary>
		public IReadOnlyList<PmiView> Views
		{
			get
			{
				IReadOnlyList<PmiView> returnValue = m_views.AsReadOnly();

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Copies the entity ID and name, and wraps every element and view of the native PMI.
		/// </summary>
		/// <summary>
		/// Shows or hides the given elements of this PMI. Elements of another PMI, null and invalid
		/// elements are skipped.
		/// </summary>
		public void SetElementsVisible(System.Collections.Generic.IEnumerable<PmiElement> elements, bool isVisible)
		{
			if (elements == null)
			{
				throw new ArgumentNullException(nameof(elements));
			}

			foreach (PmiElement element in elements)
			{
				if (element != null && element.IsValid && ReferenceEquals(element.ParentPmi, this))
				{
					element.IsVisible = isVisible;
				}
			}

			GC.KeepAlive(this);
		}

		internal unsafe Pmi(viz.Pmi* pmi)
		{
			m_pmi = pmi;
			m_entityID = pmi->m_entityID;
			m_name = pmi->GetName();
			m_elements = new List<PmiElement>(pmi->GetElementCount());
			for (int i = 0; i < pmi->GetElementCount(); i++)
			{
				m_elements.Add(new PmiElement(this, pmi->GetElement(i)));
			}
			m_views = new List<PmiView>(pmi->GetViewCount());
			for (int i = 0; i < pmi->GetViewCount(); i++)
			{
				m_views.Add(new PmiView(pmi->GetView(i)));
			}
		}

		internal unsafe viz.Pmi* GetNative()
		{
			return m_pmi;
		}

		/// <summary>
		/// Clears the PMI first, then cascades to every element and view. The lists themselves are
		/// kept.
		/// </summary>
		internal unsafe void Nullify()
		{
			m_pmi = null;
			foreach (PmiElement element in m_elements)
			{
				element.Nullify();
			}
			foreach (PmiView view in m_views)
			{
				view.Nullify();
			}

			GC.KeepAlive(this);
		}
	}
}
