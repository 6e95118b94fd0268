using System;
using System.IO;
using System.Text;

namespace GalviTec.NET.Utility
{
    using OperationResult = GalviTec.NET.Data.OperationResult;

    /// <summary>
    /// Turns a manager's file-based JSON export/import into string-based ToJson/FromJson: the JSON
    /// goes through a temporary .json file that is deleted afterwards.
    /// </summary>
    internal static class JsonRoundTrip
    {
        /// <summary>
        /// Runs export on a temporary .json file and returns its text; null when the export fails
        /// (result ExportFailed) or the file cannot be read (result FileReadError).
        /// </summary>
        internal static string ExportToString(Func<string, bool> export, out OperationResult result)
        {
            if (export == null) { result = OperationResult.InvalidArgument; return null; }
            string path = NewTempPath();
            try
            {
                if (!export(path) || !File.Exists(path))
                {
                    result = OperationResult.ExportFailed;
                    return null;
                }
                string json = File.ReadAllText(path, Encoding.UTF8);
                result = OperationResult.Success;
                return json;
            }
            catch (IOException)
            {
                result = OperationResult.FileReadError;
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                result = OperationResult.FileReadError;
                return null;
            }
            finally
            {
                TryDelete(path);
            }
        }

        /// <summary>
        /// Writes json to a temporary .json file and runs import on it. An empty string gives
        /// InvalidArgument, a failed write FileWriteError and a failed import ImportFailed.
        /// </summary>
        internal static bool ImportFromString(string json, Func<string, bool> import, out OperationResult result)
        {
            if (import == null || string.IsNullOrEmpty(json)) { result = OperationResult.InvalidArgument; return false; }
            string path = NewTempPath();
            try
            {
                try
                {
                    File.WriteAllText(path, json, new UTF8Encoding(false));
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    result = OperationResult.FileWriteError;
                    return false;
                }
                bool ok = import(path);
                result = ok ? OperationResult.Success : OperationResult.ImportFailed;
                return ok;
            }
            finally
            {
                TryDelete(path);
            }
        }

        private static string NewTempPath()
        {
            return Path.Combine(Path.GetTempPath(), "GalviTec_" + Guid.NewGuid().ToString("N") + ".json");
        }

        private static void TryDelete(string path)
        {
            try
            {
                if (File.Exists(path)) File.Delete(path);
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }
    }
}
