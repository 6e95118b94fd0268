using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the content and the size of a decal before it is placed: a text with its colour,
    /// or an image file with an alpha. Which of the two is asked depends on the decal type.
    /// </summary>
    internal class DecalDialog : ThemedDialog
    {
        private Label lblText;
        private TextBox txtText;
        private Button btnTextColor;
        private Label lblImage;
        private TextBox txtImagePath;
        private Button btnBrowse;
        private Label lblAlpha;
        private TrackBar trackAlpha;
        private Label lblWidth;
        private NumericUpDown numWidth;
        private Label lblHeight;
        private NumericUpDown numHeight;
        private Button btnOK;
        private Button btnCancel;

        private readonly GalviTec.Markup.DecalType _type;
        private Image _image;

        public string DecalText => txtText.Text;

        public Color4 DecalTextColor => new Color4(btnTextColor.BackColor);

        /// <summary>
        /// The image loaded from the chosen file; null for a text decal. The dialog owns it and
        /// disposes it with itself.
        /// </summary>
        public Image DecalImage => _image;

        /// <summary>
        /// 0 = transparent, 1 = as the image is.
        /// </summary>
        public float ImageAlpha => trackAlpha.Value / 100f;

        public float DecalWidth => (float)numWidth.Value;

        public float DecalHeight => (float)numHeight.Value;

        public DecalDialog(GalviTec.Markup.DecalType type)
        {
            InitializeComponent();
            _type = type;
            SetButtonLanguage(btnOK, btnCancel);

            bool isText = type == GalviTec.Markup.DecalType.Text;
            // Controls for the other decal type stay visible but disabled.
            lblText.Enabled = txtText.Enabled = btnTextColor.Enabled = isText;
            lblImage.Enabled = txtImagePath.Enabled = btnBrowse.Enabled = !isText;
            lblAlpha.Enabled = trackAlpha.Enabled = !isText;
            Text = isText ? "Text Decal" : "Image Decal";
        }

        private void btnTextColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = btnTextColor.BackColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    btnTextColor.BackColor = dlg.Color;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Image Files|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All Files|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                Image image;
                try
                {
                    // Loaded through a copy so that the file is not kept locked.
                    using (Image loaded = Image.FromFile(dlg.FileName))
                        image = new Bitmap(loaded);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The old image is released only after the new one has loaded, so a failed load
                // keeps the earlier image and path.
                _image?.Dispose();
                _image = image;
                txtImagePath.Text = dlg.FileName;

                // The height follows the image's aspect ratio for the width set.
                if (image.Width > 0)
                {
                    // Keeps the aspect ratio in decimal arithmetic: width 1000 and a 400 x 200
                    // image give height 500. The clamp is needed because NumericUpDown.Value
                    // throws outside Minimum..Maximum (0.1 to 1000000).
                    decimal height = numWidth.Value * image.Height / image.Width;
                    numHeight.Value = Math.Max(numHeight.Minimum, Math.Min(numHeight.Maximum, height));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A text decal needs non-blank text and an image decal needs a loaded image. Otherwise
            // focus moves to the missing input and the dialog stays open.
            if (_type == GalviTec.Markup.DecalType.Text ? string.IsNullOrWhiteSpace(txtText.Text) : _image == null)
            {
                (_type == GalviTec.Markup.DecalType.Text ? (Control)txtText : btnBrowse).Focus();
                return;
            }

            // btnOK has no DialogResult of its own, so only this line closes the dialog with OK,
            // and only after the check passes.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A caller that keeps DecalImage after disposing the dialog holds a disposed
                // image, so it must copy the image first.
                _image?.Dispose();
                _image = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both sizes start at 1000 with one decimal place, and 0.1 is the smallest size accepted.
        /// </summary>
        private static NumericUpDown NewSize(string name, int y)
        {
            return new NumericUpDown
            {
                Name = name,
                Location = new Point(100, y),
                Size = new Size(90, 21),
                DecimalPlaces = 1,
                Minimum = 0.1m,
                Maximum = 1000000m,
                Value = 1000m,
                Increment = 100m
            };
        }

        private void InitializeComponent()
        {
            lblText = new Label { AutoSize = true, Location = new Point(12, 15), Name = "lblText", Text = "Text" };
            txtText = new TextBox { Location = new Point(100, 12), Name = "txtText", Size = new Size(180, 21), TabIndex = 0 };
            btnTextColor = new Button { Location = new Point(286, 11), Name = "btnTextColor", Size = new Size(50, 23), BackColor = Color.Black, FlatStyle = FlatStyle.Flat, TabIndex = 1 };
            lblImage = new Label { AutoSize = true, Location = new Point(12, 44), Name = "lblImage", Text = "Image" };
            txtImagePath = new TextBox { Location = new Point(100, 41), Name = "txtImagePath", Size = new Size(180, 21), ReadOnly = true, TabIndex = 2 };
            btnBrowse = new Button { Location = new Point(286, 40), Name = "btnBrowse", Size = new Size(50, 23), Text = "...", TabIndex = 3 };
            lblAlpha = new Label { AutoSize = true, Location = new Point(12, 74), Name = "lblAlpha", Text = "Alpha" };
            trackAlpha = new TrackBar { Location = new Point(94, 68), Name = "trackAlpha", Size = new Size(186, 45), Maximum = 100, Value = 100, TickFrequency = 10, TabIndex = 4 };
            lblWidth = new Label { AutoSize = true, Location = new Point(12, 118), Name = "lblWidth", Text = "Width" };
            numWidth = NewSize("numWidth", 115);
            lblHeight = new Label { AutoSize = true, Location = new Point(12, 145), Name = "lblHeight", Text = "Height" };
            numHeight = NewSize("numHeight", 142);
            btnOK = new Button { Location = new Point(180, 180), Name = "btnOK", Size = new Size(75, 23), Text = "확인" };
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(261, 180), Name = "btnCancel", Size = new Size(75, 23), Text = "취소" };
            SuspendLayout();

            btnTextColor.Click += btnTextColor_Click;
            btnBrowse.Click += btnBrowse_Click;
            btnOK.Click += btnOK_Click;

            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(348, 215);
            Controls.AddRange(new Control[] { lblText, txtText, btnTextColor, lblImage, txtImagePath, btnBrowse, lblAlpha, trackAlpha, lblWidth, numWidth, lblHeight, numHeight, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DecalDialog";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
