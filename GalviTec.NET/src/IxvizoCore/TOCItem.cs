using System;
namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// TOC Item
    /// </summary>
    public class TOCItem {
        #region Member Field
        /// <summary>
        /// Block table entry: content type, file position and two size fields of one block.
        /// </summary>
        public _CFContentsType type;

        public long position;

        public UInt32 dataSize;

        public UInt32 uncompSize;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for TOC Item
        /// </summary>
        public TOCItem() {
        }
        #endregion
    }
}
