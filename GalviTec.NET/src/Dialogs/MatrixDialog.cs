/*
 * Shows a 4x4 transform matrix as sixteen text boxes that the user can fill from the clipboard,
 * copy back to the clipboard, or apply. Pasting parses clipboard text with Matrix3D.FromString,
 * using the splitter box as the separator, and writes Matrix[0..15] into boxes 0..15. Copying and
 * applying go the other way: each box is parsed to a float, and a Matrix3D is built from the
 * sixteen values in box order. Applying only raises OnApplyMatrixEvent with the matrix, the
 * target, and the two option flags; the dialog changes nothing itself. The constructor must run
 * InitializeComponent before SetMatrixDialog, because the captions are written onto controls that
 * InitializeComponent creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Data;

namespace GalviTec.NET.Dialogs
{
    internal class MatrixDialog : Form
    {
        /// <summary>
        /// Set from the two target radio buttons in btnOK_Click: MODEL when rbTargetModel is
        /// checked, otherwise SELECTED_OBJECTS, so the form's default of rbTargetSelected yields
        /// SELECTED_OBJECTS.
        /// </summary>
        internal enum MatrixTargetObjects
        {
            MODEL = 0,
            SELECTED_OBJECTS = 1
        }

        /// <summary>
        /// InitializeComponent does not assign this, so it remains null and Dispose skips it unless
        /// something else sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Starts as ",". The same text is passed to FromString on paste and to ToStirng on copy,
        /// so one separator governs both directions.
        /// </summary>
        private System.Windows.Forms.TextBox txtSplitterChar;
        /// <summary>
        /// Read-only; only the paste handler writes it, with the raw clipboard text.
        /// </summary>
        private System.Windows.Forms.TextBox txtMatrixString;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnPasteMatrixString;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The sixteen boxes sit row-major in the 4x4 table: txtMatrixN is at column N % 4, row N /
        /// 4. For example, txtMatrix6 is column 2, row 1. Box N maps to Matrix[N] on paste and to
        /// list position N on copy and apply.
        /// </summary>
        private System.Windows.Forms.TextBox txtMatrix15;
        private System.Windows.Forms.TextBox txtMatrix14;
        private System.Windows.Forms.TextBox txtMatrix13;
        private System.Windows.Forms.TextBox txtMatrix12;
        private System.Windows.Forms.TextBox txtMatrix11;
        private System.Windows.Forms.TextBox txtMatrix10;
        private System.Windows.Forms.TextBox txtMatrix9;
        private System.Windows.Forms.TextBox txtMatrix8;
        private System.Windows.Forms.TextBox txtMatrix7;
        private System.Windows.Forms.TextBox txtMatrix6;
        private System.Windows.Forms.TextBox txtMatrix5;
        private System.Windows.Forms.TextBox txtMatrix4;
        private System.Windows.Forms.TextBox txtMatrix3;
        private System.Windows.Forms.TextBox txtMatrix2;
        private System.Windows.Forms.TextBox txtMatrix1;
        private System.Windows.Forms.TextBox txtMatrix0;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbTargetSelected;
        private System.Windows.Forms.RadioButton rbTargetModel;
        private System.Windows.Forms.Button btnCopyMatrix;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Checked by default; its state is only passed on in the event arguments.
        /// </summary>
        private System.Windows.Forms.CheckBox ckZeroBase;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Checked by default and, like ckZeroBase, only forwarded in the event arguments.
        /// </summary>
        private System.Windows.Forms.CheckBox ckFitToView;

        /// <summary>
        /// Raised only from btnOK_Click; with no subscriber, Apply does nothing at all.
        /// </summary>
        internal event ApplyMatrixEventHandler OnApplyMatrixEvent;

        public MatrixDialog()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it sets Text on the controls created there.
            SetMatrixDialog();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Applied on each Load, after base.OnLoad has raised the Load event, using whatever
            // theme is current at that moment.
            GalviTec.NET.Controls.ThemeApplier.Apply(this, GalviTec.NET.Controls.ThemeApplier.Current);
        }

        internal void SetMatrixDialog()
        {
            // When no language data is loaded, the captions set in InitializeComponent stay as
            // they are.
            if (!GalviTec.NET.Manager.LanguageManager.IsLoaded())
                return;

            // Each call passes a resource key together with a default caption.
            this.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00957", "Transform Matrix Dialog");

            groupBox1.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00958", "String");
            label1.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00959", "Splitter Char");

            groupBox2.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00960", "Matrix");

            groupBox3.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00961", "Target");
            rbTargetModel.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00962", "Model");
            rbTargetSelected.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00963", "Selected Objects");
            ckZeroBase.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00964", "Zero Base");

            groupBox4.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00965", "Options");
            ckFitToView.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00966", "Fit To View");

            btnOK.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00967", "적용");
            btnClose.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00968", "닫기");
        }

        private void btnPasteMatrixString_Click(object sender, EventArgs e)
        {
            // Clipboard.GetText returns an empty string when the clipboard holds no text. In that
            // case the string box is cleared and the matrix boxes keep their values.
            txtMatrixString.Text = Clipboard.GetText();
            if (string.IsNullOrEmpty(txtMatrixString.Text))
                return;

            // A null result means the text could not be turned into a matrix; the user is warned
            // and the boxes are left unchanged.
            GalviTec.NET.Data.Matrix3D matrix = GalviTec.NET.Data.Matrix3D.FromString(txtMatrixString.Text, txtSplitterChar.Text);

            if (matrix == null)
            {
                MessageBox.Show(NET.Manager.LanguageManager.GetString("M00015", "Matrix is null."), "GalviTec.NET",
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Index N goes to box N. For example, a parsed value at Matrix[7] lands in txtMatrix7,
            // the last cell of the second row.
            txtMatrix0.Text = matrix.Matrix[0].ToString();
            txtMatrix1.Text = matrix.Matrix[1].ToString();
            txtMatrix2.Text = matrix.Matrix[2].ToString();
            txtMatrix3.Text = matrix.Matrix[3].ToString();
            txtMatrix4.Text = matrix.Matrix[4].ToString();
            txtMatrix5.Text = matrix.Matrix[5].ToString();
            txtMatrix6.Text = matrix.Matrix[6].ToString();
            txtMatrix7.Text = matrix.Matrix[7].ToString();
            txtMatrix8.Text = matrix.Matrix[8].ToString();
            txtMatrix9.Text = matrix.Matrix[9].ToString();
            txtMatrix10.Text = matrix.Matrix[10].ToString();
            txtMatrix11.Text = matrix.Matrix[11].ToString();
            txtMatrix12.Text = matrix.Matrix[12].ToString();
            txtMatrix13.Text = matrix.Matrix[13].ToString();
            txtMatrix14.Text = matrix.Matrix[14].ToString();
            txtMatrix15.Text = matrix.Matrix[15].ToString();
        }


        /// <summary>
        /// Rebuilds a Matrix3D from the boxes and puts its text form, joined by the splitter box's
        /// text, on the clipboard.
        /// </summary>
        private void btnCopyMatrix_Click(object sender, EventArgs e)
        {
            List<float> converted = new List<float>();


            // If any of the 16 boxes is empty, the handler returns without touching the clipboard.
            // Convert.ToSingle parses with the current culture, and text it cannot read as a
            // number shows a warning and ends the handler without touching the clipboard.
            if (string.IsNullOrEmpty(txtMatrix0.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix1.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix2.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix3.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix4.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix5.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix6.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix7.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix8.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix9.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix10.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix11.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix12.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix13.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix14.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix15.Text)) return;

            try
            {
                converted.Add(Convert.ToSingle(txtMatrix0.Text));
                converted.Add(Convert.ToSingle(txtMatrix1.Text));
                converted.Add(Convert.ToSingle(txtMatrix2.Text));
                converted.Add(Convert.ToSingle(txtMatrix3.Text));
                converted.Add(Convert.ToSingle(txtMatrix4.Text));
                converted.Add(Convert.ToSingle(txtMatrix5.Text));
                converted.Add(Convert.ToSingle(txtMatrix6.Text));
                converted.Add(Convert.ToSingle(txtMatrix7.Text));
                converted.Add(Convert.ToSingle(txtMatrix8.Text));
                converted.Add(Convert.ToSingle(txtMatrix9.Text));
                converted.Add(Convert.ToSingle(txtMatrix10.Text));
                converted.Add(Convert.ToSingle(txtMatrix11.Text));
                converted.Add(Convert.ToSingle(txtMatrix12.Text));
                converted.Add(Convert.ToSingle(txtMatrix13.Text));
                converted.Add(Convert.ToSingle(txtMatrix14.Text));
                converted.Add(Convert.ToSingle(txtMatrix15.Text));
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message, "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The list holds exactly sixteen floats here, in box order 0..15, because every box
            // was checked and parsed above.
            GalviTec.NET.Data.Matrix3D matrix = new GalviTec.NET.Data.Matrix3D(converted);

            string val = matrix.ToStirng(txtSplitterChar.Text);
            // Only a non-empty result is placed on the clipboard as the matrix text.
            if (!string.IsNullOrEmpty(val))
                Clipboard.SetText(val);
            else
                Clipboard.SetText(string.Empty);
        }

        /// <summary>
        /// Parses the sixteen boxes into a Matrix3D and hands it, with the target and option flags,
        /// to the subscribers.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checked first so that nothing is parsed or shown when no one is listening.
            if (OnApplyMatrixEvent == null)
                return;

            List<float> converted = new List<float>();


            // Same all-or-nothing rule as the copy handler: a single empty box ends the click
            // silently, and no event is raised.
            if (string.IsNullOrEmpty(txtMatrix0.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix1.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix2.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix3.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix4.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix5.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix6.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix7.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix8.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix9.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix10.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix11.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix12.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix13.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix14.Text)) return;
            if (string.IsNullOrEmpty(txtMatrix15.Text)) return;

            try
            {
                converted.Add(Convert.ToSingle(txtMatrix0.Text));
                converted.Add(Convert.ToSingle(txtMatrix1.Text));
                converted.Add(Convert.ToSingle(txtMatrix2.Text));
                converted.Add(Convert.ToSingle(txtMatrix3.Text));
                converted.Add(Convert.ToSingle(txtMatrix4.Text));
                converted.Add(Convert.ToSingle(txtMatrix5.Text));
                converted.Add(Convert.ToSingle(txtMatrix6.Text));
                converted.Add(Convert.ToSingle(txtMatrix7.Text));
                converted.Add(Convert.ToSingle(txtMatrix8.Text));
                converted.Add(Convert.ToSingle(txtMatrix9.Text));
                converted.Add(Convert.ToSingle(txtMatrix10.Text));
                converted.Add(Convert.ToSingle(txtMatrix11.Text));
                converted.Add(Convert.ToSingle(txtMatrix12.Text));
                converted.Add(Convert.ToSingle(txtMatrix13.Text));
                converted.Add(Convert.ToSingle(txtMatrix14.Text));
                converted.Add(Convert.ToSingle(txtMatrix15.Text));
            }
            catch (FormatException ex)
            {
                // A parse failure shows the conversion message and returns before the event, so
                // subscribers never receive a partly built matrix.
                MessageBox.Show(ex.Message, "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            GalviTec.NET.Data.Matrix3D matrix = new GalviTec.NET.Data.Matrix3D(converted);

            if (matrix == null)
                return;


            // The dialog stays open after raising the event, so the same or an edited matrix can
            // be applied again before Close.
            OnApplyMatrixEvent(this, new MatrixDialogEventArgs(matrix, rbTargetModel.Checked ? MatrixTargetObjects.MODEL : MatrixTargetObjects.SELECTED_OBJECTS, ckZeroBase.Checked, ckFitToView.Checked));
        }

        /// <summary>
        /// btnClose is also the form's CancelButton, so Escape reaches this handler as well.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Releases the components container when disposing, then lets the base form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: string, matrix, target and options groups stacked vertically,
        /// with Apply and Close anchored bottom-right. The form is TopMost, has no control box, and
        /// centers on its parent. Layout is suspended while the controls are added and resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatrixDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPasteMatrixString = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSplitterChar = new System.Windows.Forms.TextBox();
            this.txtMatrixString = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCopyMatrix = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtMatrix15 = new System.Windows.Forms.TextBox();
            this.txtMatrix14 = new System.Windows.Forms.TextBox();
            this.txtMatrix13 = new System.Windows.Forms.TextBox();
            this.txtMatrix12 = new System.Windows.Forms.TextBox();
            this.txtMatrix11 = new System.Windows.Forms.TextBox();
            this.txtMatrix10 = new System.Windows.Forms.TextBox();
            this.txtMatrix9 = new System.Windows.Forms.TextBox();
            this.txtMatrix8 = new System.Windows.Forms.TextBox();
            this.txtMatrix7 = new System.Windows.Forms.TextBox();
            this.txtMatrix6 = new System.Windows.Forms.TextBox();
            this.txtMatrix5 = new System.Windows.Forms.TextBox();
            this.txtMatrix4 = new System.Windows.Forms.TextBox();
            this.txtMatrix3 = new System.Windows.Forms.TextBox();
            this.txtMatrix2 = new System.Windows.Forms.TextBox();
            this.txtMatrix1 = new System.Windows.Forms.TextBox();
            this.txtMatrix0 = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ckZeroBase = new System.Windows.Forms.CheckBox();
            this.rbTargetSelected = new System.Windows.Forms.RadioButton();
            this.rbTargetModel = new System.Windows.Forms.RadioButton();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ckFitToView = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnPasteMatrixString);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtSplitterChar);
            this.groupBox1.Controls.Add(this.txtMatrixString);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 87);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "String";
            // 
            // btnPasteMatrixString
            // 
            this.btnPasteMatrixString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPasteMatrixString.Image = global::GalviTec.NET.Properties.Resources.Paste_16x16;
            this.btnPasteMatrixString.Location = new System.Drawing.Point(260, 22);
            this.btnPasteMatrixString.Name = "btnPasteMatrixString";
            this.btnPasteMatrixString.Size = new System.Drawing.Size(27, 23);
            this.btnPasteMatrixString.TabIndex = 3;
            this.btnPasteMatrixString.UseVisualStyleBackColor = true;
            this.btnPasteMatrixString.Click += new System.EventHandler(this.btnPasteMatrixString_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "Splitter Char";
            // 
            // txtSplitterChar
            // 
            this.txtSplitterChar.Location = new System.Drawing.Point(97, 49);
            this.txtSplitterChar.Name = "txtSplitterChar";
            this.txtSplitterChar.Size = new System.Drawing.Size(28, 21);
            this.txtSplitterChar.TabIndex = 1;
            this.txtSplitterChar.Text = ",";
            // 
            // txtMatrixString
            // 
            this.txtMatrixString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMatrixString.Location = new System.Drawing.Point(18, 22);
            this.txtMatrixString.Name = "txtMatrixString";
            this.txtMatrixString.ReadOnly = true;
            this.txtMatrixString.Size = new System.Drawing.Size(236, 21);
            this.txtMatrixString.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnCopyMatrix);
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Location = new System.Drawing.Point(12, 105);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(299, 161);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Matrix";
            // 
            // btnCopyMatrix
            // 
            this.btnCopyMatrix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyMatrix.Image = global::GalviTec.NET.Properties.Resources.Copy_16x16;
            this.btnCopyMatrix.Location = new System.Drawing.Point(260, 14);
            this.btnCopyMatrix.Name = "btnCopyMatrix";
            this.btnCopyMatrix.Size = new System.Drawing.Size(27, 23);
            this.btnCopyMatrix.TabIndex = 4;
            this.btnCopyMatrix.UseVisualStyleBackColor = true;
            this.btnCopyMatrix.Click += new System.EventHandler(this.btnCopyMatrix_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix15, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix14, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix13, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix12, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix11, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix10, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix9, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix8, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix7, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix6, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix5, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtMatrix0, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(18, 43);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(269, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtMatrix15
            // 
            this.txtMatrix15.Location = new System.Drawing.Point(204, 78);
            this.txtMatrix15.Name = "txtMatrix15";
            this.txtMatrix15.Size = new System.Drawing.Size(62, 21);
            this.txtMatrix15.TabIndex = 15;
            // 
            // txtMatrix14
            // 
            this.txtMatrix14.Location = new System.Drawing.Point(137, 78);
            this.txtMatrix14.Name = "txtMatrix14";
            this.txtMatrix14.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix14.TabIndex = 14;
            // 
            // txtMatrix13
            // 
            this.txtMatrix13.Location = new System.Drawing.Point(70, 78);
            this.txtMatrix13.Name = "txtMatrix13";
            this.txtMatrix13.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix13.TabIndex = 13;
            // 
            // txtMatrix12
            // 
            this.txtMatrix12.Location = new System.Drawing.Point(3, 78);
            this.txtMatrix12.Name = "txtMatrix12";
            this.txtMatrix12.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix12.TabIndex = 12;
            // 
            // txtMatrix11
            // 
            this.txtMatrix11.Location = new System.Drawing.Point(204, 53);
            this.txtMatrix11.Name = "txtMatrix11";
            this.txtMatrix11.Size = new System.Drawing.Size(62, 21);
            this.txtMatrix11.TabIndex = 11;
            // 
            // txtMatrix10
            // 
            this.txtMatrix10.Location = new System.Drawing.Point(137, 53);
            this.txtMatrix10.Name = "txtMatrix10";
            this.txtMatrix10.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix10.TabIndex = 10;
            // 
            // txtMatrix9
            // 
            this.txtMatrix9.Location = new System.Drawing.Point(70, 53);
            this.txtMatrix9.Name = "txtMatrix9";
            this.txtMatrix9.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix9.TabIndex = 9;
            // 
            // txtMatrix8
            // 
            this.txtMatrix8.Location = new System.Drawing.Point(3, 53);
            this.txtMatrix8.Name = "txtMatrix8";
            this.txtMatrix8.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix8.TabIndex = 8;
            // 
            // txtMatrix7
            // 
            this.txtMatrix7.Location = new System.Drawing.Point(204, 28);
            this.txtMatrix7.Name = "txtMatrix7";
            this.txtMatrix7.Size = new System.Drawing.Size(62, 21);
            this.txtMatrix7.TabIndex = 7;
            // 
            // txtMatrix6
            // 
            this.txtMatrix6.Location = new System.Drawing.Point(137, 28);
            this.txtMatrix6.Name = "txtMatrix6";
            this.txtMatrix6.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix6.TabIndex = 6;
            // 
            // txtMatrix5
            // 
            this.txtMatrix5.Location = new System.Drawing.Point(70, 28);
            this.txtMatrix5.Name = "txtMatrix5";
            this.txtMatrix5.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix5.TabIndex = 5;
            // 
            // txtMatrix4
            // 
            this.txtMatrix4.Location = new System.Drawing.Point(3, 28);
            this.txtMatrix4.Name = "txtMatrix4";
            this.txtMatrix4.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix4.TabIndex = 4;
            // 
            // txtMatrix3
            // 
            this.txtMatrix3.Location = new System.Drawing.Point(204, 3);
            this.txtMatrix3.Name = "txtMatrix3";
            this.txtMatrix3.Size = new System.Drawing.Size(62, 21);
            this.txtMatrix3.TabIndex = 3;
            // 
            // txtMatrix2
            // 
            this.txtMatrix2.Location = new System.Drawing.Point(137, 3);
            this.txtMatrix2.Name = "txtMatrix2";
            this.txtMatrix2.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix2.TabIndex = 2;
            // 
            // txtMatrix1
            // 
            this.txtMatrix1.Location = new System.Drawing.Point(70, 3);
            this.txtMatrix1.Name = "txtMatrix1";
            this.txtMatrix1.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix1.TabIndex = 1;
            // 
            // txtMatrix0
            // 
            this.txtMatrix0.Location = new System.Drawing.Point(3, 3);
            this.txtMatrix0.Name = "txtMatrix0";
            this.txtMatrix0.Size = new System.Drawing.Size(61, 21);
            this.txtMatrix0.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.ckZeroBase);
            this.groupBox3.Controls.Add(this.rbTargetSelected);
            this.groupBox3.Controls.Add(this.rbTargetModel);
            this.groupBox3.Location = new System.Drawing.Point(12, 272);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(299, 74);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Target";
            // 
            // ckZeroBase
            // 
            this.ckZeroBase.AutoSize = true;
            this.ckZeroBase.Checked = true;
            this.ckZeroBase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckZeroBase.Location = new System.Drawing.Point(155, 49);
            this.ckZeroBase.Name = "ckZeroBase";
            this.ckZeroBase.Size = new System.Drawing.Size(83, 16);
            this.ckZeroBase.TabIndex = 2;
            this.ckZeroBase.Text = "Zero Base";
            this.ckZeroBase.UseVisualStyleBackColor = true;
            // 
            // rbTargetSelected
            // 
            this.rbTargetSelected.AutoSize = true;
            this.rbTargetSelected.Checked = true;
            this.rbTargetSelected.Location = new System.Drawing.Point(21, 50);
            this.rbTargetSelected.Name = "rbTargetSelected";
            this.rbTargetSelected.Size = new System.Drawing.Size(119, 16);
            this.rbTargetSelected.TabIndex = 1;
            this.rbTargetSelected.TabStop = true;
            this.rbTargetSelected.Text = "Selected Objects";
            this.rbTargetSelected.UseVisualStyleBackColor = true;
            // 
            // rbTargetModel
            // 
            this.rbTargetModel.AutoSize = true;
            this.rbTargetModel.Location = new System.Drawing.Point(20, 26);
            this.rbTargetModel.Name = "rbTargetModel";
            this.rbTargetModel.Size = new System.Drawing.Size(58, 16);
            this.rbTargetModel.TabIndex = 0;
            this.rbTargetModel.Text = "Model";
            this.rbTargetModel.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(236, 416);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(153, 416);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "Apply";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.ckFitToView);
            this.groupBox4.Location = new System.Drawing.Point(12, 352);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(299, 54);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Options";
            // 
            // ckFitToView
            // 
            this.ckFitToView.AutoSize = true;
            this.ckFitToView.Checked = true;
            this.ckFitToView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckFitToView.Location = new System.Drawing.Point(21, 25);
            this.ckFitToView.Name = "ckFitToView";
            this.ckFitToView.Size = new System.Drawing.Size(88, 16);
            this.ckFitToView.TabIndex = 0;
            this.ckFitToView.Text = "Fit To View";
            this.ckFitToView.UseVisualStyleBackColor = true;
            // 
            // MatrixDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(323, 451);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MatrixDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transform Matrix Dialog";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
