using System;
using System.Drawing;
using System.Runtime.InteropServices;
using viz;

namespace GalviTec.Markup
{
    /// <summary>
    /// Represents an image markup or text markup.
    /// </summary>
    public sealed partial class Decal
    {
        /// <summary>
        /// Native markup. After Nullify it is null, every getter returns a fixed default, and every
        /// setter does nothing.
        /// </summary>
        unsafe private viz.Decal* m_decal;

        /// <summary>
        /// Determines if the markup is valid
        /// </summary>
        unsafe public bool IsValid
        {
            // Only checks the pointer, so a valid markup can still report IsDeleted.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_decal != null; }
        }
        /// <summary>
        /// Determines whether the markup is of type Text or Image or not.
        /// </summary>
        unsafe public DecalType Type
        {
            get
            {
                // A nulled markup reports Text, so check IsValid before trusting Type.
                if (m_decal == null)
                    return DecalType.Text;

                var result = m_decal->m_type;
                GC.KeepAlive(this);
                return (DecalType)(result);
            }
        }
        /// <summary>
        /// Determines the text color of the markup.
        /// </summary>
        unsafe public Color4 TextColor
        {
            get
            {
                if (m_decal != null)
                {
                    var result = new Color4(&m_decal->m_textColor);
                    GC.KeepAlive(this);
                    return result;
                }

                // White is the fallback once the markup has been nulled.
                return Color4.White;
            }
        }
        /// <summary>
        /// The image for this markup.
        /// </summary>
        unsafe public System.Drawing.Image Image
        {
            get
            {
                // null means the markup has been nulled.
                if (m_decal == null)
                    return null;

                var result = GalviTec.Converter.Convert(&m_decal->m_image);
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// The image scaling in the horizontal direction for this markup.
        /// </summary>
        unsafe public float Width
        {
            get
            {
                if (m_decal == null)
                    return 0.0f;

                var result = m_decal->m_width;
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// The image scaling in the vertical direction for this markup.
        /// </summary>
        unsafe public float Height
        {
            get
            {
                if (m_decal == null)
                    return 0.0f;

                var result = m_decal->m_height;
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// The position of the center of this markup,
        /// relative to the origin of the database.
        /// </summary>
        unsafe public Vector3 Position
        {
            get
            {
                if (m_decal == null)
                    return Vector3.Zero;

                var result = new Vector3(&m_decal->m_position);
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// The normal direction of this markup. The normal describes the
        /// orientation of the markup in the local space. The markup is aligned such that 
        /// the plane of the markup will ultimately be
        /// perpendicular to this vector.
        /// </summary>
        unsafe public Vector3 Normal
        {
            get
            {
                // The defaults UnitZ and UnitY keep Normal and UpDirection perpendicular even for
                // a nulled markup.
                if (m_decal == null)
                    return Vector3.UnitZ;

                var result = new Vector3(&m_decal->m_normal);
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// The up direction of this markup. Together with
        /// the Normal, these vectors
        /// will define the full orientation of the markup.
        /// </summary>
        unsafe public Vector3 UpDirection
        {
            get
            {
                if (m_decal == null)
                    return Vector3.UnitY;

                var result = new Vector3(&m_decal->m_dirUp);
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// The local angle of rotation for the markup around the Normal vector.
        /// </summary>
        unsafe public float RotationAngle
        {
            get
            {
                if (m_decal == null)
                    return 0.0f;

                var result = m_decal->m_rotationAngle;
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// The distance by which images are placed away from
        /// the polygon of the 3D model to prevent Z-fighting.
        /// </summary>
        unsafe public float Offset
        {
            get
            {
                if (m_decal == null)
                    return 0.0f;

                var result = m_decal->m_offset;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                if (m_decal != null)
                {
                    // The owner is notified only after the native offset is set. Setting on a
                    // nulled markup is ignored.
                    m_decal->SetOffsetBase(value);
                    viz.Decal.NotifyModified(m_decal->GetOwner()->m_id);
                    GC.KeepAlive(this);
                }
            }
        }
        /// <summary>
        /// Determines whether the markup is visible.
        /// </summary>
        unsafe public bool IsVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_decal == null)
                    return false;

                var result = m_decal->m_isVisible != 0;
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Determines if the markup is selected.
        /// </summary>
        unsafe public bool IsSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_decal == null)
                    return false;

                var result = m_decal->m_isSelected != 0;
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_decal == null)
                    return;

                // Same value: returns early without notifying the owner.
                if (m_decal->m_isSelected == (value ? 1 : 0))
                {
                    GC.KeepAlive(this);
                    return;
                }

                viz.Decal* decal = m_decal;
                // A markup that is not selectable keeps its flag, but the owner is still notified
                // below.
                if (decal->m_isSelectable != 0)
                {
                    decal->m_isSelected = (byte)(value ? 1 : 0);
                }

                viz.Decal.NotifyModified(m_decal->GetOwner()->m_id);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Determines whether or not the markup is highlighted.
        /// </summary>
        unsafe public bool IsHighlighted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_decal == null)
                    return false;

                var result = m_decal->m_isHighlighted != 0;
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_decal == null)
                    return;

                // Same early return as IsSelected. Otherwise SetHighlighted applies the change and
                // the owner is notified.
                if (m_decal->m_isHighlighted == (value ? 1 : 0))
                {
                    GC.KeepAlive(this);
                    return;
                }

                m_decal->SetHighlighted(value);
                viz.Decal.NotifyModified(m_decal->GetOwner()->m_id);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Determines whether or not the markup has been deleted.
        /// </summary>
        unsafe public bool IsDeleted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // A nulled markup counts as deleted.
                if (m_decal == null)
                    return true;

                var result = m_decal->m_isDeleted != 0;
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Determines whether the markup is selectable.
        /// </summary>
        unsafe public bool IsSelectable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_decal == null)
                    return false;

                var result = m_decal->m_isSelectable != 0;
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_decal == null)
                    return;

                // Always notifies the owner, even when the value is unchanged.
                m_decal->SetSelectable(value);
                viz.Decal.NotifyModified(m_decal->GetOwner()->m_id);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Determines whether the markup is highlightable.
        /// </summary>
        unsafe public bool IsHighlightable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_decal == null)
                    return false;

                var result = m_decal->m_isHighlightable != 0;
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_decal == null)
                    return;

                m_decal->SetHighlightable(value);
                viz.Decal.NotifyModified(m_decal->GetOwner()->m_id);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Determines whether the markup can be moved.
        /// </summary>
        unsafe public bool IsMovable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_decal == null)
                    return false;

                var result = m_decal->m_isMovable != 0;
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_decal == null)
                    return;

                // Written straight to the native byte with no setter call, then the owner is
                // notified.
                m_decal->m_isMovable = (byte)(value ? 1 : 0);
                viz.Decal.NotifyModified(m_decal->GetOwner()->m_id);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Wraps the native pointer. This class never frees it; only Nullify clears it.
        /// </summary>
        unsafe internal Decal(viz.Decal* decal)
        {
            m_decal = decal;
        }

        unsafe internal viz.Decal* GetNative()
        {
            return m_decal;
        }

        /// <summary>
        /// After this, IsValid is false and all members fall back to their defaults.
        /// </summary>
        unsafe internal void Nullify()
        {
            m_decal = null;
        }
    }
}
