/*
 * Tests convex zone building, boolean operations and gap measurement on axis-aligned boxes. Box
 * turns two corners into six half-spaces. ConvexBuilder turns those into a Mesh. Csg combines two
 * meshes using a tolerance from ScaleEps. ToVolume copies a Mesh into the ZoneAnalyzer.Volume
 * form, which AddVolume takes and which the distance queries address by the order of adding.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalviTec.NET.Utility.Zone;
using Xunit;

namespace GalviTec.Tests
{
    public class ZoneTests
    {
        private static List<HalfSpace> Box(double x0, double y0, double z0, double x1, double y1, double z1)
        {
            // Each axis gets a pair of opposite normals: (1,0,0) with x1 and (-1,0,0) with -x0.
            // Reading them as n·p ≤ d bounds x to x0..x1, which the ContainsPoint asserts below
            // bear out.
            return new List<HalfSpace>
            {
                new HalfSpace(new V3(1, 0, 0), x1), new HalfSpace(new V3(-1, 0, 0), -x0),
                new HalfSpace(new V3(0, 1, 0), y1), new HalfSpace(new V3(0, -1, 0), -y0),
                new HalfSpace(new V3(0, 0, 1), z1), new HalfSpace(new V3(0, 0, -1), -z0),
            };
        }

        private static ZoneAnalyzer.Volume ToVolume(Mesh m)
        {
            var v = new ZoneAnalyzer.Volume();
            foreach (V3 p in m.Vertices) v.Vertices.Add(p);
            // Indices are grouped in threes, so a trailing group shorter than three is dropped.
            for (int i = 0; i + 2 < m.Indices.Count; i += 3) v.Triangles.Add(new[] { m.Indices[i], m.Indices[i + 1], m.Indices[i + 2] });
            return v;
        }

        [Fact]
        public void HalfSpacesOfABoxBuildAClosedConvexZone()
        {
            Mesh m = ConvexBuilder.FromHalfSpaces(Box(0, 0, 0, 2, 3, 4));
            m.Clean();

            // A box has six faces of two triangles each, so 12 is expected once Clean has run.
            Assert.Equal(12, m.Indices.Count / 3);
            Assert.True(m.IsClosedSolid());
            Assert.True(m.ContainsPoint(new V3(1, 1.5, 2)));
            Assert.False(m.ContainsPoint(new V3(1, 1.5, 4.5)));
        }

        [Fact]
        public void TooFewHalfSpacesGiveAnEmptyZone()
        {
            // Three half-spaces (+X, -X, +Y) bound no volume, so the builder gives an empty mesh
            // instead of an open one.
            Assert.True(ConvexBuilder.FromHalfSpaces(Box(0, 0, 0, 1, 1, 1).GetRange(0, 3)).IsEmpty);
        }

        [Fact]
        public void BooleanOfTwoOverlappingZonesHasTheExpectedVolumes()
        {
            Mesh a = ConvexBuilder.FromHalfSpaces(Box(0, 0, 0, 2, 2, 2));
            Mesh b = ConvexBuilder.FromHalfSpaces(Box(1, 1, 1, 3, 3, 3));
            double eps = Csg.ScaleEps(a, b);

            // Each box is 2×2×2 = 8 and they overlap in the unit cube from 1 to 2, so union is
            // 8+8-1 = 15, a minus b is 8-1 = 7 and the intersection is 1. Abs keeps the checks
            // independent of face winding.
            Assert.Equal(15.0, System.Math.Abs(Csg.Union(a, b, eps).SignedVolume()), 6);
            Assert.Equal(7.0, System.Math.Abs(Csg.Subtract(a, b, eps).SignedVolume()), 6);
            Mesh both = Csg.Intersect(a, b, eps);
            Assert.Equal(1.0, System.Math.Abs(both.SignedVolume()), 6);
            Assert.True(both.ContainsPoint(new V3(1.5, 1.5, 1.5)));
            // Boxes that share a face (coplanar polygons) join into one closed block.
            Mesh joined = Csg.Union(a, ConvexBuilder.FromHalfSpaces(Box(2, 0, 0, 4, 2, 2)), eps);
            // Two 8-unit boxes meeting on the plane x = 2 must give 16, with the shared faces
            // removed and the result still closed.
            Assert.Equal(16.0, System.Math.Abs(joined.SignedVolume()), 6);
            Assert.True(joined.IsClosedSolid());
        }

        [Fact]
        public void AnalyzerMeasuresTheGapBetweenTwoZones()
        {
            var analyzer = new ZoneAnalyzer();
            analyzer.AddVolume(ToVolume(ConvexBuilder.FromHalfSpaces(Box(0, 0, 0, 1, 1, 1))));
            analyzer.AddVolume(ToVolume(ConvexBuilder.FromHalfSpaces(Box(3, 0, 0, 4, 1, 1))));

            // The first box ends at x = 1 and the second starts at x = 3, so the nearest gap is 2.
            Assert.Equal(2.0, analyzer.MinDistanceBetween(0, 1), 9);
        }

        [Fact]
        public void DirectionalContactEndsWithManyFacingTriangles()
        {
            // 40001 tiny triangles on x = 1 facing +X, then a box beyond them along X.
            var many = new ZoneAnalyzer.Volume();
            // Triangle i spans y from i·1e-3 to (i+1)·1e-3 on the plane x = 1, so the strip covers
            // roughly y 0..40, matching the box's y range.
            for (int i = 0; i < 40001; i++)
            {
                double y = i * 1e-3;
                many.Vertices.Add(new ZoneAnalyzer.Vec3(1, y, 0));
                many.Vertices.Add(new ZoneAnalyzer.Vec3(1, y + 1e-3, 0));
                many.Vertices.Add(new ZoneAnalyzer.Vec3(1, y, 1e-3));
                many.Triangles.Add(new[] { 3 * i, 3 * i + 1, 3 * i + 2 });
            }
            var analyzer = new ZoneAnalyzer();
            analyzer.AddVolume(many);
            analyzer.AddVolume(ToVolume(ConvexBuilder.FromHalfSpaces(Box(3, 0, 0, 4, 40, 1))));

            Task<ZoneAnalyzer.DirectionalContact> run = Task.Run(() => analyzer.FindDirectionalContact(0, 1, new ZoneAnalyzer.Vec3(1, 0, 0)));
            // The search runs on a worker task so an endless loop fails the test after 60 seconds
            // instead of hanging it. The expected distance is 3 - 1 = 2 along +X.
            Assert.True(run.Wait(TimeSpan.FromSeconds(60)), "the contact search did not end");
            Assert.Equal(2.0, run.Result.MinDistance, 6);
        }
    }
}
