/*
 * Hosts the section control obtained from a SectionManager inside a panel, refreshes its section
 * list when the dialog is built, and keeps the window topmost unless the checkbox is cleared.
 * Captions are replaced from language data when it is loaded, and a plain Esc press closes the
 * window.
 */
using System;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Dialogs
{
    public partial class SectionDialog : Form
    {
        internal GalviTec.NET.Controls.SectionControl _SectionControl { get; set; }
        internal SectionManager _SectionManager { get; set; }

        /// <summary>
        /// 디자이너용 - 사용 X
        /// </summary>
        internal SectionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// <see cref="SectionDialog"/> 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        internal SectionDialog(SectionManager manager)
        {
            InitializeComponent();

            // The manager supplies the control; it is docked into the panel before its section
            // list is refreshed.
            _SectionControl = manager.GetSectionControl();
            _SectionControl.Dock = DockStyle.Fill;
            panelView.Controls.Add(_SectionControl);
            _SectionManager = manager;
            _SectionControl.UpdateSectionList();

            SetSectionDialog();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        /// <summary>
        /// 단면 대화 상자 언어 설정
        /// </summary>
        internal void SetSectionDialog()
        {
            if (!LanguageManager.IsLoaded())
                return;

            this.Text = LanguageManager.GetString("T00726", "Section");
            ckTopMost.Text = LanguageManager.GetString("T00727", "최상위 폼으로 표시");
        }

        internal void ReleaseEvent()
        {
            // Forwards to the hosted section control's ReleaseEvent.
            _SectionControl.ReleaseEvent();
        }

        /// <summary>
        /// ESC 키를 누르면 Form을 닫는 기능이 구현되어 있습니다.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a plain Esc closes the form; with Shift, Ctrl or Alt held, the key is left to
            // the base handling.
            if (keyData == Keys.Escape && (ModifierKeys & (Keys.Shift | Keys.Control | Keys.Alt)) == 0)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void ckTopMost_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = ckTopMost.Checked;
        }
    }
}
