/*
 * Derives, labels and draws the planar faces of zone meshes, and manages the viewer shapes that
 * display zones. ZONE_RebuildFaces groups a zone's triangles into coplanar face groups, links each
 * group to a matching source half-space when the zone is parametric, then sorts and names the
 * groups. Point containment uses the half-spaces for parametric zones and the mesh otherwise.
 * Rendering has two steps: ZONE_PrepareRender turns the entry and style into line segments and
 * face mesh chunks, and ZONE_CreateShapes makes viewer shapes from them and stores them on the
 * entry for later visibility changes and deletion. Each shape creation or deletion here runs
 * between ZONE_BeginShapeEdit and ZONE_EndShapeEdit, a depth-counted command lock shared through
 * _ZoneCommandLock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GalviTec.NET.Utility.Zone;

namespace GalviTec.NET.Interop
{
	public partial class ManagerBase : VIZCoreBase
	{
		/// <summary>
		/// Groups triangles into coplanar faces. Each triangle's unit normal n and plane offset D =
		/// n·a are compared against existing groups by a linear scan, so the cost grows with
		/// triangles times faces.
		/// </summary>
		internal static void ZONE_RebuildFaces(
			ZoneEntry entry,
			string faceNameFormat)
		{
			if ( entry == null )
				return;

			// Faces are cleared before the empty-mesh check, so an empty or missing mesh leaves
			// the entry with no faces.
			entry.Faces.Clear();

			if ( entry.Mesh == null || entry.Mesh.IsEmpty )
				return;

			V3 min, max;
			entry.Mesh.GetBounds( out min, out max );
			// Plane-offset tolerance scales with the bounding diagonal: a diagonal of 10 gives
			// max(1e-6, 1e-3) = 1e-3.
			double planeEpsilon = Math.Max( 1e-6, ( max - min ).Length * 1e-4 );

			var verts = entry.Mesh.Vertices;
			var idx = entry.Mesh.Indices;

			var centroidSum = new List<V3>();

			for ( int t = 0; t + 2 < idx.Count; t += 3 )
			{
				V3 a = verts[ idx[ t ] ];
				V3 b = verts[ idx[ t + 1 ] ];
				V3 c = verts[ idx[ t + 2 ] ];

				V3 ab = b - a;
				V3 ac = c - a;

				V3 raw = ab.Cross( ac );
				// Length of the cross product, which is twice the triangle's area.
				double len2 = raw.Length;

				// Degenerate triangles have no usable normal and join no face group.
				if ( len2 < 1e-12 )
					continue;

				V3 cand = raw * ( 1.0 / len2 );
				double candD = cand.Dot( a );

				int found = -1;
				for ( int f = 0; f < entry.Faces.Count; f++ )
				{
					V3 faceN = entry.Faces[ f ].Normal;

					// 0.99995 is the cosine of about 0.57 degrees, so opposite-facing coplanar
					// triangles form separate groups.
					if ( faceN.Dot( cand ) < 0.99995 )
						continue;

					if ( Math.Abs( entry.Faces[ f ].PlaneD - candD ) > planeEpsilon )
						continue;

					found = f;
					break;
				}

				if ( found < 0 )
				{
					entry.Faces.Add(
						new ZoneFaceGroup()
						{
							Normal = cand,
							PlaneD = candD,
						} );
					// centroidSum runs parallel to entry.Faces by index; both lists must grow
					// together until the faces are sorted.
					centroidSum.Add( new V3( 0.0, 0.0, 0.0 ) );
					found = entry.Faces.Count - 1;
				}

				ZoneFaceGroup g = entry.Faces[ found ];
				// TriStarts holds offsets into Indices, which ZONE_CreateFaceOverlay uses later to
				// fetch this face's triangles.
				g.TriStarts.Add( t );

				g.VertIdx.Add( idx[ t ] );
				g.VertIdx.Add( idx[ t + 1 ] );
				g.VertIdx.Add( idx[ t + 2 ] );

				double triArea = len2 * 0.5;
				g.Area += triArea;
				// Adds the triangle centroid weighted by its area, so the face center becomes the
				// area-weighted centroid.
				centroidSum[ found ] = centroidSum[ found ] + ( a + b + c ) * ( 1.0 / 3.0 ) * triArea;
			}

			for ( int f = 0; f < entry.Faces.Count; f++ )
			{
				ZoneFaceGroup g = entry.Faces[ f ];
				// If the area is too small to divide by, the center falls back to Normal * PlaneD,
				// the point of the plane closest to the origin.
				g.Center = g.Area > 1e-12
					? centroidSum[ f ] * ( 1.0 / g.Area )
					: g.Normal * g.PlaneD;

				g.PlaneIndex = ZONE_FindSourcePlaneIndex(
					entry,
					g,
					( max - min ).Length );
			}

			// Sorting must come before relabeling, because unmatched faces take their numbers in
			// list order.
			entry.Faces.Sort( ZONE_CompareFaces );
			ZONE_RelabelFaces( entry, faceNameFormat );
		}

		/// <summary>
		/// Orders by source plane index with unmatched faces (-1) last, then by normal X, Y, Z and
		/// plane offset, treating values within 1e-9 as equal.
		/// </summary>
		static int ZONE_CompareFaces(
			ZoneFaceGroup a,
			ZoneFaceGroup b )
		{
			int pa = a.PlaneIndex >= 0 ? a.PlaneIndex : int.MaxValue;
			int pb = b.PlaneIndex >= 0 ? b.PlaneIndex : int.MaxValue;

			if ( pa != pb )
				return pa.CompareTo( pb );

			int c = ZONE_CompareDouble( a.Normal.X, b.Normal.X );
			if ( c != 0 )
				return c;

			c = ZONE_CompareDouble( a.Normal.Y, b.Normal.Y );
			if ( c != 0 )
				return c;

			c = ZONE_CompareDouble( a.Normal.Z, b.Normal.Z );
			if ( c != 0 )
				return c;

			return ZONE_CompareDouble( a.PlaneD, b.PlaneD );
		}

		static int ZONE_CompareDouble( double a, double b )
		{
			if ( Math.Abs( a - b ) < 1e-9 )
				return 0;
			return a.CompareTo( b );
		}

		/// <summary>
		/// Names each face by number: a matched face gets PlaneIndex + 1, and unmatched faces
		/// continue after the source plane count. With 6 source planes, two unmatched faces become
		/// 7 and 8.
		/// </summary>
		internal static void ZONE_RelabelFaces(
			ZoneEntry entry,
			string faceNameFormat )
		{
			if ( entry == null )
				return;

			int nextIndex = entry.SourcePlanes == null ? 0 : entry.SourcePlanes.Count;

			for ( int i = 0; i < entry.Faces.Count; i++ )
			{
				ZoneFaceGroup face = entry.Faces[ i ];
				int no;
				if ( face.PlaneIndex < 0 )
				{
					no = nextIndex + 1;
					nextIndex++;
				}
				else
				{
					no = face.PlaneIndex + 1;
				}

				string axis = ZONE_AxisLabel( face.Normal );
				string baseName = string.Format( faceNameFormat ?? "{0}", no );
				// With format "{0}", number 3 and a +X normal, the name is "3 (+X)". A normal that
				// is not axis-aligned gets no suffix.
				face.Name = axis != null ? baseName + " (" + axis + ")" : baseName;
			}
		}

		/// <summary>
		/// Returns the first source half-space whose normal lies within about 0.81 degrees (cosine
		/// 0.9999) of the face normal and whose offset lies within the tolerance. Returns -1 for
		/// non-parametric zones or when no plane matches.
		/// </summary>
		internal static int ZONE_FindSourcePlaneIndex(
			ZoneEntry entry,
			ZoneFaceGroup face,
			double extent )
		{
			if ( entry == null || face == null || !entry.IsParametric )
				return -1;

			// The tolerance never goes below 1e-3, even for small zones.
			double tol = Math.Max( 1e-3, extent * 1e-4 );
			for ( int i = 0; i < entry.SourcePlanes.Count; i++ )
			{
				HalfSpace plane = entry.SourcePlanes[ i ];
				if ( plane.N.Dot( face.Normal ) < 0.9999 )
					continue;

				if ( Math.Abs( entry.SourcePlanes[ i ].D - face.PlaneD ) <= tol )
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Checks X, then Y, then Z, and returns the first component beyond ±0.95, so a normal of
		/// (0.97, 0, 0.24) gives "+X".
		/// </summary>
		internal static string ZONE_AxisLabel( V3 n )
		{
			if ( n.X > 0.95 ) return "+X";
			if ( n.X < -0.95 ) return "-X";
			if ( n.Y > 0.95 ) return "+Y";
			if ( n.Y < -0.95 ) return "-Y";
			if ( n.Z > 0.95 ) return "+Z";
			if ( n.Z < -0.95 ) return "-Z";
			return null;
		}

		// --------- ゾーン内外判定 ---------
		internal static bool ZONE_PointInMesh(
			Mesh mesh,
			V3 p,
			V3 zoneMin,
			V3 zoneMax )
		{
			if ( mesh == null )
				return false;

			return mesh.ContainsPoint( p, zoneMin, zoneMax );
		}

		internal static bool ZONE_PointInZone(
			ZoneEntry entry,
			V3 p )
		{
			// Bounds stay at the origin when the mesh is empty, and the four-argument overload
			// then uses epsilon 0.
			if ( entry == null )
				return false;
			V3 min = new V3( 0.0, 0.0, 0.0 );
			V3 max = new V3( 0.0, 0.0, 0.0 );
			if ( entry.Mesh != null && !entry.Mesh.IsEmpty )
				entry.Mesh.GetBounds( out min, out max );
			return ZONE_PointInZone( entry, p, min, max );
		}

		internal static bool ZONE_PointInZone(
			ZoneEntry entry,
			V3 p,
			V3 zoneMin,
			V3 zoneMax )
		{
			if ( entry == null )
				return false;

			// A parametric zone is the intersection of its half-spaces: the point is outside as
			// soon as its signed distance to any plane exceeds epsilon. An empty plane list counts
			// every point as inside.
			if ( entry.IsParametric )
			{
				double epsilon = 0.0;
				if ( entry.Mesh != null && !entry.Mesh.IsEmpty )
					epsilon = Math.Max( 1e-9, ( zoneMax - zoneMin ).Length * 1e-9 );

				foreach ( var hs in entry.SourcePlanes )
				{
					if ( hs.SignedDistance( p ) > epsilon )
						return false;
				}
				return true;
			}

			return ZONE_PointInMesh( entry.Mesh, p, zoneMin, zoneMax );
		}

		/// <summary>
		/// Builds render data from the entry and style without creating shapes. An empty or missing
		/// mesh returns data with no segments or face meshes.
		/// </summary>
		internal ZoneRenderData ZONE_PrepareRender(
			ZoneEntry entry,
			GalviTec.NET.Data.ZoneStyle style,
			bool showFaces )
		{
			ZoneRenderData d = new ZoneRenderData();
			d.Entry = entry;
			if ( entry == null || entry.Mesh == null || entry.Mesh.IsEmpty )
				return d;

			System.Drawing.Color lineColor = entry.Selected ? style.SelectedLineColor : entry.LineColor;
			d.LineColor = new Color4( lineColor );
			d.Thickness = entry.Selected ? style.SelectedLineThickness : style.LineThickness;
			d.DepthTest = style.DepthTestEnabled;

			foreach ( var seg in entry.Mesh.FeatureEdges() )
			{
				d.Segments.Add( new LineSegment3(
					new Vector3( (float)seg[ 0 ].X, (float)seg[ 0 ].Y, (float)seg[ 0 ].Z ),
					new Vector3( (float)seg[ 1 ].X, (float)seg[ 1 ].Y, (float)seg[ 1 ].Z ) ) );
			}

			if ( showFaces )
			{
				System.Drawing.Color faceColor = entry.Selected ? style.SelectedFaceColor : entry.FaceColor;
				// Selected zones use the style's selected opacity. Otherwise the entry's own
				// opacity is used, and a negative value defers to the style.
				int opacity = entry.Selected
					? ZONE_SelectedFaceOpacity( style )
					: ( entry.FaceOpacity >= 0 ? entry.FaceOpacity : style.FaceOpacity );
				// Zero opacity skips building face meshes, so only edges are drawn.
				if ( opacity > 0 )
					ZONE_BuildFaceMeshChunks( entry.Mesh, ZONE_FaceColor4( faceColor, opacity ), d.FaceMeshes );
			}
			return d;
		}

		/// <summary>
		/// All feature edges become one line shape, and each face chunk becomes one mesh shape.
		/// Each shape is added to entry.Shapes so ZONE_RemoveShapes and ZONE_SetShapesVisible can
		/// reach it.
		/// </summary>
		internal void ZONE_CreateShapes( ZoneRenderData data )
		{
			if ( VIZCore == null || data == null || data.Entry == null )
				return;

			var entry = data.Entry;
			ZONE_BeginShapeEdit();
			try
			{
				if ( data.Segments.Count > 0 )
				{
					Shape lineShape = VIZCore.ShapeManager.CreateLineSegmentsShape(
						data.Segments, data.Thickness, StrokePattern.Solid, data.LineColor );
					ZONE_ApplyShapeOption( lineShape, entry.Visible, data.DepthTest );
					entry.Shapes.Add( lineShape );
				}
				foreach ( var mesh in data.FaceMeshes )
				{
					Shape planeShape = VIZCore.ShapeManager.CreateMeshShape( mesh );
					ZONE_ApplyShapeOption( planeShape, entry.Visible, data.DepthTest );
					entry.Shapes.Add( planeShape );
				}
			}
			catch ( Exception ) { /*lgnore*/ }
			finally
			{
				ZONE_EndShapeEdit();
			}
		}

		internal void ZONE_RemoveShapes( ZoneEntry entry )
		{
			if ( entry == null )
				return;

			// The entry's list is copied and cleared first, so the entry drops its references even
			// when deletion is skipped because no file is open.
			var shapes = new List<object>( entry.Shapes );
			entry.Shapes.Clear();
			ZONE_DeleteShapeObjects( shapes );
		}

		internal void ZONE_DeleteShapeObjects( List<object> shapes )
		{
			if ( VIZCore == null || shapes == null || shapes.Count == 0 )
				return;
			if ( !IsFileOpenedSafe() )
				return;

			var shapeList = new List<Shape>( shapes.Count );
			foreach ( var obj in shapes )
			{
				var shape = obj as Shape;
				// Non-Shape objects and shapes that are invalid or already deleted are filtered
				// out before deletion.
				if ( ZONE_IsShapeAlive( shape ) )
					shapeList.Add( shape );
			}

			if ( shapeList.Count == 0 )
				return;

			ZONE_BeginShapeEdit();
			try
			{
				VIZCore.ShapeManager.DeleteShapes( shapeList );
			}
			catch ( Exception ) { /*lgnore*/ }
			finally
			{
				ZONE_EndShapeEdit();
			}
		}

		internal void ZONE_SetShapesVisible(
			ZoneEntry entry,
			bool visible )
		{
			if ( entry == null )
				return;

			if ( !IsFileOpenedSafe() )
				return;

			foreach ( var obj in entry.Shapes )
			{
				var shape = obj as Shape;
				if ( ZONE_IsShapeAlive( shape ) )
					shape.IsVisible = visible;
			}
		}

		internal void ZONE_CountShapes(
			ZoneEntry entry,
			out int alive,
			out int visible )
		{
			alive = 0;
			visible = 0;

			if ( entry == null || entry.Shapes == null )
				return;

			if ( !IsFileOpenedSafe() )
				return;

			foreach ( var obj in entry.Shapes )
			{
				var shape = obj as Shape;
				if ( !ZONE_IsShapeAlive( shape ) )
					continue;

				alive++;
				if ( shape.IsVisible )
					visible++;
			}
		}

		/// <summary>
		/// Depth-counted: only the first nested call locks the command manager, and
		/// ZONE_EndShapeEdit unlocks only when the count returns to zero. Tally mirrors the depth.
		/// </summary>
		internal void ZONE_BeginShapeEdit()
		{
			// Both Begin and End return early without a viewer or open file, and calls stay
			// balanced only while that state is unchanged.
			if ( VIZCore == null || !IsFileOpenedSafe() )
				return;

			_ZoneCommandLock++;
			Tally.CommandLockDepth = _ZoneCommandLock;
			if ( _ZoneCommandLock > 1 )
				return;

			try
			{
				VIZCore.CommandManager.Lock();
			}
			catch ( Exception ) { /*lgnore*/ }
		}

		internal void ZONE_EndShapeEdit()
		{
			if ( VIZCore == null || !IsFileOpenedSafe() )
				return;
			// The zero guard keeps an unmatched End from driving the depth negative.
			if ( _ZoneCommandLock == 0 )
				return;

			_ZoneCommandLock--;
			Tally.CommandLockDepth = _ZoneCommandLock;
			if ( _ZoneCommandLock > 0 )
				return;

			try
			{
				VIZCore.CommandManager.Unlock();
			}
			catch ( Exception ) { /*lgnore*/ }
		}

		/// <summary>
		/// Deletes every live shape in the viewer whose category is the zone category, including
		/// overlays not tracked by any entry.
		/// </summary>
		internal void ZONE_DeleteCategoryShapes()
		{
			if ( VIZCore == null )
				return;

			if ( !IsFileOpenedSafe() )
				return;

			var shapes = new List<Shape>();
			try
			{
				foreach ( var shape in VIZCore.ShapeManager.Shapes )
				{
					if ( !ZONE_IsShapeAlive( shape ) )
						continue;

					if ( string.Equals( shape.Category, ZONE_SHAPE_CATEGORY, StringComparison.Ordinal ) )
						shapes.Add( shape );
				}
			}
			catch ( Exception )
			{
				// If enumerating the viewer's shapes fails, nothing is deleted.
				return;
			}

			if ( shapes.Count == 0 )
				return;

			ZONE_BeginShapeEdit();
			try
			{
				VIZCore.ShapeManager.DeleteShapes( shapes );
			}
			catch ( Exception )
			{ /*lgnore*/ }
			finally
			{
				ZONE_EndShapeEdit();
			}
		}

		internal static bool ZONE_IsShapeAlive(
			Shape shape )
		{
			if ( shape == null )
				return false;
			try
			{
				// Reading the shape's state can throw for a disposed shape, so any exception
				// counts as not alive.
				return shape.IsValid && !shape.IsDeleted;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		/// <summary>
		/// Must be paired with ZONE_EndViewBatch, which unlocks, decrements the debt counter and
		/// renders once.
		/// </summary>
		internal void ZONE_BeginViewBatch()
		{
			if ( VIZCore == null || !IsFileOpenedSafe() )
				return;

			VIZCore.ViewManager.LockRenderViews();
			Tally.ViewBatchDebt++;
		}

		internal void ZONE_EndViewBatch()
		{
			if ( VIZCore == null || !IsFileOpenedSafe() )
				return;

			VIZCore.ViewManager.UnlockRenderViews();
			Tally.ViewBatchDebt--;
			VIZCore.ViewManager.RenderViews();
		}

		/// <summary>
		/// Gives each triangle its own three vertices with a flat face normal, so the vertex count
		/// equals the index count.
		/// </summary>
		internal object ZONE_CreateMeshOverlay(
			Mesh mesh,
			System.Drawing.Color color,
			int opacity,
			bool depthTest )
		{
			if ( VIZCore == null || mesh == null || mesh.IsEmpty )
				return null;

			ZONE_BeginShapeEdit();
			try
			{
				Color4 c = ZONE_FaceColor4( color, opacity );
				List<ColorMeshVertex> vertices = new List<ColorMeshVertex>();
				List<ushort> indices = new List<ushort>();
				ushort next = 0;

				for ( int t = 0; t + 2 < mesh.Indices.Count; t += 3 )
				{
					V3 a = mesh.Vertices[ mesh.Indices[ t ] ];
					V3 b = mesh.Vertices[ mesh.Indices[ t + 1 ] ];
					V3 d = mesh.Vertices[ mesh.Indices[ t + 2 ] ];
					V3 n = ( b - a ).Cross( d - a ).Normalized();

					vertices.Add( ZONE_ToMeshVertex( a, n, c ) );
					vertices.Add( ZONE_ToMeshVertex( b, n, c ) );
					vertices.Add( ZONE_ToMeshVertex( d, n, c ) );
					indices.Add( next++ );
					indices.Add( next++ );
					indices.Add( next++ );

					// Stops adding triangles once the running vertex counter passes the per-mesh
					// limit.
					if ( next > GENERIC_MaxVerticesPerMesh )
						break;
				}

				if ( indices.Count == 0 )
					return null;

				MeshShape shape = VIZCore.ShapeManager.CreateMeshShape(
					new MeshPrimitiveShape( vertices, indices ).GenerateTriangleMesh() );
				shape.Category = ZONE_SHAPE_CATEGORY;
				shape.IsDepthTestEnabled = depthTest;
				shape.IsSelectable = false;
				shape.IsHighlightable = false;
				return shape;
			}
			catch ( Exception ) { return null; }
			finally
			{
				ZONE_EndShapeEdit();
			}
		}

		/// <summary>
		/// Rebuilds only this face's triangles from TriStarts and skips offsets that fall past the
		/// current index list. Every vertex uses the face's normal and the color as given, with no
		/// opacity conversion.
		/// </summary>
		internal object ZONE_CreateFaceOverlay(
			ZoneEntry entry,
			ZoneFaceGroup face,
			System.Drawing.Color color,
			bool depthTest )
		{
			if ( VIZCore == null || entry == null || entry.Mesh == null || face == null )
				return null;

			ZONE_BeginShapeEdit();
			try
			{
				Color4 c = new Color4( color );
				List<ColorMeshVertex> vertices = new List<ColorMeshVertex>();
				List<ushort> indices = new List<ushort>();
				ushort next = 0;

				List<V3> verts = entry.Mesh.Vertices;
				List<int> idx = entry.Mesh.Indices;

				foreach ( int start in face.TriStarts )
				{
					if ( start + 2 >= idx.Count )
						continue;

					V3 a = verts[ idx[ start ] ];
					V3 b = verts[ idx[ start + 1 ] ];
					V3 d = verts[ idx[ start + 2 ] ];

					vertices.Add( ZONE_ToMeshVertex( a, face.Normal, c ) );
					vertices.Add( ZONE_ToMeshVertex( b, face.Normal, c ) );
					vertices.Add( ZONE_ToMeshVertex( d, face.Normal, c ) );

					indices.Add( next++ );
					indices.Add( next++ );
					indices.Add( next++ );

					if ( next > GENERIC_MaxVerticesPerMesh )
						break;
				}

				if ( indices.Count == 0 )
					return null;

				MeshShape shape = VIZCore.ShapeManager.CreateMeshShape(
					new MeshPrimitiveShape( vertices, indices ).GenerateTriangleMesh() );
				shape.Category = ZONE_SHAPE_CATEGORY;
				shape.IsDepthTestEnabled = depthTest;
				shape.IsSelectable = false;
				shape.IsHighlightable = false;
				return shape;
			}
			catch ( Exception ) { return null; }
			finally
			{
				ZONE_EndShapeEdit();
			}
		}

		/// <summary>
		/// Depth testing is off, so the marker shows through geometry.
		/// </summary>
		internal object ZONE_CreatePointMarker(
			V3 position,
			System.Drawing.Color color,
			float size )
		{
			if ( VIZCore == null )
				return null;

			ZONE_BeginShapeEdit();
			try
			{
				PointShape p = VIZCore.ShapeManager.CreatePointShape(
					new Vector3( (float)position.X, (float)position.Y, (float)position.Z ),
					size,
					new Color4( color ) );
				p.Category = ZONE_SHAPE_CATEGORY;
				p.IsDepthTestEnabled = false;
				p.IsSelectable = false;
				p.IsHighlightable = false;
				return p;
			}
			catch ( Exception ) { return null; }
			finally
			{
				ZONE_EndShapeEdit();
			}
		}

		/// <summary>
		/// Builds a square of side size centered on point and lying in the plane perpendicular to
		/// normal, drawn as two triangles with depth testing on.
		/// </summary>
		internal object ZONE_CreatePlanePatch(
			V3 point,
			V3 normal,
			double size,
			System.Drawing.Color color,
			int opacity )
		{
			if ( VIZCore == null )
				return null;

			V3 n = normal.Normalized();
			if ( n.Length < 1e-9 )
				return null;

			// The helper axis must not be parallel to n; X is used unless n is mostly along X. For
			// n = (0,0,1) and size 2, u = (0,1,0) and v = (-1,0,0), giving corners at ±1.
			V3 helper = Math.Abs( n.X ) < 0.9 ? new V3( 1, 0, 0 ) : new V3( 0, 1, 0 );
			V3 uAxis = n.Cross( helper ).Normalized() * ( size * 0.5 );
			V3 vAxis = n.Cross( uAxis ).Normalized() * ( size * 0.5 );

			Mesh mesh = new Mesh();
			V3 p1 = point - uAxis - vAxis;
			V3 p2 = point + uAxis - vAxis;
			V3 p3 = point + uAxis + vAxis;
			V3 p4 = point - uAxis + vAxis;
			mesh.AddTriangle( p1, p2, p3 );
			mesh.AddTriangle( p1, p3, p4 );
			return ZONE_CreateMeshOverlay( mesh, color, opacity, true );
		}

		static void ZONE_ApplyShapeOption(
			Shape shape,
			bool visible,
			bool depthTest )
		{
			if ( shape != null )
				shape.Category = ZONE_SHAPE_CATEGORY;
			if ( shape == null )
				return;

			shape.IsSelectable = false;
			shape.IsHighlightable = false;
			shape.IsDepthTestEnabled = depthTest;
			// Shapes are only hidden here and never made visible, so a visible entry keeps the
			// viewer's default visibility.
			if ( !visible )
				shape.IsVisible = false;
		}

		/// <summary>
		/// Splits the mesh into chunks of at most 60000 indices so ushort indices, restarting at 0
		/// for each chunk, stay in range.
		/// </summary>
		static void ZONE_BuildFaceMeshChunks(
			Mesh mesh,
			Color4 color,
			List<TriangleMesh<ColorMeshVertex>> sink )
		{
			List<ColorMeshVertex> lVerts = new List<ColorMeshVertex>();
			List<ushort> lInds = new List<ushort>();
			ushort next = 0;

			for ( int t = 0; t + 2 < mesh.Indices.Count; t += 3 )
			{
				V3 a = mesh.Vertices[ mesh.Indices[ t ] ];
				V3 b = mesh.Vertices[ mesh.Indices[ t + 1 ] ];
				V3 d = mesh.Vertices[ mesh.Indices[ t + 2 ] ];
				V3 n = ( b - a ).Cross( d - a ).Normalized();

				lVerts.Add( ZONE_ToMeshVertex( a, n, color ) );
				lVerts.Add( ZONE_ToMeshVertex( b, n, color ) );
				lVerts.Add( ZONE_ToMeshVertex( d, n, color ) );
				lInds.Add( next++ );
				lInds.Add( next++ );
				lInds.Add( next++ );

				if ( lInds.Count >= 60000 )
				{
					sink.Add( new MeshPrimitiveShape( lVerts, lInds ).GenerateTriangleMesh() );
					lVerts = new List<ColorMeshVertex>();
					lInds = new List<ushort>();
					next = 0;
				}
			}

			if ( lInds.Count > 0 )
				sink.Add( new MeshPrimitiveShape( lVerts, lInds ).GenerateTriangleMesh() );
		}

		static ColorMeshVertex ZONE_ToMeshVertex(
			V3 p,
			V3 n,
			Color4 color )
		{
			return new ColorMeshVertex(
				new Vector3( (float)p.X, (float)p.Y, (float)p.Z ),
				new Vector3( (float)n.X, (float)n.Y, (float)n.Z ),
				color );
		}

		static Color4 ZONE_FaceColor4(
			System.Drawing.Color color,
			int opacity )
		{
			// Opacity is a percentage clamped to 0..100: 35 gives alpha 0.35, and 150 gives 1.0.
			float alpha = Math.Max( 0, Math.Min( 100, opacity ) ) / 100.0f;
			return new Color4(
				color.R / 255.0f,
				color.G / 255.0f,
				color.B / 255.0f,
				alpha );
		}

		internal static int ZONE_SelectedFaceOpacity(
			GalviTec.NET.Data.ZoneStyle style )
		{
			// A negative selected opacity means the base opacity plus 10. The result may exceed
			// 100, but ZONE_FaceColor4 clamps it.
			if ( style.SelectedFaceOpacity < 0 )
				return style.FaceOpacity + 10;
			return style.SelectedFaceOpacity;
		}

		internal static GalviTec.NET.Data.BoundBox3D ZONE_BoundBox(
			ZoneEntry entry )
		{
			// An empty or missing mesh gives a default-constructed box.
			if ( entry == null || entry.Mesh == null || entry.Mesh.IsEmpty )
				return new GalviTec.NET.Data.BoundBox3D();
			V3 min, max;
			entry.Mesh.GetBounds( out min, out max );
			return new GalviTec.NET.Data.BoundBox3D( ZONE_ToVertex3D( min ), ZONE_ToVertex3D( max ) );
		}

		internal GalviTec.NET.Data.TriangleMesh ZONE_GetTriangleMesh(
			ZoneEntry entry,
			System.Drawing.Color color )
		{
			if ( VIZCore == null || entry == null || entry.Mesh == null || entry.Mesh.IsEmpty )
				return null;

			// Each index gets its own vertex here, so the ushort index values fit only while the
			// index count is at most 65535. Larger meshes return null.
			if ( entry.Mesh.Indices.Count > 65535 )
				return null;

			try
			{
				Color4 c = new Color4( color );
				List<ColorMeshVertex> lVerts = new List<ColorMeshVertex>();
				List<ushort> lInds = new List<ushort>();
				ushort next = 0;

				for ( int t = 0; t + 2 < entry.Mesh.Indices.Count; t += 3 )
				{
					V3 a = entry.Mesh.Vertices[ entry.Mesh.Indices[ t ] ];
					V3 b = entry.Mesh.Vertices[ entry.Mesh.Indices[ t + 1 ] ];
					V3 d = entry.Mesh.Vertices[ entry.Mesh.Indices[ t + 2 ] ];
					V3 n = ( b - a ).Cross( d - a ).Normalized();

					lVerts.Add( ZONE_ToMeshVertex( a, n, c ) );
					lVerts.Add( ZONE_ToMeshVertex( b, n, c ) );
					lVerts.Add( ZONE_ToMeshVertex( d, n, c ) );
					lInds.Add( next++ );
					lInds.Add( next++ );
					lInds.Add( next++ );
				}

				return new GalviTec.NET.Data.TriangleMesh(
					new MeshPrimitiveShape( lVerts, lInds ).GenerateTriangleMesh() );
			}
			catch ( Exception )
			{
				return null;
			}
		}

		/// <summary>
		/// Copies raw vertices and indices without chunking. A null entry or mesh yields empty
		/// lists, not null.
		/// </summary>
		internal static void ZONE_GetMeshData(
			ZoneEntry entry,
			out List<GalviTec.NET.Data.Vertex3D> vertices,
			out List<int> indices )
		{
			vertices = new List<GalviTec.NET.Data.Vertex3D>();
			indices = new List<int>();
			if ( entry == null || entry.Mesh == null )
				return;

			foreach ( V3 v in entry.Mesh.Vertices )
				vertices.Add( ZONE_ToVertex3D( v ) );
			indices.AddRange( entry.Mesh.Indices );
		}
	}
}
