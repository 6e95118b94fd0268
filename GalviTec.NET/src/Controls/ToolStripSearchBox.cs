/*
 * Hosts a borderless TextBox in a panel, and the panel paints a one-pixel border in a fixed gray.
 * The Text property and the TextChanged and KeyDown events all go straight to the inner TextBox,
 * so callers work with it through the host. Whenever the panel is resized, the TextBox is laid out
 * again, padded horizontally and centered vertically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    // A ToolStripTextBox has no border color API. This host wraps a borderless WinForms TextBox
    // inside a panel that paints a flat border in a fixed color.
    [ToolboxItem(false)]
    internal class ToolStripSearchBox : ToolStripControlHost
    {
        private const int InnerPaddingX = 4;

        public ToolStripSearchBox()
            : base(CreateHost())
        {
            AutoSize = false;
            Size = new Size(120, 22);
        }

        public TextBox TextBox
        {
            // This relies on the TextBox being the first child that CreateHost adds to the panel.
            get { return (TextBox)Control.Controls[0]; }
        }

        public override string Text
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value; }
        }

        /// <summary>
        /// Handlers are attached to the inner TextBox, so they receive that TextBox as the sender.
        /// </summary>
        public event EventHandler TextChanged
        {
            add { TextBox.TextChanged += value; }
            remove { TextBox.TextChanged -= value; }
        }

        public event KeyEventHandler KeyDown
        {
            add { TextBox.KeyDown += value; }
            remove { TextBox.KeyDown -= value; }
        }

        private static readonly Color BorderColor = Color.FromArgb(176, 180, 186);

        private static Control CreateHost()
        {
            TextBox textBox = new TextBox { BorderStyle = BorderStyle.None };
            Panel panel = new Panel { BackColor = SystemColors.Window, Size = new Size(120, 22) };
            panel.Controls.Add(textBox);

            // Center the text box vertically in the panel, with horizontal padding.
            LayoutTextBox(panel, textBox);
            panel.Resize += (sender, e) => LayoutTextBox(panel, textBox);

            // A click on the padding around the TextBox moves focus into the TextBox.
            panel.Click += (sender, e) => textBox.Focus();
            panel.Paint += (sender, e) =>
            {
                // The size is reduced by one because DrawRectangle covers width+1 by height+1
                // pixels.
                using (Pen pen = new Pen(BorderColor))
                    e.Graphics.DrawRectangle(pen, 0, 0, panel.Width - 1, panel.Height - 1);
            };

            return panel;
        }

        private static void LayoutTextBox(Panel panel, TextBox textBox)
        {
            int height = textBox.PreferredHeight;
            // For example, a 120x22 panel with a PreferredHeight of 16 places the TextBox at (4,3)
            // with a width of 112. The Max calls keep y at least 1 and the width at least 10.
            textBox.SetBounds(InnerPaddingX,
                              Math.Max(1, (panel.Height - height) / 2),
                              Math.Max(10, panel.Width - InnerPaddingX * 2),
                              height);
        }
    }
}
