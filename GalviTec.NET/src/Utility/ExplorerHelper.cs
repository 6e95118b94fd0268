using System.Diagnostics;
using System.IO;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// 檔案瀏覽器輔助工具
    /// </summary>
    public static class ExplorerHelper
    {
		/// <summary>
		/// 顯示檔案位置
		/// </summary>
		/// <param name="file"></param>
		public static void Show(string file)
        {
			// Nothing happens for a missing file.
			if (!File.Exists(file))
            {
				return;
            }
			// "/select," makes Explorer highlight the file; the quotes keep paths with spaces
			// intact.
			Process.Start("explorer.exe", $"/select,\"{file}\"");
		}
		/// <summary>
		/// 顯示目錄位置
		/// </summary>
		/// <param name="path"></param>
		public static void ShowPath(string path)
		{
			if (!Directory.Exists(path))
			{
				return;
			}
			// A folder path is opened through the shell, which shows it in Explorer.
			Process.Start(path);
		}
    }
}
