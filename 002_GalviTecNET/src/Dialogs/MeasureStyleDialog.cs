using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Edits the style of measures in a property grid: the custom style of the given measures, or the default style when none are given. OK applies it through the measure manager.
    /// </summary>
    internal class MeasureStyleDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private PropertyGrid propertyGrid;
        private Button btnOK;
        private Button btnCancel;

        private readonly MeasureManager _manager;
        private readonly List<MeasureItem> _items;
        private readonly MeasureCustomStyle _customStyle;
        private readonly MeasureStyle _style;


        /// <param name="ctrl">The control the measures belong to.</param>
        /// <param name="core">The control's core.</param>
        /// <param name="items">Measures to restyle; with none, the default style of new measures is edited.</param>
        /// <param name="manager">The measure manager that applies the style.</param>
        public MeasureStyleDialog(GalviTecControl ctrl, Core core, List<MeasureItem> items, MeasureManager manager)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            SetLanguage();

            _manager = manager;
            _items = items ?? new List<MeasureItem>();
            // With items, the first item's style is the starting point for all of them.
            if (_items.Count > 0)
                _customStyle = _manager.GetStyle(_items[0]);
            else
                _style = _manager.GetStyle();
            propertyGrid.SelectedObject = (object)_customStyle ?? _style;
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

            btnOK.Text = LanguageManager.GetString("T0255", "확인");
            btnCancel.Text = LanguageManager.GetString("T0256", "취소");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_customStyle != null)
                _manager.SetStyle(_items, _customStyle);
            else if (_style != null)
                _manager.SetStyle(_style);

            DialogResult = DialogResult.OK;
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

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(196, 422);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "확인";
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(277, 422);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "취소";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(364, 457);
            Controls.Add(propertyGrid);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "MeasureStyleDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Measure Style";
            ResumeLayout(false);
        }
    }
}
