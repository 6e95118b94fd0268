/*
 * Applies Win32 theme settings so native parts of forms and controls follow dark or light mode: a
 * DWM title-bar attribute for forms, and uxtheme window themes for controls, a combo box's
 * drop-down list and a tab control's scroll buttons. Each entry point returns silently when there
 * is no handle yet, and exceptions from the native calls are swallowed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    /// <summary>フォームやコントロールへの Win32 テーマ適用
    /// (ダークタイトルバー、ダークモード用ウィンドウテーマ)。</summary>
    internal static class Win32Theme
    {
        /// <summary>
        /// Two attribute ids for the same dark-mode setting; SetTitleBarDark tries
        /// DWMWA_USE_IMMERSIVE_DARK_MODE first and the other one only when that call fails.
        /// </summary>
        private const int DWMWA_USE_IMMERSIVE_DARK_MODE_BEFORE_20H1 = 19;
        private const int DWMWA_USE_IMMERSIVE_DARK_MODE = 20;

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int value, int size);

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hwnd, string subAppName, string subIdList);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, string windowName);

        [DllImport("user32.dll")]
        private static extern bool GetComboBoxInfo(IntPtr hwnd, ref COMBOBOXINFO info);

        /// <summary>
        /// Field order and types follow the Win32 COMBOBOXINFO layout; cbSize must hold the struct
        /// size before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COMBOBOXINFO
        {
            public int cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public int stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndItem;
            public IntPtr hwndList;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT { public int Left, Top, Right, Bottom; }

        internal static void SetTitleBarDark(Form form, bool dark)
        {
            if (form == null || !form.IsHandleCreated) return;
            try
            {
                int value = dark ? 1 : 0;
                // DwmSetWindowAttribute returns an HRESULT, 0 on success; any other value triggers
                // the retry with the fallback id. The value is a 4-byte int, 1 for dark and 0 for
                // light.
                if (DwmSetWindowAttribute(form.Handle, DWMWA_USE_IMMERSIVE_DARK_MODE, ref value, 4) != 0)
                    DwmSetWindowAttribute(form.Handle, DWMWA_USE_IMMERSIVE_DARK_MODE_BEFORE_20H1, ref value, 4);
            }
            catch { /* 非対応環境は無視 */ }
        }

        internal static void SetExplorerTheme(Control c, bool dark)
        {
            SetTheme(c, dark ? "DarkMode_Explorer" : "Explorer");
        }

        /// <summary>ComboBox 本体 + ドロップダウン LISTBOX に適用。</summary>
        internal static void SetComboTheme(ComboBox cb, bool dark)
        {
            if (cb == null || !cb.IsHandleCreated) return;
            // The combo gets the CFD theme; its drop-down list is a separate window, so its handle
            // is read through GetComboBoxInfo and given the Explorer theme.
            SetTheme(cb, dark ? "DarkMode_CFD" : "CFD");
            try
            {
                var info = new COMBOBOXINFO { cbSize = Marshal.SizeOf(typeof(COMBOBOXINFO)) };
                if (GetComboBoxInfo(cb.Handle, ref info) && info.hwndList != IntPtr.Zero)
                    SetWindowTheme(info.hwndList, dark ? "DarkMode_Explorer" : "Explorer", null);
            }
            catch { /* 非対応環境は無視 */ }
        }

        /// <summary>TabControl のスクロールボタン(msctls_updown32)へテーマを適用。
        /// 見つからなければ何もしない。</summary>
        internal static void SetTabScrollerTheme(TabControl tab, bool dark)
        {
            if (tab == null || !tab.IsHandleCreated) return;
            try
            {
                // FindWindowEx returns the first direct child of this class, or zero when the tab
                // control has none.
                IntPtr updown = FindWindowEx(tab.Handle, IntPtr.Zero, "msctls_updown32", null);
                if (updown != IntPtr.Zero)
                    SetWindowTheme(updown, dark ? "DarkMode_Explorer" : "Explorer", null);
            }
            catch { /* 非対応環境は無視 */ }
        }

        private static void SetTheme(Control c, string themeName)
        {
            if (c == null || !c.IsHandleCreated) return;
            // Passing null for the id list applies the theme name alone to the window.
            try { SetWindowTheme(c.Handle, themeName, null); }
            catch { /* 非対応環境は無視 */ }
        }
    }
}
