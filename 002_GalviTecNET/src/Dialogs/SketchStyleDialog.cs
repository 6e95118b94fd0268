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
    /// Edits the text and line style of sketches in a property grid. The caller reads the values back after OK.
    /// </summary>
    internal class SketchStyleDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private PropertyGrid propertyGrid;
        private Button btnOK;
        private Button btnCancel;

        private readonly SketchStyleValues _values = new SketchStyleValues();

        /// <summary>
        /// The sketch style values the dialog edits.
        /// </summary>
        public class SketchStyleValues
        {
            public Color TextColor { get; set; }
            public bool TextShadowEnabled { get; set; }
            public TextSizeType TextSize { get; set; }
            public int LineStrokeThickness { get; set; }
            public Color LineStrokeColor { get; set; }
            public StrokePattern LineStrokePattern { get; set; }
        }

        public Color TextColor => _values.TextColor;

        public bool TextShadowEnabled => _values.TextShadowEnabled;

        public TextSizeType TextSize => _values.TextSize;

        public int LineStrokeThickness => _values.LineStrokeThickness;

        public Color LineStrokeColor => _values.LineStrokeColor;

        public StrokePattern LineStrokePattern => _values.LineStrokePattern;


        /// <param name="ctrl">The control the sketches belong to.</param>
        /// <param name="style">Style shown when the dialog opens; the dialog does not change it.</param>
        public SketchStyleDialog(GalviTecControl ctrl, SketchStyle style)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            SetLanguage();

            if (style != null)
            {
                _values.TextColor = style.TextColor;
                _values.TextShadowEnabled = style.IsTextShadowEnabled;
                _values.TextSize = style.TextSize;
                _values.LineStrokeThickness = style.LineStrokeThickness;
                _values.LineStrokeColor = style.LineStrokeColor;
                _values.LineStrokePattern = style.LineStrokePattern;
            }
            propertyGrid.SelectedObject = _values;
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
            Name = "SketchStyleDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sketch Style";
            ResumeLayout(false);
        }
    }
}
