using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Rotates the selected objects by angles typed or stepped per axis. Every change is reported at once through OnRotateObjectEvent; Rotation is the total angle since the dialog opened.
    /// </summary>
    internal class RotateObjectDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblX;
        private NumericUpDown numX;
        private Label lblY;
        private NumericUpDown numY;
        private Label lblZ;
        private NumericUpDown numZ;
        private Label lblStep;
        private NumericUpDown numStep;
        private Button btnReset;
        private Button btnClose;

        /// <summary>
        /// Raised each time one of the values changes; the sender is the dialog.
        /// </summary>
        public event Action<object> OnRotateObjectEvent;

        /// <summary>
        /// Total angle per axis, in degrees.
        /// </summary>
        public Vector3 Rotation => new Vector3((float)numX.Value, (float)numY.Value, (float)numZ.Value);

        /// <param name="rotation">Angles in degrees shown when the dialog opens.</param>
        /// <param name="angle">Step of the arrows, in degrees.</param>
        public RotateObjectDialog(Vector3 rotation, int angle)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            SetLanguage();

            SetRange(360m);
            numStep.Value = Clamp(numStep, Math.Max(1, angle));
            numX.Value = Clamp(numX, (decimal)rotation.X);
            numY.Value = Clamp(numY, (decimal)rotation.Y);
            numZ.Value = Clamp(numZ, (decimal)rotation.Z);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        private void SetLanguage()
        {
            if (!LanguageManager.IsLoaded())
                return;

            btnClose.Text = LanguageManager.GetString("T0255", "확인");
        }

        private static decimal Clamp(NumericUpDown num, decimal value)
        {
            return Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        private void SetRange(decimal limit)
        {
            foreach (NumericUpDown num in new[] { numX, numY, numZ })
            {
                num.Minimum = -limit;
                num.Maximum = limit;
            }
        }

        private void numStep_ValueChanged(object sender, EventArgs e)
        {
            numX.Increment = numY.Increment = numZ.Increment = numStep.Value;
        }

        private void num_ValueChanged(object sender, EventArgs e)
        {
            OnRotateObjectEvent?.Invoke(this);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            numX.Value = numY.Value = numZ.Value = 0m;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static NumericUpDown NewValue(string name, int y)
        {
            return new NumericUpDown { Name = name, Location = new Point(60, y), Size = new Size(120, 21), DecimalPlaces = 1, Minimum = -1000000m, Maximum = 1000000m };
        }

        private void InitializeComponent()
        {
            lblX = new Label { AutoSize = true, Location = new Point(12, 15), Name = "lblX", Text = "X" };
            numX = NewValue("numX", 12);
            lblY = new Label { AutoSize = true, Location = new Point(12, 42), Name = "lblY", Text = "Y" };
            numY = NewValue("numY", 39);
            lblZ = new Label { AutoSize = true, Location = new Point(12, 69), Name = "lblZ", Text = "Z" };
            numZ = NewValue("numZ", 66);
            lblStep = new Label { AutoSize = true, Location = new Point(12, 100), Name = "lblStep", Text = "Step (°)" };
            numStep = new NumericUpDown { Name = "numStep", Location = new Point(60, 97), Size = new Size(120, 21), Minimum = 1m, Maximum = 360m };
            btnReset = new Button { Location = new Point(24, 132), Name = "btnReset", Size = new Size(75, 23), Text = "Reset" };
            btnClose = new Button { DialogResult = DialogResult.OK, Location = new Point(105, 132), Name = "btnClose", Size = new Size(75, 23), Text = "확인" };
            SuspendLayout();

            numX.ValueChanged += num_ValueChanged;
            numY.ValueChanged += num_ValueChanged;
            numZ.ValueChanged += num_ValueChanged;
            numStep.ValueChanged += numStep_ValueChanged;
            btnReset.Click += btnReset_Click;

            AcceptButton = btnClose;
            CancelButton = btnClose;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(192, 167);
            Controls.AddRange(new Control[] { lblX, numX, lblY, numY, lblZ, numZ, lblStep, numStep, btnReset, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RotateObjectDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Rotate";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
