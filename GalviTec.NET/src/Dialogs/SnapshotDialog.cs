using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Modeless window around the user view list (<see cref="SnapshotDialogControl"/>). The list
    /// follows the snapshot manager's events until <see cref="ReleaseEvent"/>.
    /// </summary>
    internal class SnapshotDialog : ThemedDialog
    {
        private SnapshotDialogControl snapshotControl;
        private Button btnClose;

        public SnapshotDialog(SnapshotManager manager)
        {
            InitializeComponent(manager);
            SetButtonLanguage(btnClose);
        }

        /// <summary>
        /// Stops following the snapshot manager; called when the dialog closes.
        /// </summary>
        internal void ReleaseEvent()
        {
            // Disposing the inner control also releases it, and a second call does nothing, so
            // calling both is harmless.
            snapshotControl.ReleaseEvent();
        }

        /// <summary>
        /// Reads the snapshot list again.
        /// </summary>
        internal void IRefresh()
        {
            snapshotControl.IRefresh();
        }

        /// <summary>
        /// The close button is also the CancelButton, so Esc closes the window as well.
        /// </summary>
        private void InitializeComponent(SnapshotManager manager)
        {
            snapshotControl = new SnapshotDialogControl(manager.VIZCore, manager);
            btnClose = new Button();
            SuspendLayout();

            snapshotControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            snapshotControl.Location = new Point(12, 12);
            snapshotControl.Name = "snapshotControl";
            snapshotControl.Size = new Size(440, 393);
            snapshotControl.TabIndex = 0;

            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(377, 382);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "확인";
            btnClose.Click += (s, e) => Close();

            CancelButton = btnClose;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(464, 417);
            Controls.Add(btnClose);
            Controls.Add(snapshotControl);
            MinimizeBox = false;
            Name = "SnapshotDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "User Views";
            ResumeLayout(false);
        }
    }
}
