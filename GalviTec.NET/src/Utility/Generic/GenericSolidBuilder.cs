/*
 * Builds triangle meshes from a parsed file, either as a plate or as a profile. BuildPlate turns
 * the BURNING_DATA contours into one outer ring and a set of hole rings, triangulates them, and
 * extrudes the result through the file thickness with Extrude, mapped through the file transform
 * when it is valid. BuildProfile uses the first closable COMMON_DATA contour as the cross section.
 * When a mounting record matches the file, it sweeps the section along a fitted curved axis or
 * along the straight End1–End2 axis. Otherwise it extrudes locally and may add a linear twist.
 * Every extruder places front and back caps from one 2D triangulation with opposite winding, then
 * gives each side-wall quad its own four vertices. A non-null failReason next to a returned mesh
 * is a warning, not a failure.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>
    /// 지오메트리 빌드 보조 유틸.
    ///
    /// BuildPlate  — 판형: BURNING_DATA 외곽/홀 단면 + 두께 방향 압출.
    /// BuildProfile — 프로파일 단면(COMMON_DATA) + 취부(MOUNTING_DATA):
    ///                단면을 취부축(곡선 또는 직선) 프레임 위에 놓고 압출한다.
    ///                취부가 없으면 로컬 좌표로 압출하고 선택적으로 비틀림을 준다.
    /// </summary>
    internal static class GenericSolidBuilder
    {
        /// <summary>
        /// Tuning values shared by both builders; a null Options argument is replaced by these
        /// defaults.
        /// </summary>
        internal sealed class Options
        {
            public double Tolerance = 1.0;   // 컨투어 테셀레이션 현(chord) 공차(기하 단위)
            /// <summary>
            /// Used by BuildPlate when file.Thickness is zero or negative.
            /// </summary>
            public double FallbackThickness = 10.0;
            /// <summary>
            /// Used by BuildProfile when PROFILE_DATA gives neither a positive MLENGTH nor a
            /// positive TLENGTH.
            /// </summary>
            public double FallbackLength = 1000.0;
            /// <summary>
            /// Only the local fallback extrusion is twisted; mounted sweeps ignore this flag.
            /// </summary>
            public bool ApplyTwist = true;
            /// <summary>
            /// When false, the curved-axis fit is skipped and a mounted profile goes straight to
            /// the End1–End2 frame.
            /// </summary>
            public bool UseCurvedAxis = true;       // 곡선 취부축 사용
        }

        // ================================================================ plate

        /// <summary>판형 — 외곽 - 홀 삼각분할 + 두께 압출.</summary>
        public static GenMesh BuildPlate(GenericFile file, Options options, out string failReason)
        {
            // Stays null on a clean build; it is set to a warning when holes had to be dropped.
            failReason = null;
            if (options == null) options = new Options();
            if (file == null) { failReason = "파일 없음"; return null; }

            List<GenPoint2> outer = null;
            List<List<GenPoint2>> holes = new List<List<GenPoint2>>();

            // 외곽 = 첫 OUTER_CONTOUR 컨투어(닫힌 루프), 홀 = HOLE
            foreach (GenericSection bs in file.Find("BURNING_DATA"))
            {
                // The comparison ignores case and surrounding whitespace; sections with any other
                // SHAPE contribute no geometry.
                string shape = bs.S("SHAPE", "").Trim().ToUpperInvariant();
                for (int ci = 0; ci < bs.Contours.Count; ci++)
                {
                    List<GenPoint2> pts = bs.Contours[ci].Tessellate(options.Tolerance);
                    if (shape == "OUTER_CONTOUR")
                    {
                        // Only the first OUTER_CONTOUR contour that ToRing accepts becomes the
                        // outer ring, and later ones are ignored. The true/false flag matches the
                        // counter-clockwise outer and clockwise hole winding that AddWall's
                        // normals depend on.
                        if (outer == null)
                            outer = GenericTessellator.ToRing(pts, true);
                    }
                    else if (shape == "HOLE")
                    {
                        List<GenPoint2> hole = GenericTessellator.ToRing(pts, false);
                        // A hole that cannot be closed into a ring is dropped silently.
                        if (hole != null) holes.Add(hole);
                    }
                }
            }

            if (outer == null) { failReason = "외곽 컨투어(OUTER_CONTOUR) 없음"; return null; }

            // Example: Thickness 0 with default options gives a 10.0 thick plate.
            double thickness = file.Thickness > 0 ? file.Thickness : options.FallbackThickness;

            List<GenPoint2> verts2d;
            List<int> tris;
            // If triangulating all holes at once fails, the holes are retried one at a time.
            if (!GenericTessellator.Triangulate(outer, holes, out verts2d, out tris))
            {
                // 홀을 하나씩 붙여가며 살아남는 것만 뚫는다.
                // (겹치는 홀을 한꺼번에 넣으면 삼각분할이 실패해 홀이 통째로 사라진다)
                List<List<GenPoint2>> kept = new List<List<GenPoint2>>();
                // Greedy and order dependent: each hole is tested together with the holes already
                // kept. With holes A, B, C where B overlaps A, A is kept, A+B fails so B is
                // dropped, and then A+C is tried.
                for (int h = 0; h < holes.Count; h++)
                {
                    List<List<GenPoint2>> trial = new List<List<GenPoint2>>(kept);
                    trial.Add(holes[h]);
                    List<GenPoint2> v;
                    List<int> t;
                    if (GenericTessellator.Triangulate(outer, trial, out v, out t))
                    {
                        kept.Add(holes[h]);
                        // Only a successful trial overwrites verts2d and tris, so they always
                        // match the kept set.
                        verts2d = v; tris = t;
                    }
                }

                // Here verts2d and tris still hold the output of the failed first call, so the
                // outer ring is triangulated again on its own.
                if (kept.Count == 0)
                {
                    // 홀을 하나도 못 뚫으면 외곽만 압출 — 통째로 버리지는 않는다.
                    if (!GenericTessellator.Triangulate(outer, null, out verts2d, out tris))
                    { failReason = "삼각분할 실패 (자기교차/퇴화 컨투어)"; return null; }
                    // The warning is returned together with the outer-only mesh.
                    failReason = string.Format("홀 {0}개 전부 삼각분할 실패 — 외곽만 압출", holes.Count);
                }
                else if (kept.Count < holes.Count)
                {
                    // Example: with 5 holes and 3 kept, the message reports 2 of 5 dropped.
                    failReason = string.Format("홀 {0}/{1}개 제외 (브리지 실패)",
                        holes.Count - kept.Count, holes.Count);
                }

                // Walls must only be built for holes actually cut into the caps, or they would
                // stand inside solid material.
                holes = kept;
            }

            // An invalid or missing transform leaves U, V, W as X, Y, Z.
            GenericTransform tr = (file.Transform != null && file.Transform.IsValid)
                ? file.Transform : null;

            return Extrude(verts2d, tris, outer, holes, 0.0, thickness, tr);
        }

        // ============================================================== profile

        /// <summary>단면을 U–V 평면 위에 놓고 W=0 ~ MLENGTH로 압출.</summary>
        public static GenMesh BuildProfile(GenericFile file, Options options, out string failReason)
        {
            // Without a mounting index, this overload always takes the local fallback path.
            return BuildProfile(file, options, null, out failReason);
        }

        /// <summary>
        /// 취부(MOUNTING_DATA)가 있으면 단면을 취부축에 수직인 프레임 위에 놓고 취부축을 따라
        /// 압출한다. 취부가 없으면 U–V 평면 + W 방향으로 폴백.
        /// </summary>
        public static GenMesh BuildProfile(GenericFile file, Options options, GenericMountingIndex mounting,
            out string failReason)
        {
            failReason = null;
            if (options == null) options = new Options();
            if (file == null) { failReason = "파일 없음"; return null; }

            // ---- 단면: COMMON_DATA 컨투어 → 2D 링 ----
            GenericSection com = file.First("COMMON_DATA");
            // A missing section and a section without contours fail the same way.
            if (com == null || com.Contours.Count == 0)
            { failReason = "단면 컨투어(COMMON_DATA) 없음"; return null; }

            // The loop condition stops at the first contour that ToRing can close.
            List<GenPoint2> ring2d = null;
            // 서브타입으로 걸러내지 않고, 실제로 닫힐 수 있는 첫 컨투어를 단면으로 쓴다.
            for (int ci = 0; ci < com.Contours.Count && ring2d == null; ci++)
                ring2d = GenericTessellator.ToRing(
                    com.Contours[ci].Tessellate(options.Tolerance), true);

            if (ring2d == null) { failReason = "단면 링 정규화 실패"; return null; }

            // ---- 프로파일 길이/비틀림 ----
            GenericSection prof = file.First("PROFILE_DATA");
            double w1 = 0.0, twist = 0.0;
            if (prof != null)
            {
                // Example: MLENGTH 0 and TLENGTH 2500 give a length of 2500; if both are missing,
                // FallbackLength (1000) is used.
                w1 = prof.D("MLENGTH", 0.0);
                if (w1 <= 0.0) w1 = prof.D("TLENGTH", 0.0);
                // The value is in degrees; ApplyLinearTwist converts it to radians.
                twist = prof.D("TWIST_ANGLE", 0.0);
            }
            if (w1 <= 0.0) w1 = options.FallbackLength;

            List<GenPoint2> verts2d;
            List<int> tris;
            if (!GenericTessellator.Triangulate(ring2d, null, out verts2d, out tris))
            {
                failReason = "단면 삼각분할 실패";
                return null;
            }

            // An empty list makes the wall loops add only the outer wall.
            var holes = new List<List<GenPoint2>>(); // 단면에 구멍은 없다

            // ---- 취부 적용 ----
            GenericMounting mnt = mounting != null ? mounting.Find(file) : null;
            // The mounted branches place the mesh directly in mounting coordinates; PROFILE_DATA
            // length and twist are not used there.
            if (mnt != null)
            {
                // 곡선 취부축이 최우선 경로다.
                // 맞출 수 없거나 프레임이 축퇴하면 아래 직선 취부축으로 내려간다.
                if (options.UseCurvedAxis)
                {
                    string why;
                    GenericCurvedAxis curve;
                    // The reason text from a failed fit is not used.
                    if (GenericCurvedAxis.TryFit(file, mnt, options.Tolerance, out curve, out why))
                    {
                        GenMesh curved = ExtrudeAlongPath(verts2d, tris, ring2d, holes, mnt, curve.Points);
                        // A null sweep, caused by a degenerate station frame, falls through to the
                        // straight axis.
                        if (curved != null) return curved;
                    }
                }

                // Returns null when the axis is shorter than 1e-6 or WebDir is parallel to the
                // axis.
                GenMesh r = ExtrudeOnFrame(verts2d, tris, ring2d, holes, mnt);
                if (r != null) return r;
                // The warning is kept, and execution continues into the local extrusion below,
                // which still returns a mesh.
                failReason = "취부 프레임 구성 실패 — 로컬 좌표로 압출";
            }

            // ---- 폴백: 로컬 W 방향 압출 (+ 선택적 트위스트) ----
            GenMesh m = Extrude(verts2d, tris, ring2d, holes, 0.0, w1, null);
            // The twist is applied only when its magnitude exceeds 1e-9 degrees.
            if (m != null && options.ApplyTwist && Math.Abs(twist) > 1e-9)
                ApplyLinearTwist(m, ring2d, 0.0, w1, twist);

            return m;
        }

        /// <summary>단면을 직선 취부축(End1→End2) 프레임 위에 놓고 축 길이만큼 압출.
        /// 결과는 취부 좌표 그대로다.</summary>
        private static GenMesh ExtrudeOnFrame(List<GenPoint2> verts2d, List<int> tris,
            List<GenPoint2> outer, List<List<GenPoint2>> holes, GenericMounting mnt)
        {
            // 취부축 정규화 + 웹 방향을 취부축에 수직 성분으로 정규직교화
            GenPoint3 axis = Normalize(Sub(mnt.End2, mnt.End1));
            // The span comes from mnt.AxisLength and is not recomputed from the end points.
            double span = mnt.AxisLength;
            if (span <= 1e-6) return null;

            // Removes the axis component of WebDir. Example: axis (1,0,0) and WebDir (1,1,0) give
            // web (0,1,0).
            GenPoint3 web = Sub(mnt.WebDir, Scale(axis, Dot(mnt.WebDir, axis)));
            if (Length(web) < 1e-9) return null;
            web = Normalize(web);
            // Continuing the example, (0,1,0) × (1,0,0) = (0,0,-1), so u runs along -Z.
            GenPoint3 thick = Normalize(Cross(web, axis));
            if (Length(thick) < 1e-9) return null;

            GenMesh mesh = new GenMesh();

            // 정점 매핑: (u, v, w) → end1 + thick*u + web*v + axis*w
            // 두께방향 u는 ±, 웹방향 v는 ±, 압출방향 w는 [0,span]
            Func<double, double, double, GenPoint3> toWorld = (u, v, w) =>
            {
                // Section u goes along thick and v along web, and w is measured from End1 along
                // the axis.
                return new GenPoint3(
                    mnt.End1.X + axis.X * w + thick.X * u + web.X * v,
                    mnt.End1.Y + axis.Y * w + thick.Y * u + web.Y * v,
                    mnt.End1.Z + axis.Z * w + thick.Z * u + web.Z * v);
            };

            // Front cap (w = 0)
            int baseF = mesh.Positions.Count;
            for (int i = 0; i < verts2d.Count; i++)
            {
                GenPoint2 p = verts2d[i];
                // The front cap faces backwards along the axis.
                mesh.AddVertex(toWorld(p.U, p.V, 0.0), Negate(axis));
            }
            // Back cap (w = span)
            int baseB = mesh.Positions.Count;
            for (int i = 0; i < verts2d.Count; i++)
            {
                GenPoint2 p = verts2d[i];
                mesh.AddVertex(toWorld(p.U, p.V, span), axis);
            }
            // The back cap keeps the triangulation winding and the front cap reverses it, so each
            // cap faces along its own normal.
            for (int k = 0; k + 2 < tris.Count; k += 3)
            {
                int a = tris[k], b = tris[k + 1], c = tris[k + 2];
                mesh.AddTriangle(baseB + a, baseB + b, baseB + c);  // back  (+axis)
                mesh.AddTriangle(baseF + a, baseF + c, baseF + b);  // front (-axis)
            }

            // 외곽/홀 측면 벽
            AddWallOnFrame(mesh, outer, span, toWorld, axis, true);
            if (holes != null)
                for (int h = 0; h < holes.Count; h++)
                    AddWallOnFrame(mesh, holes[h], span, toWorld, axis, false);

            if (mesh.IsEmpty) return null;
            return mesh;
        }

        // ------- 곡선 압출 ------------------------------------------

        /// <summary>
        /// 단면(verts2d)을 곡선경로(path)의 각 스테이션에 놓고, 스테이션마다 프레임
        /// (접선=인접 점 차분, 웹축=WebDir의 접선 수직 성분, 두께축=웹×접선)으로 스윕한다.
        /// 프로파일의 (u=두께, v=높이)가 그대로 (두께축, 웹축)에 해당한다.
        /// </summary>
        private static GenMesh ExtrudeAlongPath(List<GenPoint2> verts2d, List<int> tris,
            List<GenPoint2> outer, List<List<GenPoint2>> holes,
            GenericMounting mnt, List<GenPoint3> path)
        {
            // At least two stations are needed to form one wall segment.
            if (path == null || path.Count < 2) return null;
            int n = path.Count;
            int vc = verts2d.Count;

            // 스테이션별 프레임(두께축 / 웹축 / 경로축)
            GenPoint3[] thickAt = new GenPoint3[n];
            GenPoint3[] webAt = new GenPoint3[n];
            GenPoint3[] tangAt = new GenPoint3[n];
            for (int i = 0; i < n; i++)
            {
                // Each tangent comes from a window that widens until the points differ. Station 0
                // uses path[1]-path[0], interior station i uses path[i+1]-path[i-1], and
                // duplicated points widen the window further.
                int a = i, b = i;
                GenPoint3 d = new GenPoint3(0.0, 0.0, 0.0);
                // The loop ends when the difference is non-zero or both ends of the path are
                // reached.
                while (Length(d) < 1e-9 && (a > 0 || b < n - 1))
                {
                    if (a > 0) a--;
                    if (b < n - 1) b++;
                    d = Sub(path[b], path[a]);
                }
                GenPoint3 t = Normalize(d);
                if (Length(t) < 1e-9) return null;

                // Same projection as the straight frame, but against each local tangent. If WebDir
                // is parallel to the tangent at any station, the whole sweep is rejected.
                GenPoint3 w = Sub(mnt.WebDir, Scale(t, Dot(mnt.WebDir, t)));
                if (Length(w) < 1e-9) return null;
                w = Normalize(w);
                // thick = web × tangent, the same order as ExtrudeOnFrame, so u and v map the same
                // way on both paths.
                GenPoint3 th = Normalize(Cross(w, t));
                if (Length(th) < 1e-9) return null;

                tangAt[i] = t; webAt[i] = w; thickAt[i] = th;
            }

            GenMesh mesh = new GenMesh();

            // 앞 캡(스테이션 0) - 접선 -축 방향 캡
            int baseF = mesh.Positions.Count;
            // Caps are placed only at the first and last stations; intermediate stations
            // contribute only walls.
            for (int vi = 0; vi < vc; vi++)
                mesh.AddVertex(MapStation(path[0], thickAt[0], webAt[0], verts2d[vi]), Negate(tangAt[0]));

            // 뒷 캡(마지막 스테이션) - 접선 +축 방향 캡
            int last = n - 1;
            int baseB = mesh.Positions.Count;
            for (int vi = 0; vi < vc; vi++)
                mesh.AddVertex(MapStation(path[last], thickAt[last], webAt[last], verts2d[vi]), tangAt[last]);

            for (int k = 0; k + 2 < tris.Count; k += 3)
            {
                int a = tris[k], b = tris[k + 1], c = tris[k + 2];
                mesh.AddTriangle(baseB + a, baseB + b, baseB + c);
                mesh.AddTriangle(baseF + a, baseF + c, baseF + b);
            }

            AddWallAlongPath(mesh, outer, path, thickAt, webAt, true);
            if (holes != null)
                for (int h = 0; h < holes.Count; h++)
                    AddWallAlongPath(mesh, holes[h], path, thickAt, webAt, false);

            if (mesh.IsEmpty) return null;
            return mesh;
        }

        /// <summary>
        /// The section lies in the station plane, so no tangent component is added.
        /// </summary>
        private static GenPoint3 MapStation(GenPoint3 origin, GenPoint3 thick, GenPoint3 web, GenPoint2 p)
        {
            return new GenPoint3(
                origin.X + thick.X * p.U + web.X * p.V,
                origin.Y + thick.Y * p.U + web.Y * p.V,
                origin.Z + thick.Z * p.U + web.Z * p.V);
        }

        /// <summary>닫힌 단면 링(outer/hole)의 인접 쌍을 스테이션별 면으로 잇는다.</summary>
        private static void AddWallAlongPath(GenMesh mesh, List<GenPoint2> ring,
            List<GenPoint3> path, GenPoint3[] thickAt, GenPoint3[] webAt, bool outerRing)
        {
            // Rings with fewer than three points produce no wall.
            if (ring == null || ring.Count < 3) return;
            int vc = ring.Count;
            int n = path.Count;

            for (int v = 0; v < vc; v++)
            {
                GenPoint2 a = ring[v];
                GenPoint2 b = ring[(v + 1) % vc]; // 닫힌 링 - 마지막에서 첫 점으로 되돌아옴

                // Each ring edge gets one quad per path segment, with four vertices per quad.
                // Example: an 8-point ring on 11 stations gives 80 quads, 320 vertices and 160
                // triangles.
                for (int k = 0; k + 1 < n; k++)
                {
                    GenPoint3 p0 = MapStation(path[k], thickAt[k], webAt[k], a);
                    GenPoint3 p1 = MapStation(path[k], thickAt[k], webAt[k], b);
                    GenPoint3 p2 = MapStation(path[k + 1], thickAt[k + 1], webAt[k + 1], b);
                    GenPoint3 p3 = MapStation(path[k + 1], thickAt[k + 1], webAt[k + 1], a);

                    // The normal is taken from the quad's own edges and is inverted for hole
                    // rings, whose triangle winding is flipped below to match.
                    GenPoint3 nrm = Normalize(Cross(Sub(p1, p0), Sub(p3, p0)));
                    if (!outerRing) nrm = Negate(nrm);

                    int vs = mesh.Positions.Count;
                    mesh.AddVertex(p0, nrm);
                    mesh.AddVertex(p1, nrm);
                    mesh.AddVertex(p2, nrm);
                    mesh.AddVertex(p3, nrm);

                    if (outerRing)
                    {
                        mesh.AddTriangle(vs, vs + 1, vs + 2);
                        mesh.AddTriangle(vs, vs + 2, vs + 3);
                    }
                    else
                    {
                        mesh.AddTriangle(vs, vs + 2, vs + 1);
                        mesh.AddTriangle(vs, vs + 3, vs + 2);
                    }
                }
            }
        }

        /// <summary>닫힌 단면 링의 인접 꼭짓점끼리 면을 잇는다(프레임 기반 측면).</summary>
        private static void AddWallOnFrame(GenMesh mesh, List<GenPoint2> ring, double span,
            Func<double, double, double, GenPoint3> map, GenPoint3 axis, bool outerRing)
        {
            // Rings with fewer than three points produce no wall.
            if (ring == null || ring.Count < 3) return;
            int n = ring.Count;
            for (int i = 0; i < n; i++)
            {
                GenPoint2 a = ring[i];
                GenPoint2 b = ring[(i + 1) % n];

                GenPoint3 a0 = map(a.U, a.V, 0.0);
                GenPoint3 b0 = map(b.U, b.V, 0.0);
                // The normal is the world edge at w=0 crossed with the axis, shared by all four
                // corners; hole rings get it negated.
                GenPoint3 nrm = Normalize(Cross(Sub(b0, a0), axis));
                if (!outerRing) nrm = Negate(nrm);

                // AddVertex returns the new vertex index, which the triangles then reference.
                int v0 = mesh.AddVertex(a0, nrm);
                int v1 = mesh.AddVertex(b0, nrm);
                int v2 = mesh.AddVertex(map(b.U, b.V, span), nrm);
                int v3 = mesh.AddVertex(map(a.U, a.V, span), nrm);

                mesh.AddTriangle(v0, v1, v2);
                mesh.AddTriangle(v0, v2, v3);
            }
        }

        // -------- 메쉬 생성: 평면 2D 정점 → 3D 압출 --------

        /// <summary>
        /// 2D 평면(GenPoint2)에서 tessellate한 정점을,
        /// BODY 행렬을 통해 UI XYZ로 변환하여 두께방향으로 압출하고,
        /// 외곽/홀 경계에 측면을 붙인다.
        /// </summary>
        private static GenMesh Extrude(List<GenPoint2> verts2d, List<int> tris,
            List<GenPoint2> outer, List<List<GenPoint2>> holes,
            double w0, double w1, GenericTransform tr)
        {
            GenMesh mesh = new GenMesh();

            // 법선 (UI XYZ 공간)
            GenPoint3 n0 = ToXyz(tr, 0.0, 0.0, 0.0);
            // Subtracting the mapped origin removes the transform's translation and leaves the
            // direction of W. With no transform this is (0,0,1).
            GenPoint3 dirW = Sub(ToXyz(tr, 0.0, 0.0, 1.0), n0);
            dirW = Normalize(dirW);

            // Front cap (w=w0, -dirW 법선)
            int baseF = mesh.Positions.Count;
            for (int i = 0; i < verts2d.Count; i++)
            {
                GenPoint2 p = verts2d[i];
                // Every triangulation vertex is emitted twice, once per cap, so the cap indices
                // are offset by baseF and baseB.
                mesh.AddVertex(ToXyz(tr, p.U, p.V, w0), Negate(dirW));
            }

            // Back cap (w=w1, +dirW 법선)
            int baseB = mesh.Positions.Count;
            for (int i = 0; i < verts2d.Count; i++)
            {
                GenPoint2 p = verts2d[i];
                mesh.AddVertex(ToXyz(tr, p.U, p.V, w1), dirW);
            }

            // The back cap keeps the winding and the front cap reverses it, to match their
            // opposite normals.
            for (int k = 0; k + 2 < tris.Count; k += 3)
            {
                int a = tris[k], b = tris[k + 1], c = tris[k + 2];
                mesh.AddTriangle(baseB + a, baseB + b, baseB + c);   // back
                mesh.AddTriangle(baseF + a, baseF + c, baseF + b);   // front (winding flip)
            }

            // 외곽 링 측면 (CCW -> 바깥쪽 법선)
            AddWall(mesh, outer, w0, w1, tr, n0, dirW, true);

            // 홀 링 측면 (CW -> 바깥쪽 법선 = 구멍 안쪽 방향)
            if (holes != null)
                for (int h = 0; h < holes.Count; h++)
                    AddWall(mesh, holes[h], w0, w1, tr, n0, dirW, false);

            // Returns null when nothing was added.
            if (mesh.IsEmpty) return null;
            return mesh;
        }

        /// <summary>
        /// 닫힌 윤곽(ring)을 두께방향으로 벽(측면 quad) 생성.
        /// The normal is edge × dirW for both rings, as the winding gives: outward for the
        /// counter-clockwise outer ring and into the hole for a clockwise hole ring.
        /// </summary>
        private static void AddWall(GenMesh mesh, List<GenPoint2> ring,
            double w0, double w1, GenericTransform tr,
            GenPoint3 org, GenPoint3 dirW, bool outerRing)
        {
            // Rings with fewer than three points produce no wall.
            if (ring == null || ring.Count < 3) return;
            for (int i = 0; i < ring.Count; i++)
            {
                GenPoint2 a = ring[i];
                GenPoint2 b = ring[(i + 1) % ring.Count];

                // The edge at w0 crossed with dirW; the ring's winding direction alone decides
                // whether this points out of the solid or into the hole.
                GenPoint3 p0 = Normalize(
                    Cross(Sub(ToXyz(tr, b.U, b.V, w0), ToXyz(tr, a.U, a.V, w0)), dirW));

                // Each quad gets its own vertices, so the side normals are not averaged with the
                // caps.
                int v0 = mesh.AddVertex(ToXyz(tr, a.U, a.V, w0), p0);
                int v1 = mesh.AddVertex(ToXyz(tr, b.U, b.V, w0), p0);
                int v2 = mesh.AddVertex(ToXyz(tr, b.U, b.V, w1), p0);
                int v3 = mesh.AddVertex(ToXyz(tr, a.U, a.V, w1), p0);
                mesh.AddTriangle(v0, v1, v2);
                mesh.AddTriangle(v0, v2, v3);
            }
        }

        /// <summary>
        /// 압출된 메쉬의 정점과 법선을 단면 외접 사각형 중심을 축으로
        /// w0~w1 구간에 걸쳐 0 ~ twistDeg 만큼 선형으로 비튼다.
        /// </summary>
        private static void ApplyLinearTwist(GenMesh mesh, List<GenPoint2> section,
            double w0, double w1, double twistDeg)
        {
            // A zero-length extrusion is left untwisted.
            double lenW = w1 - w0;
            if (Math.Abs(lenW) < 1e-9) return;

            // 단면 평면 중심
            double minU = double.MaxValue, maxU = double.MinValue;
            // The pivot is the centre of the section's bounding box, not its centroid.
            double minV = double.MaxValue, maxV = double.MinValue;
            for (int i = 0; i < section.Count; i++)
            {
                if (section[i].U < minU) minU = section[i].U;
                if (section[i].U > maxU) maxU = section[i].U;
                if (section[i].V < minV) minV = section[i].V;
                if (section[i].V > maxV) maxV = section[i].V;
            }
            // Example: U in [-50,50] and V in [0,200] give a pivot of (0,100).
            double cU = (minU + maxU) * 0.5;
            double cV = (minV + maxV) * 0.5;

            for (int i = 0; i < mesh.Positions.Count; i++)
            {
                // This is correct only because the fallback Extrude ran without a transform, so X,
                // Y, Z are still U, V, W.
                GenPoint3 p = mesh.Positions[i];
                // p.Z 는 이 시점에서 w 값
                double w = (p.Z - w0) / lenW;
                // Example: a 90° twist rotates the mid-length vertices by 45°, the front cap by 0°
                // and the back cap by the full 90°.
                double ang = twistDeg * w * Math.PI / 180.0;
                double cosA = Math.Cos(ang), sinA = Math.Sin(ang);

                double du = p.X - cU;
                double dv = p.Y - cV;
                // The rotation is about the pivot in the XY plane; Z is unchanged.
                mesh.Positions[i] = new GenPoint3(
                    cU + du * cosA - dv * sinA,
                    cV + du * sinA + dv * cosA,
                    p.Z);

                // Normals get the same rotation without the pivot offset, because they are
                // directions.
                GenPoint3 n = mesh.Normals[i];
                mesh.Normals[i] = new GenPoint3(
                    n.X * cosA - n.Y * sinA,
                    n.X * sinA + n.Y * cosA,
                    n.Z);
            }
        }

        // -------------------- 좌표/벡터 유틸 --------------------

        private static GenPoint3 ToXyz(GenericTransform tr, double u, double v, double w)
        {
            // With no transform, U, V, W are used directly as X, Y, Z.
            return tr != null ? tr.ToXyz(u, v, w) : new GenPoint3(u, v, w);
        }

        private static GenPoint3 Sub(GenPoint3 a, GenPoint3 b)
            => new GenPoint3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        private static GenPoint3 Negate(GenPoint3 a)
            => new GenPoint3(-a.X, -a.Y, -a.Z);
        private static GenPoint3 Cross(GenPoint3 a, GenPoint3 b)
            => new GenPoint3(
                a.Y * b.Z - a.Z * b.Y,
                a.Z * b.X - a.X * b.Z,
                a.X * b.Y - a.Y * b.X);
        private static GenPoint3 Normalize(GenPoint3 a)
        {
            double len = Math.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
            // Vectors shorter than 1e-12 become +Z instead of dividing by zero.
            return len < 1e-12 ? new GenPoint3(0, 0, 1) : new GenPoint3(a.X / len, a.Y / len, a.Z / len);
        }
        private static double Dot(GenPoint3 a, GenPoint3 b)
            => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        private static double Length(GenPoint3 a)
            => Math.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
        private static GenPoint3 Scale(GenPoint3 a, double s)
            => new GenPoint3(a.X * s, a.Y * s, a.Z * s);
    }
}
