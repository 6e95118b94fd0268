using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Modeless overview of the user-defined attributes of the model: every attribute name,
    /// grouped by category. The list follows the UDA manager's add, update and delete events until
    /// <see cref="ReleaseEvent"/>.
    /// </summary>
    internal class UDADialog : ThemedDialog
    {
        private ListView lvNames;
        private ColumnHeader columnName;
        private Button btnRefresh;
        private Button btnClose;

        private readonly UDAManager _manager;

        public UDADialog(UDAManager manager)
        {
            InitializeComponent();
            _manager = manager;
            SetLanguage();

            _manager.OnUDAAddedEvent += Manager_UDAChanged;
            _manager.OnUDAUpdatedEvent += Manager_UDAChanged;
            _manager.OnUDADeletedEvent += Manager_UDAChanged;
            IRefresh();
        }

        private void SetLanguage()
        {
            if (!SetButtonLanguage(btnClose))
                return;

            columnName.Text = LanguageManager.GetString("CON0395", "이름");
        }

        /// <summary>
        /// Stops following the UDA manager; called when the dialog closes.
        /// </summary>
        internal void ReleaseEvent()
        {
            _manager.OnUDAAddedEvent -= Manager_UDAChanged;
            _manager.OnUDAUpdatedEvent -= Manager_UDAChanged;
            _manager.OnUDADeletedEvent -= Manager_UDAChanged;
        }

        /// <summary>
        /// Empties the list, e.g. when the model is closed.
        /// </summary>
        internal void IClear()
        {
            lvNames.BeginUpdate();
            lvNames.Groups.Clear();
            lvNames.Items.Clear();
            lvNames.EndUpdate();
        }

        private void IRefresh()
        {
            IClear();
            lvNames.BeginUpdate();
            try
            {
                foreach (string category in _manager.Categories)
                {
                    ListViewGroup group = new ListViewGroup(category, category);
                    lvNames.Groups.Add(group);
                    foreach (string name in _manager.GetNames(category))
                        lvNames.Items.Add(new ListViewItem(name, group));
                }
            }
            finally
            {
                lvNames.EndUpdate();
            }
        }

        private void Manager_UDAChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke((Action)IRefresh);
            else
                IRefresh();
        }

        private void InitializeComponent()
        {
            lvNames = new ListView();
            columnName = new ColumnHeader();
            btnRefresh = new Button();
            btnClose = new Button();
            SuspendLayout();

            columnName.Text = "Name";
            columnName.Width = 280;

            lvNames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvNames.Columns.Add(columnName);
            lvNames.FullRowSelect = true;
            lvNames.HideSelection = false;
            lvNames.Location = new Point(12, 12);
            lvNames.Name = "lvNames";
            lvNames.Size = new Size(320, 360);
            lvNames.TabIndex = 0;
            lvNames.View = System.Windows.Forms.View.Details;

            btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRefresh.Location = new Point(12, 382);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(75, 23);
            btnRefresh.TabIndex = 1;
            btnRefresh.Text = "Refresh";
            btnRefresh.Click += (s, e) => IRefresh();

            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(257, 382);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 2;
            btnClose.Text = "확인";
            btnClose.Click += (s, e) => Close();

            CancelButton = btnClose;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(344, 417);
            Controls.Add(lvNames);
            Controls.Add(btnRefresh);
            Controls.Add(btnClose);
            MinimizeBox = false;
            Name = "UDADialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "User Defined Attributes";
            ResumeLayout(false);
        }
    }
}
