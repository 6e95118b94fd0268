using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// A dialog with the control library's icon that takes the current theme when it loads. The
    /// dialogs that build their controls in code derive from it.
    /// </summary>
    internal class ThemedDialog : Form
    {
        protected ThemedDialog()
        {
            Icon = Resources.VIZZARDX;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        /// <summary>
        /// Sets the captions of the OK button and of the Cancel button (when given) in the current UI
        /// language. False, with the captions left as they are, when no language is loaded.
        /// </summary>
        protected static bool SetButtonLanguage(Button ok, Button cancel = null)
        {
            if (!LanguageManager.IsLoaded())
                return false;

            ok.Text = LanguageManager.GetString("T0255", "확인");
            if (cancel != null)
                cancel.Text = LanguageManager.GetString("T0256", "취소");
            return true;
        }

        /// <summary>
        /// Lays out the OK and Cancel buttons side by side: 75 by 23 each, Cancel 81 pixels right of
        /// OK, with their names and default captions. Cancel closes the dialog with Cancel; OK closes
        /// it with <paramref name="okResult"/>, or not at all with None, where its click handler decides.
        /// </summary>
        /// <param name="tabIndex">The tab index of OK; Cancel comes next.</param>
        protected static void LayOutOKCancel(Button ok, Button cancel, Point okLocation, int tabIndex, DialogResult okResult, AnchorStyles anchor = AnchorStyles.Top | AnchorStyles.Left)
        {
            ok.Anchor = cancel.Anchor = anchor;
            ok.DialogResult = okResult;
            ok.Location = okLocation;
            ok.Name = "btnOK";
            ok.Size = new Size(75, 23);
            ok.TabIndex = tabIndex;
            ok.Text = "확인";

            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(okLocation.X + 81, okLocation.Y);
            cancel.Name = "btnCancel";
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = tabIndex + 1;
            cancel.Text = "취소";
        }
    }
}
