/*
 * Modal form that collects the data for a new primitive node: its kind, parent node, name, up to
 * eight size parameters, position, rotation and color. The constructor moves a Part parent up to
 * its own parent, enables only the size boxes the kind uses, and applies localized texts. The Add
 * button parses every field into the public properties and closes with OK, so callers read the
 * properties after the dialog returns. The OSNAP button hands input to the 3D view and awaits a
 * plane snap. It estimates the surface normal at the snapped point from the node's mesh, then
 * moves the point out along that normal by an extent computed from the current size values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using System.Runtime.InteropServices;
using GalviTec.NET.Properties;
using GalviTec.NET.Controls;
using Primitives = GalviTec.NET.Data.Primitives;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Public properties hold the dialog's result; Parameters, Coordinate, Rotation and
    /// PrimitiveName are filled only by btnAdd_Click.
    /// </summary>
    internal class AddPrimitiveDialog : Form
    {
        /// <summary>
        /// Passed to NodeTreePickerDialog when the user picks another parent.
        /// </summary>
        private readonly Core _core;
        /// <summary>
        /// 3D view used by OSNAP: its window is re-enabled for picking, and its GeometryUtility and
        /// camera are queried.
        /// </summary>
        private readonly GalviTecControl _vizCtrl;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btnSelectNode;
        private TextBox txtNodeName;
        private Label label2;
        private TextBox txtParentName;
        private Label label1;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private TableLayoutPanel tableLayoutPanel1;
        private WatermarkTextBox txtP8;
        private WatermarkTextBox txtP7;
        private WatermarkTextBox txtP6;
        private WatermarkTextBox txtP5;
        private WatermarkTextBox txtP4;
        private WatermarkTextBox txtP3;
        private WatermarkTextBox txtP2;
        private WatermarkTextBox txtP1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnOsnap;
        private WatermarkTextBox txtV3;
        private WatermarkTextBox txtV2;
        private WatermarkTextBox txtV1;
        private TableLayoutPanel tableLayoutPanel3;
        private WatermarkTextBox txtR3;
        private WatermarkTextBox txtR2;
        private WatermarkTextBox txtR1;
        private Button btnColor;
        private GroupBox gbPreview;
        private Button btnAdd;
        private Button btnCancel;

        /// <summary>
        /// Win32 calls btnOsnap_Click uses to enable the owner form and the view, focus them, and
        /// later restore their enabled state.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsWindowEnabled(IntPtr hWnd);

        public Primitives Kind { get; private set; }
        public Node ParentNode { get; private set; }
        public string PrimitiveName { get; private set; }
        /// <summary>
        /// After Add this array always has eight entries, in P1..P8 order; a disabled box yields 0.
        /// </summary>
        public float[] Parameters { get; private set; }
        public Vector3D Coordinate { get; private set; }
        public Vector3D Rotation { get; private set; }
        /// <summary>
        /// Starts gray; btnColor shows the same color as its BackColor.
        /// </summary>
        public Color SelectedColor { get; private set; } = Color.Gray;

        internal AddPrimitiveDialog(Primitives kind, Core core, Node parentNode, GalviTecControl vizCtrl)
        {
            InitializeComponent();
            _core = core;
            _vizCtrl = vizCtrl;
            Kind = kind;
            ParentNode = parentNode;

            // A Part node is not used as the parent; its own parent is used instead, and that
            // parent may be null.
            if (ParentNode != null && ParentNode.NodeType == NodeType.Part)
            {
                ParentNode = ParentNode.Parent;
            }
            
            // With no parent the field is left empty; it is read-only, so btnSelectNode is the
            // only way to change it.
            txtParentName.Text = ParentNode != null ? ParentNode.Name : string.Empty;
            btnColor.BackColor = SelectedColor;

            // Order matters: all size boxes are disabled first so ApplyKind only has to enable the
            // ones its kind reads.
            SetAllParametersDisabled();
            ApplyKind(kind);
            ApplyLanguage();
        }


        /// <summary>
        /// The theme is applied on load, once the designer controls exist, so it covers every child
        /// control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        private void SetAllParametersDisabled()
        {
            txtP1.Enabled = false;
            txtP2.Enabled = false;
            txtP3.Enabled = false;
            txtP4.Enabled = false;
            txtP5.Enabled = false;
            txtP6.Enabled = false;
            txtP7.Enabled = false;
            txtP8.Enabled = false;
        }

        /// <summary>
        /// Enables the size boxes a kind uses and sets its preview image and default name. BOX 3,
        /// CYLINDER 2, CONE 5, SPHERE 1, CIRCULAR_TORUS 3, SLOPE_BOTTOM_CYLINDER 4, PYRAMID 7,
        /// SPHEROID 2, HEMISPHERE 1, RECTANGULAR_TORUS 4; no kind enables P8.
        /// </summary>
        private void ApplyKind(Primitives kind)
        {
            string nodeName;
            switch (kind)
            {
                case Primitives.BOX:
                    gbPreview.BackgroundImage = Resources.Primitive_Box_Preview_512;
                    txtP1.Enabled = true;
                    txtP2.Enabled = true;
                    txtP3.Enabled = true;
                    nodeName = "BOX";
                    break;
                case Primitives.CYLINDER:
                    gbPreview.BackgroundImage = Resources.Primitive_Cylinder_Preview_512;
                    txtP1.Enabled = true;
                    txtP2.Enabled = true;
                    nodeName = "CYLINDER";
                    break;
                case Primitives.CONE:
                    gbPreview.BackgroundImage = Resources.Primitive_Cone_Preview_512;
                    txtP1.Enabled = true;
                    txtP2.Enabled = true;
                    txtP3.Enabled = true;
                    txtP4.Enabled = true;
                    txtP5.Enabled = true;
                    nodeName = "CONE";
                    break;
                case Primitives.SPHERE:
                    gbPreview.BackgroundImage = Resources.Primitive_Sphere_Preview_512;
                    txtP1.Enabled = true;
                    // Sphere also disables the rotation boxes; their designer text "0" stays, so
                    // btnAdd_Click reads a zero rotation.
                    txtR1.Enabled = false;
                    txtR2.Enabled = false;
                    txtR3.Enabled = false;
                    nodeName = "SPHERE";
                    break;
                case Primitives.CIRCULAR_TORUS:
                    gbPreview.BackgroundImage = Resources.Primitive_CircularTorus_Preview_512;
                    txtP1.Enabled = true;
                    txtP2.Enabled = true;
                    txtP3.Enabled = true;
                    nodeName = "CIRCULAR_TORUS";
                    break;
                case Primitives.SLOPE_BOTTOM_CYLINDER:
                    gbPreview.BackgroundImage = Resources.Primitive_SlopedCylinder_Preview_512;
                    txtP1.Enabled = true;
                    txtP2.Enabled = true;
                    txtP3.Enabled = true;
                    txtP4.Enabled = true;
                    nodeName = "SLOPE_BOTTOM_CYLINDER";
                    break;
                case Primitives.PYRAMID:
                    gbPreview.BackgroundImage = Resources.Primitive_Pyramid_Preview_512;
                    txtP1.Enabled = true;
                    txtP2.Enabled = true;
                    txtP3.Enabled = true;
                    txtP4.Enabled = true;
                    txtP5.Enabled = true;
                    txtP6.Enabled = true;
                    txtP7.Enabled = true;
                    nodeName = "PYRAMID";
                    break;
                case Primitives.SPHEROID:
                    gbPreview.BackgroundImage = Resources.Primitive_Ellipse_Preview_512;
                    txtP1.Enabled = true;
                    txtP2.Enabled = true;
                    nodeName = "SPHEROID";
                    break;
                case Primitives.HEMISPHERE:
                    gbPreview.BackgroundImage = Resources.Primitive_Hemisphere_Preview_512;
                    txtP1.Enabled = true;
                    nodeName = "HEMISPHERE";
                    break;
                case Primitives.RECTANGULAR_TORUS:
                    gbPreview.BackgroundImage = Resources.Primitive_RectangularTorus_Preview_512;
                    txtP1.Enabled = true;
                    txtP2.Enabled = true;
                    txtP3.Enabled = true;
                    txtP4.Enabled = true;
                    nodeName = "RECTANGULAR_TORUS";
                    break;
                default:
                    // Unlisted kinds keep every size box disabled and no preview, and they are
                    // named after the enum value.
                    nodeName = kind.ToString();
                    break;
            }
            txtNodeName.Text = nodeName;
        }

        /// <summary>
        /// Without a loaded language the designer's English texts stay in place.
        /// </summary>
        private void ApplyLanguage()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            Text                = LanguageManager.GetString("T01102", "Add Primitive Dialog");
            groupBox1.Text      = LanguageManager.GetString("T01103", "Structure / Name");
            label1.Text         = LanguageManager.GetString("T01104", "Parent");
            btnSelectNode.Text  = LanguageManager.GetString("T01105", "Select");
            label2.Text         = LanguageManager.GetString("T01106", "Name");
            btnColor.Text       = LanguageManager.GetString("T01107", "Color");
            groupBox2.Text      = LanguageManager.GetString("T01108", "Size Data");
            txtP1.WatermarkText = LanguageManager.GetString("T01109", "P1");
            txtP2.WatermarkText = LanguageManager.GetString("T01110", "P2");
            txtP3.WatermarkText = LanguageManager.GetString("T01111", "P3");
            txtP4.WatermarkText = LanguageManager.GetString("T01112", "P4");
            txtP5.WatermarkText = LanguageManager.GetString("T01113", "P5");
            txtP6.WatermarkText = LanguageManager.GetString("T01114", "P6");
            txtP7.WatermarkText = LanguageManager.GetString("T01115", "P7");
            txtP8.WatermarkText = LanguageManager.GetString("T01116", "P8");
            groupBox3.Text      = LanguageManager.GetString("T01117", "Coordinate Value");
            groupBox4.Text      = LanguageManager.GetString("T01118", "Rotation Value");
            gbPreview.Text      = LanguageManager.GetString("T01119", "Preview");
            btnAdd.Text         = LanguageManager.GetString("T01120", "Add");
            btnCancel.Text      = LanguageManager.GetString("T01121", "Cancel");
        }

        /// <summary>
        /// Starts from the button's current color; a cancelled dialog changes nothing.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.AllowFullOpen = true;
                dlg.Color = btnColor.BackColor;
                if (dlg.ShowDialog() != DialogResult.OK) return;

                btnColor.BackColor = dlg.Color;
                SelectedColor = dlg.Color;
            }
        }

        /// <summary>
        /// Opens the node tree at the current parent; on OK the parent and its shown name are
        /// replaced, even by a null selection.
        /// </summary>
        private void btnSelectNode_Click(object sender, EventArgs e)
        {
            using (NodeTreePickerDialog dlg = new NodeTreePickerDialog(_core, ParentNode))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                ParentNode = dlg.SelectedNode;
                txtParentName.Text = ParentNode != null ? ParentNode.Name : string.Empty;
            }
        }

        /// <summary>
        /// Lets the user pick a point on a surface in the 3D view and writes an offset position
        /// into the V boxes. The dialog is disabled during the pick while the owner form and view
        /// are enabled. Every exit path, including an early return after osnap setup, runs the
        /// finally block, which restores the saved states.
        /// </summary>
        private async void btnOsnap_Click(object sender, EventArgs e)
        {
            if (_vizCtrl == null || _vizCtrl.IsDisposed) return;

            var ownerForm = _vizCtrl.FindForm();
            if (ownerForm == null || ownerForm.IsDisposed) return;

            // The current enabled states are recorded so the finally block restores exactly what
            // was there, not simply "enabled".
            bool ownerEnabled = IsWindowEnabled(ownerForm.Handle);
            bool vizEnabled = IsWindowEnabled(_vizCtrl.Handle);
            var cancelButton = CancelButton;

            try
            {
                // CancelButton is cleared so Escape during picking is not routed to the Cancel
                // button; it is put back in finally.
                CancelButton = null;
                Enabled = false;

                // The owner form and the view are enabled and given activation and focus so mouse
                // and key input reaches the view while this dialog is disabled.
                EnableWindow(ownerForm.Handle, true);
                EnableWindow(_vizCtrl.Handle, true);
                SetActiveWindow(ownerForm.Handle);
                _vizCtrl.Select();
                _vizCtrl.Focus();
                SetFocus(_vizCtrl.Handle);

                var osnap = _vizCtrl.GeometryUtility.Osnap();
                if (osnap == null) return;

                // Only plane snapping stays on, so the result is a point on a face, which
                // TryGetSnapNormal needs.
                osnap.CircleCenterSnap = false;
                osnap.CircleSnap = false;
                osnap.CylinderSnap = false;
                osnap.EdgeEndpointSnap = false;
                osnap.EdgeMidpointSnap = false;
                osnap.LineSnap = false;
                osnap.PlaneSnap = true;
                osnap.CommandText = "Primitive 위치를 선택하세요.";

                // The form may be closed while the pick is awaited, so it is checked again before
                // any control is touched.
                var result = await osnap.GetResultAsync();
                if (IsDisposed || Disposing) return;
                if (result == null || result.Type == GeometryType.None) return;

                Vector3D snapNormal;
                if (!TryGetSnapNormal(result, out snapNormal)) return;

                // Example: a snap at (10,0,0) on a face with normal (0,0,1) for a BOX with P3 = 4
                // gives (10,0,2).
                Vector3D position = GetPrimitivePosition(result.Position, snapNormal);
                // Invariant culture is written so ParseFloat's first, invariant attempt reads the
                // value back.
                txtV1.Text = position.X.ToString(CultureInfo.InvariantCulture);
                txtV2.Text = position.Y.ToString(CultureInfo.InvariantCulture);
                txtV3.Text = position.Z.ToString(CultureInfo.InvariantCulture);
            }
            finally
            {
                // The view and owner are restored only if still alive; then this form is
                // re-enabled, its Escape button restored and focus brought back.
                if (_vizCtrl != null && !_vizCtrl.IsDisposed)
                {
                    EnableWindow(_vizCtrl.Handle, vizEnabled);
                }

                if (ownerForm != null && !ownerForm.IsDisposed)
                {
                    EnableWindow(ownerForm.Handle, ownerEnabled);
                }

                if (!IsDisposed && !Disposing)
                {
                    CancelButton = cancelButton;
                    Enabled = true;
                    Activate();
                    BringToFront();
                    Focus();
                }
            }
        }

        /// <summary>
        /// Estimates the face normal at the snapped point from the node's transformed mesh. Each
        /// triangle gets a unit normal from the cross product of two edges. The snap point is
        /// projected onto the triangle's plane, and among triangles whose projection lies inside,
        /// the one with the smallest plane distance wins. Until such a triangle is found, the
        /// triangle with the nearest centroid is kept as a fallback. Returns false when the node
        /// has no usable mesh or no triangle has area.
        /// </summary>
        private bool TryGetSnapNormal(OsnapResult result, out Vector3D normal)
        {
            normal = new Vector3D(0f, 0f, 0f);
            if (result == null || result.Node == null || result.Position == null) return false;
            if (!result.Node.HasMesh) return false;

            TriangleMesh mesh = result.Node.GetTransformedColorTriangleMesh();
            if (mesh == null || mesh.IsEmpty || mesh.Vertices == null || mesh.Indices == null ||
                mesh.Vertices.Count < 3 || mesh.Indices.Count < 3)
            {
                return false;
            }

            float bestDist = float.MaxValue;
            float bestNx = 0f, bestNy = 0f, bestNz = 0f;
            bool hit = false;

            // Indices are read in groups of three; one or two trailing indices are ignored.
            for (int i = 0; i + 2 < mesh.Indices.Count; i += 3)
            {
                int i0 = mesh.Indices[i];
                int i1 = mesh.Indices[i + 1];
                int i2 = mesh.Indices[i + 2];
                // Triangles with an index outside the vertex list are skipped rather than
                // throwing.
                if (i0 < 0 || i1 < 0 || i2 < 0 ||
                    i0 >= mesh.Vertices.Count || i1 >= mesh.Vertices.Count || i2 >= mesh.Vertices.Count)
                {
                    continue;
                }

                Vertex3D a = new Vertex3D(mesh.Vertices[i0].Position);
                Vertex3D b = new Vertex3D(mesh.Vertices[i1].Position);
                Vertex3D c = new Vertex3D(mesh.Vertices[i2].Position);

                float ux = b.X - a.X;
                float uy = b.Y - a.Y;
                float uz = b.Z - a.Z;
                float vx = c.X - a.X;
                float vy = c.Y - a.Y;
                float vz = c.Z - a.Z;

                // Cross product of u = b − a and v = c − a. Example: a=(0,0,0), b=(1,0,0),
                // c=(0,1,0) gives n=(0,0,1) and len 1.
                float nx = uy * vz - uz * vy;
                float ny = uz * vx - ux * vz;
                float nz = ux * vy - uy * vx;
                float len = (float)Math.Sqrt(nx * nx + ny * ny + nz * nz);

                // Degenerate triangles (collinear or repeated vertices) have no usable normal.
                if (len <= 0.000001f)
                {
                    continue;
                }

                nx /= len;
                ny /= len;
                nz /= len;

                float px = result.Position.X - a.X;
                float py = result.Position.Y - a.Y;
                float pz = result.Position.Z - a.Z;
                // Signed distance from the snap point to the triangle's plane; for the example
                // triangle and point (0.2,0.2,5) it is 5, and the projection is (0.2,0.2,0).
                float distance = px * nx + py * ny + pz * nz;
                float absDist = Math.Abs(distance);

                float projX = result.Position.X - (nx * distance);
                float projY = result.Position.Y - (ny * distance);
                float projZ = result.Position.Z - (nz * distance);
                bool insideTriangle = IsPointInsideTriangle(
                    projX, projY, projZ, a, b, c);
                if (insideTriangle)
                {
                    // bestDist may still hold a squared centroid distance from the fallback
                    // branch, so the first inside hit replaces the best unconditionally via !hit.
                    if (!hit || absDist < bestDist)
                    {
                        hit = true;
                        bestDist = absDist;
                        bestNx = nx;
                        bestNy = ny;
                        bestNz = nz;
                    }
                    continue;
                }

                // Once any inside hit exists, centroid fallbacks no longer compete.
                if (hit)
                {
                    continue;
                }

                float centerX = (a.X + b.X + c.X) / 3f;
                float centerY = (a.Y + b.Y + c.Y) / 3f;
                float centerZ = (a.Z + b.Z + c.Z) / 3f;
                float dx = result.Position.X - centerX;
                float dy = result.Position.Y - centerY;
                float dz = result.Position.Z - centerZ;
                // Squared distance is enough for comparing; it is only compared against other
                // centroid distances before the first hit.
                float centerDist = dx * dx + dy * dy + dz * dz;

                if (centerDist < bestDist)
                {
                    bestDist = centerDist;
                    bestNx = nx;
                    bestNy = ny;
                    bestNz = nz;
                }
            }

            // Still zero only if every triangle was skipped; real unit normals are never all zero.
            if (bestNx == 0f && bestNy == 0f && bestNz == 0f)
            {
                return false;
            }

            // A normal pointing away from the camera is flipped, so the offset moves the point
            // toward the viewer's side of the face.
            Vector3D eye = _vizCtrl.View.GetCameraEyePosition();
            if (eye != null)
            {
                float toEyeX = eye.X - result.Position.X;
                float toEyeY = eye.Y - result.Position.Y;
                float toEyeZ = eye.Z - result.Position.Z;
                float dot = bestNx * toEyeX + bestNy * toEyeY + bestNz * toEyeZ;
                if (dot < 0f)
                {
                    bestNx = -bestNx;
                    bestNy = -bestNy;
                    bestNz = -bestNz;
                }
            }

            normal = new Vector3D(bestNx, bestNy, bestNz);
            return true;
        }

        /// <summary>
        /// Barycentric test in doubles: u weights edge a→c and v weights edge a→b. The 1e-3
        /// tolerance accepts points slightly outside an edge. Example with a=(0,0,0), b=(1,0,0),
        /// c=(0,1,0) and p=(0.2,0.2,0): dot00=1, dot01=0, dot02=0.2, dot11=1, dot12=0.2, so
        /// u=v=0.2, u+v=0.4, inside.
        /// </summary>
        private static bool IsPointInsideTriangle(
            float px, float py, float pz,
            Vertex3D a, Vertex3D b, Vertex3D c)
        {
            double v0x = c.X - a.X;
            double v0y = c.Y - a.Y;
            double v0z = c.Z - a.Z;
            double v1x = b.X - a.X;
            double v1y = b.Y - a.Y;
            double v1z = b.Z - a.Z;
            double v2x = px - a.X;
            double v2y = py - a.Y;
            double v2z = pz - a.Z;

            double dot00 = v0x * v0x + v0y * v0y + v0z * v0z;
            double dot01 = v0x * v1x + v0y * v1y + v0z * v1z;
            double dot02 = v0x * v2x + v0y * v2y + v0z * v2z;
            double dot11 = v1x * v1x + v1y * v1y + v1z * v1z;
            double dot12 = v1x * v2x + v1y * v2y + v1z * v2z;

            double denom = dot00 * dot11 - dot01 * dot01;
            // A near-zero denominator means a degenerate triangle, which is reported as not
            // containing the point.
            if (Math.Abs(denom) <= 1e-12)
            {
                return false;
            }

            double inv = 1.0 / denom;
            double u = (dot11 * dot02 - dot01 * dot12) * inv;
            double v = (dot00 * dot12 - dot01 * dot02) * inv;
            const double edge = 1e-3;

            return u >= -edge && v >= -edge && (u + v) <= (1.0 + edge);
        }

        /// <summary>
        /// The normal is renormalized before use; a zero-length normal returns the snap point
        /// unchanged.
        /// </summary>
        private Vector3D GetPrimitivePosition(Vector3D snapPosition, Vector3D normal)
        {
            float len = (float)Math.Sqrt(normal.X * normal.X + normal.Y * normal.Y + normal.Z * normal.Z);
            if (len <= 0.000001f)
            {
                return snapPosition;
            }

            float nx = normal.X / len;
            float ny = normal.Y / len;
            float nz = normal.Z / len;
            float offset = GetPrimitiveOffsetDistance(nx, ny, nz);

            return new Vector3D(
                snapPosition.X + nx * offset,
                snapPosition.Y + ny * offset,
                snapPosition.Z + nz * offset);
        }

        /// <summary>
        /// Returns how far along the unit normal the position is moved, from the absolute values of
        /// P1..P7; text that cannot be parsed counts as 0, and P8 is not read. Most kinds weight
        /// half-sizes or radii by the normal's components, with the xy part of the normal
        /// (radialXY) applied to radial sizes.
        /// </summary>
        private float GetPrimitiveOffsetDistance(float nx, float ny, float nz)
        {
            float p1 = Math.Abs(ParseFloat(txtP1.Text, 0f));
            float p2 = Math.Abs(ParseFloat(txtP2.Text, 0f));
            float p3 = Math.Abs(ParseFloat(txtP3.Text, 0f));
            float p4 = Math.Abs(ParseFloat(txtP4.Text, 0f));
            float p5 = Math.Abs(ParseFloat(txtP5.Text, 0f));
            float p6 = Math.Abs(ParseFloat(txtP6.Text, 0f));
            float p7 = Math.Abs(ParseFloat(txtP7.Text, 0f));

            float ax = Math.Abs(nx);
            float ay = Math.Abs(ny);
            float az = Math.Abs(nz);
            float radialXY = (float)Math.Sqrt(nx * nx + ny * ny);

            switch (Kind)
            {
                case Primitives.BOX:
                    // Example: normal (0.6,0.8,0) with P1=10, P2=20 gives 0.6·5 + 0.8·10 = 11.
                    return ax * p1 * 0.5f + ay * p2 * 0.5f + az * p3 * 0.5f;

                case Primitives.CYLINDER:
                    // P1 is applied to the xy part of the normal and half of P2 to its z part.
                    return radialXY * p1 + az * p2 * 0.5f;

                case Primitives.CONE:
                {
                    float radius = Math.Max(p1, p2);
                    float capRx = radius + Math.Abs(p3) * 0.5f;
                    float capRy = radius + Math.Abs(p4) * 0.5f;
                    return ax * capRx + ay * capRy + az * p5 * 0.5f;
                }

                case Primitives.SPHERE:
                    return p1;

                case Primitives.CIRCULAR_TORUS:
                {
                    // The two values are sorted so either order works. Example: P1=2, P2=6 gives
                    // major 4 and minor 2, so 2 along z and 6 along x.
                    float innerRadius = Math.Min(p1, p2);
                    float outerRadius = Math.Max(p1, p2);
                    float major = (innerRadius + outerRadius) * 0.5f;
                    float minor = (outerRadius - innerRadius) * 0.5f;
                    return major * radialXY + minor;
                }

                case Primitives.SLOPE_BOTTOM_CYLINDER:
                    return radialXY * p1 + az * p2 * 0.5f;

                case Primitives.PYRAMID:
                {
                    float capRx = Math.Max(p1, p3) * 0.5f + Math.Abs(p5) * 0.5f;
                    float capRy = Math.Max(p2, p4) * 0.5f + Math.Abs(p6) * 0.5f;
                    return ax * capRx + ay * capRy + az * p7 * 0.5f;
                }

                case Primitives.SPHEROID:
                    // The offset is sqrt(p1²·(nx²+ny²) + p2²·nz²); P1=3, P2=5 gives 3 along x and
                    // 5 along z.
                    return (float)Math.Sqrt((p1 * p1) * nx * nx + (p1 * p1) * ny * ny + (p2 * p2) * nz * nz);

                case Primitives.HEMISPHERE:
                    return radialXY * p1 + az * p1 * 0.5f;

                case Primitives.RECTANGULAR_TORUS:
                    return Math.Max(p1, p2) * radialXY + p4 * 0.5f * az;

                default:
                    // Unknown kinds give no offset, so the snap point is used as is.
                    return 0f;
            }
        }

        /// <summary>
        /// Validates the name, copies all inputs into the result properties and closes with OK. An
        /// empty or whitespace-only name shows a message and leaves the dialog open with nothing
        /// stored.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = (txtNodeName.Text ?? "").Trim();
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show(LanguageManager.GetString("MG0170", "이름을 입력해 주세요."), "입력 검증", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            PrimitiveName = name;
            SelectedColor = btnColor.BackColor;

            var paramBoxes = new[] { txtP1, txtP2, txtP3, txtP4, txtP5, txtP6, txtP7, txtP8 };
            Parameters = new float[8];
            for (int i = 0; i < 8; i++)
                Parameters[i] = paramBoxes[i].Enabled ? ParseFloat(paramBoxes[i].Text, 0f) : 0f;

            // Coordinate and rotation text that cannot be parsed becomes 0 without any warning.
            Coordinate = new Vector3D(ParseFloat(txtV1.Text, 0f), ParseFloat(txtV2.Text, 0f), ParseFloat(txtV3.Text, 0f));
            Rotation   = new Vector3D(ParseFloat(txtR1.Text, 0f), ParseFloat(txtR2.Text, 0f), ParseFloat(txtR3.Text, 0f));
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Also reachable through Escape, because the designer sets this button as CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Tries invariant culture first, then the current culture. Example: "1.5" parses as 1.5 at
        /// once; "1,5" fails invariant parsing, since NumberStyles.Float allows no thousands
        /// separators, and then parses as 1.5 under a culture with a decimal comma. Null, empty or
        /// unparseable text returns fallback.
        /// </summary>
        private static float ParseFloat(string s, float fallback = 0f)
        {
            if (string.IsNullOrEmpty(s))
                return fallback;

            float val;
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                return val;
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out val))
                return val;
            return fallback;
        }

        /// <summary>
        /// Designer-created components are disposed only when disposing explicitly, before the base
        /// form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the controls, wires the click handlers and sets btnCancel as
        /// CancelButton, which btnOsnap_Click clears and restores. The V and R boxes start at "0";
        /// the P boxes start empty.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddPrimitiveDialog));
            groupBox1 = new GroupBox();
            btnColor = new Button();
            btnSelectNode = new Button();
            txtNodeName = new TextBox();
            label2 = new Label();
            txtParentName = new TextBox();
            label1 = new Label();
            groupBox2 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            txtP8 = new WatermarkTextBox();
            txtP7 = new WatermarkTextBox();
            txtP6 = new WatermarkTextBox();
            txtP5 = new WatermarkTextBox();
            txtP4 = new WatermarkTextBox();
            txtP3 = new WatermarkTextBox();
            txtP2 = new WatermarkTextBox();
            txtP1 = new WatermarkTextBox();
            groupBox3 = new GroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            btnOsnap = new Button();
            txtV3 = new WatermarkTextBox();
            txtV2 = new WatermarkTextBox();
            txtV1 = new WatermarkTextBox();
            groupBox4 = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            txtR3 = new WatermarkTextBox();
            txtR2 = new WatermarkTextBox();
            txtR1 = new WatermarkTextBox();
            gbPreview = new GroupBox();
            btnAdd = new Button();
            btnCancel = new Button();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBox3.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            groupBox4.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(btnColor);
            groupBox1.Controls.Add(btnSelectNode);
            groupBox1.Controls.Add(txtNodeName);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtParentName);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(389, 86);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Structure / Name";
            // 
            // btnColor
            // 
            btnColor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnColor.Location = new Point(300, 51);
            btnColor.Name = "btnColor";
            btnColor.Size = new Size(75, 23);
            btnColor.TabIndex = 5;
            btnColor.Text = "Color";
            btnColor.UseVisualStyleBackColor = true;
            btnColor.Click += new EventHandler(btnColor_Click);
            // 
            // btnSelectNode
            // 
            btnSelectNode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSelectNode.Location = new Point(300, 18);
            btnSelectNode.Name = "btnSelectNode";
            btnSelectNode.Size = new Size(75, 23);
            btnSelectNode.TabIndex = 4;
            btnSelectNode.Text = "Select";
            btnSelectNode.UseVisualStyleBackColor = true;
            btnSelectNode.Click += new EventHandler(btnSelectNode_Click);
            // 
            // txtNodeName
            // 
            txtNodeName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtNodeName.Location = new Point(78, 51);
            txtNodeName.Name = "txtNodeName";
            txtNodeName.Size = new Size(208, 21);
            txtNodeName.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(22, 56);
            label2.Name = "label2";
            label2.Size = new Size(39, 12);
            label2.TabIndex = 2;
            label2.Text = "Name";
            // 
            // txtParentName
            // 
            txtParentName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtParentName.Location = new Point(78, 20);
            txtParentName.Name = "txtParentName";
            txtParentName.ReadOnly = true;
            txtParentName.Size = new Size(208, 21);
            txtParentName.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(22, 25);
            label1.Name = "label1";
            label1.Size = new Size(41, 12);
            label1.TabIndex = 0;
            label1.Text = "Parent";
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(tableLayoutPanel1);
            groupBox2.Location = new Point(12, 104);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(389, 77);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Size Data";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            tableLayoutPanel1.Controls.Add(txtP8, 3, 1);
            tableLayoutPanel1.Controls.Add(txtP7, 2, 1);
            tableLayoutPanel1.Controls.Add(txtP6, 1, 1);
            tableLayoutPanel1.Controls.Add(txtP5, 0, 1);
            tableLayoutPanel1.Controls.Add(txtP4, 3, 0);
            tableLayoutPanel1.Controls.Add(txtP3, 2, 0);
            tableLayoutPanel1.Controls.Add(txtP2, 1, 0);
            tableLayoutPanel1.Controls.Add(txtP1, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 17);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.Size = new Size(383, 57);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // txtP8
            // 
            txtP8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtP8.Location = new Point(288, 31);
            txtP8.Name = "txtP8";
            txtP8.Size = new Size(92, 21);
            txtP8.TabIndex = 7;
            txtP8.TextAlignment = StringAlignment.Center;
            txtP8.WatermarkColor = Color.Gray;
            txtP8.WatermarkText = "P8";
            // 
            // txtP7
            // 
            txtP7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtP7.Location = new Point(193, 31);
            txtP7.Name = "txtP7";
            txtP7.Size = new Size(89, 21);
            txtP7.TabIndex = 6;
            txtP7.TextAlignment = StringAlignment.Center;
            txtP7.WatermarkColor = Color.Gray;
            txtP7.WatermarkText = "P7";
            // 
            // txtP6
            // 
            txtP6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtP6.Location = new Point(98, 31);
            txtP6.Name = "txtP6";
            txtP6.Size = new Size(89, 21);
            txtP6.TabIndex = 5;
            txtP6.TextAlignment = StringAlignment.Center;
            txtP6.WatermarkColor = Color.Gray;
            txtP6.WatermarkText = "P6";
            // 
            // txtP5
            // 
            txtP5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtP5.Location = new Point(3, 31);
            txtP5.Name = "txtP5";
            txtP5.Size = new Size(89, 21);
            txtP5.TabIndex = 4;
            txtP5.TextAlignment = StringAlignment.Center;
            txtP5.WatermarkColor = Color.Gray;
            txtP5.WatermarkText = "P5";
            // 
            // txtP4
            // 
            txtP4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtP4.Location = new Point(288, 3);
            txtP4.Name = "txtP4";
            txtP4.Size = new Size(92, 21);
            txtP4.TabIndex = 3;
            txtP4.TextAlignment = StringAlignment.Center;
            txtP4.WatermarkColor = Color.Gray;
            txtP4.WatermarkText = "P4";
            // 
            // txtP3
            // 
            txtP3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtP3.Location = new Point(193, 3);
            txtP3.Name = "txtP3";
            txtP3.Size = new Size(89, 21);
            txtP3.TabIndex = 2;
            txtP3.TextAlignment = StringAlignment.Center;
            txtP3.WatermarkColor = Color.Gray;
            txtP3.WatermarkText = "P3";
            // 
            // txtP2
            // 
            txtP2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtP2.Location = new Point(98, 3);
            txtP2.Name = "txtP2";
            txtP2.Size = new Size(89, 21);
            txtP2.TabIndex = 1;
            txtP2.TextAlignment = StringAlignment.Center;
            txtP2.WatermarkColor = Color.Gray;
            txtP2.WatermarkText = "P2";
            // 
            // txtP1
            // 
            txtP1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtP1.Location = new Point(3, 3);
            txtP1.Name = "txtP1";
            txtP1.Size = new Size(89, 21);
            txtP1.TabIndex = 0;
            txtP1.TextAlignment = StringAlignment.Center;
            txtP1.WatermarkColor = Color.Gray;
            txtP1.WatermarkText = "P1";
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(tableLayoutPanel2);
            groupBox3.Location = new Point(12, 187);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(389, 54);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "Coordinate Value";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19f));
            tableLayoutPanel2.Controls.Add(txtV1, 0, 0);
            tableLayoutPanel2.Controls.Add(txtV2, 1, 0);
            tableLayoutPanel2.Controls.Add(txtV3, 2, 0);
            tableLayoutPanel2.Controls.Add(btnOsnap, 3, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(3, 17);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.Size = new Size(383, 34);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // btnOsnap
            // 
            btnOsnap.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnOsnap.Location = new Point(312, 3);
            btnOsnap.Name = "btnOsnap";
            btnOsnap.Size = new Size(68, 23);
            btnOsnap.TabIndex = 3;
            btnOsnap.Text = "OSNAP";
            btnOsnap.UseVisualStyleBackColor = true;
            btnOsnap.Click += new EventHandler(btnOsnap_Click);
            // 
            // txtV3
            // 
            txtV3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtV3.Location = new Point(209, 3);
            txtV3.Name = "txtV3";
            txtV3.Size = new Size(97, 21);
            txtV3.TabIndex = 2;
            txtV3.Text = "0";
            txtV3.TextAlignment = StringAlignment.Center;
            txtV3.WatermarkColor = Color.Gray;
            txtV3.WatermarkText = "V3";
            // 
            // txtV2
            // 
            txtV2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtV2.Location = new Point(106, 3);
            txtV2.Name = "txtV2";
            txtV2.Size = new Size(97, 21);
            txtV2.TabIndex = 1;
            txtV2.Text = "0";
            txtV2.TextAlignment = StringAlignment.Center;
            txtV2.WatermarkColor = Color.Gray;
            txtV2.WatermarkText = "V2";
            // 
            // txtV1
            // 
            txtV1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtV1.Location = new Point(3, 3);
            txtV1.Name = "txtV1";
            txtV1.Size = new Size(97, 21);
            txtV1.TabIndex = 0;
            txtV1.Text = "0";
            txtV1.TextAlignment = StringAlignment.Center;
            txtV1.WatermarkColor = Color.Gray;
            txtV1.WatermarkText = "V1";
            // 
            // groupBox4
            // 
            groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox4.Controls.Add(tableLayoutPanel3);
            groupBox4.Location = new Point(12, 247);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(389, 55);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "Rotation Value";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34f));
            tableLayoutPanel3.Controls.Add(txtR3, 2, 0);
            tableLayoutPanel3.Controls.Add(txtR2, 1, 0);
            tableLayoutPanel3.Controls.Add(txtR1, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(3, 17);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel3.Size = new Size(383, 35);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // txtR3
            // 
            txtR3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtR3.Location = new Point(255, 3);
            txtR3.Name = "txtR3";
            txtR3.Size = new Size(125, 21);
            txtR3.TabIndex = 3;
            txtR3.Text = "0";
            txtR3.TextAlignment = StringAlignment.Center;
            txtR3.WatermarkColor = Color.Gray;
            txtR3.WatermarkText = "R3";
            // 
            // txtR2
            // 
            txtR2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtR2.Location = new Point(129, 3);
            txtR2.Name = "txtR2";
            txtR2.Size = new Size(120, 21);
            txtR2.TabIndex = 2;
            txtR2.Text = "0";
            txtR2.TextAlignment = StringAlignment.Center;
            txtR2.WatermarkColor = Color.Gray;
            txtR2.WatermarkText = "R2";
            // 
            // txtR1
            // 
            txtR1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtR1.Location = new Point(3, 3);
            txtR1.Name = "txtR1";
            txtR1.Size = new Size(120, 21);
            txtR1.TabIndex = 1;
            txtR1.Text = "0";
            txtR1.TextAlignment = StringAlignment.Center;
            txtR1.WatermarkColor = Color.Gray;
            txtR1.WatermarkText = "R1";
            // 
            // gbPreview
            // 
            gbPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbPreview.BackgroundImageLayout = ImageLayout.Zoom;
            gbPreview.Location = new Point(12, 308);
            gbPreview.Name = "gbPreview";
            gbPreview.Size = new Size(389, 255);
            gbPreview.TabIndex = 4;
            gbPreview.TabStop = false;
            gbPreview.Text = "Preview";
            // 
            // btnAdd
            // 
            btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAdd.Location = new Point(231, 572);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 5;
            btnAdd.Text = "Add";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(326, 572);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // AddPrimitiveDialog
            // 
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(413, 607);
            Controls.Add(btnCancel);
            Controls.Add(btnAdd);
            Controls.Add(gbPreview);
            Controls.Add(groupBox4);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "AddPrimitiveDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Primitive Dialog";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBox3.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            groupBox4.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }
    }
}
