using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Modeless display of the surface area, the volume and the centre of volume of the selected
    /// objects. It is read again whenever the selection changes, until <see cref="ReleaseEvent"/>.
    /// </summary>
    internal class GeometryDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private ListView lvValues;
        private ColumnHeader columnName;
        private ColumnHeader columnValue;
        private Button btnClose;

        private readonly GeometryPropertyManager _manager;
        private readonly Core _core;

        public GeometryDialog(GeometryPropertyManager manager)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            _manager = manager;
            _core = manager.VIZCore;
            SetLanguage();

            if (_core != null)
                _core.Scene.SelectionChanged += Scene_SelectionChanged;
            IRefresh();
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

            columnName.Text = LanguageManager.GetString("CON0395", "이름");
            columnValue.Text = LanguageManager.GetString("CON0396", "값");
            btnClose.Text = LanguageManager.GetString("T0255", "확인");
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
            double area = _manager.GetSurfaceArea();
            double volume = _manager.GetVolume();
            Vector3D center = _manager.GetCenterOfVolume();

            lvValues.BeginUpdate();
            try
            {
                lvValues.Items.Clear();
                lvValues.Items.Add(new ListViewItem(new[] { "Surface area", area.ToString("N3", CultureInfo.CurrentCulture) }));
                lvValues.Items.Add(new ListViewItem(new[] { "Volume", volume.ToString("N3", CultureInfo.CurrentCulture) }));
                lvValues.Items.Add(new ListViewItem(new[] { "Center of volume", center == null ? string.Empty : string.Format(CultureInfo.CurrentCulture, "{0:N3}, {1:N3}, {2:N3}", center.X, center.Y, center.Z) }));
            }
            finally
            {
                lvValues.EndUpdate();
            }
        }

        private void Scene_SelectionChanged(object sender, NodeEventArgs e)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke((Action)IRefresh);
            else
                IRefresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
