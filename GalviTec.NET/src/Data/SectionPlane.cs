/*
 * Exposes one face of a section. Its normal and position are copied into new vectors on each read.
 * Visibility and selection are looked up from the owning section in the section manager by ID on
 * every call. Whether that section is a box is settled once in the constructor and decides whether
 * PositionType returns a value.
 */
using System;
using System.Linq;

using GalviTec.Markup;
using GalviTec.NET.Interop;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Data
{
    public class SectionPlane : VIZCoreBase
    {
        internal uint _SectionID;
        internal GalviTec.Markup.SectionFace _SectionPlane;

        public uint SectionID => _SectionID;
        public bool Visible
        {
            get
            {
                // A missing core, manager, section list or matching ID all give false.
                var section = VIZCore?.SectionManager?.Sections?.FirstOrDefault(s => s.ID == _SectionID);
                return section?.IsVisible ?? false;
            }
        }

        public bool Selected
        {
            get
            {
                var section = VIZCore?.SectionManager?.Sections?.FirstOrDefault(s => s.ID == _SectionID);
                return section?.IsSelected ?? false;
            }
        }
        public Vector3D Normal => (_SectionPlane != null) ? new Vector3D(_SectionPlane.Normal) : new Vector3D(0, 0, 0);
        public Vector3D Position => (_SectionPlane != null) ? new Vector3D(_SectionPlane.Position) : new Vector3D(0, 0, 0);
        
        public GalviTec.NET.Data.SectionPlanePositionType? PositionType
        {
            get
            {
                // Box 섹션인 경우에만 계산
                if (!_isBoxType || _SectionPlane == null)
                    return null;
                
                // The resolver classifies the face by its normal's largest component. A positive
                // component maps to the Min side, so a normal of (0.2,-0.9,0.1) yields YMax.
                return GalviTec.NET.Data.SectionPlanePositionResolver.ResolvePositionType(_SectionPlane);
            }
        }
        
        public bool IsValid => _SectionPlane != null && _SectionPlane.IsValid;
        
        private readonly bool _isBoxType;

        public SectionPlane() : base()
        {
            _isBoxType = false;
        }
        internal SectionPlane(Core vizcore, uint sectionID, GalviTec.Markup.SectionFace sectionPlane, bool selected) : base(vizcore)
        {
            _SectionPlane = sectionPlane;
            _SectionID = sectionID;
            
            // 섹션 타입을 확인하여 Box 타입인지 저장
            var section = VIZCore?.SectionManager?.Sections?.FirstOrDefault(s => s.ID == _SectionID);
            // The section must already be registered with the section manager when a plane is
            // built. Otherwise _isBoxType stays false, and PositionType returns null for the
            // plane's lifetime.
            _isBoxType = (section?.Type == GalviTec.Markup.SectionType.Box);
        }

    }
}
