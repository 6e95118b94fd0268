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
    /// Edits the style of notes in a property grid: the custom style of the given notes, or the default style when none are given. OK applies it through the note manager.
    /// </summary>
    internal class NoteStyleDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private PropertyGrid propertyGrid;
        private Button btnOK;
        private Button btnCancel;

        private readonly NoteManager _manager;
        private readonly List<NoteItem> _items;
        private readonly NoteCustomStyle _customStyle;
        private readonly NoteStyle _style;


        /// <param name="ctrl">The control the notes belong to.</param>
        /// <param name="core">The control's core.</param>
        /// <param name="items">Notes to restyle; with none, the default style of new notes is edited.</param>
        /// <param name="manager">The note manager that applies the style.</param>
        public NoteStyleDialog(GalviTecControl ctrl, Core core, List<NoteItem> items, NoteManager manager)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            SetLanguage();

            _manager = manager;
            _items = items ?? new List<NoteItem>();
            // With items, the first item's style is the starting point for all of them.
            if (_items.Count > 0)
                _customStyle = _items[0].CustomStyle;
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
            Name = "NoteStyleDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Note Style";
            ResumeLayout(false);
        }
    }
}
