/*
 * Describes one binding of a key combination to a function and turns it into display text, a
 * compact code, an INI line and a list view row. ToIniCode and FromIniCode share a six-field comma
 * format that round-trips the assignment, read-only flag, key and modifiers. Clone copies the
 * binding fields but leaves ListItem and both walk-through flags at their defaults.
 */
using System;
using GalviTec.NET;

namespace GalviTec.NET.Data
{
    internal class ShortcutData
    {
        public string Group { get; set; }

        public string FunctionName { get; set; }

        public string FunctionDescription { get; set; }

        public ShortcutFunctions FunctionCode { get; set; }

        public bool ReadOnly { get; set; }

        public bool Assigned { get; set; }

        public bool Ctrl { get; set; }

        public bool Shift { get; set; }

        public bool Alt { get; set; }

        public System.Windows.Forms.Keys KeyCode { get; set; }

        public bool IsWalkThroughWork { get; set; }

        public bool IsWalkThroughKey { get; set; }

        public override string ToString()
        {
            // Builds the text in a fixed Ctrl, Shift, Alt order before the key. For example, Ctrl
            // and Shift with Keys.S give "Ctrl + Shift + S", and an unassigned shortcut gives an
            // empty string.
            if (!Assigned) return string.Empty;

            string sRet = string.Empty;
            if (Ctrl)
                sRet = "Ctrl + ";

            if (Shift)
            {
                if (string.IsNullOrEmpty(sRet))
                    sRet = "Shift + ";
                else
                    sRet += "Shift + ";
            }

            if (Alt)
            {
                if (string.IsNullOrEmpty(sRet))
                    sRet = "Alt + ";
                else
                    sRet += "Alt + ";
            }

            if (string.IsNullOrEmpty(sRet))
                sRet = KeyCode.ToString();
            else
                sRet += KeyCode.ToString();

            return sRet;
        }

        public string ToCode()
        {
            if (!Assigned) return string.Empty;

            // The format is the key number, then Ctrl, Shift and Alt as 1 or 0, so Ctrl with
            // Keys.S gives "83,1,0,0".
            return string.Format("{0},{1},{2},{3}", (int)KeyCode, Ctrl ? "1" : "0", Shift ? "1" : "0", Alt ? "1" : "0");
        }

        public static string ToCode(System.Windows.Forms.Keys keycode, bool ctrl, bool shift, bool alt)
        {
            return string.Format("{0},{1},{2},{3}", (int)keycode, ctrl ? "1" : "0", shift ? "1" : "0", alt ? "1" : "0");
        }

        public string ToIniCode()
        {
            // An unassigned shortcut is written as all zeros, so its ReadOnly flag and key are not
            // kept.
            if (!Assigned) return "0,0,0,0,0,0";
            return string.Format("{0},{1},{2},{3},{4},{5}", Assigned ? "1" : "0", ReadOnly ? "1" : "0", (int)KeyCode, Ctrl ? "1" : "0", Shift ? "1" : "0", Alt ? "1" : "0");
        }

        public void FromIniCode(string raw)
        {
            if (!string.IsNullOrEmpty(raw))
            {
                // Empty entries are dropped before counting, and any line that does not leave
                // exactly six tokens is ignored, with every property unchanged. Only the exact
                // token "1" sets a flag, and a non-numeric key token makes Convert.ToInt32 throw
                // FormatException.
                var tokens = raw.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 6)
                {
                    Assigned = tokens[0] == "1" ? true : false;
                    ReadOnly = tokens[1] == "1" ? true : false;
                    KeyCode = (System.Windows.Forms.Keys)Convert.ToInt32(tokens[2]);
                    Ctrl = tokens[3] == "1" ? true : false;
                    Shift = tokens[4] == "1" ? true : false;
                    Alt = tokens[5] == "1" ? true : false;
                }
            }
        }

        public System.Windows.Forms.ListViewItem ListItem { get; set; }

        public System.Windows.Forms.ListViewItem GetListViewItem()
        {
            // The columns are group, function name, shortcut text, a read-only marker and
            // description. The row's Tag points back to this object, but ListItem is not set here.
            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { Group, FunctionName, ToString(), !ReadOnly ? "" : "○", FunctionDescription });

            item.Tag = this;

            if (ReadOnly)
                item.BackColor = System.Drawing.Color.LightGray;

            return item;
        }

        public ShortcutData Clone()
        {
            return new ShortcutData()
            {
                Group = this.Group,
                FunctionName = this.FunctionName,
                FunctionDescription = this.FunctionDescription,
                FunctionCode = this.FunctionCode,
                Assigned = this.Assigned,
                ReadOnly = this.ReadOnly,
                KeyCode = this.KeyCode,
                Ctrl = this.Ctrl,
                Shift = this.Shift,
                Alt = this.Alt
            };
        }

        public bool KeyCompareTo(ShortcutData compareData)
        {
            // A null argument throws NullReferenceException when its KeyCode is read.
            return KeyCompareTo(compareData.KeyCode, compareData.Shift, compareData.Ctrl, compareData.Alt);
        }

        /// <summary>
        /// The parameter order is shift before ctrl, unlike ToCode; the result is true only when
        /// the key and all three modifiers match.
        /// </summary>
        public bool KeyCompareTo(System.Windows.Forms.Keys _keyCode, bool _shift, bool _ctrl, bool _alt)
        {
            if (KeyCode == _keyCode && Ctrl == _ctrl && Shift == _shift && Alt == _alt)
                return true;

            return false;
        }
    }
}
