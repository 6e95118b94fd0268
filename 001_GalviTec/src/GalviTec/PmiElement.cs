using System;
using viz;

namespace GalviTec
{
	/// <summary>
	/// A PMI element in a scene.
	/// </summary>
	public class PmiElement
	{
		/// <summary>
		/// Managed back-reference to the owning Pmi. Nullify clears it.
		/// </summary>
		private Pmi m_parentPmi;
		private unsafe viz.PmiElement* m_element;

		/// <summary>
		/// Gets a value indicating whether this PmiElement is valid or not.
		/// </summary>
		public unsafe bool IsValid => m_element != null;

		/// <summary>
		/// Gets the owning parent PMI of this PMI element.
		/// </summary>
		public unsafe Pmi ParentPmi
		{
			get
			{
				if (m_element == null)
				{
					return default;
				}

				// Returns null once the element has been nullified, even if the parent still
				// exists.
				return m_parentPmi;
			}
		}

		/// <summary>
		/// Gets the node to which this PMI element belongs.
		/// </summary>
		public unsafe Node OwnerNode
		{
			get
			{
				if (m_element == null)
				{
					return default;
				}

				viz.Node* nativeOwnerNode = m_element->GetOwner();
				if (nativeOwnerNode == null)
				{
					GC.KeepAlive(this);
					return null;
				}

				// Each call creates a new Node wrapper. An element without an owner yields null.
				return new Node(nativeOwnerNode);
			}
		}

		/// <summary>
		/// Gets the PMI element category of this PMI element.
		/// </summary>
		public unsafe PmiCategory Category
		{
			get
			{
				if (m_element == null)
				{
					return PmiCategory.Unknown;
				}

				// Cast from the native value without a range check.
				PmiCategory returnValue = (PmiCategory)m_element->m_category;

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets the PMI element type of this PMI element.
		/// </summary>
		public unsafe PmiType Type
		{
			get
			{
				if (m_element == null)
				{
					return PmiType.Unknown;
				}

				PmiType returnValue = (PmiType)m_element->m_type;

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this PMI element is visible in the scene.
		/// </summary>
		public unsafe bool IsVisible
		{
			get
			{
				if (m_element == null)
				{
					return default;
				}

				bool returnValue = m_element->m_isVisible;

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this PMI element is selected in the scene.
		/// </summary>
		public unsafe bool IsSelected
		{
			get
			{
				if (m_element == null)
				{
					return default;
				}

				bool returnValue = m_element->m_isSelected;

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		internal unsafe PmiElement(Pmi parentPmi, viz.PmiElement* element)
		{
			m_parentPmi = parentPmi;
			m_element = element;
		}

		internal unsafe viz.PmiElement* GetNative()
		{
			return m_element;
		}

		/// <summary>
		/// Called for every element by Pmi.Nullify, so no element keeps its native pointer after
		/// its parent is detached.
		/// </summary>
		internal unsafe void Nullify()
		{
			m_element = null;
			m_parentPmi = null;
		}
	}
}
