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
		/// Gets or sets a value indicating whether this PMI element is visible in the scene.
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
			set
			{
				if (m_element == null)
				{
					return;
				}

				// Through the manager when the element has one, so that shown or hiden is
				// reported; otherwise only the flag changes.
				viz.PmiManager* manager = m_element->GetManager();
				if (manager != null)
				{
					manager->SetElementVisible(m_element, value);
				}
				else
				{
					m_element->m_isVisible = value;
				}

				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this PMI element is selected in the scene.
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
			set
			{
				if (m_element == null)
				{
					return;
				}

				viz.PmiManager* manager = m_element->GetManager();
				if (manager != null)
				{
					manager->SetElementSelected(m_element, value);
				}
				else
				{
					m_element->m_isSelected = value;
				}

				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets the name of this PMI element; empty when it has none.
		/// </summary>
		public unsafe string Name
		{
			get
			{
				if (m_element == null)
				{
					return string.Empty;
				}

				string returnValue = m_element->GetName();

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets or sets the custom style of this PMI element; null when it has none. The style is copied
		/// both ways, so edit a returned style and assign it back to change the element.
		/// </summary>
		public unsafe PmiElementCustomStyle CustomStyle
		{
			get
			{
				if (m_element == null)
				{
					return null;
				}

				viz.PmiElementStyleData data = m_element->StyleData;
				if (!data.HasStyle)
				{
					return null;
				}

				var returnValue = new PmiElementCustomStyle
				{
					LineColor = ToColor4(data.LineColor),
					LineWidth = data.LineWidth,
					MeshColor = ToColor4(data.MeshColor),
					TextColor = ToColor4(data.TextColor),
					TextBackgroundColor = ToColor4(data.TextBackgroundColor),
					TextBold = data.TextBold,
				};

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				if (m_element == null)
				{
					return;
				}

				viz.PmiElementStyleData data = m_element->StyleData;
				data.HasStyle = value != null;
				data.LineColor = value != null ? ToNative(value.LineColor) : null;
				data.LineWidth = value != null ? value.LineWidth : null;
				data.MeshColor = value != null ? ToNative(value.MeshColor) : null;
				data.TextColor = value != null ? ToNative(value.TextColor) : null;
				data.TextBackgroundColor = value != null ? ToNative(value.TextBackgroundColor) : null;
				data.TextBold = value != null ? value.TextBold : null;

				// The change is reported as an update of the element.
				viz.PmiManager* manager = m_element->GetManager();
				if (manager != null)
				{
					manager->Raise(viz.PmiEventArgs.Type.updated, m_element);
				}

				GC.KeepAlive(this);
			}
		}

		private static unsafe Color4? ToColor4(viz.rc? color)
		{
			if (!color.HasValue)
			{
				return null;
			}

			viz.rc c = color.Value;
			return new Color4(&c);
		}

		private static unsafe viz.rc? ToNative(Color4? color)
		{
			if (!color.HasValue)
			{
				return null;
			}

			viz.rc c = default;
			color.Value.ToNative(&c);
			return c;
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
