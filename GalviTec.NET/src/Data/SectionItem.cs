/*
 * Wraps one markup section for the public API and exposes its ID, type, planes and state. The
 * internal constructor copies identity and type from the markup section. It builds one
 * SectionPlane for each of the first six faces of a box, or for the first face otherwise. The
 * IsShown, IsSelected, IsValid and IsEnabled getters and PlaneDirection read the kept markup
 * section live. BoundBox and LocalBoxSize derive box geometry from the face positions and normals.
 * Show, Enable and Select write through to the section that SECTION_Find returns for this ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviTec.Markup;
using GalviTec.NET.Data;
using GalviTec.NET.Interop;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Data
{
    public class SectionItem : VIZCoreBase
    {
        /// <summary>
        /// The markup section is kept by reference, so the getters below that read it reflect its
        /// current state rather than a copy.
        /// </summary>
        internal GalviTec.Markup.Section _Section;
        internal uint _ID;
        internal string _Title;
        internal Manager.SectionManager.SectionTypes _SectionType;
        internal List<SectionPlane> _Planes;
        internal bool _Visible;
        /// <summary>
        /// These fields are written by the constructor and the setters below. The matching public
        /// properties do not read them.
        /// </summary>
        internal bool _IsShown;
        internal bool _IsSelected;
        internal bool _IsValid;
        internal bool _IsEnabled;

        public uint ID => _ID;
        public string Title => _Title;
        public Manager.SectionManager.SectionTypes SectionType => _SectionType;
        public List<SectionPlane> Planes => _Planes;
        /// <summary>
        /// True when at least one plane reports Visible. Each plane looks its section up by ID, so
        /// the result tracks the section manager. A null or empty plane list gives false.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (_Planes == null) return false;
                for (int i = 0; i < _Planes.Count; ++i)
                {
                    if (_Planes[i].Visible)
                        return true;
                }
                return false;
            }
        }

        public bool IsShown => (_Section != null) && _Section.IsVisible;
        public bool IsSelected => (_Section != null) && _Section.IsSelected;
        public bool IsValid => (_Section != null) && _Section.IsValid;
        public bool IsEnabled => (_Section != null) && _Section.IsEnabled;

        public SectionPlaneDirectionType PlaneDirection => _PlaneDirection;
        /// <summary>
        /// Reads the direction from the markup section on each access, falling back to XPlus when
        /// no section is attached.
        /// </summary>
        internal SectionPlaneDirectionType _PlaneDirection
        {
            get 
            {
                return (_Section != null) ? (SectionPlaneDirectionType)_Section.Direction : SectionPlaneDirectionType.XPlus;
            }
            private set
            {
            }
        }

        public BoundBox3D BoundBox 
        { 
            get
            {
                // Gives the axis-aligned box that encloses the section box, even a rotated one. It
                // returns null unless the section is a box with at least six faces.
                if (_Section == null || _Section.Type != GalviTec.Markup.SectionType.Box || _Section.Faces.Count < 6)
                    return null;

                // Box 중심 계산
                double centerX = 0, centerY = 0, centerZ = 0;
                foreach (SectionFace face in _Section.Faces)
                {
                    centerX += face.Position.X;
                    centerY += face.Position.Y;
                    centerZ += face.Position.Z;
                }
                // The centre is the sum of the face positions divided by six. For example, faces
                // at x = ±2, y = ±3 and z = ±1 about the origin give a centre of (0,0,0).
                centerX /= 6;
                centerY /= 6;
                centerZ /= 6;

                // 3개의 독립적인 축 찾기
                List<Vertex3D> axes = new List<Vertex3D>();
                // Each face's offset from the centre is a half-extent vector. An offset is kept
                // only if the absolute cosine between it and every axis already kept is at most
                // 0.9. An opposite face, with cosine -1, is therefore dropped. In the example this
                // keeps (2,0,0), (0,3,0) and (0,0,1).
                for (int i = 0; i < _Section.Faces.Count && axes.Count < 3; i++)
                {
                    SectionFace face = _Section.Faces[i];
                    double rx = face.Position.X - centerX;
                    double ry = face.Position.Y - centerY;
                    double rz = face.Position.Z - centerZ;
                    
                    bool isIndependent = true;
                    foreach (Vertex3D axis in axes)
                    {
                        double axisMag = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
                        double rMag = Math.Sqrt(rx * rx + ry * ry + rz * rz);
                        double dotProduct = (axis.X * rx + axis.Y * ry + axis.Z * rz) / (axisMag * rMag);
                        if (Math.Abs(dotProduct) > 0.9)
                        {
                            isIndependent = false;
                            break;
                        }
                    }
                    
                    if (isIndependent)
                        axes.Add(new Vertex3D(rx, ry, rz));
                }

                if (axes.Count < 3)
                    return null;

                // 박스의 8개 꼭짓점 계산
                double minX = double.MaxValue, minY = double.MaxValue, minZ = double.MaxValue;
                double maxX = double.MinValue, maxY = double.MinValue, maxZ = double.MinValue;

                // Bits 0, 1 and 2 of i pick the sign for each axis, visiting all eight corners
                // centre ± a0 ± a1 ± a2. Taking their minima and maxima in the example gives
                // (-2,-3,-1) to (2,3,1).
                for (int i = 0; i < 8; i++)
                {
                    double s1 = ((i & 1) == 0) ? 1.0 : -1.0;
                    double s2 = ((i & 2) == 0) ? 1.0 : -1.0;
                    double s3 = ((i & 4) == 0) ? 1.0 : -1.0;

                    double x = centerX + axes[0].X * s1 + axes[1].X * s2 + axes[2].X * s3;
                    double y = centerY + axes[0].Y * s1 + axes[1].Y * s2 + axes[2].Y * s3;
                    double z = centerZ + axes[0].Z * s1 + axes[1].Z * s2 + axes[2].Z * s3;

                    minX = Math.Min(minX, x);
                    minY = Math.Min(minY, y);
                    minZ = Math.Min(minZ, z);
                    maxX = Math.Max(maxX, x);
                    maxY = Math.Max(maxY, y);
                    maxZ = Math.Max(maxZ, z);
                }

                return new BoundBox3D(new Vertex3D(minX, minY, minZ), new Vertex3D(maxX, maxY, maxZ));
            }
        }
        
        public BoundBox3D LocalBoxSize
        {
            get
            {
                // Returns the edge lengths of a box section, not its position: the minimum is
                // always the origin. The three lengths follow the order in which face pairs are
                // found, not X, Y and Z.
                if (_Section == null || _Section.Type != GalviTec.Markup.SectionType.Box || _Section.Faces.Count < 6)
                    return null;

                List<double> sizes = new List<double>();
                List<int> usedFaces = new List<int>();
                
                for (int i = 0; i < 6; i++)
                {
                    if (usedFaces.Contains(i)) continue;
                    
                    GalviTec.Markup.SectionFace face1 = _Section.Faces[i];
                    int oppositeFaceIndex = -1;
                    // Starting at 1.0 makes the partner the unused face whose normal has the
                    // lowest dot product with this one. Unit normals that point in opposite
                    // directions give -1, the best match.
                    double minDot = 1.0;
                    
                    for (int j = 0; j < 6; j++)
                    {
                        if (i != j && !usedFaces.Contains(j))
                        {
                            double dot = face1.Normal.X * _Section.Faces[j].Normal.X +
                                        face1.Normal.Y * _Section.Faces[j].Normal.Y +
                                        face1.Normal.Z * _Section.Faces[j].Normal.Z;
                            if (dot < minDot)
                            {
                                minDot = dot;
                                oppositeFaceIndex = j;
                            }
                        }
                    }
                    
                    if (oppositeFaceIndex != -1)
                    {
                        GalviTec.Markup.SectionFace face2 = _Section.Faces[oppositeFaceIndex];
                        double dx = face1.Position.X - face2.Position.X;
                        double dy = face1.Position.Y - face2.Position.Y;
                        double dz = face1.Position.Z - face2.Position.Z;
                        // The pair's separation is measured along the first face's normal as |(p1
                        // - p2) · n1|. For p1 (2,0,0), p2 (-2,0,0) and n1 (1,0,0) this gives 4.
                        double distance = Math.Abs(dx * face1.Normal.X + dy * face1.Normal.Y + dz * face1.Normal.Z);
                        
                        sizes.Add(distance);
                        usedFaces.Add(i);
                        usedFaces.Add(oppositeFaceIndex);
                    }
                }

                // When fewer than three pairs are found, the missing sizes are filled with 0 so
                // the indexing below stays valid.
                while (sizes.Count < 3)
                    sizes.Add(0);

                return new BoundBox3D(new Vertex3D(0,0,0), new Vertex3D(sizes[0], sizes[1], sizes[2]));
            }
        }
        public SectionItem() : base()
        {
            _ID = 0;
            _Planes = new List<SectionPlane>();
        }
        /// <summary>
        /// A null section returns at once, leaving _Section and _Planes null. Visible and the state
        /// getters then return false, and BoundBox returns null.
        /// </summary>
        internal SectionItem(Core vizcore, GalviTec.Markup.Section section) : base(vizcore)
        {
            if (section == null) return;

            _Section = section;
            _Planes = new List<SectionPlane>();
            this._ID = section.ID;
            _SectionType = (Manager.SectionManager.SectionTypes)section.Type;
            _IsShown = (bool)section.IsVisible;
            _IsSelected = (bool)section.IsSelected;
            _IsValid = (bool)section.IsValid;
            _IsEnabled = (bool)section.IsEnabled;
            _PlaneDirection = (SectionPlaneDirectionType)section.Direction;

            // A box section expects at least six faces and gets one plane per face in face order.
            // Any other type uses only Faces[0].
            if (section.Type == GalviTec.Markup.SectionType.Box)
            {
                for (int i = 0; i < 6; i++)
                {
                    var newsection = new SectionPlane(VIZCore, section.ID, section.Faces[i], section.IsSelected);
                    _Planes.Add(newsection);
                }
            }
            else
            {
                var newsection = new SectionPlane(VIZCore, section.ID, section.Faces[0], section.IsSelected);
                _Planes.Add(newsection);
            }
        }
        // VIZX 내보내기 - 기존 호환성 유지
        internal bool ExportVIZX(string path, bool keepStructure)
        {
            return ExportVIZX(path, keepStructure, false);
        }
        
        // VIZX 내보내기 - 가시성 옵션 추가
        internal bool ExportVIZX(string path, bool keepStructure, bool visibleOnly)
        {
            if (VIZCore == null) return false;

            if (SectionType != Manager.SectionManager.SectionTypes.SECTION_BOX) return false;

            if (string.IsNullOrEmpty(path)) return false;

            var dir = System.IO.Path.GetDirectoryName(path);
            if (!System.IO.Directory.Exists(dir))
                System.IO.Directory.CreateDirectory(dir);

            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);

            return false;
        }
        /// <summary>
        /// Updates the cached field first, then pushes the value to the section found by ID. If no
        /// section is found, only the cached field changes. Enable and Select follow the same
        /// pattern.
        /// </summary>
        public void Show(bool visible)
        {
            _Visible = visible;
            var section = SECTION_Find(ID);
            if (section == null) return;

            section.IsVisible = visible;
        }

        public void Enable(bool enable)
        {
            _IsEnabled = enable;
            var section = SECTION_Find(ID);
            if (section == null) return;

            section.IsEnabled = enable;
        }
        public void Select(bool enable)
        {
            _IsSelected = enable;
            var section = SECTION_Find(ID);
            if (section == null) return;

            section.IsSelected = enable;
        }
    }
}
