using System;
using System.Globalization;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// Panel that shows surface area, volume and centre of volume of the selected objects and
    /// refreshes whenever the selection changes. Made by GeometryPropertyManager; the caller owns
    /// it, and disposing it unhooks the selection event.
    /// </summary>
    public class GeometryPropertyControl : UserControl
    {
        private readonly Core _core;
        private readonly GeometryPropertyManager _manager;
        private readonly ListView _list;

        internal GeometryPropertyControl(Core core, GeometryPropertyManager manager)
        {
            _core = core;
            _manager = manager;

            _list = new ListView
            {
                Dock = DockStyle.Fill,
                FullRowSelect = true,
                View = System.Windows.Forms.View.Details,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
            };
            _list.Columns.Add(LanguageManager.IsLoaded() ? LanguageManager.GetString("CON0395", "이름") : "Name", 120);
            _list.Columns.Add(LanguageManager.IsLoaded() ? LanguageManager.GetString("CON0396", "값") : "Value", 200);
            Controls.Add(_list);
            Name = "GeometryPropertyControl";

            if (_core != null)
                _core.Scene.SelectionChanged += Scene_SelectionChanged;
            IRefresh();
        }

        /// <summary>Reads the values of the current selection again.</summary>
        public void IRefresh()
        {
            if (_manager == null || IsDisposed)
                return;

            FillValues(_list, _manager);
        }

        /// <summary>
        /// Fills a two-column list (name, value) with the surface area, the volume and the centre
        /// of volume of the selection; the geometry dialog shows the same rows.
        /// </summary>
        internal static void FillValues(ListView list, GeometryPropertyManager manager)
        {
            double area = manager.GetSurfaceArea();
            double volume = manager.GetVolume();
            Vector3D center = manager.GetCenterOfVolume();

            list.BeginUpdate();
            try
            {
                list.Items.Clear();
                list.Items.Add(new ListViewItem(new[] { "Surface area", area.ToString("N3", CultureInfo.CurrentCulture) }));
                list.Items.Add(new ListViewItem(new[] { "Volume", volume.ToString("N3", CultureInfo.CurrentCulture) }));
                list.Items.Add(new ListViewItem(new[] { "Center of volume", center == null ? string.Empty : string.Format(CultureInfo.CurrentCulture, "{0:N3}, {1:N3}, {2:N3}", center.X, center.Y, center.Z) }));
            }
            finally
            {
                list.EndUpdate();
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
            if (disposing && _core != null)
                _core.Scene.SelectionChanged -= Scene_SelectionChanged;
            base.Dispose(disposing);
        }
    }
}
