using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Edits one object in a property grid, with OK and Cancel. The style dialogs derive from it;
    /// what OK applies is theirs.
    /// </summary>
    internal class PropertyGridDialog : ThemedDialog
    {
        private PropertyGrid propertyGrid;
        private Button btnOK;
        private Button btnCancel;

        /// <param name="caption">The title of the dialog.</param>
        protected PropertyGridDialog(string caption)
        {
            InitializeComponent();
            Name = GetType().Name;
            Text = caption;
            SetButtonLanguage(btnOK, btnCancel);
        }

        /// <summary>
        /// The object the grid edits.
        /// </summary>
        protected object SelectedObject
        {
            get => propertyGrid.SelectedObject;
            set => propertyGrid.SelectedObject = value;
        }

        /// <summary>
        /// Called on OK, before the dialog closes with OK.
        /// </summary>
        protected virtual void ApplyChanges()
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyChanges();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            propertyGrid = new PropertyGrid();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            propertyGrid.Location = new Point(12, 12);
            propertyGrid.Name = "propertyGrid";
            propertyGrid.Size = new Size(340, 400);
            propertyGrid.TabIndex = 0;
            propertyGrid.ToolbarVisible = false;

            LayOutOKCancel(btnOK, btnCancel, new Point(196, 422), 1, DialogResult.None, AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(364, 457);
            Controls.Add(propertyGrid);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
