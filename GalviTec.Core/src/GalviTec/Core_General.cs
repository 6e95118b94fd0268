/*
 * Turns native viz callbacks into the .NET events of Core and gives direct access to file paths,
 * rendering and render locking through the native m_core pointer. OnLicenseEvent and OnFileEvent
 * read the code from the native argument struct and raise the matching event. LockRender and
 * UnlockRender each change both the R-tree manager and the scene tree, so they must be called in
 * pairs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;
using viz;

namespace GalviTec {
    public partial class Core : IDisposable {
        #region W3DX to .NET Wrapper event logic
        private SceneReferencesNullifiedEventDelegate m_sceneReferencesNullifiedEventDelegate;
        private LicenseEventDelegate m_licenseEventDelegate;
        private FileEventDelegate m_fileEventDelegate;

        private void OnSceneReferencesNullified() {
            System.EventArgs e = new System.EventArgs();
            ObjectNullified?.Invoke(this, e);
        }
        private unsafe void OnLicenseEvent(LicenseEventArgs* args) {
            // Only a disconnection raises an event; every other license code is dropped without
            // notice.
            if (args->code == LicenseServerEvent.LicenseServerDisconnected) {
                System.EventArgs e = new System.EventArgs();
                LicenseServerDisconnected?.Invoke(this, e);
            }
        }
        private unsafe void OnFileEvent(FileEventArgs* args) {
            switch (args->code) {
                case FileServerEvent.FileOpened: {
                    System.EventArgs e = new System.EventArgs();
                    FileOpened?.Invoke(this, e);
                    break;
                }
                case FileServerEvent.FileSaved: {
                    System.EventArgs e = new System.EventArgs();
                    FileSaved?.Invoke(this, e);
                    break;
                }
                case FileServerEvent.FileClosed: {
                    System.EventArgs e = new System.EventArgs();
                    FileClosed?.Invoke(this, e);
                    break;
                }
                // File codes other than opened, saved or closed are ignored.
                default:
                    break;
            }
        }
        #endregion

        #region Files and rendering
        /// <summary>
        /// Process pending work while the application is idle.
        /// </summary>
        public unsafe void OnIdle() {
            m_core->OnIdle();
        }

        /// <summary>
        /// Returns the paths of the files that have been loaded.
        /// </summary>
        public unsafe List<string> GetFilePaths() {
            // A new list is built on each call, so callers can change it without touching the
            // native path collection; it is empty when no file is loaded.
            List<string> paths = new List<string>(0);
            foreach (std.filesystem.path filePath in m_core->m_filePaths) {
                paths.Add(new string(filePath.c_str()));
            }
            return paths;
        }

        /// <summary>
        /// Render the scene.
        /// </summary>
        public unsafe void Render() {
            // The R-tree manager is marked dirty on every call, before the scene tree renders.
            m_core->m_RTreeManager->MarkAsDirty();
            m_core->m_sceneTree->Render();
        }

        /// <summary>
        /// Suspend rendering of the scene.
        /// </summary>
        public unsafe void LockRender() {
            m_core->m_RTreeManager->Lock();
            // The counter is raised directly here, but lowered through UnlockRender, so every
            // LockRender needs one matching UnlockRender.
            m_core->m_sceneTree->m_renderLockCount++;
        }

        /// <summary>
        /// Resume rendering of the scene.
        /// </summary>
        public unsafe void UnlockRender() {
            m_core->m_RTreeManager->Unlock();
            m_core->m_sceneTree->UnlockRender();
        }

        /// <summary>
        /// Hands out the raw native pointer without checking it for null.
        /// </summary>
        internal unsafe viz.Core* GetNative() {
            return m_core;
        }

        /// <summary>
        /// Does nothing beyond ReleaseResources, the same step Dispose takes.
        /// </summary>
        private void DestroyCore() {
            ReleaseResources();
        }
        #endregion
    }
}
