/*
 * Exercises the generic-data library directly, without the control. Each test writes generic text
 * files into its own temp folder and parses them with GenericParser. It then checks what the
 * quantity report, the render planner, the style classifier and the stroke font make of them.
 * Plate, Profile and Mounting each write one fixed sample, and Ring and Lines assemble their
 * section lines. xUnit creates a new instance for each test, so each test gets its own folder,
 * which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalviTec.NET.Data;
using GalviTec.NET.Utility.Generic;
using Xunit;

namespace GalviTec.Tests
{
    public class GenericDataTests : IDisposable
    {
        private readonly string dir = TestKit.NewTempDir("gvt-gen-");


        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Writes one line per string, so section keywords and KEY=VALUE pairs each sit on their
        /// own line.
        /// </summary>
        private string Write(string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Reads the numbers two at a time as U then V, so uv needs an even count. For example,
        /// Ring("CONTOUR", 0, 0, 10, 0) gives START_OF_CONTOUR, U=0, V=0, U=10, V=0,
        /// END_OF_CONTOUR.
        /// </summary>
        private static string[] Ring(string kind, params double[] uv)
        {
            var l = new List<string> { "START_OF_" + kind };
            for (int i = 0; i < uv.Length; i += 2) { l.Add("U=" + uv[i]); l.Add("V=" + uv[i + 1]); }
            l.Add("END_OF_" + kind);
            return l.ToArray();
        }

        /// <summary>
        /// Flattens strings and string arrays into one list, in order; any other argument fails the
        /// cast.
        /// </summary>
        private static string[] Lines(params object[] parts)
        {
            var l = new List<string>();
            foreach (object p in parts) { if (p is string[] a) l.AddRange(a); else l.Add((string)p); }
            return l.ToArray();
        }

        // 2 m² of 10 mm plate: 157 kg.
        private string Plate() => Write("p1.gen", Lines(
            "GENERAL_DATA", "QUALITY=AH36", "RAW_THICKNESS=10", "END_OF_GENERAL_DATA",
            "PART_DATA", "NAME=PL-1", "PART_AREA=2000000", "SHIP_NO=S1", "BLOCK_NO=B10", "END_OF_PART_DATA",
            "BURNING_DATA", "SHAPE=OUTER_CONTOUR", Ring("CONTOUR", 0, 0, 2000, 0, 2000, 1000, 0, 1000, 0, 0), "END_OF_BURNING_DATA",
            "BURNING_DATA", "SHAPE=HOLE", Ring("CONTOUR", 900, 400, 1100, 400, 1100, 600, 900, 600, 900, 400), "END_OF_BURNING_DATA"));

        // 200×10 web + 90×12 flange over 6000 mm: 145.068 kg.
        private string Profile(params string[] extra) => Write("l1.gen", Lines(
            "GENERAL_DATA", "TYPE_OF_GENERIC_FILE=LISTED_PROFILE", "END_OF_GENERAL_DATA",
            "COMMON_DATA", "QUALITY=A", "DIMENSION=T200", "WEB_HEIGHT=200", "WEB_THICKNESS=10", "FLANGE_WIDTH=90", "FLANGE_THICKNESS=12",
            Ring("CONTOUR", 0, 0, 10, 0, 10, 200, 0, 200, 0, 0), "END_OF_COMMON_DATA",
            "PROFILE_DATA", "NAME=L1", "MLENGTH=6000", extra, "END_OF_PROFILE_DATA"));

        /// <summary>
        /// Places profile L1, matched by name, from (0, 0, 0) to (6000, 0, 0) with its web pointing
        /// along +Z.
        /// </summary>
        private string Mounting() => Write("m.mnt", Lines(
            "TYPE_OF_GENERIC_FILE=MOUNTING_PROFILE_SHIP_COORD",
            "PROFILE_DATA", "NAME=L1", "END1_X=0", "END1_Y=0", "END1_Z=0", "END2_X=6000", "END2_Y=0", "END2_Z=0",
            "WEB_DIR_X=0", "WEB_DIR_Y=0", "WEB_DIR_Z=1", "END_OF_PROFILE_DATA"));

        [Fact]
        public void ParsedPlateAndProfileGiveTheirQuantityCsv()
        {
            GenericDocument doc = GenericParser.ParseFiles(new[] { Plate(), Profile() });

            // Splitting on '\n' and trimming '\r' reads the CSV whatever line ending it uses.
            string[] csv = GenericQuantity.ToCsv(GenericQuantity.Calculate(doc.Files)).TrimEnd().Split('\n').Select(s => s.TrimEnd('\r')).ToArray();

            // A header, one row per file and a total row.
            Assert.Equal(4, csv.Length);
            // PART_AREA of 2000000 mm² is the 2.0000 m². 157 kg over 2 m² × 0.01 m works out to
            // 7850 kg/m³.
            Assert.Contains("p1.gen,PL-1,S1,B10,AH36,10.00,2.0000,,,157.000,", csv[1]);
            // The profile row has no ship, block or area, and MLENGTH 6000 mm shows as 6.000 m.
            // (200 × 10 + 90 × 12) mm² × 6000 mm = 0.01848 m³, and × 7850 that is 145.068 kg.
            Assert.Contains("l1.gen,L1,,,A,10.00,,6.000,T200,145.068,", csv[2]);
            // Totals: 2 m² of area, 6 m of length and 157 + 145.068 = 302.068 kg.
            Assert.EndsWith(",2.0000,6.000,,302.068,", csv[3]);
        }

        [Fact]
        public void MountedProfileAndHoledPlateBecomeSolids()
        {
            GenericDocument doc = GenericParser.ParseFiles(new[] { Plate(), Profile(), Mounting() });

            // BuildSolids asks the planner for meshes as well as the report.
            GenericRenderPlan plan = GenericRenderPlanner.Build(doc.Files, new GenericDataViewOption { BuildSolids = true });

            Assert.Equal(1, plan.Report.MountingCount);
            Assert.Equal(1, plan.Report.ProfilePlacedCount);
            Assert.Equal(2, plan.Report.SolidCount);
            Assert.Empty(plan.Report.Warnings);
            GenericSolidEntry profile = plan.Solids.Single(s => s.Layer == GenericDataLayer.SolidProfile);
            // The profile solid reaches the mounting's second end at X = 6000.
            Assert.Contains(profile.Mesh.Positions, p => Math.Abs(p.X - 6000) < 1e-6);
        }

        [Fact]
        public void HoledPlateNormalsAgreeWithTheirTriangleWinding()
        {
            GenericDocument doc = GenericParser.ParseFiles(new[] { Plate() });

            GenMesh mesh = GenericRenderPlanner.Build(doc.Files, new GenericDataViewOption { BuildSolids = true })
                .Solids.Single(s => s.Layer == GenericDataLayer.SolidPlate).Mesh;

            // For each triangle, (b − a) × (c − a) must point the same way as the normal stored at
            // its first vertex. That means the vertices run counter-clockwise seen from the
            // normal's side, and cutting the hole must not flip any of them.
            for (int k = 0; k + 2 < mesh.Indices.Count; k += 3)
            {
                GenPoint3 a = mesh.Positions[mesh.Indices[k]], b = mesh.Positions[mesh.Indices[k + 1]], c = mesh.Positions[mesh.Indices[k + 2]];
                double ux = b.X - a.X, uy = b.Y - a.Y, uz = b.Z - a.Z, vx = c.X - a.X, vy = c.Y - a.Y, vz = c.Z - a.Z;
                GenPoint3 n = mesh.Normals[mesh.Indices[k]];
                Assert.True((uy * vz - uz * vy) * n.X + (uz * vx - ux * vz) * n.Y + (ux * vy - uy * vx) * n.Z > 0,
                    $"triangle at ({a.X}, {a.Y}, {a.Z}) faces against its normal");
            }
        }

        [Fact]
        public void ProfileWithABentTraceFollowsACurvedAxis()
        {
            // The trace runs through (0, 0), (3000, 300) and (6000, 0). The middle point lies 300
            // off the straight line between the ends, which is the deviation the report gives.
            string[] trace = { "START_OF_3D_CONTOUR", "X=0", "Y=0", "Z=0", "X=3000", "Y=300", "Z=0", "X=6000", "Y=0", "Z=0", "END_OF_3D_CONTOUR" };
            GenericDocument doc = GenericParser.ParseFiles(new[] { Profile(trace), Mounting() });

            GenericDataViewReport report = GenericRenderPlanner.Build(doc.Files, new GenericDataViewOption()).Report;

            Assert.Equal(1, report.CurvedProfileCount);
            Assert.Equal(300.0, report.CurvedMaxDeviation, 6);
        }

        [Fact]
        public void MarkingTypesAreRoutedToTheirLayers()
        {
            // Matching ignores case and surrounding spaces, as "stiffener" and " hole " show.
            Assert.Equal(GenericDataLayer.MarkGsd, GenericStyle.ClassifyMarking("GSD_LINE"));
            Assert.Equal(GenericDataLayer.MarkStructure, GenericStyle.ClassifyMarking("stiffener"));
            Assert.Equal(GenericDataLayer.SymBevel, GenericStyle.ClassifyMarking("BEVEL_SYMBOL"));
            Assert.Equal(GenericDataLayer.BurnHole, GenericStyle.ClassifyBurn(" hole "));
        }

        [Fact]
        public void StrokeTextTurnedBy90DegreesRunsAlongV()
        {
            // Text "II" at the origin, height 12, turned 90°. The strokes stay within ±12 in U
            // while some reach past 10 in V.
            List<GenLine2> strokes = GenericStrokeFont.Build("II", 0, 0, 12, 90);

            Assert.NotEmpty(strokes);
            Assert.All(strokes, l => Assert.InRange(l.A.U, -12.0, 12.0));
            Assert.Contains(strokes, l => l.A.V > 10 || l.B.V > 10);
        }

        [Fact]
        public void AMissingFileParsesToAnEmptyFileWithAWarning()
        {
            // A path that does not exist gives an empty file with one warning rather than an
            // exception.
            GenericFile f = GenericParser.ParseFile(Path.Combine(dir, "none.gen"));

            Assert.Empty(f.Sections);
            Assert.Single(f.Warnings);
        }
    }
}
