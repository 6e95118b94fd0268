/*
 * Draws an owner-painted strip of four buttons over a view and maps clicks on it to camera
 * commands. Setters for size, position and orientation store the value and call UpdatePlacement,
 * which sizes the strip from ButtonSize and the icon count and places it inside the owner's client
 * area. Colour setters only repaint. ButtonBounds gives each button's rectangle, shared by OnPaint
 * and HitTest. Mouse moves track the hovered button and its tooltip, and a left click runs the
 * button's camera action and renders the view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// Navigation overlay of a <see cref="ViewControl"/>: a strip of buttons (fit, iso view,
    /// projection, rotation lock) placed at one of the view's edges or at a free position. Its
    /// size, orientation, colours and position come from the control's settings
    /// (ModelingControlSize … ModelingControlPosition).
    /// </summary>
    [ToolboxItem(false)]
    internal class ModelingControl : Control
    {
        /// <summary>
        /// Gap in pixels between the strip and the view edge it is docked against; FREE placement
        /// does not use it.
        /// </summary>
        private const int Margin_ = 8;

        private readonly ViewControl _Owner;
        private readonly ToolTip _ToolTip = new ToolTip();
        /// <summary>
        /// Index of the hovered button, or -1 for none.
        /// </summary>
        private int _HotButton = -1;

        /// <summary>
        /// Array position is button order: index i must match row i of Texts and case i in
        /// OnMouseClick.
        /// </summary>
        private static readonly Action<Graphics, Rectangle, Color, bool>[] Icons =
        {
            VectorIcons.FocusMode, VectorIcons.Model, VectorIcons.Projection, VectorIcons.ViewManip
        };

        /// <summary>
        /// Row i holds the language key and fallback text for button i's tooltip.
        /// </summary>
        private static readonly string[,] Texts =
        {
            { "CTL_MODELING_FIT", "전체 보기" },
            { "CTL_MODELING_ISO", "등각 보기" },
            { "CTL_MODELING_PROJECTION", "투영 전환" },
            { "CTL_MODELING_ROTATIONLOCK", "회전 잠금" }
        };

        public ModelingControlSize ControlSize { get; private set; } = ModelingControlSize.MEDIUM;
        public ModelingControlPosition ControlPosition { get; private set; } = ModelingControlPosition.BOTTOM_RIGHT;
        public ModelingControlOrientation ControlOrientation { get; private set; } = ModelingControlOrientation.HORIZONTAL;
        public ModelingControlColor ControlColor { get; private set; } = ModelingControlColor.GRAY;
        public ModelingControlBackground ControlBackground { get; private set; } = ModelingControlBackground.SEMI_TRANSPARENT;
        public ModelingControlBackgroundColor ControlBackgroundColor { get; private set; } = ModelingControlBackgroundColor.GRAY;

        /// <summary>
        /// Place used when the position is FREE, as fractions (0..1) of the room the view leaves
        /// around the strip: 0 = left/top edge, 1 = right/bottom edge (stored as such in the settings).
        /// </summary>
        public double FreePositionX { get; private set; } = 0.5;
        /// <summary>
        /// Defaults to 0, so a FREE strip starts at the top edge and, with X at 0.5, horizontally
        /// centred.
        /// </summary>
        public double FreePositionY { get; private set; }

        internal ModelingControl(ViewControl owner)
        {
            _Owner = owner;
            // SupportsTransparentBackColor is what allows the transparent BackColor below; double
            // buffering keeps the repaints on hover from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            ApplyLanguage();
            // Places the strip once from the owner's current client size.
            UpdatePlacement();
        }

        /// <summary>
        /// Size, position and orientation change the strip's bounds, so they relayout; the colour
        /// setters below only repaint.
        /// </summary>
        public void SetControlSize(ModelingControlSize value) { ControlSize = value; UpdatePlacement(); }
        public void SetControlPosition(ModelingControlPosition value) { ControlPosition = value; UpdatePlacement(); }
        public void SetControlOrientation(ModelingControlOrientation value) { ControlOrientation = value; UpdatePlacement(); }
        public void SetControlColor(ModelingControlColor value) { ControlColor = value; Invalidate(); }
        public void SetControlBackground(ModelingControlBackground value) { ControlBackground = value; Invalidate(); }
        public void SetControlBackgroundColor(ModelingControlBackgroundColor value) { ControlBackgroundColor = value; Invalidate(); }

        /// <summary>
        /// Both fractions are clamped to 0..1: (1.4, -0.2) becomes (1, 0). They take effect only
        /// while the position is FREE.
        /// </summary>
        public void SetFreePosition(double x, double y)
        {
            FreePositionX = Math.Max(0, Math.Min(1, x));
            FreePositionY = Math.Max(0, Math.Min(1, y));
            UpdatePlacement();
        }

        /// <summary>
        /// Sets the button tooltips in the current UI language.
        /// </summary>
        public void ApplyLanguage()
        {
            // Clears the current tooltip; button texts are looked up from Texts in OnMouseMove
            // when the hovered button changes.
            _ToolTip.SetToolTip(this, string.Empty);
            Invalidate();
        }

        private int ButtonSize
        {
            // SMALL gives 20, LARGE 36, any other size 28 pixels per square button.
            get { return ControlSize == ModelingControlSize.SMALL ? 20 : ControlSize == ModelingControlSize.LARGE ? 36 : 28; }
        }

        /// <summary>
        /// Sizes the strip and moves it to its place in the owning view.
        /// </summary>
        internal void UpdatePlacement()
        {
            int b = ButtonSize, n = Icons.Length;
            // Buttons sit in one row or column with a 2-pixel border: MEDIUM horizontal gives
            // 28*4+4 = 116 by 32.
            Size = ControlOrientation == ModelingControlOrientation.HORIZONTAL ? new Size(b * n + 4, b + 4) : new Size(b + 4, b * n + 4);
            // Without an owner the strip's own size stands in for the area.
            Size area = _Owner != null ? _Owner.ClientSize : Size;
            // For an 800x600 view and a 116x32 strip: right = 800-116-8 = 676, centre = 342,
            // bottom = 600-32-8 = 560.
            int left = Margin_, center = (area.Width - Width) / 2, right = area.Width - Width - Margin_;
            int top = Margin_, middle = (area.Height - Height) / 2, bottom = area.Height - Height - Margin_;
            switch (ControlPosition)
            {
                case ModelingControlPosition.TOP_LEFT: Location = new Point(left, top); break;
                case ModelingControlPosition.TOP_CENTER: Location = new Point(center, top); break;
                case ModelingControlPosition.TOP_RIGHT: Location = new Point(right, top); break;
                case ModelingControlPosition.BOTTOM_LEFT: Location = new Point(left, bottom); break;
                case ModelingControlPosition.BOTTOM_CENTER: Location = new Point(center, bottom); break;
                case ModelingControlPosition.LEFT_SIDE: Location = new Point(left, middle); break;
                case ModelingControlPosition.RIGHT_SIDE: Location = new Point(right, middle); break;
                case ModelingControlPosition.FREE:
                    // FREE scales the free room by the fractions: X = round(0.5*(800-116)) = 342.
                    // Max(0, …) puts the strip at 0 when the view is smaller than it.
                    Location = new Point((int)Math.Round(FreePositionX * Math.Max(0, area.Width - Width)), (int)Math.Round(FreePositionY * Math.Max(0, area.Height - Height)));
                    break;
                // BOTTOM_RIGHT, and any value not listed above, lands in the bottom-right corner.
                default: Location = new Point(right, bottom); break;
            }
            Invalidate();
        }

        /// <summary>
        /// Button index 2 in a MEDIUM horizontal strip is (2+2*28, 2) = (58, 2), size 28x28.
        /// </summary>
        private Rectangle ButtonBounds(int index)
        {
            int b = ButtonSize;
            return ControlOrientation == ModelingControlOrientation.HORIZONTAL
                ? new Rectangle(2 + index * b, 2, b, b)
                : new Rectangle(2, 2 + index * b, b, b);
        }

        /// <summary>
        /// Points on the 2-pixel border or outside every button give -1.
        /// </summary>
        private int HitTest(Point p)
        {
            for (int i = 0; i < Icons.Length; i++)
            {
                if (ButtonBounds(i).Contains(p)) return i;
            }
            return -1;
        }

        /// <summary>
        /// BLACK is a dark grey, WHITE is white, and any other value is mid grey.
        /// </summary>
        private Color ForeColorOf()
        {
            return ControlColor == ModelingControlColor.BLACK ? Color.FromArgb(30, 30, 30)
                : ControlColor == ModelingControlColor.WHITE ? Color.White : Color.FromArgb(128, 128, 128);
        }

        private Color BackColorOf()
        {
            Color c = ControlBackgroundColor == ModelingControlBackgroundColor.BLACK ? Color.Black
                : ControlBackgroundColor == ModelingControlBackgroundColor.WHITE ? Color.White : Color.FromArgb(96, 96, 96);
            int alpha = ControlBackground == ModelingControlBackground.TRANSPARENT ? 0
                : ControlBackground == ModelingControlBackground.SEMI_TRANSPARENT ? 110 : 255;
            return Color.FromArgb(alpha, c);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var back = new SolidBrush(BackColorOf()))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            Color fore = ForeColorOf();
            for (int i = 0; i < Icons.Length; i++)
            {
                Rectangle r = ButtonBounds(i);
                if (i == _HotButton)
                {
                    // The hovered button gets a light wash of the icon colour at alpha 60.
                    using (var hot = new SolidBrush(Color.FromArgb(60, fore)))
                        e.Graphics.FillRectangle(hot, r);
                }
                // The icon is drawn a sixth in from each side: a 28-pixel button loses 4 pixels
                // per side and leaves a 20x20 icon.
                r.Inflate(-r.Width / 6, -r.Height / 6);
                // The last argument is true only when the owner has a View.
                Icons[i](e.Graphics, r, fore, _Owner?.View != null);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hot = HitTest(e.Location);
            // Nothing changes while the pointer stays on the same button, so the strip is not
            // repainted on every pixel of movement.
            if (hot == _HotButton) return;
            _HotButton = hot;
            _ToolTip.SetToolTip(this, hot < 0 ? string.Empty : LanguageManager.GetString(Texts[hot, 0], Texts[hot, 1]));
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the highlight when the pointer leaves.
            _HotButton = -1;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Camera camera = _Owner?.View?.Camera;
            // Without a camera, or for any button other than the left one, the click does nothing.
            if (camera == null || e.Button != MouseButtons.Left) return;
            switch (HitTest(e.Location))
            {
                case 0: camera.Fit(); break;
                case 1: camera.SetCameraDirection(CameraDirection.ISO); break;
                case 2:
                    // Toggles between the two projections; any type other than Perspective becomes
                    // Perspective.
                    camera.ProjectionType = camera.ProjectionType == ProjectionType.Perspective ? ProjectionType.Orthographic : ProjectionType.Perspective;
                    break;
                case 3: camera.IsRotationLocked = !camera.IsRotationLocked; break;
                // Clicks on the border hit no button and skip the render.
                default: return;
            }
            // Renders once so the camera change shows at once.
            _Owner.View.Render();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _ToolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
