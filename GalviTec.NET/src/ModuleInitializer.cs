/*
 * Extracts the GalviTec.Core.dll embedded in this assembly, picked by platform, and writes it next
 * to this assembly and next to the entry executable. It also offers version and presence checks
 * for that library. Run leads to ExecuteInitializer, which first stores a per-user GPU preference
 * for the current executable and then calls WriteLibrary for one or two folders. WriteLibrary
 * passes to WriteDll, which builds the resource name through GetResourceName and GetPlatform. No
 * state is kept between calls: every path is recomputed from the loaded assemblies.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using GalviTec.NET.Data;
using GalviTec.NET.Utility;

namespace GalviTec.NET
{
    /// <summary>
    /// refrence site : https://docs.microsoft.com/ko-kr/dotnet/framework/data/adonet/embedding-and-accessing-resources
    /// </summary>
    public static class ModuleInitializer
    {
        public static string GetEntryAssemblyLocation()
        {
            // Folder of the process's entry executable, which differs from this library's folder
            // when the library is loaded from elsewhere.
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        public static string GetAssemblyLocation()
        {
            // Folder holding this library's own assembly file; both version checks look here.
            return Path.GetDirectoryName(Assembly.GetAssembly(typeof(ModuleInitializer)).Location);
        }

        public static string GetInteropLibraryVersion()
        {
            string fileInterop = string.Format(@"{0}\GalviTec.Core.dll", GetAssemblyLocation());
            // Returns empty instead of throwing when the core DLL is absent, and CompareVersion
            // treats that as a mismatch.
            if (!File.Exists(fileInterop)) return string.Empty;

            FileVersionInfo moduleInterop = FileVersionInfo.GetVersionInfo(fileInterop);
            return moduleInterop.FileVersion;
        }


        public static string GetLibraryVersion()
        {
            FileVersionInfo module = FileVersionInfo.GetVersionInfo(string.Format(@"{0}\GalviTec.NET.dll", GetAssemblyLocation()));
            return module.FileVersion;
        }

        public static bool CompareVersion()
        {
            string productNET = GetLibraryVersion();
            string productInterop = GetInteropLibraryVersion();
            if (string.IsNullOrEmpty(productInterop)) return false;

            if (productNET == productInterop) return true;
            return false;
        }

        public static bool ExistLibrary()
        {
            string fileInterop = string.Format(@"{0}\GalviTec.Core.dll", GetAssemblyLocation());
            string currentInterop = string.Format(@"{0}\GalviTec.Core.dll", GetEntryAssemblyLocation());

            // When both folders are the same, one existence check is enough; otherwise the core
            // DLL must exist in both folders.
            if (fileInterop.Equals(currentInterop)) return File.Exists(fileInterop);
            if (File.Exists(fileInterop) && File.Exists(currentInterop)) return true;

            return false;
        }

        public static void Run()
        {
            // Overwrites by default, so any existing copy is replaced with the embedded one.
            ExecuteInitializer(true);
        }

        public static void Run(bool overwrite)
        {
            ExecuteInitializer(overwrite);
        }

        private static void ExecuteInitializer(bool overwrite)
        {
            // Windows 그래픽 설정: 고성능으로 설정
            SetHighPerformanceGpuPreference();

            ModulePlatform platform = ModulePlatform.OS;
            string wlocation = GetAssemblyLocation();
            Trace.WriteLine(string.Format("[GalviTec.NET] Assembly Path : {0}", wlocation));

            // Stops before any extraction unless GalviTec.NET.dll is in this assembly's folder
            // under that name.
            if (!File.Exists(Path.Combine(wlocation, "GalviTec.NET.dll"))) return;

            string elocation = GetEntryAssemblyLocation();
            Trace.WriteLine(string.Format("[GalviTec.NET] Executing Path : {0}", elocation));

            // When the folders differ, the entry folder is written first and then the library
            // folder, so each location gets its own copy.
            if (wlocation == elocation)
            {
                WriteLibrary(platform, elocation, overwrite);
            }
            else
            {
                WriteLibrary(platform, elocation, overwrite);
                WriteLibrary(platform, wlocation, overwrite);
            }
        }

        /// <summary>
        /// 프로세스 실행 시 Windows 그래픽 설정에서 고성능으로 설정합니다.
        /// Windows 설정 > 시스템 > 디스플레이 > 그래픽 설정에서 수동으로 설정한 것과 동일합니다.
        /// </summary>
        private static void SetHighPerformanceGpuPreference()
        {
            try
            {
                // 디자인 타임에서는 실행하지 않음
                if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime) return;
                // Skips when hosted in Visual Studio, so the IDE executable never gets a GPU
                // preference entry.
                if (Process.GetCurrentProcess().ProcessName == "devenv") return;

                // The value name is the full executable path, so the preference applies to this
                // executable only, for the current user.
                string exePath = Process.GetCurrentProcess().MainModule.FileName;
                if (string.IsNullOrEmpty(exePath)) return;

                // HKEY_CURRENT_USER\Software\Microsoft\DirectX\UserGpuPreferences
                RegistryHelper.CreateSubKey(Microsoft.Win32.Registry.CurrentUser, @"Software\Microsoft\DirectX\UserGpuPreferences");
                // GpuPreference=2 : High Performance (고성능)
                RegistryHelper.SetValue(Microsoft.Win32.Registry.CurrentUser, @"Software\Microsoft\DirectX\UserGpuPreferences", exePath, "GpuPreference=2;");
            }
            catch (Exception ex)
            {
                // 레지스트리 쓰기 실패 시 무시 (권한 문제 등)
            }
        }


        /// <summary>
        /// GalviTec.Core.dll 라이브러리 파일을 path에 기록합니다.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="overwrite"></param>
        private static void WriteLibrary(ModulePlatform platform, string path, bool overwrite)
        {
            WriteDll(platform, path, "GalviTec.Core.dll", overwrite);
        }

        private static void WriteDll(ModulePlatform platform, string assemblyPath, string resourceName, bool overwrite = true)
        {
            string resPath = GetResourceName(resourceName, platform);
            string libPath = Path.Combine(assemblyPath, resourceName);

            // With overwrite false, an existing file is kept untouched whatever its version.
            if (!overwrite && File.Exists(libPath)) return;

            using (Stream stream = Assembly.GetAssembly(typeof(ModuleInitializer)).GetManifestResourceStream(resPath))
            {
                // A resource missing for the chosen platform leaves the folder unchanged.
                if (stream == null) return;

                if (File.Exists(libPath))
                {
                    // Deleting fails while the DLL is loaded or locked; the old file then stays
                    // and this folder is skipped without an error.
                    try { File.Delete(libPath); }
                    catch (Exception ex)
                    {
                        stream.Close();
                        return;
                    }
                }

                try
                {
                    using (FileStream fs = new FileStream(libPath, FileMode.Create))
                    {
                        // The whole resource is buffered in memory at its reported length before
                        // being written out.
                        Byte[] readData = new Byte[stream.Length];
                        stream.Read(readData, 0, (int)stream.Length);
                        fs.Write(readData, 0, readData.Length);
                        fs.Close();
                        stream.Close();
                    }
                }
                catch (Exception ex)
                {
                    stream.Close();
                    return;
                }
            }
        }

        private static string GetResourceName(string FileName, ModulePlatform platform)
        {
            // Example: x64 gives "GalviTec.NET.Resources.x64.GalviTec.Core.dll".
            return string.Format("GalviTec.NET.Resources.{0}.{1}", GetPlatform(platform), FileName);
        }

        private static string GetPlatform(ModulePlatform platform)
        {
            string tmpValue = string.Empty;
            switch (platform)
            {
                case ModulePlatform.OS:
                    // Chooses by process bitness, not OS bitness: a 32-bit process on 64-bit
                    // Windows gets x86.
                    tmpValue = Environment.Is64BitProcess ? "x64" : "x86";
                    break;
                case ModulePlatform.X86:  tmpValue = "x86"; break;
                case ModulePlatform.X64: tmpValue = "x64"; break;
                // Any enum value not listed falls back to x64.
                default: tmpValue = "x64"; break;
            }
            return tmpValue;
        }
    }
}
