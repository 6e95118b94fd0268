/*
 * Draws small line icons from text outlines on a 16-unit grid, so one definition serves any pixel
 * size and any theme colour. Each named icon method is a one-line wrapper that hands its outline
 * string to the private Draw, which parses the commands, scales and centres them into the target
 * bounds and strokes or fills them with one pen and one brush. DrawType picks one of these icons
 * from the hundreds of a PMI type's number, and Render rasterises any RibbonIconDraw delegate into
 * a new transparent bitmap. There is no state: every call parses its outline afresh.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using GalviTec.NET.Controls.Ribbon;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// Line icons drawn from a 16x16 outline, so that they scale to any button size and take the
    /// theme colour. Every icon has the <see cref="RibbonIconDraw"/> signature (graphics, bounds,
    /// colour, enabled); disabled icons are drawn faded.
    /// Outline commands (16-unit grid, ';' between commands):
    /// L x1 y1 x2 y2 [...] line strip · P x y ... polyline · G x y ... filled polygon ·
    /// R x y w h rectangle · F x y w h filled rectangle · E cx cy r circle · D cx cy r filled dot ·
    /// A x y w h start sweep arc · B x1 y1 x2 y2 x3 y3 x4 y4 bezier.
    /// </summary>
    internal static class VectorIcons
    {
        /// <summary>
        /// Draws an icon into a new transparent bitmap of <paramref name="size"/> pixels. The
        /// caller owns the bitmap.
        /// </summary>
        internal static Bitmap Render(RibbonIconDraw draw, Color color, int size)
        {
            // A size of zero or below falls back to 16 pixels, the native grid size, instead of
            // reaching the Bitmap constructor, which rejects zero or negative sizes.
            if (size <= 0) size = 16;
            // A new Bitmap starts fully transparent, so only the drawn strokes and fills end up
            // visible.
            var bmp = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The icon is always drawn enabled and fills the whole bitmap; a null delegate
                // still returns a blank bitmap rather than null.
                draw?.Invoke(g, new Rectangle(0, 0, size, size), color, true);
            }
            return bmp;
        }

        /// <summary>
        /// Draws the icon of a PMI type's category (the hundreds of its number: 1 note,
        /// 2 dimension, 3 geometric tolerance, 4 datum, 5 surface texture, 6 weld, 7 balloon,
        /// 8 reference geometry, 9 table, 10 view marker, 11 manufacturing, 12 group).
        /// </summary>
        internal static void DrawType(PmiType type, Graphics g, Rectangle b, Color c, bool enabled)
        {
            // Integer division keeps only the hundreds: 205 gives 2 and draws Dimension, 1234
            // gives 12 and draws Group. Values 0 to 99 give 0, and negatives or 1300 and above
            // give numbers with no case, so all of them fall to Unknown.
            switch ((int)type / 100)
            {
                case 1: Note(g, b, c, enabled); break;
                case 2: Dimension(g, b, c, enabled); break;
                case 3: GeometricTolerance(g, b, c, enabled); break;
                case 4: Datum(g, b, c, enabled); break;
                case 5: SurfaceTexture(g, b, c, enabled); break;
                case 6: Weld(g, b, c, enabled); break;
                case 7: Balloon(g, b, c, enabled); break;
                case 8: ReferenceGeometry(g, b, c, enabled); break;
                case 9: Table(g, b, c, enabled); break;
                case 10: ViewMarker(g, b, c, enabled); break;
                case 11: Manufacturing(g, b, c, enabled); break;
                case 12: Group(g, b, c, enabled); break;
                default: Unknown(g, b, c, enabled); break;
            }
        }

        /// <summary>
        /// Each wrapper matches RibbonIconDraw, so it can be stored in RibbonItem.Icon. Traced
        /// through Draw, this outline is a ring of radius 6 around the grid centre (8,8) plus a
        /// filled triangle with corners (6,5), (11,8) and (6,11).
        /// </summary>
        internal static void Activate(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 6;G 6 5 11 8 6 11");
        /// <summary>
        /// The first point (4,1) is repeated at the end of the P list because DrawLines does not
        /// close a path on its own.
        /// </summary>
        internal static void AddFile(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 4 1 10 1 13 4 13 15 3 15 3 1 4 1;L 8 7 8 13;L 5 10 11 10");
        internal static void AddNode(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 2 2 6 5;L 5 7 5 12;L 5 12 9 12;L 12 9 12 15;L 9 12 15 12");
        internal static void Align(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 2 2 2 14;F 4 3 9 3;F 4 9 6 3");
        /// <summary>
        /// The arc's box starts at (2,8) and is 12 units square, so its centre is (8,14); it starts
        /// at -50° and sweeps 50°, covering the part of the circle above and right of that centre.
        /// </summary>
        internal static void Angle(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 2 14 14 14;L 2 14 11 3;A 2 8 12 12 -50 50");
        internal static void Animation(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 3 14 10;G 6 5 11 8 6 11");
        internal static void Area(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 2 12 5 3 14 5 12 13;R 2 3 12 10");
        internal static void ArrowShape(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 2 14 13 3;G 13 3 8 4 12 8");
        internal static void Background(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "F 1 1 14 14;G 2 13 6 7 9 10 11 8 14 13");
        internal static void Balloon(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 7 5;L 5 11 2 15");
        internal static void BoxSection(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 2 5 9 9;P 2 5 5 2 14 2 14 11 11 14;L 11 5 14 2;L 1 9 15 9");
        internal static void Camera(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 5 14 9;E 8 9 3;F 5 3 5 2");
        internal static void CameraDirection(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 6 9 7;G 10 8 15 5 15 14 10 11;L 5 1 5 4");
        /// <summary>
        /// Centre (8,8) and radius 6 give a box from 2 to 14 on both axes, leaving 2 units of
        /// margin for the pen width.
        /// </summary>
        internal static void CircleShape(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 6");
        internal static void Clear(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 4 4 12 12;L 12 4 4 12");
        /// <summary>
        /// Three arcs, each 180° or more, with a straight base line under them.
        /// </summary>
        internal static void Cloud(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 2 6 6 6 90 180;A 5 3 7 7 180 180;A 9 5 6 6 270 180;L 5 12 12 12");
        internal static void ColorFill(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 3 8 8 3 13 8 8 13;D 14 12 1");
        internal static void Compare(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 3 6 10;R 9 3 6 10;L 8 1 8 15");
        /// <summary>
        /// D with radius 1 is a filled dot 2 units across, here centred at (2,8).
        /// </summary>
        internal static void ConeView(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "D 2 8 1;L 3 8 14 3;L 3 8 14 13;A 12 3 4 10 -90 180");
        internal static void Datum(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 3 2 10 6;G 8 9 4 14 12 14");
        internal static void Deactivate(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 6;L 4 12 12 4");
        internal static void Delete(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 3 3 13 13;L 13 3 3 13");
        internal static void Dimension(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 2 4 2 12;L 14 4 14 12;L 2 8 14 8;G 2 8 5 6 5 10;G 14 8 11 6 11 10");
        internal static void Distance(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 2 12 14 4;D 2 12 1;D 14 4 1");
        internal static void EffectDimensionLine(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 2 11 14 11;L 2 8 2 14;L 14 8 14 14;L 5 5 11 5");
        internal static void EffectGasCloud(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 5 9 3;E 10 7 4;E 8 11 3");
        internal static void EffectMarker(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 6 4;L 8 10 8 15;D 8 6 1");
        internal static void EffectPulseSphere(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "D 8 8 2;E 8 8 4;E 8 8 7");
        internal static void EffectTextLabel(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 4 14 8;L 4 6 12 6;L 8 6 8 11");
        internal static void ElementList(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 2 3 3;L 6 3 15 3;R 1 7 3 3;L 6 8 15 8;R 1 12 3 3;L 6 13 15 13");
        /// <summary>
        /// E only draws circles, so an ellipse is an A arc sweeping the full 360° of its 14 by 8
        /// box.
        /// </summary>
        internal static void EllipseShape(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 1 4 14 8 0 360");
        internal static void Eraser(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 2 10 9 3 14 8 7 15 4 15;L 5 7 11 13");
        internal static void EyeOff(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 1 4 14 10 180 180;A 1 2 14 10 0 180;E 8 8 2;L 2 14 14 2");
        internal static void Filter(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 1 2 15 2 9 9 9 14 7 15 7 9");
        /// <summary>
        /// Search uses this same outline, and PreSelect and Selection also share one outline.
        /// </summary>
        internal static void Find(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 6 6 4;L 9 9 14 14");
        internal static void Flip(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 8 1 8 15;G 6 3 1 12 6 12;P 10 3 15 12 10 12 10 3");
        internal static void FocusMode(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 1 5 1 1 5 1;P 11 1 15 1 15 5;P 15 11 15 15 11 15;P 5 15 1 15 1 11;D 8 8 2");
        /// <summary>
        /// B takes exactly four points: (1,13) and (15,3) are the ends, while (5,0) and (9,16) are
        /// the control points pulling the curve.
        /// </summary>
        internal static void FreeCurve(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "B 1 13 5 0 9 16 15 3");
        internal static void GeometricTolerance(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 4 14 8;L 6 4 6 12;L 11 4 11 12");
        /// <summary>
        /// The first square spans 1 to 9 and the second 7 to 15, so they overlap between 7 and 9.
        /// </summary>
        internal static void Group(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 8 8;R 7 7 8 8");
        internal static void ImageCapture(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 3 14 11;D 5 7 1;G 2 13 7 8 10 11 12 9 14 13");
        internal static void InBox(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 14 14;F 5 5 6 6");
        internal static void Info(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 7;L 8 7 8 12;D 8 4 1");
        internal static void InputPreset(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 4 1 8 14;L 8 1 8 6;L 4 6 12 6");
        internal static void Interference(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 6 8 5;E 10 8 5");
        internal static void LineShape(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 2 14 14 2");
        internal static void List(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 5 3 15 3;L 5 8 15 8;L 5 13 15 13;D 2 3 1;D 2 8 1;D 2 13 1");
        internal static void Manufacturing(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 3;L 8 1 8 4;L 8 12 8 15;L 1 8 4 8;L 12 8 15 8");
        internal static void Model(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 8 1 15 5 15 12 8 15 1 12 1 5 8 1;P 1 5 8 9 15 5;L 8 9 8 15");
        internal static void ModelTree(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 5 4;L 3 5 3 13;L 3 8 8 8;L 3 13 8 13;R 9 6 6 4;R 9 11 6 4");
        internal static void Navigation(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 8 1 10 6 6 6;G 8 15 6 10 10 10;G 1 8 6 6 6 10;G 15 8 10 10 10 6");
        internal static void New(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 3 1 10 1 13 4 13 15 3 15 3 1;P 10 1 10 4 13 4");
        internal static void NodeGroup(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 6 6;R 9 1 6 6;R 5 9 6 6");
        internal static void Note(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 2 2 14 2 14 10 9 14 2 14 2 2;L 5 6 11 6;L 5 9 9 9");
        internal static void Note2D(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 2 2 12 12;L 5 6 11 6;L 5 9 11 9");
        internal static void Note3D(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 2 5 11 5 11 14 2 14 2 5;P 2 5 5 2 14 2 14 11 11 14;L 11 5 14 2");
        internal static void NoteSurface(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 2 1 12 9;L 4 10 2 14;L 1 14 15 14");
        internal static void ObserverAnalyze(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 5 8 3;L 8 8 15 3;L 8 8 15 13;A 10 3 5 10 -90 180");
        internal static void ObserverPlace(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 4 3;L 8 7 8 11;L 3 14 8 11 13 14");
        internal static void ObserverRange(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 7;E 8 8 3;D 8 8 1");
        internal static void Open(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 1 3 6 3 8 5 14 5 14 13 1 13 1 3;G 3 8 15 8 13 13 1 13");
        internal static void OverrideColor(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "F 1 1 6 6;F 9 9 6 6;R 9 1 6 6;R 1 9 6 6");
        internal static void Pause(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "F 4 3 3 10;F 9 3 3 10");
        internal static void Pen16(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 11 1 15 5 6 14 2 14 2 10;L 9 3 13 7");
        internal static void PlaneSection(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 1 11 5 5 15 5 11 11;L 8 1 8 15");
        internal static void Play(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 5 3 13 8 5 13");
        internal static void Polyline(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 1 13 5 4 10 10 15 2;D 5 4 1;D 10 10 1");
        internal static void PreSelect(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 3 2 3 13 6 10 9 15 11 14 8 9 12 9");
        internal static void PrimBox(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 2 5 9 9;P 2 5 5 2 14 2 14 11 11 14;L 11 5 14 2");
        internal static void PrimCircularTorus(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 1 4 14 8 0 360;A 5 7 6 2 0 360");
        internal static void PrimCone(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 2 11 12 4 0 180;L 2 13 8 2;L 14 13 8 2");
        internal static void PrimCylinder(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 3 1 10 4 0 360;A 3 11 10 4 0 180;L 3 3 3 13;L 13 3 13 13");
        /// <summary>
        /// The first arc's box is 18 units tall and reaches y=21 beyond the grid, but only its 180°
        /// to 360° half is drawn, the part above its centre at y=12, so the stroke stays between
        /// y=3 and y=12.
        /// </summary>
        internal static void PrimHemisphere(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 1 3 14 18 180 180;A 1 9 14 4 0 360");
        internal static void PrimObliqueCylinder(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 1 1 9 4 0 360;A 6 11 9 4 0 180;L 1 3 6 13;L 10 3 15 13");
        internal static void PrimPyramid(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 8 2 2 13 14 13;L 8 2 10 10;L 2 13 10 10 14 13");
        internal static void PrimRectTorus(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 4 14 8;R 5 6 6 4");
        internal static void PrimSphere(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 6;A 2 6 12 4 0 180");
        internal static void PrimSpheroid(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 1 4 14 8 0 360;A 1 7 14 2 0 180");
        internal static void Print(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 4 1 8 4;R 1 5 14 6;R 4 9 8 6");
        internal static void Projection(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 7 7;L 8 8 14 14;G 9 13 14 13 14 8;L 5 8 5 13 10 13");
        internal static void Recording(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 7;D 8 8 3");
        internal static void RecordingStop(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 7;F 5 5 6 6");
        internal static void RectShape(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 2 4 12 8");
        /// <summary>
        /// A negative sweep runs counter-clockwise on screen: from 180° this arc turns 200° the
        /// other way, unlike the positive sweep in Undo.
        /// </summary>
        internal static void Redo(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 2 4 10 10 180 -200;G 13 9 10 6 14 5");
        internal static void ReferenceGeometry(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 1 8 15 8;L 8 1 8 15;E 8 8 4");
        internal static void Rendering(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 6;A 2 2 12 12 200 120;D 6 6 1");
        /// <summary>
        /// Starting at 30° and sweeping 300° ends at 330°, leaving a 60° gap around 0° where the
        /// filled triangle sits.
        /// </summary>
        internal static void Repeat(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 2 2 12 12 30 300;G 14 6 10 5 13 1");
        internal static void Ruler(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 1 10 10 1 15 5 5 15;L 4 8 6 10;L 7 5 9 7;L 10 2 12 4");
        internal static void Save(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "P 1 1 12 1 15 4 15 15 1 15 1 1;R 4 1 7 4;R 4 9 8 6");
        internal static void ScreenItem(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 2 14 9;L 5 14 11 14;L 8 11 8 14");
        internal static void Search(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 6 6 4;L 9 9 14 14");
        internal static void SectionCapFill(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 1 11 5 5 15 5 11 11;F 5 7 6 3");
        internal static void SectionCapStroke(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 1 11 5 5 15 5 11 11;L 4 8 12 8");
        internal static void Selection(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 3 2 3 13 6 10 9 15 11 14 8 9 12 9");
        internal static void SelectionBoxIcon(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 14 14;G 6 5 6 13 8 11 10 14 11 13 9 10 12 10");
        internal static void Settings(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 3;E 8 8 6;L 8 1 8 3;L 8 13 8 15;L 1 8 3 8;L 13 8 15 8");
        internal static void SkipNext(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 3 3 10 8 3 13;F 11 3 2 10");
        internal static void SkipPrevious(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 13 3 6 8 13 13;F 3 3 2 10");
        internal static void SnapshotCamera(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 5 14 9;E 8 9 3;F 5 3 5 2;D 13 7 1");
        internal static void Sort(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 4 1 1 5 7 5;L 4 5 4 15;G 12 15 9 11 15 11;L 12 1 12 11");
        internal static void SortAscending(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 4 1 1 5 7 5;L 4 5 4 15;L 9 4 15 4;L 9 8 13 8;L 9 12 11 12");
        internal static void SortDescending(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 4 15 1 11 7 11;L 4 1 4 11;L 9 4 11 4;L 9 8 13 8;L 9 12 15 12");
        internal static void SplitView(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 14 14;L 8 1 8 15;L 1 8 15 8");
        internal static void SurfaceTexture(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 1 13 15 13;P 3 13 7 4 11 13;L 7 4 11 4");
        internal static void Table(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 2 14 12;L 1 6 15 6;L 1 10 15 10;L 6 2 6 14");
        internal static void TextDecal(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 3 14 10;L 4 6 12 6;L 8 6 8 11");
        internal static void TextTool(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 3 2 13 2;L 8 2 8 14;L 6 14 10 14");
        internal static void Transform(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 8 1 8 15;L 1 8 15 8;G 8 1 6 4 10 4;G 8 15 6 12 10 12;G 1 8 4 6 4 10;G 15 8 12 6 12 10");
        internal static void Trash(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "L 2 4 14 4;P 3 4 4 15 12 15 13 4;R 6 1 4 3;L 7 7 7 12;L 9 7 9 12");
        internal static void Undo(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 4 4 10 10 0 200;G 3 9 6 6 2 5");
        /// <summary>
        /// This is the icon DrawType falls back to for any category outside 1 to 12.
        /// </summary>
        internal static void Unknown(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 8 8 7;A 5 3 6 6 180 270;D 8 12 1");
        internal static void ViewFromObserver(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "E 4 8 3;L 7 8 15 8;G 15 8 12 6 12 10");
        internal static void ViewManip(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 2 2 12 12 200 280;G 14 8 11 6 15 5");
        internal static void ViewMarker(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 1 8 5 4 11 4 15 8 11 12 5 12;E 8 8 2");
        internal static void Visible(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "A 1 3 14 10 180 180;A 1 3 14 10 0 180;E 8 8 2");
        internal static void Weld(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "G 2 13 8 5 14 13;L 1 13 15 13");
        internal static void Window(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 2 14 12;L 1 5 15 5");
        internal static void ZoneAnalyze(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 9 9;E 11 11 3;L 13 13 15 15");
        internal static void ZoneCreate(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 4 10 10;L 13 1 13 7;L 10 4 15 4");
        internal static void ZoneFaceDrag(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 5 9 9;F 10 5 2 9;L 12 9 15 9;G 15 9 13 7 13 11");
        internal static void ZoneIntersect(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 9 9;R 6 6 9 9;F 6 6 4 4");
        internal static void ZonePickFace(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 10 10;F 1 1 10 3;G 8 6 8 15 10 13 12 15 13 14 11 12 14 12");
        internal static void ZoneSeed(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "R 1 1 14 14;D 8 8 2;L 8 3 8 5;L 8 11 8 13");
        internal static void ZoneSubtract(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "F 1 1 9 9;R 6 6 9 9");
        internal static void ZoneUnion(Graphics g, Rectangle b, Color c, bool enabled) => Draw(g, b, c, enabled, "F 1 1 9 9;F 6 6 9 9");

        /// <summary>
        /// Interprets one outline (see the class summary) scaled from the 16-unit grid into
        /// <paramref name="b"/>, keeping the aspect ratio and centring it.
        /// </summary>
        private static void Draw(Graphics g, Rectangle b, Color c, bool enabled, string outline)
        {
            // Null graphics or empty bounds draw nothing, and this check comes before g.Save,
            // which would fail on null.
            if (g == null || b.Width <= 0 || b.Height <= 0) return;
            // Disabled icons keep their RGB and drop alpha to two fifths, floored at 40: 255
            // becomes 102, 80 would give 32 and is raised to 40, and an alpha of 20 is raised to
            // 40 as well.
            if (!enabled) c = Color.FromArgb(Math.Max(40, c.A * 2 / 5), c);
            // The shorter side sets the scale so the icon keeps its square shape: bounds of 32 by
            // 24 give s = 24/16 = 1.5.
            float s = Math.Min(b.Width, b.Height) / 16f;
            // The scaled square is centred in the bounds: for 32 by 24 at (0,0) it is 24 wide, so
            // ox = (32 - 24) / 2 = 4 and oy = 0.
            float ox = b.X + (b.Width - 16f * s) / 2f, oy = b.Y + (b.Height - 16f * s) / 2f;
            // Saving and restoring in finally hands the caller's Graphics back with its own
            // smoothing mode, even when parsing throws.
            GraphicsState state = g.Save();
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The pen scales with the icon, 1.25 pixels at 16 and 2.5 at 32, but never thinner
                // than 1 pixel; round joins and caps keep short strokes and corners soft.
                using (var pen = new Pen(c, Math.Max(1f, 1.25f * s)) { LineJoin = LineJoin.Round, StartCap = LineCap.Round, EndCap = LineCap.Round })
                using (var brush = new SolidBrush(c))
                {
                    // Commands are split on ';' and tokens on spaces, with empty tokens dropped,
                    // so extra spaces between numbers do no harm.
                    foreach (string command in outline.Split(';'))
                    {
                        string[] parts = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        // An empty command or a letter without numbers is skipped, which also
                        // makes a trailing ';' harmless.
                        if (parts.Length < 2) continue;
                        var v = new float[parts.Length - 1];
                        // InvariantCulture makes '.' the decimal separator whatever the user's
                        // culture; a token that is not a number throws a FormatException out of
                        // Draw, after the finally block has restored the graphics state.
                        for (int i = 1; i < parts.Length; i++) v[i - 1] = float.Parse(parts[i], CultureInfo.InvariantCulture);
                        // P(i) reads v[i] and v[i+1] as x and y and maps them to pixels: with s =
                        // 2 and origin (0,0), grid point (6,5) becomes (12,10).
                        PointF P(int i) => new PointF(ox + v[i] * s, oy + v[i + 1] * s);
                        PointF[] Points()
                        {
                            // Numbers are taken in pairs, so an odd trailing number is dropped.
                            var pts = new PointF[v.Length / 2];
                            for (int i = 0; i < pts.Length; i++) pts[i] = P(i * 2);
                            return pts;
                        }
                        // Box reads x, y, width and height and serves R, F and A; A also reads its
                        // start angle and sweep from v[4] and v[5].
                        RectangleF Box() => new RectangleF(ox + v[0] * s, oy + v[1] * s, v[2] * s, v[3] * s);
                        // Circle turns a centre and radius into a bounding square: E 8 8 6 at s =
                        // 2 gives (4,4) with size 24 by 24.
                        RectangleF Circle() => new RectangleF(ox + (v[0] - v[2]) * s, oy + (v[1] - v[2]) * s, 2 * v[2] * s, 2 * v[2] * s);
                        // Command letters are case-sensitive, and a letter with no case here is
                        // skipped without drawing.
                        switch (parts[0])
                        {
                            case "L":
                            // L and P both become one DrawLines over every pair, so an L with more
                            // than four numbers draws a connected strip.
                            case "P": g.DrawLines(pen, Points()); break;
                            // FillPolygon closes the shape itself, so G lists each corner only
                            // once.
                            case "G": g.FillPolygon(brush, Points()); break;
                            case "R": g.DrawRectangle(pen, Box().X, Box().Y, Box().Width, Box().Height); break;
                            case "F": g.FillRectangle(brush, Box()); break;
                            case "E": g.DrawEllipse(pen, Circle()); break;
                            case "D": g.FillEllipse(brush, Circle()); break;
                            // Angles are in degrees, measured clockwise from the positive x-axis
                            // because screen y points down.
                            case "A": g.DrawArc(pen, Box(), v[4], v[5]); break;
                            // Only the first eight numbers are used as the four Bezier points.
                            case "B": g.DrawBezier(pen, P(0), P(2), P(4), P(6)); break;
                        }
                    }
                }
            }
            finally
            {
                // Runs on success and on failure, so smoothing changes never leak to the caller.
                g.Restore(state);
            }
        }
    }
}
