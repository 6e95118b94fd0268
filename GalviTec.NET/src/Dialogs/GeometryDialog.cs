/*
 * Shows the values that GeometryPropertyControl.FillValues writes into the list. They are filled
 * once at construction and again on each selection change of the scene. The subscription is made
 * only when the manager supplies a core, and ReleaseEvent removes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Modeless display of the surface area, the volume and the centre of volume of the selected
    /// objects. It is read again whenever the selection changes, until <see cref="ReleaseEvent"/>.
    /// </summary>
    internal class GeometryDialog : ThemedDialog
    {
        private ListView lvValues;
        private ColumnHeader columnName;
        private ColumnHeader columnValue;
        private Button btnClose;

        private readonly GeometryPropertyManager _manager;
        private readonly Core _core;

        public GeometryDialog(GeometryPropertyManager manager)
        {
            InitializeComponent();
            _manager = manager;
            // May be null. The dialog then shows its first values but does not follow the
            // selection.
            _core = manager.VIZCore;
            SetLanguage();

            if (_core != null)
                _core.Scene.SelectionChanged += Scene_SelectionChanged;
            IRefresh();
        }

        private void SetLanguage()
        {
            // When this returns false, the column headers keep the texts set in
            // InitializeComponent.
            if (!SetButtonLanguage(btnClose))
                return;

            columnName.Text = LanguageManager.GetString("CON0395", "이름");
            columnValue.Text = LanguageManager.GetString("CON0396", "값");
        }

        /// <summary>
        /// Stops following the selection; called when the dialog closes.
        /// </summary>
        internal void ReleaseEvent()
        {
            if (_core != null)
                _core.Scene.SelectionChanged -= Scene_SelectionChanged;
        }

        /// <summary>
        /// Empties the values, e.g. when the model is closed.
        /// </summary>
        internal void IClear()
        {
            lvValues.Items.Clear();
        }

        private void IRefresh()
        {
            GeometryPropertyControl.FillValues(lvValues, _manager);
        }

        private void Scene_SelectionChanged(object sender, NodeEventArgs e)
        {
            // A disposed form ignores the event instead of touching its list.
            if (IsDisposed)
                return;
            // The event may come from another thread. BeginInvoke queues the refresh on the UI
            // thread without waiting for it.
            if (InvokeRequired)
                BeginInvoke((Action)IRefresh);
            else
                IRefresh();
        }

        private void InitializeComponent()
        {
            lvValues = new ListView();
            columnName = new ColumnHeader();
            columnValue = new ColumnHeader();
            btnClose = new Button();
            SuspendLayout();

            columnName.Text = "Name";
            columnName.Width = 120;
            columnValue.Text = "Value";
            columnValue.Width = 200;

            lvValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvValues.Columns.AddRange(new[] { columnName, columnValue });
            lvValues.FullRowSelect = true;
            lvValues.Location = new Point(12, 12);
            lvValues.Name = "lvValues";
            lvValues.Size = new Size(340, 100);
            lvValues.TabIndex = 0;
            lvValues.View = System.Windows.Forms.View.Details;

            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(277, 122);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "확인";
            btnClose.Click += (s, e) => Close();

            CancelButton = btnClose;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(364, 157);
            Controls.Add(lvValues);
            Controls.Add(btnClose);
            MinimizeBox = false;
            Name = "GeometryDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Geometry";
            ResumeLayout(false);
        }
    }
}
