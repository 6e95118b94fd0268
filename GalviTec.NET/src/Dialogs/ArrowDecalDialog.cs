/*
 * A modal dialog for editing an arrow decal's style and length, with a live preview rendered by
 * ArrowDecalRenderer. The constructor wires the handlers, fills the combos, loads the style and
 * length, applies auto mode and then takes a snapshot that IsEdited and IsLengthEdited compare
 * against. The length, shaft, head, colour and double-headed controls all route through
 * preview_Changed to UpdatePreview, which replaces the owned _preview bitmap that
 * panelPreview_Paint draws. In auto mode, thickness and head size follow the length, and OK only
 * closes while length exceeds thickness.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;
using GalviTec.NET.Utility;
using ThemeApplier = GalviTec.NET.Controls.ThemeApplier;

namespace GalviTec.NET.Dialogs
{
    internal class ArrowDecalDialog : Form
    {
        // 편집 중 갱신하는 미리보기 텍스처의 크기 (px)
        const int PREVIEW_TEXTURE_PX = 256;

        /// <summary>
        /// Owned by the dialog. It is disposed before each re-render and again on FormClosed. It
        /// stays null while length is not greater than thickness, so the panel shows only the
        /// checker background.
        /// </summary>
        Bitmap _preview;
        /// <summary>
        /// The baseline is captured at the end of the constructor, after clamping and auto values
        /// are applied, so those adjustments never count as edits.
        /// </summary>
        ArrowDecalStyle _initialStyle;
        decimal _initialLength;
        /// <summary>
        /// Set while ApplyAuto writes thickness and head size; ApplyAuto returns before writing
        /// while it is set.
        /// </summary>
        bool _updatingAuto;
        // 길이에 대한 축 두께·화살촉 크기의 자동 비율
        static readonly decimal AUTO_THICKNESS_RATIO = 0.05m;
        /// <summary>
        /// With the default length of 10000, auto gives a thickness of 500 and a head size of 1500,
        /// which match the designer defaults.
        /// </summary>
        static readonly decimal AUTO_HEAD_RATIO = 0.15m;

        /// <summary>
        /// Built fresh from the controls on every read. The combo indices are cast straight to
        /// enums, so the item order in FillComboItems must match the enum values.
        /// </summary>
        internal ArrowDecalStyle Style
        {
            get
            {
                return new ArrowDecalStyle
                {
                    LineStrokeColor = buttonLineColor.BackColor,
                    LineStrokePattern = (StrokePattern)comboBoxLinePattern.SelectedIndex,
                    LineStrokeThickness = (float)numericLineThickness.Value,
                    ArrowColor = buttonArrowColor.BackColor,
                    ArrowHeadSize = (float)numericHeadSize.Value,
                    ArrowHeadWidthRatio = (float)numericHeadWidthRatio.Value,
                    HeadKind = (ArrowDecalHeadKind)comboBoxHeadKind.SelectedIndex,
                    IsDoubleHeaded = checkBoxDoubleHeaded.Checked
                };
            }
        }

        internal float Length { get { return (float)numericLength.Value; } }

        // 길이 컨트롤 값만 비교한다
        internal bool IsLengthEdited
        {
            // Both sides are rounded to the control's 2 decimal places. A length of 123.456 stored
            // in the control compares as 123.46 and still matches an unchanged baseline.
            get { return Normalize(numericLength) != _initialLength; }
        }

        internal bool IsEdited
        {
            get
            {
                ArrowDecalStyle s = Style;
                // Colors are compared by ARGB value, so a named color and an unnamed color with
                // the same channels count as unchanged.
                if (s.LineStrokeColor.ToArgb() != _initialStyle.LineStrokeColor.ToArgb()) return true;
                if (s.LineStrokePattern != _initialStyle.LineStrokePattern) return true;
                // Both values pass through the same decimal-to-float conversion, so an untouched
                // control compares exactly equal.
                if (s.LineStrokeThickness != _initialStyle.LineStrokeThickness) return true;
                if (s.ArrowColor.ToArgb() != _initialStyle.ArrowColor.ToArgb()) return true;
                if (s.ArrowHeadSize != _initialStyle.ArrowHeadSize) return true;
                if (s.ArrowHeadWidthRatio != _initialStyle.ArrowHeadWidthRatio) return true;
                if (s.HeadKind != _initialStyle.HeadKind) return true;
                if (s.IsDoubleHeaded != _initialStyle.IsDoubleHeaded) return true;
                return IsLengthEdited;
            }
        }

        /// <summary>
        /// Without a length, the dialog starts at 10000 with auto on; the other constructor keeps
        /// the given length with auto off.
        /// </summary>
        internal ArrowDecalDialog(ArrowDecalStyle style) : this(style, 10000f, true) { }

        internal ArrowDecalDialog(ArrowDecalStyle style, float length) : this(style, length, false) { }

        ArrowDecalDialog(ArrowDecalStyle style, float length, bool autoChecked)
        {
            InitializeComponent();

            Icon = Resources.VIZZARDX;
            CancelButton = buttonCancel;

            buttonLineColor.Paint += ButtonColor_Paint;
            buttonArrowColor.Paint += ButtonColor_Paint;

            // Handlers are wired before any values are loaded, so each assignment below already
            // fires them and re-renders the preview.
            numericLength.ValueChanged += numericLength_ValueChanged;
            checkBoxAuto.CheckedChanged += checkBoxAuto_CheckedChanged;
            numericLength.ValueChanged += preview_Changed;
            numericLineThickness.ValueChanged += preview_Changed;
            numericHeadSize.ValueChanged += preview_Changed;
            numericHeadWidthRatio.ValueChanged += preview_Changed;
            comboBoxLinePattern.SelectedIndexChanged += preview_Changed;
            comboBoxHeadKind.SelectedIndexChanged += comboBoxHeadKind_SelectedIndexChanged;
            comboBoxHeadKind.SelectedIndexChanged += preview_Changed;
            buttonLineColor.BackColorChanged += preview_Changed;
            buttonArrowColor.BackColorChanged += preview_Changed;
            checkBoxDoubleHeaded.CheckedChanged += preview_Changed;
            panelPreview.Paint += panelPreview_Paint;
            FormClosed += ArrowDecalDialog_FormClosed;

            // The combos must be filled before LoadStyle, because it clamps SelectedIndex against
            // Items.Count, which would be -1 on an empty list.
            FillComboItems();
            SetDialogLanguage();
            LoadStyle(style ?? new ArrowDecalStyle());

            // This fires ApplyAuto while auto is still unchecked. Setting Checked next fires it
            // again, and the explicit call after that covers the case where Checked does not
            // change, so the enabled states are always applied.
            numericLength.Value = Clamp(numericLength, length);
            checkBoxAuto.Checked = autoChecked;
            ApplyAuto();
            ApplyShaftEnabled();

            _initialStyle = Style;
            _initialLength = Normalize(numericLength);

            UpdatePreview();
        }

        internal void SetDialogLanguage()
        {
            // When no language is loaded, the designer texts stay as they are.
            if (!LanguageManager.IsLoaded()) return;

            Text = LanguageManager.GetString("T02307", "화살표 데칼");
            labelLineThickness.Text = LanguageManager.GetString("T02308", "축 두께");
            labelLinePattern.Text = LanguageManager.GetString("T02309", "축 패턴");
            labelLineColor.Text = LanguageManager.GetString("T02310", "축 색상");
            labelHeadSize.Text = LanguageManager.GetString("T02311", "화살촉 크기");
            labelHeadKind.Text = LanguageManager.GetString("T02312", "화살촉 종류");
            labelHeadWidthRatio.Text = LanguageManager.GetString("T02319", "화살촉 폭 비율");
            labelArrowColor.Text = LanguageManager.GetString("T02313", "화살촉 색상");
            checkBoxDoubleHeaded.Text = LanguageManager.GetString("T02314", "양방향");
            labelLength.Text = LanguageManager.GetString("T02315", "길이");
            checkBoxAuto.Text = LanguageManager.GetString("T02318", "축 두께·화살촉 자동");
            buttonOK.Text = LanguageManager.GetString("T0779", "확인");
            buttonCancel.Text = LanguageManager.GetString("T0777", "취소");
        }

        void FillComboItems()
        {
            comboBoxLinePattern.Items.Clear();
            comboBoxLinePattern.Items.Add(LanguageManager.GetString("T0321", "실선"));
            comboBoxLinePattern.Items.Add(LanguageManager.GetString("T0322", "점선(Dashed)"));
            comboBoxLinePattern.Items.Add(LanguageManager.GetString("T0323", "점선(Dotted)"));

            comboBoxHeadKind.Items.Clear();
            comboBoxHeadKind.Items.Add(LanguageManager.GetString("T0233", "삼각형"));
            comboBoxHeadKind.Items.Add(LanguageManager.GetString("T02316", "열린 V"));
            comboBoxHeadKind.Items.Add(LanguageManager.GetString("T0230", "없음"));
            comboBoxHeadKind.Items.Add(LanguageManager.GetString("T02320", "스텔스"));
            comboBoxHeadKind.Items.Add(LanguageManager.GetString("T02321", "마름모"));
            comboBoxHeadKind.Items.Add(LanguageManager.GetString("T02322", "타원"));
            comboBoxHeadKind.Items.Add(LanguageManager.GetString("T02323", "꺾쇠"));
            comboBoxHeadKind.Items.Add(LanguageManager.GetString("T02324", "반복 꺾쇠"));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        void LoadStyle(ArrowDecalStyle style)
        {
            numericLineThickness.Value = Clamp(numericLineThickness, style.LineStrokeThickness);
            numericHeadSize.Value = Clamp(numericHeadSize, style.ArrowHeadSize);
            numericHeadWidthRatio.Value = Clamp(numericHeadWidthRatio, style.ArrowHeadWidthRatio);
            // Out-of-range enum values are clamped to a valid index; for example, a value of 99
            // selects the last item.
            comboBoxLinePattern.SelectedIndex = Math.Min(Math.Max((int)style.LineStrokePattern, 0), comboBoxLinePattern.Items.Count - 1);
            comboBoxHeadKind.SelectedIndex = Math.Min(Math.Max((int)style.HeadKind, 0), comboBoxHeadKind.Items.Count - 1);
            buttonLineColor.BackColor = style.LineStrokeColor;
            buttonArrowColor.BackColor = style.ArrowColor;
            checkBoxDoubleHeaded.Checked = style.IsDoubleHeaded;
        }

        /// <summary>
        /// Only the repeated chevron kind has no shaft, and choosing it disables the shaft
        /// controls.
        /// </summary>
        bool HasShaft { get { return comboBoxHeadKind.SelectedIndex != (int)ArrowDecalHeadKind.ChevronRepeat; } }

        void ApplyShaftEnabled()
        {
            bool enabled = HasShaft;
            // ApplyAuto writes the same expression, so the order in which these two methods run
            // does not change the result.
            numericLineThickness.Enabled = enabled && !checkBoxAuto.Checked;
            comboBoxLinePattern.Enabled = enabled;
            buttonLineColor.Enabled = enabled;
        }

        // [자동] 체크 시 편집 중 길이에 연동하여 축 두께·화살촉 크기를 갱신한다
        void ApplyAuto()
        {
            bool auto = checkBoxAuto.Checked;
            numericLineThickness.Enabled = !auto && HasShaft;
            numericHeadSize.Enabled = !auto;

            // Turning auto off only unlocks the controls; the derived values stay as they are.
            if (!auto || _updatingAuto) return;

            _updatingAuto = true;
            // Results are clamped to each control's range; for example, a length of 1000000 gives
            // a thickness of 50000 and a head size of 150000.
            numericLineThickness.Value = ClampDecimal(numericLineThickness, numericLength.Value * AUTO_THICKNESS_RATIO);
            numericHeadSize.Value = ClampDecimal(numericHeadSize, numericLength.Value * AUTO_HEAD_RATIO);
            _updatingAuto = false;
        }

        void UpdatePreview()
        {
            if (_preview != null)
            {
                _preview.Dispose();
                _preview = null;
            }

            // This uses the same length-greater-than-thickness rule that buttonOK_Click enforces.
            if (numericLength.Value > numericLineThickness.Value)
            {
                float shaftLength;
                float headWidth;
                _preview = ArrowDecalRenderer.Render(Style, Length, PREVIEW_TEXTURE_PX, out shaftLength, out headWidth);
            }

            // Repaints even when no bitmap was produced, so a stale image is cleared.
            panelPreview.Invalidate();
        }

        static decimal Normalize(NumericUpDown numeric)
        {
            return decimal.Round(numeric.Value, numeric.DecimalPlaces);
        }

        static decimal Clamp(NumericUpDown numeric, float value)
        {
            // NaN and infinity cannot be converted to decimal, so they fall back to the control's
            // minimum.
            if (float.IsNaN(value) || float.IsInfinity(value)) return numeric.Minimum;
            return ClampDecimal(numeric, (decimal)value);
        }

        static decimal ClampDecimal(NumericUpDown numeric, decimal value)
        {
            if (value < numeric.Minimum) return numeric.Minimum;
            if (value > numeric.Maximum) return numeric.Maximum;
            return value;
        }

        void numericLength_ValueChanged(object sender, EventArgs e)
        {
            ApplyAuto();
        }

        void checkBoxAuto_CheckedChanged(object sender, EventArgs e)
        {
            ApplyAuto();
        }

        void comboBoxHeadKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyShaftEnabled();
        }

        void preview_Changed(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        void ArrowDecalDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_preview != null)
            {
                _preview.Dispose();
                _preview = null;
            }
        }

        // 체커 배경 위에 미리보기 이미지를 비율을 유지하여 가운데에 그린다
        void panelPreview_Paint(object sender, PaintEventArgs e)
        {
            Rectangle bounds = panelPreview.ClientRectangle;

            // An 8x8 tile with two light-gray 4x4 squares on white, repeated to form the
            // checkerboard.
            using (Bitmap checker = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(checker))
                {
                    g.Clear(Color.White);
                    using (SolidBrush light = new SolidBrush(Color.LightGray))
                    {
                        g.FillRectangle(light, 0, 0, 4, 4);
                        g.FillRectangle(light, 4, 4, 4, 4);
                    }
                }
                using (TextureBrush brush = new TextureBrush(checker, WrapMode.Tile))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }

            if (_preview == null) return;

            int margin = 4;
            // Fits the bitmap inside a 4 px margin while keeping its aspect ratio. For example, a
            // 256x64 bitmap in a 266x58 client area gives scale min(258/256, 50/64) = 0.78125,
            // which yields 200x50 drawn at (33, 4).
            float scale = Math.Min((float)(bounds.Width - 2 * margin) / _preview.Width,
                                   (float)(bounds.Height - 2 * margin) / _preview.Height);
            // The minimum of 1 keeps the draw size non-zero when the panel is very small.
            int w = Math.Max(1, (int)(_preview.Width * scale));
            int h = Math.Max(1, (int)(_preview.Height * scale));

            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(_preview, (bounds.Width - w) / 2, (bounds.Height - h) / 2, w, h);
        }

        void ButtonColor_Paint(object sender, PaintEventArgs e)
        {
            Button button = sender as Button;
            Color color = button.BackColor;
            Rectangle rect = button.ClientRectangle;
            rect.Inflate(-1, -1);

            // The checker is drawn only under partly transparent colors, so the swatch shows their
            // alpha.
            if (color.A < 255)
            {
                using (Bitmap checker = new Bitmap(8, 8))
                {
                    using (Graphics g = Graphics.FromImage(checker))
                    {
                        g.Clear(Color.White);
                        using (SolidBrush light = new SolidBrush(Color.LightGray))
                        {
                            g.FillRectangle(light, 0, 0, 4, 4);
                            g.FillRectangle(light, 4, 4, 4, 4);
                        }
                    }
                    using (TextureBrush brush = new TextureBrush(checker, WrapMode.Tile))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                    }
                }
            }
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }

        void buttonColor_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            ColorAlphaDialog dialog = new ColorAlphaDialog();
            dialog.Color = button.BackColor;

            if (dialog.ShowDialog() != DialogResult.OK) return;

            // Changing BackColor raises BackColorChanged, which refreshes the preview.
            button.BackColor = dialog.Color;
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            // Leaves the dialog open, without any message, while length is not greater than
            // thickness.
            if (numericLength.Value <= numericLineThickness.Value) return;

            DialogResult = DialogResult.OK;
            Close();
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            // buttonCancel is also the form's CancelButton and has DialogResult.Cancel set in the
            // designer, so Esc gives the same result.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the decimal int-array constructors, the last element's high word is the scale. This
        /// sets length and thickness to 0.01–1000000, head size to the default minimum of 0 up to
        /// 1000000, and width ratio to 0.1–5 with a default of 1.1.
        /// </summary>
        void InitializeComponent()
        {
            this.labelLength = new System.Windows.Forms.Label();
            this.numericLength = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAuto = new System.Windows.Forms.CheckBox();
            this.labelLineThickness = new System.Windows.Forms.Label();
            this.numericLineThickness = new System.Windows.Forms.NumericUpDown();
            this.labelLinePattern = new System.Windows.Forms.Label();
            this.comboBoxLinePattern = new System.Windows.Forms.ComboBox();
            this.labelLineColor = new System.Windows.Forms.Label();
            this.buttonLineColor = new System.Windows.Forms.Button();
            this.labelHeadSize = new System.Windows.Forms.Label();
            this.numericHeadSize = new System.Windows.Forms.NumericUpDown();
            this.labelHeadKind = new System.Windows.Forms.Label();
            this.comboBoxHeadKind = new System.Windows.Forms.ComboBox();
            this.labelHeadWidthRatio = new System.Windows.Forms.Label();
            this.numericHeadWidthRatio = new System.Windows.Forms.NumericUpDown();
            this.labelArrowColor = new System.Windows.Forms.Label();
            this.buttonArrowColor = new System.Windows.Forms.Button();
            this.checkBoxDoubleHeaded = new System.Windows.Forms.CheckBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeadSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeadWidthRatio)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Location = new System.Drawing.Point(12, 17);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(29, 12);
            this.labelLength.TabIndex = 0;
            this.labelLength.Text = "길이";
            // 
            // numericLength
            // 
            this.numericLength.DecimalPlaces = 2;
            this.numericLength.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericLength.Location = new System.Drawing.Point(130, 14);
            this.numericLength.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericLength.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numericLength.Name = "numericLength";
            this.numericLength.Size = new System.Drawing.Size(150, 21);
            this.numericLength.TabIndex = 1;
            this.numericLength.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // checkBoxAuto
            // 
            this.checkBoxAuto.AutoSize = true;
            this.checkBoxAuto.Location = new System.Drawing.Point(130, 43);
            this.checkBoxAuto.Name = "checkBoxAuto";
            this.checkBoxAuto.Size = new System.Drawing.Size(150, 16);
            this.checkBoxAuto.TabIndex = 2;
            this.checkBoxAuto.Text = "축 두께·화살촉 자동";
            this.checkBoxAuto.UseVisualStyleBackColor = true;
            // 
            // labelLineThickness
            // 
            this.labelLineThickness.AutoSize = true;
            this.labelLineThickness.Location = new System.Drawing.Point(12, 75);
            this.labelLineThickness.Name = "labelLineThickness";
            this.labelLineThickness.Size = new System.Drawing.Size(53, 12);
            this.labelLineThickness.TabIndex = 3;
            this.labelLineThickness.Text = "축 두께";
            // 
            // numericLineThickness
            // 
            this.numericLineThickness.DecimalPlaces = 2;
            this.numericLineThickness.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericLineThickness.Location = new System.Drawing.Point(130, 72);
            this.numericLineThickness.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericLineThickness.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numericLineThickness.Name = "numericLineThickness";
            this.numericLineThickness.Size = new System.Drawing.Size(150, 21);
            this.numericLineThickness.TabIndex = 4;
            this.numericLineThickness.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // labelLinePattern
            // 
            this.labelLinePattern.AutoSize = true;
            this.labelLinePattern.Location = new System.Drawing.Point(12, 104);
            this.labelLinePattern.Name = "labelLinePattern";
            this.labelLinePattern.Size = new System.Drawing.Size(53, 12);
            this.labelLinePattern.TabIndex = 5;
            this.labelLinePattern.Text = "축 패턴";
            // 
            // comboBoxLinePattern
            // 
            this.comboBoxLinePattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLinePattern.FormattingEnabled = true;
            this.comboBoxLinePattern.Location = new System.Drawing.Point(130, 101);
            this.comboBoxLinePattern.Name = "comboBoxLinePattern";
            this.comboBoxLinePattern.Size = new System.Drawing.Size(150, 20);
            this.comboBoxLinePattern.TabIndex = 6;
            // 
            // labelLineColor
            // 
            this.labelLineColor.AutoSize = true;
            this.labelLineColor.Location = new System.Drawing.Point(12, 134);
            this.labelLineColor.Name = "labelLineColor";
            this.labelLineColor.Size = new System.Drawing.Size(53, 12);
            this.labelLineColor.TabIndex = 7;
            this.labelLineColor.Text = "축 색상";
            // 
            // buttonLineColor
            // 
            this.buttonLineColor.Location = new System.Drawing.Point(130, 129);
            this.buttonLineColor.Name = "buttonLineColor";
            this.buttonLineColor.Size = new System.Drawing.Size(150, 23);
            this.buttonLineColor.TabIndex = 8;
            this.buttonLineColor.UseVisualStyleBackColor = false;
            this.buttonLineColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // labelHeadSize
            // 
            this.labelHeadSize.AutoSize = true;
            this.labelHeadSize.Location = new System.Drawing.Point(12, 164);
            this.labelHeadSize.Name = "labelHeadSize";
            this.labelHeadSize.Size = new System.Drawing.Size(77, 12);
            this.labelHeadSize.TabIndex = 9;
            this.labelHeadSize.Text = "화살촉 크기";
            // 
            // numericHeadSize
            // 
            this.numericHeadSize.DecimalPlaces = 2;
            this.numericHeadSize.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericHeadSize.Location = new System.Drawing.Point(130, 161);
            this.numericHeadSize.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericHeadSize.Name = "numericHeadSize";
            this.numericHeadSize.Size = new System.Drawing.Size(150, 21);
            this.numericHeadSize.TabIndex = 10;
            this.numericHeadSize.Value = new decimal(new int[] { 1500, 0, 0, 0 });
            // 
            // labelHeadKind
            // 
            this.labelHeadKind.AutoSize = true;
            this.labelHeadKind.Location = new System.Drawing.Point(12, 193);
            this.labelHeadKind.Name = "labelHeadKind";
            this.labelHeadKind.Size = new System.Drawing.Size(77, 12);
            this.labelHeadKind.TabIndex = 11;
            this.labelHeadKind.Text = "화살촉 종류";
            // 
            // comboBoxHeadKind
            // 
            this.comboBoxHeadKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHeadKind.FormattingEnabled = true;
            this.comboBoxHeadKind.Location = new System.Drawing.Point(130, 190);
            this.comboBoxHeadKind.Name = "comboBoxHeadKind";
            this.comboBoxHeadKind.Size = new System.Drawing.Size(150, 20);
            this.comboBoxHeadKind.TabIndex = 12;
            // 
            // labelHeadWidthRatio
            // 
            this.labelHeadWidthRatio.AutoSize = true;
            this.labelHeadWidthRatio.Location = new System.Drawing.Point(12, 223);
            this.labelHeadWidthRatio.Name = "labelHeadWidthRatio";
            this.labelHeadWidthRatio.Size = new System.Drawing.Size(89, 12);
            this.labelHeadWidthRatio.TabIndex = 18;
            this.labelHeadWidthRatio.Text = "화살촉 폭 비율";
            // 
            // numericHeadWidthRatio
            // 
            this.numericHeadWidthRatio.DecimalPlaces = 2;
            this.numericHeadWidthRatio.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericHeadWidthRatio.Location = new System.Drawing.Point(130, 220);
            this.numericHeadWidthRatio.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericHeadWidthRatio.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericHeadWidthRatio.Name = "numericHeadWidthRatio";
            this.numericHeadWidthRatio.Size = new System.Drawing.Size(150, 21);
            this.numericHeadWidthRatio.TabIndex = 19;
            this.numericHeadWidthRatio.Value = new decimal(new int[] { 11, 0, 0, 65536 });
            // 
            // labelArrowColor
            // 
            this.labelArrowColor.AutoSize = true;
            this.labelArrowColor.Location = new System.Drawing.Point(12, 253);
            this.labelArrowColor.Name = "labelArrowColor";
            this.labelArrowColor.Size = new System.Drawing.Size(77, 12);
            this.labelArrowColor.TabIndex = 13;
            this.labelArrowColor.Text = "화살촉 색상";
            // 
            // buttonArrowColor
            // 
            this.buttonArrowColor.Location = new System.Drawing.Point(130, 248);
            this.buttonArrowColor.Name = "buttonArrowColor";
            this.buttonArrowColor.Size = new System.Drawing.Size(150, 23);
            this.buttonArrowColor.TabIndex = 14;
            this.buttonArrowColor.UseVisualStyleBackColor = false;
            this.buttonArrowColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // checkBoxDoubleHeaded
            // 
            this.checkBoxDoubleHeaded.AutoSize = true;
            this.checkBoxDoubleHeaded.Location = new System.Drawing.Point(130, 280);
            this.checkBoxDoubleHeaded.Name = "checkBoxDoubleHeaded";
            this.checkBoxDoubleHeaded.Size = new System.Drawing.Size(60, 16);
            this.checkBoxDoubleHeaded.TabIndex = 15;
            this.checkBoxDoubleHeaded.Text = "양방향";
            this.checkBoxDoubleHeaded.UseVisualStyleBackColor = true;
            // 
            // panelPreview
            // 
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPreview.Location = new System.Drawing.Point(12, 306);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(268, 60);
            this.panelPreview.TabIndex = 20;
            this.panelPreview.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(124, 380);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 16;
            this.buttonOK.Text = "확인";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(205, 380);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "취소";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ArrowDecalDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 415);
            this.Controls.Add(this.labelLength);
            this.Controls.Add(this.numericLength);
            this.Controls.Add(this.checkBoxAuto);
            this.Controls.Add(this.labelLineThickness);
            this.Controls.Add(this.numericLineThickness);
            this.Controls.Add(this.labelLinePattern);
            this.Controls.Add(this.comboBoxLinePattern);
            this.Controls.Add(this.labelLineColor);
            this.Controls.Add(this.buttonLineColor);
            this.Controls.Add(this.labelHeadSize);
            this.Controls.Add(this.numericHeadSize);
            this.Controls.Add(this.labelHeadKind);
            this.Controls.Add(this.comboBoxHeadKind);
            this.Controls.Add(this.labelHeadWidthRatio);
            this.Controls.Add(this.numericHeadWidthRatio);
            this.Controls.Add(this.labelArrowColor);
            this.Controls.Add(this.buttonArrowColor);
            this.Controls.Add(this.checkBoxDoubleHeaded);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArrowDecalDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "화살표 데칼";
            ((System.ComponentModel.ISupportInitialize)(this.numericLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeadSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeadWidthRatio)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null in this form, which is why Dispose checks it before disposing.
        /// </summary>
        IContainer components = null;
        Label labelLength;
        NumericUpDown numericLength;
        CheckBox checkBoxAuto;
        Label labelLineThickness;
        NumericUpDown numericLineThickness;
        Label labelLinePattern;
        ComboBox comboBoxLinePattern;
        Label labelLineColor;
        Button buttonLineColor;
        Label labelHeadSize;
        NumericUpDown numericHeadSize;
        Label labelHeadKind;
        ComboBox comboBoxHeadKind;
        Label labelHeadWidthRatio;
        NumericUpDown numericHeadWidthRatio;
        Label labelArrowColor;
        Button buttonArrowColor;
        CheckBox checkBoxDoubleHeaded;
        Panel panelPreview;
        Button buttonOK;
        Button buttonCancel;
    }
}
