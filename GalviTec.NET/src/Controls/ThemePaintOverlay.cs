/*
 * Subclasses a control's window, or one of its child windows, through NativeWindow so a callback
 * can draw after the native painting has finished. Attach and AttachChild create one overlay per
 * call and follow the handle life cycle: assign when a handle exists or is created, release when
 * it is destroyed, with the event closures keeping the overlay reachable. WndProc lets the default
 * procedure run first and then calls the callback for WM_PAINT, WM_PRINT and WM_PRINTCLIENT. The
 * class also holds ListView header helpers that return the header handle and the free strip right
 * of the last column.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    /// <summary>コントロールの WndProc 末尾でオーバーレイ描画する NativeWindow。
    /// 子 HWND を持つコントロール(EDIT を持つ TextBox や ComboBox など)は Paint イベントでは
    /// 上から描けないため、既定の WM_PAINT 処理の後に Graphics.FromHwnd で描き足す。</summary>
    internal sealed class ThemePaintOverlay : NativeWindow
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_PRINT = 0x0317;
        private const int WM_PRINTCLIENT = 0x0318;
        private readonly Action<Graphics> _paint;

        private ThemePaintOverlay(Action<Graphics> paint) { _paint = paint; }

        internal static void Attach(Control c, Action<Graphics> paint)
        {
            var overlay = new ThemePaintOverlay(paint);
            // Assigning right away covers a control whose handle already exists; the HandleCreated
            // handler covers later creation and any recreation.
            if (c.IsHandleCreated) overlay.AssignHandle(c.Handle);
            c.HandleCreated += (s, e) => overlay.AssignHandle(c.Handle);
            c.HandleDestroyed += (s, e) => overlay.ReleaseHandle();
        }

        /// <summary>owner の子ウィンドウ(ComboBox の EDIT/LISTBOX など)への後描きオーバーレイ。子ウィンドウは生成・破棄され得るため、子ハンドルは都度 getter で取得してアタッチする。</summary>
        internal static void AttachChild(Control owner, Func<IntPtr> childHandle, Action<Graphics> paint)
        {
            var overlay = new ThemePaintOverlay(paint);
            // owner のハンドル生成ごとに子ハンドルを取り直して再アタッチする。
            Action assign = () =>
            {
                // The getter is called only while the owner has a handle; a zero child handle
                // leaves the overlay unassigned until the next HandleCreated.
                IntPtr h = owner.IsHandleCreated ? childHandle() : IntPtr.Zero;
                if (h != IntPtr.Zero) overlay.AssignHandle(h);
            };
            assign();
            owner.HandleCreated += (s, e) => assign();
            owner.HandleDestroyed += (s, e) => overlay.ReleaseHandle();
        }

        protected override void WndProc(ref Message m)
        {
            // 既定描画の後にオーバーレイを描く
            base.WndProc(ref m);
            // If the handle was released during the default handling, nothing is drawn.
            if (Handle == IntPtr.Zero) return;
            try
            {
                // WM_PAINT draws on the window itself after the native paint; WM_PRINT and
                // WM_PRINTCLIENT draw into the device context passed in WParam, and a zero WParam
                // is skipped.
                if (m.Msg == WM_PAINT)
                {
                    using (var g = Graphics.FromHwnd(Handle))
                        _paint(g);
                }
                else if (m.Msg == WM_PRINT || m.Msg == WM_PRINTCLIENT)
                {
                    // WM_PAINT を経ない描画経路(渡された HDC)にも後描きで塗る
                    if (m.WParam != IntPtr.Zero)
                        using (var g = Graphics.FromHdc(m.WParam))
                            _paint(g);
                }
            }
            catch (ObjectDisposedException)
            {
                // disposed 後の WndProc 到達を黙って飲む
            }
        }

        // ListView ヘッダーの余領域取得用
        [DllImport("user32.dll")] private static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// This overload passes RECT by reference so HDM_GETITEMRECT can fill it; the sequential
        /// layout matches the Win32 RECT.
        /// </summary>
        [DllImport("user32.dll")] private static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, ref RECT lParam);
        [DllImport("user32.dll")] private static extern bool GetClientRect(IntPtr hwnd, out RECT rect);
        [StructLayout(LayoutKind.Sequential)] private struct RECT { public int Left, Top, Right, Bottom; }
        /// <summary>
        /// LVM_GETHEADER returns the header control's handle; HDM_GETITEMRECT fills the bounds of
        /// the item whose index is in wParam.
        /// </summary>
        private const int LVM_GETHEADER = 0x1000 + 31;
        private const int HDM_GETITEMRECT = 0x1200 + 7;

        internal static IntPtr GetHeaderHandle(ListView lv)
        {
            // ハンドル未生成なら Zero
            return lv.IsHandleCreated ? SendMessage(lv.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero) : IntPtr.Zero;
        }

        /// <summary>ヘッダーの最終列右端からクライアント右端までの余領域。
        /// 余りがなければ Rectangle.Empty。</summary>
        internal static Rectangle GetHeaderRemainder(IntPtr header, int columnCount)
        {
            if (header == IntPtr.Zero) return Rectangle.Empty;
            RECT client;
            if (!GetClientRect(header, out client)) return Rectangle.Empty;
            int lastColumnRight = 0;
            // The right edge is the largest over the columns whose rectangle the header returned,
            // and a failing column is skipped. Example: client right 500 and columns ending at 420
            // give the strip from 420 to 500 over the client's height; with no columns it starts
            // at 0.
            for (int i = 0; i < columnCount; i++)
            {
                RECT r = new RECT();
                if (SendMessage(header, HDM_GETITEMRECT, (IntPtr)i, ref r) != IntPtr.Zero)
                    lastColumnRight = Math.Max(lastColumnRight, r.Right);
            }
            if (lastColumnRight >= client.Right) return Rectangle.Empty; // 余領域なし
            return Rectangle.FromLTRB(lastColumnRight, client.Top, client.Right, client.Bottom);
        }
    }
}
