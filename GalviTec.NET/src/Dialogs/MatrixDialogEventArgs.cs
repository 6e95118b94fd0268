using System;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// What MatrixDialog's Apply sends: the matrix typed in, the objects it applies to, and the
    /// two options checked on the dialog.
    /// </summary>
    internal class MatrixDialogEventArgs : EventArgs
    {
        public GalviTec.NET.Data.Matrix3D Matrix { get; }

        public MatrixDialog.MatrixTargetObjects Target { get; }

        /// <summary>
        /// Apply the matrix from the original position instead of on top of the current one.
        /// </summary>
        public bool ZeroBase { get; }

        public bool FitToView { get; }

        public MatrixDialogEventArgs(GalviTec.NET.Data.Matrix3D matrix, MatrixDialog.MatrixTargetObjects target, bool zeroBase, bool fitToView)
        {
            Matrix = matrix;
            Target = target;
            ZeroBase = zeroBase;
            FitToView = fitToView;
        }
    }
}
