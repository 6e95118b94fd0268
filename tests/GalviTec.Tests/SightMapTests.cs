/*
 * Tests the sight-map ray caster. The nearer of two walls is reported with its node id and
 * distance, a ray whose range ends before the wall misses, and directions sampled in a cone are
 * unit vectors inside the cone's half-angle.
 */
using System;
using GalviTec.NET.Utility.Observer;
using Xunit;

namespace GalviTec.Tests
{
    public class SightMapTests
    {
        [Fact]
        public void RayStopsAtTheNearestObstacle()
        {
            var solver = new SightMapSolver();
            // Two walls facing the observer at x = 10 (node 7) and x = 20 (node 8).
            solver.AddTriangle(20, -5, -5, 20, 5, -5, 20, 0, 5, 8);
            // The nearer wall is added after the farther one, so a correct hit cannot come from
            // the order of insertion.
            solver.AddTriangle(10, -5, -5, 10, 5, -5, 10, 0, 5, 7);
            Assert.True(solver.Build(null, null));

            // The direction (2,0,0) is not of unit length, yet t comes back as 10, the distance to
            // the wall at x = 10.
            Assert.True(solver.RayNearest(0, 0, 0, 2, 0, 0, 100, out double t, out int node));
            Assert.Equal(7, node);
            Assert.Equal(10.0, t, 5);
            // A range of 9 ends before the wall at 10, so nothing is hit.
            Assert.False(solver.RayNearest(0, 0, 0, 1, 0, 0, 9, out t, out node));
        }

        [Fact]
        public void SampledDirectionsStayInsideTheCone()
        {
            int n = SightMapSolver.RayCountForStep(5, 30);
            double[] d = SightMapSolver.GenerateDirections(n, 0, 0, 2, 30);

            double cos30 = Math.Cos(30 * Math.PI / 180);
            for (int i = 0; i < n; i++)
            {
                Assert.Equal(1.0, Math.Sqrt(d[3 * i] * d[3 * i] + d[3 * i + 1] * d[3 * i + 1] + d[3 * i + 2] * d[3 * i + 2]), 9);
                // The cone's axis is +z, so the z of each direction must be at least cos 30°,
                // about 0.866.
                Assert.True(d[3 * i + 2] >= cos30 - 1e-9);
            }
        }
    }
}
