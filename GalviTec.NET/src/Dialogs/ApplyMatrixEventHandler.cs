/*
 * Declares an internal delegate for handlers taking a sender and MatrixDialogEventArgs.
 */
using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    internal delegate void ApplyMatrixEventHandler(object sender, MatrixDialogEventArgs e);
}
