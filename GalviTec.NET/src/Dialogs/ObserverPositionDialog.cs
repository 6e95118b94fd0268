/*
 * Edits an observer's name, base position, offset and figure size. The constructor copies the
 * given values into the controls and clamps each one into that control's range. After the dialog
 * closes, the caller reads the properties. ResultPosition adds the offset to the base on each
 * axis, e.g. base Z 0 plus offset Z 1600 gives 1600.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Data;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Edits where an observer stands, its name and its figure size. The observer's position is
    /// the base point plus the offset (e.g. the eye height above a picked floor point); both can
    /// be changed here.
    /// </summary>
    internal class ObserverPositionDialog : ThemedDialog
    {
        private Label lblName;
        private TextBox txtName;
        private Label lblPosition;
        /// <summary>
        /// All six coordinate boxes come from NewCoordinate: range ±100,000,000, one decimal place,
        /// arrow step 100.
        /// </summary>
        private NumericUpDown numX;
        private NumericUpDown numY;
        private NumericUpDown numZ;
        private Label lblOffset;
        private NumericUpDown numOffsetX;
        private NumericUpDown numOffsetY;
        private NumericUpDown numOffsetZ;
        private Label lblSize;
        private NumericUpDown numSize;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Base point plus offset.
        /// </summary>
        public Vector3D ResultPosition => new Vector3D(
            (double)(numX.Value + numOffsetX.Value),
            (double)(numY.Value + numOffsetY.Value),
            (double)(numZ.Value + numOffsetZ.Value));

        /// <summary>
        /// The name, trimmed; empty when none was typed.
        /// </summary>
        public string NameText => txtName.Text.Trim();

        /// <summary>
        /// Figure size (height) in millimetres.
        /// </summary>
        public double SizeMm => (double)numSize.Value;

        /// <summary>
        /// A null position or offset leaves those boxes at 0, and a null name gives an empty box.
        /// </summary>
        public ObserverPositionDialog(Vector3D position, Vector3D offset, string name, double sizeMm)
        {
            InitializeComponent();
            SetButtonLanguage(btnOK, btnCancel);

            if (position != null)
            {
                numX.Value = Clamp(numX, position.X);
                numY.Value = Clamp(numY, position.Y);
                numZ.Value = Clamp(numZ, position.Z);
            }
            if (offset != null)
            {
                numOffsetX.Value = Clamp(numOffsetX, offset.X);
                numOffsetY.Value = Clamp(numOffsetY, offset.Y);
                numOffsetZ.Value = Clamp(numOffsetZ, offset.Z);
            }
            txtName.Text = name ?? string.Empty;
            numSize.Value = Clamp(numSize, sizeMm);
        }

        /// <summary>
        /// Setting NumericUpDown.Value outside Minimum..Maximum throws, so every value passes
        /// through here. NaN and values below the range give Minimum, and values above give
        /// Maximum, e.g. a size of 0 becomes 1 and 250000 becomes 100000. Infinities are caught by
        /// the same two comparisons.
        /// </summary>
        private static decimal Clamp(NumericUpDown num, double value)
        {
            if (double.IsNaN(value)) return num.Minimum;
            if (value < (double)num.Minimum) return num.Minimum;
            if (value > (double)num.Maximum) return num.Maximum;
            return (decimal)value;
        }

        private static NumericUpDown NewCoordinate(string name, int x, int y)
        {
            return new NumericUpDown
            {
                Name = name,
                Location = new Point(x, y),
                Size = new Size(80, 21),
                DecimalPlaces = 1,
                Minimum = -100000000m,
                Maximum = 100000000m,
                Increment = 100m
            };
        }

        /// <summary>
        /// OK is laid out with DialogResult.OK, so it closes the dialog without checking the
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            lblName = new Label();
            txtName = new TextBox();
            lblPosition = new Label();
            numX = NewCoordinate("numX", 90, 39);
            numY = NewCoordinate("numY", 176, 39);
            numZ = NewCoordinate("numZ", 262, 39);
            lblOffset = new Label();
            numOffsetX = NewCoordinate("numOffsetX", 90, 66);
            numOffsetY = NewCoordinate("numOffsetY", 176, 66);
            numOffsetZ = NewCoordinate("numOffsetZ", 262, 66);
            lblSize = new Label();
            numSize = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblName.AutoSize = true;
            lblName.Location = new Point(12, 15);
            lblName.Name = "lblName";
            lblName.Text = "Name";

            txtName.Location = new Point(90, 12);
            txtName.Name = "txtName";
            txtName.Size = new Size(252, 21);

            lblPosition.AutoSize = true;
            lblPosition.Location = new Point(12, 42);
            lblPosition.Name = "lblPosition";
            lblPosition.Text = "Position";

            lblOffset.AutoSize = true;
            lblOffset.Location = new Point(12, 69);
            lblOffset.Name = "lblOffset";
            lblOffset.Text = "Offset";

            lblSize.AutoSize = true;
            lblSize.Location = new Point(12, 96);
            lblSize.Name = "lblSize";
            lblSize.Text = "Size (mm)";

            numSize.Location = new Point(90, 93);
            numSize.Name = "numSize";
            numSize.Size = new Size(80, 21);
            numSize.Minimum = 1m;
            numSize.Maximum = 100000m;
            numSize.Increment = 100m;

            LayOutOKCancel(btnOK, btnCancel, new Point(186, 128), 12, DialogResult.OK);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(354, 163);
            Controls.AddRange(new Control[] { lblName, txtName, lblPosition, numX, numY, numZ, lblOffset, numOffsetX, numOffsetY, numOffsetZ, lblSize, numSize, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ObserverPositionDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Observer";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
