using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Data;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for a surface note: either a text note (OK) or a note that shows the name of the
    /// picked part or assembly (the model name button closes with Retry). Both carry the symbol
    /// chosen here. The values typed are kept in <see cref="SurfaceNoteDefaultValue"/> for the
    /// next time the dialog opens.
    /// </summary>
    internal class SurfaceNoteDialog : ThemedDialog
    {
        private Label lblText;
        private TextBox txtText;
        private Label lblSymbol;
        private ComboBox cbSymbol;
        private Label lblSymbolText;
        private TextBox txtSymbolText;
        private Label lblModelNameLevel;
        private ComboBox cbModelNameLevel;
        private Button btnModelName;
        private Button btnOK;
        private Button btnCancel;

        public string NoteText => txtText.Text;

        /// <summary>
        /// Index of <see cref="GalviTec.Markup.NoteSymbolType"/>; 0 is no symbol.
        /// </summary>
        public int SymbolType => Math.Max(0, cbSymbol.SelectedIndex);

        public string SymbolText => txtSymbolText.Text;

        /// <summary>
        /// 0 shows the part name, 1 the assembly name.
        /// </summary>
        public int ModelNameLevel => Math.Max(0, cbModelNameLevel.SelectedIndex);

        /// <summary>
        /// The values of the dialog as defaults for the next one.
        /// </summary>
        public SurfaceNoteDefaultData SurfaceNoteDefaultValue => new SurfaceNoteDefaultData
        {
            NoteText = NoteText,
            SymbolType = SymbolType,
            ModelNameLevel = ModelNameLevel,
            SymbolText = SymbolText
        };

        public SurfaceNoteDialog(SurfaceNoteDefaultData defaultValue)
        {
            InitializeComponent();

            cbSymbol.Items.AddRange(Enum.GetNames(typeof(GalviTec.Markup.NoteSymbolType)));
            cbModelNameLevel.Items.AddRange(new object[] { "Part", "Assembly" });
            SetButtonLanguage(btnOK, btnCancel);

            SurfaceNoteDefaultData d = defaultValue ?? new SurfaceNoteDefaultData();
            txtText.Text = d.NoteText ?? string.Empty;
            cbSymbol.SelectedIndex = d.SymbolType >= 0 && d.SymbolType < cbSymbol.Items.Count ? d.SymbolType : 0;
            txtSymbolText.Text = d.SymbolText ?? string.Empty;
            cbModelNameLevel.SelectedIndex = d.ModelNameLevel >= 0 && d.ModelNameLevel < cbModelNameLevel.Items.Count ? d.ModelNameLevel : 0;
            UpdateSymbolText(this, EventArgs.Empty);
        }

        /// <summary>
        /// Symbol text is drawn inside the symbol, so it has no use without one.
        /// </summary>
        private void UpdateSymbolText(object sender, EventArgs e)
        {
            txtSymbolText.Enabled = cbSymbol.SelectedIndex > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtText.Text))
            {
                txtText.Focus();
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblText = new Label();
            txtText = new TextBox();
            lblSymbol = new Label();
            cbSymbol = new ComboBox();
            lblSymbolText = new Label();
            txtSymbolText = new TextBox();
            lblModelNameLevel = new Label();
            cbModelNameLevel = new ComboBox();
            btnModelName = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblText.AutoSize = true;
            lblText.Location = new Point(12, 15);
            lblText.Name = "lblText";
            lblText.Text = "Text";

            txtText.AcceptsReturn = true;
            txtText.Location = new Point(100, 12);
            txtText.Multiline = true;
            txtText.Name = "txtText";
            txtText.ScrollBars = ScrollBars.Vertical;
            txtText.Size = new Size(260, 80);
            txtText.TabIndex = 0;

            lblSymbol.AutoSize = true;
            lblSymbol.Location = new Point(12, 103);
            lblSymbol.Name = "lblSymbol";
            lblSymbol.Text = "Symbol";

            cbSymbol.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSymbol.Location = new Point(100, 100);
            cbSymbol.Name = "cbSymbol";
            cbSymbol.Size = new Size(120, 20);
            cbSymbol.TabIndex = 1;
            cbSymbol.SelectedIndexChanged += UpdateSymbolText;

            lblSymbolText.AutoSize = true;
            lblSymbolText.Location = new Point(12, 130);
            lblSymbolText.Name = "lblSymbolText";
            lblSymbolText.Text = "Symbol text";

            txtSymbolText.Location = new Point(100, 127);
            txtSymbolText.Name = "txtSymbolText";
            txtSymbolText.Size = new Size(120, 21);
            txtSymbolText.TabIndex = 2;

            lblModelNameLevel.AutoSize = true;
            lblModelNameLevel.Location = new Point(12, 160);
            lblModelNameLevel.Name = "lblModelNameLevel";
            lblModelNameLevel.Text = "Model name";

            cbModelNameLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            cbModelNameLevel.Location = new Point(100, 157);
            cbModelNameLevel.Name = "cbModelNameLevel";
            cbModelNameLevel.Size = new Size(120, 20);
            cbModelNameLevel.TabIndex = 3;

            btnModelName.DialogResult = DialogResult.Retry;
            btnModelName.Location = new Point(226, 155);
            btnModelName.Name = "btnModelName";
            btnModelName.Size = new Size(134, 23);
            btnModelName.TabIndex = 4;
            btnModelName.Text = "Model name note";

            LayOutOKCancel(btnOK, btnCancel, new Point(204, 192), 5, DialogResult.None);
            btnOK.Click += btnOK_Click;

            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(372, 227);
            Controls.AddRange(new Control[] { lblText, txtText, lblSymbol, cbSymbol, lblSymbolText, txtSymbolText, lblModelNameLevel, cbModelNameLevel, btnModelName, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SurfaceNoteDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Surface Note";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
