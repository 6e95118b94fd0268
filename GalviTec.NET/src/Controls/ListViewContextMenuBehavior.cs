using System;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// ListView의 우클릭 메뉴 보조.
    /// 선택된 대상에만 작동하는 메뉴가 실제 선택 상태를 기준으로 동작하도록,
    /// 우클릭한 항목이 선택되어 있지 않으면 단독 선택으로 바꾼 뒤 메뉴를 연다.
    /// </summary>
    internal static class ListViewContextMenuBehavior
    {
        public static void Attach(ListView listView, ContextMenuStrip menu, Action beforeOpen = null)
        {
            listView.MouseDown += delegate (object sender, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }

                // Right-clicking empty space opens no menu.
                ListViewItem item = listView.GetItemAt(e.X, e.Y);
                if (item == null)
                {
                    return;
                }

                // Right-clicking an already selected row keeps the current multi-selection.
                if (!item.Selected)
                {
                    listView.SelectedItems.Clear();
                    item.Selected = true;
                }

                // Runs after the selection is settled, so it can adjust the menu to it.
                if (beforeOpen != null)
                {
                    beforeOpen();
                }

                menu.Show(listView, e.Location);
            };
        }
    }
}
