/*
 * Implements a Windows Forms HSV color picker: a saturation/value square, a vertical hue strip, a
 * horizontal alpha strip, R/G/B and transparency-percent inputs, a hex box, and basic and custom
 * swatch grids. The sliders edit _hsv and _alpha and rebuild _cachedColor from them. The numeric
 * inputs, the hex box and the swatches go through the SelectedColor setter or set the fields
 * directly, and then call UpdateUI. UpdateUI repaints the panels, writes the current color back
 * into the inputs under _updateGuard so their change events do not loop, and raises ColorChanged.
 * Custom colors can be read and written as ARGB integers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// HSV 색상 선택기입니다.
    /// </summary>
    internal class ColorSelectorControl : UserControl
    {
        #region Private Fields

        private Panel _pnlSatVal;
        private Panel _pnlHue;
        private Panel _pnlAlpha;
        private Panel _pnlBasicColors;
        private Panel _pnlCustomColors;
        private TextBox _txtHex;
        private NumericUpDown _numR, _numG, _numB, _numA;

        // HSV 상태를 명시적으로 관리
        private HsvColor _hsv = new HsvColor(0, 1, 1);
        /// <summary>
        /// Alpha as a byte, 0–255. Together with _hsv (hue in degrees 0–360, saturation and value
        /// 0–1), it is the state the three panels draw and edit. Keeping HSV apart from RGB lets a
        /// hue survive while saturation or value is zero.
        /// </summary>
        private int _alpha = 255;

        private readonly GalviTec.NET.Controls.UpdateGuard _updateGuard = new GalviTec.NET.Controls.UpdateGuard();
        /// <summary>
        /// The value SelectedColor returns. Every handler recomputes it from _hsv and _alpha or
        /// assigns it directly before calling UpdateUI.
        /// </summary>
        private Color _cachedColor = Color.Red;
        private TextureBrush _alphaBackBrush;
        /// <summary>
        /// Pre-rendered saturation/value gradient. It is rebuilt only when the hue or the panel
        /// size differs from the values it was made for. -1 can never equal a hue in range, so the
        /// first paint always renders.
        /// </summary>
        private Bitmap _satValCache;
        private float _satValCachedHue = -1;

        /// <summary>
        /// 48 swatches drawn 8 per row, which gives 6 rows of 24 px (144 px) inside the 150 px high
        /// panel.
        /// </summary>
        private readonly Color[] _basicColors = new Color[] {
            Color.FromArgb(255, 128, 128), Color.FromArgb(255, 255, 128), Color.FromArgb(128, 255, 128), Color.FromArgb(0, 255, 128),
            Color.FromArgb(128, 255, 255), Color.FromArgb(0, 128, 255), Color.FromArgb(255, 128, 192), Color.FromArgb(255, 128, 255),
            Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.Maroon, Color.Olive,
            Color.Green, Color.Teal, Color.Navy, Color.Purple, Color.White, Color.Silver, Color.Gray, Color.Black,
            Color.FromArgb(192, 192, 192), Color.FromArgb(255, 192, 192), Color.FromArgb(255, 224, 192), Color.FromArgb(255, 255, 192),
            Color.FromArgb(192, 255, 192), Color.FromArgb(192, 255, 255), Color.FromArgb(192, 192, 255), Color.FromArgb(255, 192, 255),
            Color.FromArgb(224, 224, 224), Color.FromArgb(255, 128, 128), Color.FromArgb(255, 192, 128), Color.FromArgb(255, 255, 128),
            Color.FromArgb(128, 255, 128), Color.FromArgb(128, 255, 255), Color.FromArgb(128, 128, 255), Color.FromArgb(255, 128, 255),
            Color.FromArgb(64, 0, 0), Color.FromArgb(64, 64, 0), Color.FromArgb(0, 64, 0), Color.FromArgb(0, 64, 64),
            Color.FromArgb(0, 0, 64), Color.FromArgb(64, 0, 64), Color.FromArgb(128, 64, 64), Color.FromArgb(64, 128, 64)
        };
        /// <summary>
        /// 16 slots shown as two rows of 8. The constructor fills them with white.
        /// </summary>
        private Color[] _customColors = new Color[16];

        #endregion

        #region Public API

        /// <summary>
        /// Raised at the end of each UpdateUI pass, including the one run from the constructor.
        /// </summary>
        public event EventHandler ColorChanged;

        public Color SelectedColor
        {
            get => _cachedColor;
            // Rederives HSV from RGB. For a gray, black or white value ColorToHsv returns hue 0,
            // so the hue slider jumps to the top.
            set
            {
                _cachedColor = value;
                _hsv = ColorToHsv(value);
                _alpha = value.A;
                UpdateUI();
            }
        }

        #endregion

        #region Constructor

        public ColorSelectorControl()
        {
            this.DoubleBuffered = true;
            _alphaBackBrush = CreateCheckeredBrush();
            for (int i = 0; i < _customColors.Length; i++) _customColors[i] = Color.White;
            _cachedColor = Color.Red;
            _hsv = ColorToHsv(_cachedColor);

            // UpdateUI writes into the inputs and panels that InitializeUI creates, so the two
            // must run in this order.
            InitializeUI();
            UpdateUI();
        }

        protected override void Dispose(bool disposing)
        {
            // The checkered brush and the cached bitmap are created by this control, so it
            // disposes them here.
            if (disposing)
            {
                _alphaBackBrush?.Dispose();
                _satValCache?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region UI Initialization

        private void InitializeUI()
        {
            // 1. Saturation/Value Panel (with Double Buffer to prevent sparkles)
            _pnlSatVal = new DoubleBufferedPanel();
            _pnlSatVal.Location = new Point(10, 10);
            _pnlSatVal.Size = new Size(220, 220);
            _pnlSatVal.BorderStyle = BorderStyle.FixedSingle;
            _pnlSatVal.Paint += PnlSatVal_Paint;
            _pnlSatVal.MouseDown += PnlSatVal_MouseAction;
            _pnlSatVal.MouseMove += PnlSatVal_MouseAction;

            // 2. Hue Panel (with Double Buffer)
            _pnlHue = new DoubleBufferedPanel();
            _pnlHue.Location = new Point(240, 10);
            _pnlHue.Size = new Size(30, 220);
            _pnlHue.BorderStyle = BorderStyle.FixedSingle;
            _pnlHue.Paint += PnlHue_Paint;
            _pnlHue.MouseDown += PnlHue_MouseAction;
            _pnlHue.MouseMove += PnlHue_MouseAction;

            // 3. Alpha Panel (with Double Buffer)
            _pnlAlpha = new DoubleBufferedPanel();
            _pnlAlpha.Location = new Point(10, 240);
            _pnlAlpha.Size = new Size(260, 25);
            _pnlAlpha.BorderStyle = BorderStyle.FixedSingle;
            _pnlAlpha.Paint += PnlAlpha_Paint;
            _pnlAlpha.MouseDown += PnlAlpha_MouseAction;
            _pnlAlpha.MouseMove += PnlAlpha_MouseAction;

            // 4. Numeric Inputs (Expanded)
            int x = 290, lx = x, ix = x + 20, ly = 10, s = 30;
            // CreateInput adds each NumericUpDown to Controls itself. Only the labels need an
            // explicit Add here.
            Controls.Add(CreateLabel("R:", lx, ly));
            _numR = CreateInput(ix, ly, 255); _numR.Width = 40;
            Controls.Add(CreateLabel("G:", lx + 70, ly));
            _numG = CreateInput(ix + 70, ly, 255); _numG.Width = 40;
            Controls.Add(CreateLabel("B:", lx + 140, ly));
            _numB = CreateInput(ix + 140, ly, 255); _numB.Width = 40;

            ly += s;
            Controls.Add(CreateLabel(LanguageManager.GetString("T0759", "투명도(%):"), lx, ly));
            // This input shows transparency in percent (0 = opaque, 100 = fully transparent), not
            // the alpha byte. UpdateUI and RgbInput_ValueChanged convert between the two.
            _numA = CreateInput(ix + 90, ly, 100); _numA.Width = 40;

            ly += s;
            Controls.Add(CreateLabel("Hex:", lx, ly));
            // Eight characters hold an AARRGGBB string as produced by ColorToHex.
            _txtHex = new TextBox { Location = new Point(ix + 15, ly), Size = new Size(70, 23), MaxLength = 8 };
            _txtHex.TextChanged += TxtHex_TextChanged;

            // 5. Palettes
            ly += s + 10;
            Controls.Add(new Label { Text = LanguageManager.GetString("T0760", "기본 색:"), Location = new Point(x, ly), AutoSize = true });
            ly += 20;
            // Sized to fit the 8-column grid at a 24 px pitch, which is a 20 px cell plus a 4 px
            // gap.
            _pnlBasicColors = new Panel { Location = new Point(x, ly), Size = new Size(200, 150) };
            _pnlBasicColors.Paint += PnlBasicColors_Paint;
            _pnlBasicColors.MouseClick += PnlBasicColors_MouseClick;
            ly += 160;
            Controls.Add(new Label { Text = LanguageManager.GetString("T0761", "사용자 지정 색:"), Location = new Point(x, ly), AutoSize = true });
            ly += 20;
            _pnlCustomColors = new Panel { Location = new Point(x, ly), Size = new Size(200, 50) };
            _pnlCustomColors.Paint += PnlCustomColors_Paint;
            _pnlCustomColors.MouseClick += PnlCustomColors_MouseClick;

            Controls.AddRange(new Control[] { _pnlSatVal, _pnlHue, _pnlAlpha, _txtHex, _pnlBasicColors, _pnlCustomColors });
        }

        /// <summary>
        /// Pushes the current color into slot 0 and shifts every other slot one place right. The
        /// color in slot 15 is dropped.
        /// </summary>
        internal void AddCurrentColorToCustom()
        {
            var c = SelectedColor;
            for (int i = _customColors.Length - 1; i > 0; i--) _customColors[i] = _customColors[i - 1];
            _customColors[0] = c;
            _pnlCustomColors.Invalidate();
        }

        /// <summary>
        /// Copies at most 16 values, so a longer array is truncated and a shorter one leaves the
        /// remaining slots unchanged. A zero-alpha entry becomes black if the whole value is 0.
        /// Otherwise it is made opaque: for example 0x00FF0000 becomes opaque red.
        /// </summary>
        internal void SetCustomColors(int[] colors)
        {
            if (colors == null) return;
            for (int i = 0; i < Math.Min(colors.Length, 16); i++)
            {
                Color c = Color.FromArgb(colors[i]);
                if (c.A == 0) c = (colors[i] == 0) ? Color.Black : Color.FromArgb(255, c);
                _customColors[i] = c;
            }
            _pnlCustomColors.Invalidate();
        }

        /// <summary>
        /// Always returns 16 ARGB integers, which SetCustomColors accepts back.
        /// </summary>
        internal int[] GetCustomColorsAsInt()
        {
            int[] r = new int[16];
            for (int i = 0; i < 16; i++) r[i] = _customColors[i].ToArgb();
            return r;
        }

        #endregion

        #region Drawing Implementation

        /// <summary>
        /// Cell i is drawn at column i % 8 and row i / 8 with a 24 px pitch. For example, i = 10
        /// lands at (48, 24).
        /// </summary>
        private void PnlBasicColors_Paint(object sender, PaintEventArgs e)
        {
            int cols = 8, size = 20, gap = 4;
            for (int i = 0; i < _basicColors.Length; i++)
            {
                int x = (i % cols), y = (i / cols);
                using (var b = new SolidBrush(_basicColors[i]))
                    e.Graphics.FillRectangle(b, x * (size + gap), y * (size + gap), size, size);
                ControlPaint.DrawBorder3D(e.Graphics, x * (size + gap), y * (size + gap), size, size, Border3DStyle.Flat);
            }
        }

        private void PnlCustomColors_Paint(object sender, PaintEventArgs e)
        {
            int cols = 8, size = 20, gap = 4;
            for (int i = 0; i < _customColors.Length; i++)
            {
                int x = (i % cols), y = (i / cols);
                int drawX = x * (size + gap), drawY = y * (size + gap);
                using (var b = new SolidBrush(_customColors[i]))
                    e.Graphics.FillRectangle(b, drawX, drawY, size, size);
                ControlPaint.DrawBorder3D(e.Graphics, drawX, drawY, size, size, Border3DStyle.SunkenOuter);
            }
        }

        private void PnlSatVal_Paint(object sender, PaintEventArgs e)
        {
            // The gradient depends only on hue and size. Dragging saturation or value reuses the
            // bitmap, and only the marker moves.
            if (_satValCache == null || _satValCachedHue != _hsv.H ||
                _satValCache.Width != _pnlSatVal.Width || _satValCache.Height != _pnlSatVal.Height)
            {
                _satValCache?.Dispose();
                _satValCache = RenderSatValBitmap(_pnlSatVal.Width, _pnlSatVal.Height);
                _satValCachedHue = _hsv.H;
            }
            e.Graphics.DrawImage(_satValCache, 0, 0);

            // The marker position is S scaled to the width and V inverted on the height, clamped
            // inside the panel. For example, S = 0.5 and V = 1 on a 220 px panel gives (110, 0).
            int cx = Math.Max(0, Math.Min((int)(_hsv.S * _pnlSatVal.Width), _pnlSatVal.Width - 1));
            int cy = Math.Max(0, Math.Min((int)((1 - _hsv.V) * _pnlSatVal.Height), _pnlSatVal.Height - 1));
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.DrawEllipse(Pens.Black, cx - 4, cy - 4, 8, 8);
            e.Graphics.DrawEllipse(Pens.White, cx - 3, cy - 3, 6, 6);
        }

        private Bitmap RenderSatValBitmap(int width, int height)
        {
            var bmp = new Bitmap(width, height);
            var rect = new Rectangle(0, 0, width, height);
            using (var g = Graphics.FromImage(bmp))
            {
                // Three layers are drawn: a fill of the pure hue at S = V = 1, then white fading
                // to transparent left to right (S from 0 to 1), then transparent fading to black
                // top to bottom (V from 1 to 0).
                using (var b = new SolidBrush(HsvToColor(new HsvColor(_hsv.H, 1, 1), 255)))
                    g.FillRectangle(b, rect);
                using (var lb = new LinearGradientBrush(rect, Color.White, Color.Transparent, LinearGradientMode.Horizontal))
                    g.FillRectangle(lb, rect);
                using (var vb = new LinearGradientBrush(rect, Color.Transparent, Color.Black, LinearGradientMode.Vertical))
                    g.FillRectangle(vb, rect);
            }
            return bmp;
        }

        private void PnlHue_Paint(object sender, PaintEventArgs e)
        {
            // Seven stops at even sixths repeat red at both ends, so the top and bottom of the
            // strip both stand for hue 0/360.
            Color[] colors = { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.Red };
            float[] positions = { 0f, 0.166f, 0.333f, 0.5f, 0.666f, 0.833f, 1f };
            using (var b = new LinearGradientBrush(_pnlHue.ClientRectangle, Color.Red, Color.Red, LinearGradientMode.Vertical))
            {
                b.InterpolationColors = new ColorBlend { Colors = colors, Positions = positions };
                e.Graphics.FillRectangle(b, _pnlHue.ClientRectangle);
            }
            // The marker row is hue/360 of the height. For example, H = 180 on a 220 px strip
            // gives 110, clamped and centered on a 4 px box.
            int ind = (int)((_hsv.H / 360.0f) * _pnlHue.Height);
            e.Graphics.DrawRectangle(Pens.Black, 0, Math.Max(0, Math.Min(ind, _pnlHue.Height - 1)) - 2, _pnlHue.Width - 1, 4);
        }

        private void PnlAlpha_Paint(object sender, PaintEventArgs e)
        {
            // The checkerboard goes under the transparent-to-opaque gradient so that partial alpha
            // is visible.
            e.Graphics.FillRectangle(_alphaBackBrush, _pnlAlpha.ClientRectangle);
            using (var b = new LinearGradientBrush(_pnlAlpha.ClientRectangle, Color.Transparent, HsvToColor(_hsv, 255), LinearGradientMode.Horizontal))
                e.Graphics.FillRectangle(b, _pnlAlpha.ClientRectangle);
            // The marker column is alpha/255 of the width. For example, alpha 255 on 260 px gives
            // 260, which is clamped to 259.
            int ind = (int)((_alpha / 255.0f) * _pnlAlpha.Width);
            e.Graphics.DrawRectangle(Pens.Black, Math.Max(0, Math.Min(ind, _pnlAlpha.Width - 1)) - 2, 0, 4, _pnlAlpha.Height - 1);
        }

        #endregion

        #region User Interaction

        private void PnlBasicColors_MouseClick(object sender, MouseEventArgs e)
        {
            // 24 is the cell pitch used in the paint handlers. A point in a gap counts toward the
            // cell to its upper left.
            int idx = (e.Y / 24) * 8 + (e.X / 24);
            if (idx >= 0 && idx < _basicColors.Length) SelectedColor = _basicColors[idx];
        }

        private void PnlCustomColors_MouseClick(object sender, MouseEventArgs e)
        {
            int idx = (e.Y / 24) * 8 + (e.X / 24);
            if (idx >= 0 && idx < _customColors.Length) SelectedColor = _customColors[idx];
        }

        private void PnlSatVal_MouseAction(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The click position maps linearly to S (left 0, right 1) and inversely to V (top 1,
            // bottom 0), clamped so a drag outside the panel still works.
            _hsv.S = Math.Max(0f, Math.Min(1f, (float)e.X / _pnlSatVal.Width));
            _hsv.V = Math.Max(0f, Math.Min(1f, 1.0f - (float)e.Y / _pnlSatVal.Height));
            _cachedColor = HsvToColor(_hsv, _alpha);
            UpdateUI();
        }

        private void PnlHue_MouseAction(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Hue is clamped to 0–360, not wrapped. H = 360 falls into HsvToColor's last sector
            // and gives red again.
            _hsv.H = Math.Max(0f, Math.Min(360f, (float)e.Y / _pnlHue.Height * 360f));
            _cachedColor = HsvToColor(_hsv, _alpha);
            UpdateUI();
        }

        private void PnlAlpha_MouseAction(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The fraction of the width is scaled to 255 and truncated. For example, X = 130 of
            // 260 gives 127.5, which becomes 127.
            _alpha = (int)(Math.Max(0f, Math.Min(1f, (float)e.X / _pnlAlpha.Width)) * 255);
            // Only alpha changes here. RGB is copied from the current color, so _hsv does not need
            // to be recomputed.
            _cachedColor = Color.FromArgb(_alpha, (int)_cachedColor.R, (int)_cachedColor.G, (int)_cachedColor.B);
            UpdateUI();
        }
        #endregion

        #region Core Mathematics & Helpers

        private Label CreateLabel(string text, int x, int y) => new Label { Text = text, Location = new Point(x, y + 4), AutoSize = true };
        /// <summary>
        /// Each input shares one ValueChanged handler, which rebuilds the color from all four
        /// inputs.
        /// </summary>
        private NumericUpDown CreateInput(int x, int y, int max)
        {
            var n = new NumericUpDown { Location = new Point(x, y), Size = new Size(70, 23), Maximum = max, Minimum = 0 };
            n.ValueChanged += RgbInput_ValueChanged;
            this.Controls.Add(n);
            return n;
        }
        /// <summary>
        /// A 16×16 tile with two light gray 8×8 quarters on white, repeated to fill any area.
        /// </summary>
        private TextureBrush CreateCheckeredBrush()
        {
            var bmp = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.LightGray, 0, 0, 8, 8);
                g.FillRectangle(Brushes.LightGray, 8, 8, 8, 8);
            }
            return new TextureBrush(bmp, WrapMode.Tile);
        }

        private void UpdateUI(object sender = null)
        {
            // Inside the Begin scope, handlers that check IsActive return early. Writing Value or
            // Text below therefore does not re-enter UpdateUI or overwrite the state.
            if (_updateGuard.IsActive) return;
            using (_updateGuard.Begin())
            {
                _pnlSatVal.Invalidate(); _pnlHue.Invalidate(); _pnlAlpha.Invalidate();
                Color c = SelectedColor;
                // When a numeric input triggered the update, none of the four is rewritten, so the
                // value being edited keeps its exact form.
                if (sender != _numR && sender != _numG && sender != _numB && sender != _numA)
                {
                    _numR.Value = c.R; _numG.Value = c.G; _numB.Value = c.B;
                    // Converts alpha to transparency percent. For example, A = 128 gives
                    // (127/255)·100 = 49.8, which rounds to 50.
                    _numA.Value = (int)Math.Round((255 - c.A) / 255.0 * 100);
                }
                // The hex box is not rewritten while it has focus, so partially typed text is not
                // replaced as the user types.
                if (sender != _txtHex && !_txtHex.Focused) _txtHex.Text = ColorToHex(c);
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void RgbInput_ValueChanged(object sender, EventArgs e)
        {
            if (_updateGuard.IsActive) return;

            // Calculate safe byte range for Alpha
            int av = (int)Math.Round((100.0 - (double)_numA.Value) / 100.0 * 255.0);

            av = Math.Max(0, Math.Min(255, av));

            Color newColor = Color.FromArgb(av, (int)_numR.Value, (int)_numG.Value, (int)_numB.Value);
            _cachedColor = newColor;
            _hsv = ColorToHsv(newColor);
            _alpha = newColor.A;
            // Passing the sender lets UpdateUI skip rewriting the inputs that started this change.
            UpdateUI(sender);
        }

        private void TxtHex_TextChanged(object sender, EventArgs e)
        {
            if (_updateGuard.IsActive) return;

            // A leading or embedded '#' and surrounding spaces are ignored. Any length other than
            // 6 or 8 hex digits is ignored until the text becomes complete.
            string h = _txtHex.Text.Replace("#", "").Trim();

            // Handle 6-digit RGB
            if (h.Length == 6 && int.TryParse(h, System.Globalization.NumberStyles.HexNumber, null, out int v))
            {
                // A 6-digit value is RGB only and is made fully opaque. For example, FF0000
                // becomes opaque red.
                SelectedColor = Color.FromArgb(255, Color.FromArgb(v));
            }
            // Handle 8-digit ARGB (Unsigned to prevent negative underflow)
            else if (h.Length == 8 && uint.TryParse(h, System.Globalization.NumberStyles.HexNumber, null, out uint vAlpha))
            {
                // An 8-digit value is AARRGGBB. Parsing it as uint accepts alpha digits of 80 and
                // above, which would overflow int. For example, 80FF0000 becomes red at alpha 128.
                SelectedColor = Color.FromArgb((int)vAlpha);
            }
        }

        private Color HsvToColor(HsvColor hsv, int alpha)
        {
            float h = hsv.H, s = hsv.S, v = hsv.V;
            // c is the chroma, x the second-largest component for the sector, and m the amount
            // added to lift all channels up to V. For example, H = 30, S = V = 1 gives c = 1, x =
            // 0.5, m = 0.
            float c = v * s, x = c * (1 - Math.Abs((h / 60f) % 2 - 1)), m = v - c;
            float r = 0, g = 0, b = 0;
            // The 60° sector picks which channel gets c and which gets x. The example above yields
            // (255, 128, 0) after rounding.
            if (h < 60) { r = c; g = x; b = 0; }
            else if (h < 120) { r = x; g = c; b = 0; }
            else if (h < 180) { r = 0; g = c; b = x; }
            else if (h < 240) { r = 0; g = x; b = c; }
            else if (h < 300) { r = x; g = 0; b = c; }
            else { r = c; g = 0; b = x; }
            return Color.FromArgb(alpha, (int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
        }

        private struct HsvColor { public float H, S, V; public HsvColor(float h, float s, float v) { H = h; S = s; V = v; } }

        private HsvColor ColorToHsv(Color color)
        {
            float r = color.R / 255f, g = color.G / 255f, b = color.B / 255f;
            float max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), d = max - min, h = 0;
            // Hue comes from whichever channel is largest. C# % keeps the sign, so for magenta
            // (255, 0, 255) the red branch gives -60.
            if (d > 0) { if (max == r) h = 60 * ((g - b) / d % 6); else if (max == g) h = 60 * ((b - r) / d + 2); else h = 60 * ((r - g) / d + 4); }
            // Negative hues are wrapped into 0–360. The -60 from magenta becomes 300.
            if (h < 0) h += 360;
            // Saturation is defined as 0 for black to avoid dividing by zero. Value is the largest
            // channel.
            return new HsvColor(h, max == 0 ? 0 : d / max, max);
        }

        /// <summary>
        /// Always 8 uppercase digits with alpha first. For example, opaque red is FFFF0000.
        /// </summary>
        private string ColorToHex(Color c) => $"{c.A:X2}{c.R:X2}{c.G:X2}{c.B:X2}";
        #endregion
    }

    /// <summary>
    /// 더블 버퍼링 패널입니다.
    /// </summary>
    internal class DoubleBufferedPanel : Panel
    {
        internal DoubleBufferedPanel()
        {
            this.DoubleBuffered = true;
            // User painting, with all painting in WM_PAINT and optimized double buffering, stops
            // the gradient panels from flickering while they are dragged.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }
    }
}
