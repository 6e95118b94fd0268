using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace GalviTec {
    public partial class Core : IDisposable {
        /// <summary>
        /// Occurs when a node in the scene has been nullified, or removed.
        /// </summary>
        public event EventHandler ObjectNullified;

        /// <summary>
        /// Occurs when the license server is disconnected.
        /// </summary>
        public event EventHandler LicenseServerDisconnected;

        /// <summary>
        /// Occurs when a CAD file is opened.
        /// </summary>
        public event EventHandler FileOpened;

        /// <summary>
        /// Occurs when a CAD file is saved.
        /// </summary>
        public event EventHandler FileSaved;

        /// <summary>
        /// Occurs when a CAD file is closed. 
        /// </summary>
        public event EventHandler FileClosed;
    }
}
