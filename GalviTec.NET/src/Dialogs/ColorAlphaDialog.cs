using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Picks a colour together with its alpha. The colour comes from the system colour dialog;
    /// the alpha is set on the track bar (0 = transparent, 255 = opaque).
    /// </summary>
    internal class ColorAlphaDialog : AlphaTrackDialog
    {
        private Label lblColor;
        private Button btnColor;

        /// <summary>
        /// The chosen colour with its alpha.
        /// </summary>
        public Color Color
        {
            get => Color.FromArgb(AlphaValue, btnColor.BackColor);
            set
            {
                btnColor.BackColor = Color.FromArgb(255, value);
                AlphaValue = value.A;
            }
        }

        public ColorAlphaDialog() : base("Color", "Alpha", 255, 32, 45, 92)
        {
            Color = Color.White;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = btnColor.BackColor;
                dlg.FullOpen = true;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                btnColor.BackColor = Color.FromArgb(255, dlg.Color);
            }
        }

        /// <summary>
        /// The colour row.
        /// </summary>
        protected override void InitializeRowAbove()
        {
            lblColor = new Label();
            btnColor = new Button();

            lblColor.AutoSize = true;
            lblColor.Location = new Point(12, 17);
            lblColor.Name = "lblColor";
            lblColor.Text = "Color";

            btnColor.FlatStyle = FlatStyle.Flat;
            btnColor.Location = new Point(78, 12);
            btnColor.Name = "btnColor";
            btnColor.Size = new Size(75, 23);
            btnColor.TabIndex = 0;
            btnColor.Click += btnColor_Click;

            Controls.Add(lblColor);
            Controls.Add(btnColor);
        }
    }
}
