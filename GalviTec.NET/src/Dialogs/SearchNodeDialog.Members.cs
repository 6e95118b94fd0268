/*
 * Holds the shared field and the nested helper types used by the node search dialog. These are row
 * models for attribute conditions and search results, a combo box item for choosing a space or
 * section, a Win32 list-view item structure for interop, and small enums that pick match,
 * highlight, selection and name-combining modes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    internal partial class SearchNodeDialog : Form
    {
        #region Field

        /// <summary>
        /// Static, so one guard instance is shared by every open search dialog rather than each
        /// dialog having its own.
        /// </summary>
        private static readonly UpdateGuard _bulkSelectGuard = new UpdateGuard();

        #endregion

        #region Internal Class

        private sealed class AttributeConditionRow
        {
            public bool IsActive { get; set; }
            public string Category { get; set; }
            public string Name { get; set; }
            public NodeAttributeQueryConditionOperator Operator { get; set; }
            public string Value { get; set; }
            public bool IsCategoryCaseSensitive { get; set; }
            public bool IsNameCaseSensitive { get; set; }
            public bool IsValueCaseSensitive { get; set; }
            public bool IsValueRegex { get; set; }

            [Browsable(false)]
            [Bindable(false)]
            public bool IsAutoActivationSuppressed { get; set; }
        }

        private sealed class SearchResultRow
        {
            public SearchResultRow(Node node)
            {
                Node = node;
                // Unnamed nodes show their type instead. A node with a null or empty Name appears
                // under the enum name of its NodeType.
                NodeName = string.IsNullOrEmpty(node.Name) ? node.NodeType.ToString() : node.Name;
                NodeType = node.NodeType;
            }

            public string NodeName { get; private set; }
            public NodeType NodeType { get; private set; }
            public Node Node { get; private set; }
        }

        private sealed class SpaceBoxComboItem
        {
            public bool IsSelectionBox;
            public uint SectionID;
            public Space SelectionSpace;
            public string Text;

            /// <summary>
            /// A ComboBox with no DisplayMember shows ToString(), so returning Text makes that
            /// label the visible entry.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Sequential layout keeps the fields in the order of the native LVITEM record, so none may
        /// be reordered or removed. CharSet.Auto with LPTStr marshals pszText as a wide string on
        /// Unicode Windows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct LVITEM
        {
            public uint mask;
            public int iItem;
            public int iSubItem;
            public uint state;
            public uint stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public int cchTextMax;
            public int iImage;
            public IntPtr lParam;
            public int iIndent;
            public int iGroupId;
            public uint cColumns;
            public IntPtr puColumns;
        }

        private enum HighlightColorMode
        {
            SelectionColor,
            OriginalColor
        }

        private enum MatchMode
        {
            Contains,
            Exact,
            Regex,
            Wildcard
        }

        private enum SelectionObjectType
        {
            All,
            OpaqueObjectPlusSelectedInResults
        }

        private enum NameLogicalOperator
        {
            Or,
            And
        }

        #endregion
    }
}
