/*
 * Manages the model files shown in a GalviTecControl viewer: opening, adding, closing, saving and
 * exporting them, while keeping a list of opened paths in step with the viewer core. Open and IAdd
 * both end in the core's OpenFile or OpenFiles call, record each accepted path upper-cased in
 * Models, and raise the opened event. Close releases projection, PMI and shape data before the
 * core file is closed. VIZ and encrypted inputs are first converted or decrypted into .vizx files
 * in per-call temp folders, and two process-wide static tables track those folders and map each
 * temp path back to the path the user chose, so Files, Contains and VIZ export can report and
 * accept the original paths. Export methods write VIZX, VIZ, STL, OBJ/MTL, CSV structure and
 * markup JSON, and the dialog variants wrap them in WinForms file dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Inherits from Interop.ManagerBase, passing it the control's core, and reaches that core
    /// through VIZCore throughout; many members return early with false, an empty value or null
    /// when VIZCore is null.
    /// </summary>
    public class ModelManager : Interop.ManagerBase
    {
        #region [private field ... ]

        /// <summary>
        /// GalviTecControl Handle
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Open File Dialog Filter
        /// </summary>
        private string _OpenFilter;

        /// <summary>
        /// Add File Dialog Filter
        /// </summary>
        private string _AddFilter;

        /// <summary>
        /// Stream Status
        /// </summary>
        internal bool _StreamStatus;

        /// <summary>
        /// 한 번에 열 수 있는 최대 파일 수
        /// </summary>
        private const int MAX_FILE_COUNT = 8000;

        #endregion

        #region [ inner event ... ]

        /// <summary>
        /// Model Closed Event
        /// </summary>
        internal event Event.EventManager.ModelClosedEventHandler OnIModelClosedEvent;

        /// <summary>
        /// In this class it is raised only by Close, with a false argument, to hide a progress form
        /// the host may be showing.
        /// </summary>
        internal event Event.EventManager.ProgressFormEventHandler OnModelProgressFormEvent;

        /// <summary>
        /// Draw WaitForm Summary
        /// </summary>
        internal event Event.EventManager.WaitFormEventHandler OnModelWaitFormEvent; 

        #endregion

        #region [ user event ... ]

        /// <summary>
        /// 모델 오픈 이벤트
        /// </summary>
        public event Event.EventManager.ModelOpendEventHandler OnModelOpenedEvent;

        /// <summary>
        /// 모델 닫힘 이벤트
        /// </summary>
        public event Event.EventManager.ModelClosedEventHandler OnModelClosedEvent;

        /// <summary>
        /// Space Search Load Model Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SpaceSearch_OnSpaceSearchLoadModel(object sender, Event.EventManager.SpaceSearchLoadModelEventArgs e)
        {
            // A VIZXML-flagged result replaces the current model with the first entry of e.Model;
            // otherwise every entry is handed to Add, which loads them alongside whatever is open.
            if(e.IsVIZXML)
            {
                this.Open(e.Model[0]);
            }
            else
            {
                this.Add(e.Model);
            }
        }

        /// <summary>
        /// Model Closed Event Fire
        /// </summary>
        internal void FireModelClosedEvent()
        {
            // Only the public event is raised here; the internal OnIModelClosedEvent is raised
            // separately by Close and Open.
            if (this.OnModelClosedEvent == null)
                return;

            this.OnModelClosedEvent(this, new EventArgs());
        }

        #endregion

        #region [ public property ... ]

        /// <summary>
        /// 열기 대화상자 관련 파일 필터
        /// </summary>
        public string OpenFilter
        {
            // Built in the constructor as two entries, VIZX then VIZ, so a dialog using it reports
            // FilterIndex 1 for the .vizx pattern and 2 for the .viz pattern.
            get { return this._OpenFilter; }
        }

        /// <summary>
        /// 추가 대화상자 관련 파일 필터
        /// </summary>
        public string AddFilter
        {
            // Holds the same two entries as OpenFilter; AddFileDialog builds its own filter string
            // rather than reading this property.
            get { return this._AddFilter; }
        }

        /// <summary>
        /// 다름이름 저장 다이얼로그 파일 필터(VIZX)
        /// </summary>
        public string SaveFilterVIZX
        {
            get { return string.Format("VIZX (*.vizx)|*.vizx"); }
        }

        /// <summary>
        /// 다름이름 저장 다이얼로그 파일 필터(VIZX)
        /// </summary>
        public string SaveFilter
        {
            get
            {
                // A single entry; SaveAsFileDialog subtracts one from the dialog's FilterIndex to
                // get a SaveFileType, so this filter always maps to enum value 0.
                return string.Format("VIZX (*.vizx)|*.vizx");
            }
        }

        /// <summary>
        /// 내보내기 파일 필터
        /// </summary>
        public string ExportFilter
        {
            get
            {
                // Returns an empty filter when no core is attached, otherwise the same single VIZX
                // entry as SaveFilter.
                if (VIZCore == null)
                    return string.Empty;

                string filter = string.Empty;

                filter = string.Format("VIZX (*.vizx)|*.vizx");

                return filter;
            }
        }

        /// <summary>
        /// Body Enable Status
        /// </summary>
        public bool EnableBody
        {
            get { return this.MODEL_EnableBody; }
            set
            {
                // Ignored without a core, and setting the current value again returns early so the
                // UDA control is not touched twice.
                if (VIZCore == null)
                    return;

                if (this.MODEL_EnableBody == value)
                    return;

                this.MODEL_EnableBody = value;
                // IsShowBody receives the negation of the new value: EnableBody = true sets it to
                // false, and EnableBody = false sets it to true.
                this.VIZCtrl.UDACtrl.IsShowBody = !value;
            }
        }

        /// <summary>
        /// Face Enable Status
        /// </summary>
        public bool EnableFace
        {
            get { return this.MODEL_EnableFace; }
            set
            {
                if (VIZCore == null) 
                    return;

                if (this.MODEL_EnableFace == value) 
                    return;

                // Turning faces on first forces EnableBody on through its own setter, so the UDA
                // flag follows; turning faces off leaves EnableBody as it was.
                if (value)
                    this.EnableBody = true;

                this.MODEL_EnableFace = value;
            }
        }

        /// <summary>
        /// Model List
        /// </summary>
        internal List<string> Models { get; set; }

        /// <summary>
        /// Model Count
        /// </summary>
        public int Count
        {
            // Counts list entries, not core entities, so it includes any repeated paths allowed by
            // AllowDuplicateModel.
            get { return this.Models.Count; }
        }

        /// <summary>
        /// 파일 목록 (검색에 가능한 논리적 경로 반환)
        /// </summary>
        public List<string> Files
        {
            get
            {
                // Entries are stored upper-cased, so unmapped paths come back upper-cased, while a
                // temp .vizx made from a VIZ or encrypted source comes back as the full original
                // path registered for it in the temp path map.
                var list = new List<string>();
                foreach (var s in this.Models)
                {
                    list.Add(ModelManager.ToLogicalPath(s));
                }
                return list;
            }
        }

        /// <summary>
        /// 마지막 파일 열기 시도 결과
        /// </summary>
        public Data.ModelOpenResult LastOpenResult { get; private set; }

        /// <summary>
        /// 마지막 모델 연산 상태를 통합 타입으로 반환한다.
        /// </summary>
        public Data.OperationStatus LastOperationStatus
        {
            // Wraps LastOpenResult under the category name "Model"; only the open paths set
            // LastOpenResult, so saves and exports do not change what this reports.
            get { return Data.OperationStatus.From("Model", LastOpenResult); }
        }

        /// <summary>
        /// 현재 열려있는 모델 조회
        /// </summary>
        public List<KeyValuePair<string, int>> GetOpenedModels()
        {
            // Returns a new empty list when no core is attached, so callers can iterate the result
            // without a null check.
            if (VIZCore == null)
                return new List<KeyValuePair<string, int>>();

            return this.MODEL_GetOpenedModels();
        }
        
        #region [ undo / redo ... ]

        /// <summary>
        /// 연산기록 활성화 여부 지정
        /// </summary>
        public bool EnableUndoRedo
        {
            set
            {
                // Write-only: true unlocks and false locks the core's command manager, and there
                // is no getter to read the current state back.
                if (value)
                    VIZCore.CommandManager.Unlock();
                else
                    VIZCore.CommandManager.Lock();
            }
        }

        /// <summary>
        /// 연산기록 Redo 활성화 여부
        /// </summary>
        public bool CanRedo
        {
            get
            {
                // Both CanRedo and CanUndo report false when no core is attached instead of
                // throwing.
                if (VIZCore == null)
                    return false;

                return VIZCore.CommandManager.CanRedo;
            }
        }

        /// <summary>
        /// 연산기록 Undo 활성화 여부
        /// </summary>
        public bool CanUndo
        {
            get
            {
                if (VIZCore == null)
                    return false;

                return VIZCore.CommandManager.CanUndo;
            }
        }

        /// <summary>
        /// Undo 최대 기록 수
        /// </summary>
        public uint UndoHistoryLimit
        {
            get
            {
                // Reports 0 without a core; the setter likewise drops the value, so reading it
                // back afterwards still gives 0.
                if (VIZCore == null) 
                    return 0;

                return VIZCore.SettingsManager.Command.UndoHistoryLimit;
            }
            set
            {
                if (VIZCore == null) 
                    return;

                VIZCore.SettingsManager.Command.UndoHistoryLimit = value;
                // After the limit is written into the command settings, SettingsApplyScope.Apply
                // is called with the core to apply the changed settings.
                Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Re 실행 작업
        /// </summary>
        public void Redo()
        {
            // Redo, Undo and ClearCommandHistory each do nothing when no core is attached and
            // otherwise forward to the core's command manager.
            if (VIZCore == null) 
                return;

            VIZCore.CommandManager.Redo();
        }

        /// <summary>
        /// Undo 실행 작업
        /// </summary>
        public void Undo()
        {
            if (VIZCore == null) 
                return;

            VIZCore.CommandManager.Undo();
        }

        /// <summary>
        /// 연산기록 초기화
        /// </summary>
        public void ClearCommandHistory()
        {
            if (VIZCore == null) 
                return;

            VIZCore.CommandManager.ClearCommandHistory();
        }

        #endregion

        #region [ environment ... ]

        /// <summary>
        /// 모델 바운드 박스
        /// </summary>
        public Data.BoundBox3D BoundBox
        {
            get
            {
                // Takes the bounding box of the nodes returned by a root query on the scene and
                // wraps it in a Data.BoundBox3D; there is no null-core check here.
                return new Data.BoundBox3D(VIZCore.Scene.Query(NodeFilter.Root).GetNodesBoundingBox());
            }
        }

        /// <summary>
        /// 동일 경로 파일 반복 열기 허용 여부
        /// </summary>
        public bool AllowDuplicateModel { get; set; }

        /// <summary>
        /// Model keyAttribute
        /// </summary>
        public string KeyAttributeName
        {
            get
            {
                // Pass-through to the scene: reads as empty and writes are dropped when no core is
                // attached.
                if (VIZCore == null)
                    return string.Empty;

                return VIZCore.Scene.KeyAttributeName;
            }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.Scene.KeyAttributeName = value;
            }
        } 

        #endregion

        #endregion

        #region [ constructor ... ]

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ctrl"></param>
        internal ModelManager(GalviTecControl ctrl)
            : base(ctrl.CoreCtrl.VIZCore)
        {
            // A new manager starts with an empty model list, duplicate paths disallowed and the
            // stream status false.
            VIZCtrl  = ctrl;
            Models   = new List<string>();
            // The second Format call appends a VIZ entry, giving "VIZX (*.*)|*.vizx|VIZ
            // (*.viz)|*.viz"; the add filter is built the same way.
            _OpenFilter = string.Format("VIZX (*.*)|*.vizx");
            _OpenFilter = string.Format("{0}|VIZ (*.viz)|*.viz", _OpenFilter);
            _AddFilter = string.Format("VIZX (*.*)|*.vizx");
            _AddFilter = string.Format("{0}|VIZ (*.viz)|*.viz", _AddFilter);
            this._StreamStatus = false;
            AllowDuplicateModel = false;
        } 

        #endregion

        #region [ file ... ]
        /// <summary>
        /// 목록에 존재 여부 검사
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool Contains(string name, Data.CompareOption option = Data.CompareOption.VALUE)
        {
            // Throws NullReferenceException, not ArgumentNullException, for a null or empty name;
            // ModelCheck, IsOpen(string) and IsOpenByName all pass through this check.
            if (string.IsNullOrEmpty(name))
                throw new System.NullReferenceException("Name is null.");

            // Matching is case-insensitive by upper-casing both sides; stored entries are already
            // upper-case from List_Add.
            string target = name.ToUpper();

            bool rslt = false;
            foreach (string model in this.Models)
            {
                switch (option)
                {
                    // Example: "pump.vizx" with FILENAME matches a stored "C:\MODELS\PUMP.VIZX"
                    // from any folder; FILENAME_WITHOUT_EXTENTION needs "pump" instead.
                    case Data.CompareOption.FILENAME:

                        rslt = System.IO.Path.GetFileName(model).ToUpper().Equals(target);

                        break;
                    case Data.CompareOption.FILENAME_WITHOUT_EXTENTION:

                        rslt = System.IO.Path.GetFileNameWithoutExtension(model).ToUpper().Equals(target);

                        break;
                    case Data.CompareOption.FULLPATH:

                        // GetFullPath is applied only to the stored entry, never to the target, so
                        // FULLPATH matches only when the caller already passes an absolute path;
                        // the second comparison lets a temp .vizx match the original path it was
                        // converted from.
                        rslt = System.IO.Path.GetFullPath(model).ToUpper().Equals(target);
                        if (!rslt)
                            rslt = System.IO.Path.GetFullPath(ModelManager.ToLogicalPath(model)).ToUpper().Equals(target);

                        break;
                    case Data.CompareOption.VALUE:
                        // VALUE compares the stored string as is and then its logical path, so a
                        // model opened from a VIZ file can also be found by the original .viz
                        // path.
                        rslt = model.ToUpper().Equals(target);
                        if (!rslt)
                            rslt = ModelManager.ToLogicalPath(model).ToUpper().Equals(target);

                        break;
                }

                // Stops at the first match; with an empty list the loop never runs and the result
                // stays false.
                if (rslt)
                    break;
            }
            return rslt;
        }

        /// <summary>
        /// 목록 추가하기
        /// </summary>
        /// <param name="val"></param>
        private void List_Add(string val)
        {
            // Entries are upper-cased on the way in, which the upper-cased comparisons in Contains
            // depend on.
            this.Models.Add(val.ToUpper());
        }

        /// <summary>
        /// 목록 추가하기(리스트)
        /// </summary>
        /// <param name="val"></param>
        private void List_AddRange(List<string> list)
        {
            // Adds in input order through List_Add, so every batch entry is upper-cased the same
            // way as a single open.
            foreach (var item in list)
                this.List_Add(item);
        }

        /// <summary>
        /// 목록 추가(검증)
        /// </summary>
        /// <param name="val"></param>
        private bool ModelCheck(string val)
        {
            // Returns false only when duplicates are disallowed and the path is already listed by
            // a VALUE comparison; a null or empty path makes Contains throw instead.
            if (!this.AllowDuplicateModel)
            {
                //덮어씌우는 상황 용인x
                if (this.Contains(val, Data.CompareOption.VALUE))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Model Close
        /// </summary>
        public void Close()
        {
            // Does nothing when the control is missing, its core has been disposed, or no core
            // reference is held.
            if (VIZCtrl == null || VIZCtrl.IsCoreDisposed || VIZCore == null) return;

            // Either signal is enough to run the full teardown; without one, only the list, custom
            // colours, forms, events and background are reset.
            bool modelWasOpen = VIZCore.IsFileOpened || this.MODEL_GetOpenedModels().Count > 0;

            //모델닫기
            if (modelWasOpen)
            {
                // Projection, PMI and shape data are released before the core file is closed; Open
                // repeats this same order when it replaces a model.
                VIZCtrl.Projection.IClear();
                VIZCtrl.PMI.Detach();
                VIZCtrl.Shape.Clear();

                // Core access is suppressed around CloseFile, and the finally resumes it even if
                // CloseFile throws.
                GalviTec.NET.Interop.VIZCoreBase.SuppressCoreAccess(VIZCore);
                try { VIZCore.CloseFile(); }
                finally { GalviTec.NET.Interop.VIZCoreBase.ResumeCoreAccess(VIZCore); }

                // Runs after CloseFile, so the temp folders and their path mappings are removed
                // only once the core has closed its file.
                CleanupCurrentProcessTempDirs();
            }

            // The list is cleared whether or not a model was open, keeping it empty after any
            // Close.
            if (this.Models != null)
                this.Models.Clear();

            //ClearCustomColors
            this.OBJECT3D_COLOR_ClearCustomColors();

            // Rendering is switched on unconditionally, so the control is left drawing after a
            // close regardless of earlier state.
            this.EnableRender(true);

            // Any wait or progress form is told to hide before the closed events are raised.
            this.OnModelWaitFormEvent?.Invoke(this, new Event.EventManager.WaitFormEventArgs(false));
            this.OnModelProgressFormEvent?.Invoke(this, new Event.EventManager.ProgressFormEventArgs(false));

            // The internal closed event fires before the public one raised by
            // FireModelClosedEvent.
            if (this.OnIModelClosedEvent != null)
                this.OnIModelClosedEvent(this, new EventArgs());

            this.FireModelClosedEvent();

            if (modelWasOpen)
            {
                // The second Collect after WaitForPendingFinalizers also reclaims objects released
                // by finalizers; this forced collection runs only when a model was actually
                // closed.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }

            // The background is shown again even when nothing was open.
            VIZCtrl.ShowBackgroud(true);
        }

        /// <summary>
        /// Model Close(File path)
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool Close(string filePath)
        {
            // Returns false without touching the list when the core is gone or the path is empty.
            if (VIZCtrl == null || VIZCtrl.IsCoreDisposed || VIZCore == null) return false;

            if (string.IsNullOrEmpty(filePath)) 
                return false;

            // 1. Core에서 entity 제거 (카운트 0이면 매칭 실패)
            int removed = this.MODEL_DeleteEntitiesByPath(filePath);

            // 2. 매칭 실패 시 리스트는 건드리지 않음 (Core 상태와 불일치 방지)
            if (removed == 0) 
                return false;

            // 3. 목록에서 해당 파일 제거
            string fileName = System.IO.Path.GetFileName(filePath);
            // Walks backwards so RemoveAt does not shift entries not yet visited. An entry is
            // removed when its file name or its full string matches, ignoring case, so every
            // listed file with the same name in any folder is dropped, e.g. closing C:\A\PUMP.VIZX
            // also removes D:\B\PUMP.VIZX.
            for (int i = Models.Count - 1; i >= 0; i--)
            {
                if (string.Equals(System.IO.Path.GetFileName(Models[i]), fileName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Models[i], filePath, StringComparison.OrdinalIgnoreCase))
                {
                    Models.RemoveAt(i);
                }
            }

            // True means the core removed at least one entity; the list may have lost zero or more
            // entries.
            return true;
        }

        /// <summary>
        /// 외부 DeleteObject3d 처리에 따른 리스트 내용 갱신
        /// </summary>
        /// <param name="items"></param>
        internal void RemoveDeletedItem(System.Collections.Generic.List<Data.Node> items)
        {
            // Nothing to prune when the list is empty, so the node names are not even collected.
            if (this.Models.Count == 0)
                return;

            // The dictionary serves as a case-folded set of deleted node names; ContainsKey guards
            // Add, which would throw on a repeated name.
            Dictionary<string, string> keys = new Dictionary<string, string>();
            foreach (var item in items)
            {
                if (!keys.ContainsKey(item.NodeName.ToUpper()))
                    keys.Add(item.NodeName.ToUpper(), item.NodeName.ToUpper());
            }

            // A listed file is removed when a deleted node's name equals its file name with or
            // without extension, e.g. a node named PUMP removes C:\M\PUMP.VIZX; the backward walk
            // keeps RemoveAt from skipping entries.
            for (int i = this.Models.Count - 1; 0 <= i; i--)
            {
                string fileName     = System.IO.Path.GetFileNameWithoutExtension(this.Models[i]);
                string fileNameNExt = System.IO.Path.GetFileName(this.Models[i]);
                if (keys.ContainsKey(fileName.ToUpper()) || keys.ContainsKey(fileNameNExt.ToUpper()))
                    this.Models.RemoveAt(i);
            }
        }

        /// <summary>
        /// 모델 열기 여부
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            // Reflects only the core's file flag and does not consult the Models list.
            if (VIZCtrl == null || VIZCtrl.IsCoreDisposed || VIZCore == null) return false;

            return VIZCore.IsFileOpened;
        }

        /// <summary>
        /// 주어진 파일이 열려있는지 여부
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsOpen(string file)
        {
            // Unlike Contains, this overload also requires the file to exist on disk, throwing
            // FileNotFoundException otherwise, before a FULLPATH comparison against the list.
            if (string.IsNullOrEmpty(file)) 
                throw new System.NullReferenceException("File is null.");

            if (!System.IO.File.Exists(file))
                throw new System.IO.FileNotFoundException("File is not exist.");

            return this.Contains(file, Data.CompareOption.FULLPATH);
        }

        /// <summary>
        /// 주어진 파일이 열려있는지 여부
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsOpenByName(string name, Data.CompareOption option = Data.CompareOption.FILENAME)
        {
            if (string.IsNullOrEmpty(name)) 
                throw new System.NullReferenceException("Name is null.");

            // The default option compares file names only, so a listed file with that name in any
            // folder counts as open.
            string target = name.ToUpper();

            return this.Contains(target, option);
        } 

        /// <summary>
        /// 지원 되는 파일 형식 검사
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool IsAllowFileFormat(string file, bool alert = false)
        {
            // Only the extension is checked, case-insensitively, and only .VIZX passes; null or
            // empty gives false, and the file's content is not read.
            if (string.IsNullOrEmpty(file))
                return false;

            if (System.IO.Path.GetExtension(file).ToUpper().Equals(".VIZX"))
                return true;

            return false;
        }

        /// <summary>
        /// 열기에 실패한 원인을 분류한다.
        /// 파일의 내용을 다시 읽어 "암호화된 파일" / "VIZX가 아님" / "VIZX지만 열기 실패" 중 하나로 판정해 돌려준다.
        /// 파일을 읽을 수 없으면 FAILED로 처리한다.
        /// </summary>
        private Data.ModelOpenResult ClassifyOpenFailure(string @file)
        {
            // Order of checks: an encrypted file gives ENCRYPTED; a file whose first four bytes
            // are the ASCII letters VIZX gives FAILED, since the format looked right yet the core
            // returned no entities; anything else, including a file shorter than four bytes, gives
            // INVALID_OR_CORRUPTED. Any exception while checking yields FAILED.
            try
            {
                if (GalviTec.NET.Utility.SecurityHelper.IsEncryptedFile(@file))
                    return Data.ModelOpenResult.ENCRYPTED;

                // FileShare.Read lets this read succeed while other readers hold the file open.
                using (var fs = new System.IO.FileStream(@file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    var buffer = new byte[4];
                    if (fs.Read(buffer, 0, 4) == 4
                        && buffer[0] == (byte)'V' && buffer[1] == (byte)'I' && buffer[2] == (byte)'Z' && buffer[3] == (byte)'X')
                    {
                        return Data.ModelOpenResult.FAILED;
                    }
                }

                return Data.ModelOpenResult.INVALID_OR_CORRUPTED;
            }
            catch (System.Exception)
            {
                return Data.ModelOpenResult.FAILED;
            }
        }

        /// <summary>
        /// Open
        /// </summary>
        /// <param name="val"></param>
        public bool Open(string @file)
        {
            //License
            if (!VIZCtrl.License.IsAuthentication())
            {
                // The license is checked before any argument, so an unlicensed call throws
                // LicenseException even for a null path.
                throw new System.ComponentModel.LicenseException(typeof(GalviTecControl), this, "License not initialized.");
            }

            // Null, empty and missing paths throw, while an unsupported extension or a duplicate
            // returns false with the reason stored in LastOpenResult.
            if (string.IsNullOrEmpty(@file)) 
                throw new System.NullReferenceException("File is null.");

            if (!System.IO.File.Exists(@file))
                throw new System.IO.FileNotFoundException("File is not exist.");

            if (!this.IsAllowFileFormat(@file, false))
            {
                this.LastOpenResult = Data.ModelOpenResult.UNSUPPORTED_FORMAT;
                return false;
            }

            string fileName = System.IO.Path.GetFileName(@file).ToUpper();

            // The duplicate check runs against the list before it is cleared below, so reopening a
            // path that is currently listed fails with DUPLICATE unless AllowDuplicateModel is
            // true.
            if (!this.ModelCheck(@file))
            {
                this.LastOpenResult = Data.ModelOpenResult.DUPLICATE;
                return false;
            }

            try
            {
                // The wait form is shown inside the try, so the finally hides it on every exit,
                // including exceptions from the core.
                this.OnModelWaitFormEvent?.Invoke(this, new Event.EventManager.WaitFormEventArgs(LanguageManager.GetString("CON0005", "모델 열기..."), LanguageManager.GetString("MG0005", "처리중..."), true));

                // The core file is closed here only when one is open and an internal closed
                // handler is attached; the public OnModelClosedEvent is not raised on this path.
                if (this.IsOpen() && this.OnIModelClosedEvent != null)
                {
                    // 파일을 닫기 전에 종속 데이터를 먼저 해제한다.
                    VIZCtrl.Projection.IClear();
                    VIZCtrl.PMI.Detach();
                    VIZCtrl.Shape.Clear();

                    // Same suppress/resume bracket around CloseFile as in Close, with the resume
                    // in a finally.
                    GalviTec.NET.Interop.VIZCoreBase.SuppressCoreAccess(VIZCore);
                    try { VIZCore.CloseFile(); }
                    finally { GalviTec.NET.Interop.VIZCoreBase.ResumeCoreAccess(VIZCore); }

                    this.OnIModelClosedEvent(this, new EventArgs());
                }

                //데이터 초기화
                this.Models.Clear();

                //ClearCustomColors
                this.OBJECT3D_COLOR_ClearCustomColors();

                // By this point the model list and custom colours have been cleared whether or not
                // the core file was closed, so a successful open lists only this one path.
                bool rslt = false;
                System.Collections.Generic.List<Entity> result = null;
                // With auto-fit on, OpenFile is called directly; otherwise the main view camera
                // and every sub-view camera are locked for the load and unlocked after it.
                if (this.VIZCtrl.View.EnableAutoFit)
                {
                    result = VIZCore.OpenFile(@file);
                }
                else
                {
                    VIZCore.ViewManager.View.Camera.IsCameraLocked = true;
                    foreach (var view in VIZCore.ViewManager.SubViews)
                    {
                        view.Camera.IsCameraLocked = true;
                    }
                    result = VIZCore.OpenFile(@file);
                    VIZCore.ViewManager.View.Camera.IsCameraLocked = false;
                    foreach (var view in VIZCore.ViewManager.SubViews)
                    {
                        view.Camera.IsCameraLocked = false;
                    }
                }

                // Success means the core returned at least one entity; only then is the path
                // listed and the background hidden, otherwise the failure is classified from the
                // file's content.
                if (0 < result.Count)
                {
                    rslt = true;

                    this.LastOpenResult = Data.ModelOpenResult.SUCCESS;

                    this.List_Add(@file);

                    this.VIZCtrl.ShowBackgroud(false);
                }
                else
                {
                    //열리지 않은 경우 원인을 분류해 돌려준다.
                    this.LastOpenResult = this.ClassifyOpenFailure(@file);
                }

                // Each returned entity contributes the first node of its root query, and entities
                // whose root query is empty are skipped, so openedModels can be shorter than
                // result.
                var openedModels = new List<Data.Node>();
                foreach (var item in result)
                {
                    var qr = item.Query(NodeFilter.Root);
                    if (!qr.IsEmpty)
                    {
                        var node = new Data.Node(VIZCore, qr.Entities[0].Nodes[0]);
                        openedModels.Add(node);
                    }
                }

                // The opened event fires only when the core returned entities, carrying the root
                // nodes collected above.
                if (result.Count > 0 && this.OnModelOpenedEvent != null)
                    this.OnModelOpenedEvent(this, new Event.EventManager.ModelOpendEventArgs(openedModels));

                return rslt;
            }
            finally
            {
                this.OnModelWaitFormEvent?.Invoke(this, new Event.EventManager.WaitFormEventArgs(false));
            }
        }

        /// <summary>
        /// Open
        /// </summary>
        /// <returns></returns>
        public bool OpenFileDialog()
        {
            // A .viz choice is converted through OpenVIZ and anything else goes straight to Open,
            // which returns UNSUPPORTED_FORMAT for extensions other than .vizx.
            var dlg  = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = this.OpenFilter;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            //파일 선택 시 VIZ파일도 선택 할 수 있도록 수정
            if (System.IO.Path.GetExtension(dlg.FileName).ToUpper().Equals(".VIZ"))
                return this.OpenVIZ(dlg.FileName);

            return this.Open(dlg.FileName);
        }

        /// <summary>
        /// Internal variant of OpenFileDialog that also recognizes encrypted files by their content
        /// and prompts for a password before opening.
        /// </summary>
        internal bool IOpenFileDialog()
        {
            var dlg  = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = this.OpenFilter;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            // The encryption check runs before the extension check, so an encrypted file is never
            // passed to Open or OpenVIZ from here.
            string file = dlg.FileName;

            //암호화 파일인 경우: 비밀번호 입력창으로 복호화하여 연다.
            if (GalviTec.NET.Utility.SecurityHelper.IsEncryptedFile(file))
            {
                string message = null;
                // Each pass builds a fresh PasswordDialog; message starts null, so the first
                // prompt shows no error, and later prompts show the localized wrong-password text;
                // cancelling any prompt returns false.
                while (true)
                {
                    var pwDlg = new Dialogs.PasswordDialog(message);
                    if (pwDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return false;

                    if (this.OpenEncrypted(file, pwDlg.Password))
                        return true;

                    //비밀번호가 틀린 경우에만 다시 입력받고, 그 외 실패는 그대로 종료한다.
                    if (this.LastOpenResult != Data.ModelOpenResult.WRONG_PASSWORD)
                        return false;

                    message = LanguageManager.GetString("T01764", "비밀번호가 올바르지 않습니다.");
                }
            }

            //파일 선택 시 VIZ파일도 선택 할 수 있도록 수정
            if (System.IO.Path.GetExtension(file).ToUpper().Equals(".VIZ"))
                return this.OpenVIZ(file);

            return this.Open(file);
        }

        #region [Overlay - 오버레이 구조물 로드] 

        /// <summary>
        /// 등록된 노드에 대한 규칙 로드 
        /// </summary>
        public void LoadNodeDefaultProperties()
        {
            //호환성을 위해 기본값 유지
            VIZCore.Scene.LoadNodeDefaultProperties(NodeDefaultPropertyType.All);
        }

        /// <summary>
        /// 특정 노드에 대한 규칙 로드
        /// </summary>
        public void LoadNodeDefaultProperties(NodeDefaultPropertyType kinds)
        {
            // Returns without a core; otherwise the base loads the default properties for the
            // chosen kinds only.
            if (VIZCore == null)
                return;

            this.MODEL_LoadNodeDefaultProperties(kinds);
        }

        /// <summary>
        /// 특정 노드에 대한 규칙 로드
        /// </summary>
        public void LoadNodeDefaultProperties(NodeDefaultPropertyType kinds, List<Data.Node> nodes)
        {
            // Same as the overload above but restricted to the given nodes.
            if (VIZCore == null)
                return;

            this.MODEL_LoadNodeDefaultProperties(kinds, nodes);
        }

        #endregion

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="val"></param>
        /// <param name="bIsDecomp"></param>
        internal bool IAdd(List<string> files, bool appendMode = false, bool updateData = true)
        {
            //License
            if (!VIZCtrl.License.IsAuthentication())
            {
                // As in Open, the license check comes before any argument check.
                throw new System.ComponentModel.LicenseException(typeof(GalviTecControl), this, "License not initialized.");
            }

            // A null or empty list returns false here, while the public string[] overloads throw
            // for the same input before reaching this method.
            if (files == null) 
                return false;

            if (files.Count == 0) 
                return false;

            List<string> _files = new System.Collections.Generic.List<string>();
            List<string> rawFiles = new System.Collections.Generic.List<string>();
            List<string> vizFiles = new System.Collections.Generic.List<string>();

            string amFile = string.Empty;

            // 1. VIZ/VIZX 분리 필터링
            foreach (var file in files)
            {
                // Classification is by extension only: .DMP is held for the frame step, .VIZ is
                // queued for conversion, .VIZX is kept, and anything else is dropped without
                // notice. When several .DMP files are given, only the last one is kept.
                string ext = System.IO.Path.GetExtension(file).ToUpper();

                if (ext == ".DMP")
                    amFile = file;
                else if (ext == ".VIZ")
                    vizFiles.Add(file);
                else if (IsAllowFileFormat(file))
                    rawFiles.Add(file);
            }

            // 2. VIZ 변환 및 합치기
            if (vizFiles.Count > 0)
                rawFiles.AddRange(this.ConvertVIZFiles(vizFiles));

            // The message box only reports the empty set; execution continues and returns false at
            // the _files check below, so a .DMP given with no model file never reaches the frame
            // step.
            if (rawFiles.Count == 0)
            {
                MessageBox.Show(LanguageManager.GetString("M00021", "수행에 필요한 파일이 없습니다"), "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 3. 모델 목록에 추가
            foreach (var file in rawFiles)
            {
                string name = System.IO.Path.GetFileName(file).ToUpper();
                // Duplicates are checked against the list as it was before this call; the batch's
                // own files are listed only after OpenFiles succeeds.
                if (this.ModelCheck(file))
                {
                    _files.Add(file);
                }
            }

            if (_files.Count == 0) return false;

            // File Concatenate
            string concatFiles = string.Join("§", _files.ToArray());

            try
            {
                // WaitForm 연결
                if (this.OnModelWaitFormEvent != null)
                {
                    // The wait form is raised inside the try, so the finally always pairs it with
                    // a hide.
                    this.OnModelWaitFormEvent(this, new Event.EventManager.WaitFormEventArgs(LanguageManager.GetString("CON0005", "모델 열기..."), LanguageManager.GetString("MG0005", "처리중..."), true));
                }

                // With updateData false rendering is not suspended during the load; the finally
                // re-enables it and renders in either case.
                if (updateData)
                    this.EnableRender(false);

                bool rslt = false;
                System.Collections.Generic.List<Entity> result = null;

                // The limit applies to the filtered, de-duplicated count: 8001 inputs of which 2
                // are already listed gives 7999 and passes. Throwing inside the try still runs the
                // finally, so the wait form closes and rendering resumes.
                if (_files.Count > MAX_FILE_COUNT)
                {
                    throw new Data.VIZCoreException($"File count limit exceeded. Attempted to open {_files.Count} files. The maximum allowed is {MAX_FILE_COUNT}.");
                }

                // Same camera handling as Open: locked around OpenFiles when auto-fit is off.
                if (this.VIZCtrl.View.EnableAutoFit)
                {
                    result = VIZCore.OpenFiles(_files);
                }
                else
                {
                    VIZCore.ViewManager.View.Camera.IsCameraLocked = true;
                    foreach (var view in VIZCore.ViewManager.SubViews)
                    {
                        view.Camera.IsCameraLocked = true;
                    }
                    result = VIZCore.OpenFiles(_files);
                    VIZCore.ViewManager.View.Camera.IsCameraLocked = false;
                    foreach (var view in VIZCore.ViewManager.SubViews)
                    {
                        view.Camera.IsCameraLocked = false;
                    }
                }

                // On success every file in the batch is listed, even if the core returned fewer
                // entities than files.
                if (0 < result.Count)
                {
                    rslt = true;

                    // 목록에 추가
                    this.List_AddRange(_files);

                    this.VIZCtrl.ShowBackgroud(false);

                    // Root nodes are gathered the same way as in Open, skipping entities whose
                    // root query is empty.
                    var openedModels = new List<Data.Node>();
                    foreach (var item in result)
                    {
                        var qr = item.Query(NodeFilter.Root);
                        if (!qr.IsEmpty)
                        {
                            var node = new Data.Node(VIZCore, qr.Entities[0].Nodes[0]);
                            openedModels.Add(node);
                        }
                    }

                    if (this.OnModelOpenedEvent != null)
                        this.OnModelOpenedEvent(this, new Event.EventManager.ModelOpendEventArgs(openedModels));
                }

                // 부가 기능 (Frame 등)
                if (!string.IsNullOrEmpty(amFile))
                {
                    // The .DMP file is passed to both FRAME_OpenAM and FRAME_OpenTribon and frames
                    // are shown, whether or not OpenFiles returned entities.
                    this.FRAME_OpenAM(amFile);
                    this.FRAME_OpenTribon(amFile);

                    this.Frame_Show(true);
                }

                return rslt;
            }
            finally
            {
                if (this.OnModelWaitFormEvent != null)
                {
                    this.OnModelWaitFormEvent(this, new Event.EventManager.WaitFormEventArgs(false));
                }
                // Rendering is re-enabled and a render is requested even when updateData was false
                // or an exception is propagating.
                this.EnableRender(true);
                this.Render();
            }
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="val"></param>
        /// <param name="bIsDecomp"></param>
        public bool Add(List<string> files)
        {
            // Uses IAdd's defaults: appendMode false and updateData true, so rendering is
            // suspended during the load.
            return this.IAdd(files);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="val"></param>
        /// <param name="bIsDecomp"></param>
        public bool Add(List<string> files, bool updateData)
        {
            return this.IAdd(files, false, updateData);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="val"></param>
        /// <param name="bIsDecomp"></param>
        public bool Add(string[] files)
        {
            // The array overloads throw for null and for empty input, whereas the List overloads
            // let IAdd return false.
            if (files == null)
                throw new System.NullReferenceException("Files is null.");

            if (files.Length == 0)
                throw new Data.VIZCoreException("List is empty.");

            return this.IAdd(files.ToList());
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="val"></param>
        /// <param name="bIsDecomp"></param>
        public bool Add(string[] files, bool updateData)
        {
            if (files == null)
                throw new System.NullReferenceException("Files is null.");

            if (files.Length == 0)
                throw new Data.VIZCoreException("List is empty.");

            return this.IAdd(files.ToList(), false, updateData);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <returns></returns>
        public bool AddFileDialog()
        {
            var dlg  = new System.Windows.Forms.OpenFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-1", "추가");
            // Three entries result, VIZX under an all-files label, VIZX, and VIZ; IAdd sorts the
            // chosen files by extension whichever entry was active.
            dlg.Filter = string.Format("VIZX (*.*)|*.vizx|VIZX (*.vizx)|*.vizx");
            dlg.Filter = string.Format("{0}|VIZ (*.viz)|*.viz", dlg.Filter);
            dlg.Multiselect = true;

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            return this.Add(dlg.FileNames.ToList());
        }

        /// <summary>
        /// 모델 저장
        /// </summary>
        /// <param name="val"></param>
        public bool SaveVIZX(string @file)
        {
            // SaveVIZX saves to the core's current file, while SaveAsVIZX below writes to the
            // given path; both need a core, a non-empty path and an open file.
            if (VIZCore == null) 
                return false;

            if (string.IsNullOrEmpty(@file))
                return false;

            if (!this.IsOpen())
                return false;

            return this.Save(Data.SaveFileType.VIZX, @file, false);
        }

        /// <summary>
        /// Save as
        /// </summary>
        /// <param name="val"></param>
        public bool SaveAsVIZX(string @file)
        {
            if (VIZCore == null) 
                return false;

            if (string.IsNullOrEmpty(@file))
                return false;

            if (!this.IsOpen())
                return false;

            return this.Save(Data.SaveFileType.VIZX, @file, true);
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="type"></param>
        /// <param name="val"></param>
        /// <param name="saveAs"></param>
        internal bool Save(Data.SaveFileType type, string @file, bool saveAs)
        {
            // The cheap argument checks come first, then the license check, then the open-file
            // check.
            if (VIZCore == null) 
                return false;

            if (string.IsNullOrEmpty(@file))
                return false;
            
            //License
            if (!VIZCtrl.License.IsAuthentication())
            {
                throw new System.ComponentModel.LicenseException(typeof(GalviTecControl), this, "License not initialized.");
            }

            if (!this.IsOpen()) 
                return false;

            try
            {
                // The wait form opens inside the try, and the finally closes it on success,
                // failure and exception alike.
                this.VIZCtrl.InnerShowWaitForm();

                //Save as
                if (!saveAs)
                    VIZCore.SaveFile();
                else
                    VIZCore.SaveAsFile(@file);

                // Success is judged only by whether the given path exists afterwards; with saveAs
                // false the core saves to its own current file, so the result depends on @file
                // naming a file that exists.
                return System.IO.File.Exists(@file);
            }
            catch (Exception)
            {
                // Exceptions from the core are turned into false, and the finally still closes the
                // wait form.
                return false;
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }
        }
        
        /// <summary>
        /// Save File Dialog
        /// </summary>
        /// <returns></returns>
        public bool SaveFileDialog()
        {
            if (!this.IsOpen()) return false;

            bool rslt = false;

            // The suggested name starts from the first listed file's logical path, so a model
            // converted from VIZ suggests the original name rather than the temp one.
            string abstractTargetFile = this.Files[0];
            abstractTargetFile = this.GetValidFileName(abstractTargetFile, "");

            string sPath = System.IO.Path.GetDirectoryName(this.Files[0]);
            // If the first file's folder still exists, the model is saved there without any
            // dialog; the dialog appears only when that folder is gone.
            if (System.IO.Directory.Exists(sPath))
            {
                rslt = this.Save(Data.SaveFileType.VIZX, string.Format(@"{0}\{1}", sPath, abstractTargetFile), false);
            }
            else
            {
                string fileName = System.IO.Path.GetFileNameWithoutExtension(abstractTargetFile).ToUpper();

                var dlg = new System.Windows.Forms.SaveFileDialog();
                dlg.Title = LanguageManager.GetString("T01240-2", "저장");
                dlg.Filter = string.Format("VIZX (*.vizx)|*.vizx");
                dlg.FileName = string.Format("{0}.vizx", fileName);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    rslt = this.Save(Data.SaveFileType.VIZX, dlg.FileName, false);
            }
            return rslt;
        }

        /// <summary>
        /// Save As File Dialog
        /// </summary>
        /// <returns></returns>
        public bool SaveAsFileDialog()
        {
            if (!this.IsOpen()) return false;

            bool rslt = false;

            // Uses the raw first list entry, which is upper-cased and may be a temp path, rather
            // than the logical path SaveFileDialog uses.
            string abstractTargetFile = this.Models.ToList()[0];
            abstractTargetFile = this.GetValidFileName(abstractTargetFile, "");

            string fileName = System.IO.Path.GetFileNameWithoutExtension(abstractTargetFile).ToUpper();

            var dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-3", "다른 이름으로 저장");
            dlg.Filter = this.SaveFilter;
            dlg.FileName = fileName;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                rslt = this.Save((Data.SaveFileType)dlg.FilterIndex - 1, dlg.FileName, true);
            return rslt;
        }

        /// <summary>
        /// Export Dialog
        /// </summary>
        public void ExportModelDialog()
        {
            // Needs an open file; the export dialog receives this manager and performs the export
            // itself.
            if (!this.IsOpen()) return;

            var dlg = new Dialogs.ExportDialog(this);

            dlg.ShowDialog();
        }

        /// <summary>
        /// Export Structure Dialog
        /// </summary>
        public void ExportStructureDialog()
        {
            // Same pattern for the structure export dialog, which receives this manager.
            if (!this.IsOpen()) return;

            var dlg = new Dialogs.ExportStructureDialog(this);

            dlg.ShowDialog();
        }

        /// <summary>
        /// 모델 구조 내보내기 (CSV)
        /// </summary>
        /// <param name="path">저장 경로</param>
        /// <param name="structure">단계별 구조 컬럼 출력 여부</param>
        /// <param name="part">파트 포함 여부</param>
        /// <param name="body">바디 포함 여부</param>
        /// <param name="openExplorer">내보낸 파일 익스플로러로 표시</param>
        public void ExportStructure(string path, bool structure, bool part, bool body, bool openExplorer = false)
        {
            // Returns silently without an open model, writing no file and showing no message.
            if (!this.IsOpen()) return;

            // Bodies can only be exported together with parts, so part false forces body false,
            // leaving three cases below.
            if (!part)
                body = false;

            string separator = ",";

            List<Data.Node> items = null;
            // No parts gives assemblies only; parts without bodies uses ALL; parts with bodies
            // uses ALL_INCLUDE_BODY.
            if (!part && !body)
                items = this.OBJECT3D_GetObjectByFilter(Data.Object3dFilter.ASSEMBLY);
            else if (part && !body)
                items = this.OBJECT3D_GetObjectByFilter(Data.Object3dFilter.ALL);
            else
                items = this.OBJECT3D_GetObjectByFilter(Data.Object3dFilter.ALL_INCLUDE_BODY);

            // maxDepth stays 0 in flat mode, and also when the item list is empty.
            int maxDepth = 0;
            if (structure)
                maxDepth = this.GetDepth(items);

            // Rows are ordered by entity ID, then by node index within each entity.
            var sorted = items.OrderBy(n => n.EntityID).ThenBy(n => n.Index).ToList();

            // Encoding.UTF8 writes a byte-order mark, and append false overwrites any existing
            // file.
            using (var sw = new System.IO.StreamWriter(path, false, System.Text.Encoding.UTF8))
            {
                if (!structure)
                {
                    sw.WriteLine(string.Format("ENTITY ID{0}INDEX{0}PARENT{0}NODE{0}UPNODE{0}TYPE{0}DEPTH", separator));
                }
                else
                {
                    // With maxDepth 3 the header gains ",1,2,3" after NODE, one column per level.
                    string depthHeader = string.Empty;
                    for (int i = 0; i < maxDepth; i++)
                        depthHeader += string.Format("{0}{1}", separator, i + 1);

                    sw.WriteLine(string.Format("ENTITY ID{0}INDEX{0}PARENT{0}NODE{1}{0}UPNODE{0}TYPE{0}DEPTH", separator, depthHeader));
                }

                foreach (var item in sorted)
                {
                    string nodeName;
                    // A fresh array of maxDepth + 1 slots is made per row, so only the row's own
                    // level is filled and every row has the same field count. Example: a depth-2
                    // node PIPE with maxDepth 3 gives ",,PIPE,", placing PIPE under the column
                    // headed 2; depth 0 lands under NODE.
                    if (structure)
                        nodeName = this.GetDepthName(item, separator, new string[maxDepth + 1], maxDepth);
                    else
                        nodeName = string.IsNullOrEmpty(item.NodeName) ? "BODY" : item.NodeName;

                    // Columns follow the header order: entity ID, index, parent index, name or
                    // name columns, parent name, kind and depth.
                    sw.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}",
                        separator, item.EntityID, item.Index, item.ParentIndex, nodeName, item.GetParentName(), item.Kind, item.Depth));
                }
            }

            // Either the exported file is shown in Explorer or a completion message is shown,
            // never both.
            if (openExplorer)
            {
                Utility.ExplorerHelper.Show(path);
                return;
            }

            MessageBox.Show(LanguageManager.GetString("M00016", "The export operation is complete."), "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 노드 상태 내보내기
        /// </summary>
        /// <param name="filePath">저장 경로</param>
        /// <param name="includeMarkup">마크업 포함 여부</param>
        /// <param name="compression">압축 방식</param>
        public void ExportNodeStatus(string filePath, bool includeMarkup = true, Data.NodeStatusCompression compression = Data.NodeStatusCompression.None)
        {
            // Silently returns without a core, an open model or a path; the base performs the
            // writing with the given markup and compression choices.
            if (VIZCore == null)
                return;

            if (!this.IsOpen())
                return;

            if (string.IsNullOrEmpty(filePath))
                return;

            this.MODEL_ExportNodeStatus(filePath, includeMarkup, compression);
        }

        /// <summary>
        /// 저장된 노드 상태와 현재 모델 비교
        /// </summary>
        /// <param name="filePath">노드 상태 파일 경로</param>
        /// <param name="importMarkup">마크업 가져오기 여부</param>
        /// <returns>비교 결과</returns>
        public Data.NodeStatusDiff CompareNodeStatus(string filePath, bool importMarkup = false)
        {
            // Each failed precondition, including a missing file, returns null rather than
            // throwing.
            if (VIZCore == null)
                return null;

            if (!this.IsOpen())
                return null;

            if (string.IsNullOrEmpty(filePath))
                return null;

            if (!System.IO.File.Exists(filePath))
                return null;

            return this.MODEL_CompareNodeStatus(filePath, importMarkup);
        }

        /// <summary>
        /// 노드의 단계별 이름 (구분자로 연결)
        /// </summary>
        internal string GetDepthName(Data.Node item, string separator, string[] separators, int maxDepth)
        {
            // Writes into the caller's array at the item's Depth, so Depth must be below the array
            // length; a node with no name is labelled BODY.
            if (string.IsNullOrEmpty(item.NodeName))
                separators[item.Depth] = "BODY";
            else
                separators[item.Depth] = item.NodeName;

            return string.Join(separator, separators);
        }

        /// <summary>
        /// 노드 목록의 최대 Depth
        /// </summary>
        internal int GetDepth(List<Data.Node> node)
        {
            // Returns 0 for an empty list; otherwise the largest Depth found.
            int depth = 0;
            foreach (var item in node)
                depth = Math.Max(depth, item.Depth);

            return depth;
        }

        /// <summary>
        /// Export STL 내보내기
        /// </summary>
        /// <param name="path">저장 경로</param>
        /// <param name="ascii">ASCII 포맷(true) / Binary 포맷(false)</param>
        public void ExportStl(string path, bool ascii = true)
        {
            // Validation throws when EnableBody is false or the path is blank, and creates the
            // target folder; this overload has no core check of its own.
            ValidateExportPath(path);
            // 로드된 모델 전체 순회
            List<TriangleMesh<ColorMeshVertex>> meshList =
                this.MODEL_GetBodyMeshesAll(null);
            // An empty mesh set throws InvalidOperationException instead of writing an empty file.
            if (meshList.Count == 0)
                throw new InvalidOperationException("내보낼 Mesh 데이터가 없습니다.");

            if (ascii)
                ExportStlAsciiInternal(path, meshList);
            else
                ExportStlBinaryInternal(path, meshList);
        }

        /// <summary>
        /// Export STL 내보내기
        /// </summary>
        /// <param name="path">저장경로</param>
        /// <param name="nodes">내보낼 노드 리스트</param>
        /// <param name="ascii">ASCII 포멧(true) / Binary 포멧(false)</param>
        public void ExportStl(string path, List<Data.Node> nodes, bool ascii = true)
        {
            // The node overload throws ArgumentException for a null or empty list before the path
            // is validated.
            if (VIZCore == null) 
                return;

            if (nodes == null || nodes.Count == 0)
                throw new ArgumentException("내보낼 노드가 없습니다.", nameof(nodes));
            
            ValidateExportPath(path);

            List<TriangleMesh<ColorMeshVertex>> meshList = this.MODEL_GetBodyMeshes(nodes, null);
            if (meshList.Count == 0)
                throw new InvalidOperationException("내보낼 Mesh 데이터가 없습니다.");

            if (ascii)
                ExportStlAsciiInternal(path, meshList);
            else
                ExportStlBinaryInternal(path, meshList);
        }

        /// <summary>
        /// Export STL
        /// </summary>
        /// <param name="path">저장경로</param>
        /// <param name="option">내보내기 옵션</param>
        /// <param name="ascii">ASCII 포멧(true) / Binary 포멧(false)</param>
        public void ExportStl(string path, Data.ExportOption option, bool ascii = true)
        {
            if (VIZCore == null) 
                return;

            // ALL exports every body mesh; other options are turned into node lists by
            // GetNodesFromExportOption.
            if (option == Data.ExportOption.ALL)
            {
                this.ExportStl(path, ascii);
                return;
            }

            var nodes = this.GetNodesFromExportOption(option);
            this.ExportStl(path, nodes, ascii);
        }

        /// <summary>
        /// Export STL Dialog
        /// </summary>
        /// <param name="ascii">ASCII 포멧(true) / Binary 포멧(false)</param>
        /// <param name="showFileInExplorer">내보내기 경로 파일콤보 바로가기 여부</param>
        /// <returns>성공 여부</returns>
        public bool ExportStlDialog(bool ascii = true, bool showFileInExplorer = true)
        {
            if (VIZCore == null) 
                return false;

            if (!this.IsOpen()) 
                return false;

            var dlg = new SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dlg.Filter = "STL (*.stl)|*.stl";
            // The suggested name is the first listed file's logical base name with .stl.
            dlg.FileName = $"{System.IO.Path.GetFileNameWithoutExtension(this.Files[0])}.stl";

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            // Any exception from validation or writing becomes false without a message to the
            // user, and Explorer is not opened.
            try
            {
                this.ExportStl(dlg.FileName, ascii);
            }
            catch
            {
                return false;
            }

            if (showFileInExplorer)
                Utility.ExplorerHelper.Show(dlg.FileName);

            return true;
        }

        /// <summary>
        /// Export STL Dialog
        /// </summary>
        /// <param name="option">내보내기 옵션</param>
        /// <param name="ascii">ASCII 포멧(true) / Binary 포멧(false)</param>
        /// <param name="showFileInExplorer">내보내기 경로 파일콤보 바로가기 여부</param>
        /// <returns>성공 여부</returns>
        public bool ExportStlDialog(List<Data.Node> nodes, bool ascii = true, bool showFileInExplorer = true)
        {
            // The node variant also returns false, rather than throwing, for a missing or empty
            // node list.
            if (VIZCore == null) 
                return false;

            if (!this.IsOpen())
                return false;

            if (nodes == null || nodes.Count == 0)
                return false;

            var dlg = new SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dlg.Filter = "STL (*.stl)|*.stl";
            dlg.FileName = $"{System.IO.Path.GetFileNameWithoutExtension(this.Files[0])}.stl";

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            try
            {
                this.ExportStl(dlg.FileName, nodes, ascii);
            }
            catch
            {
                return false;
            }

            if (showFileInExplorer)
                Utility.ExplorerHelper.Show(dlg.FileName);

            return true;
        }

        /// <summary>
        /// Export OBJ 내보내기
        /// </summary>
        /// <param name="path">저장 경로</param>
        public void ExportObj(string path)
        {
            // Defaults to writing no .mtl file.
            this.ExportObj(path, false);
        }

        /// <summary>
        /// Export OBJ internal (material-aware)
        /// </summary>
        public void ExportObj(string path, bool exportMaterials)
        {
            // groupNames is later indexed once per mesh, so the mesh query must add one name to
            // nodeNames for each mesh it returns.
            ValidateExportPath(path);
            var nodeNames = new List<string>();
            List<TriangleMesh<ColorMeshVertex>> meshList =
                this.MODEL_GetBodyMeshesAll(nodeNames);
            if (meshList.Count == 0)
                throw new InvalidOperationException("내보낼 Mesh 데이터가 없습니다.");

            ExportObjInternal(path, meshList, nodeNames, exportMaterials);
        }

        /// <summary>
        /// Export OBJ with nodes
        /// </summary>
        public void ExportObj(string path, List<Data.Node> nodes)
        {
            this.ExportObj(path, nodes, false);
        }

        /// <summary>
        /// Export OBJ with nodes (material-aware)
        /// </summary>
        public void ExportObj(string path, List<Data.Node> nodes, bool exportMaterials)
        {
            if (VIZCore == null)
                return;

            if (nodes == null || nodes.Count == 0)
                throw new ArgumentException("내보낼 노드가 없습니다.", nameof(nodes));

            ValidateExportPath(path);
            var nodeNames = new List<string>();
            List<TriangleMesh<ColorMeshVertex>> meshList =
                this.MODEL_GetBodyMeshes(nodes, nodeNames);
            if (meshList.Count == 0)
                throw new InvalidOperationException("내보낼 Mesh 데이터가 없습니다.");

            ExportObjInternal(path, meshList, nodeNames, exportMaterials);
        }

        /// <summary>
        /// Export OBJ with option
        /// </summary>
        public void ExportObj(string path, Data.ObjExportOption option)
        {
            // A null option falls back to a default ObjExportOption, here and in the node overload
            // below.
            if (VIZCore == null)
                return;

            ValidateExportPath(path);
            var nodeNames = new List<string>();
            var meshList = this.MODEL_GetBodyMeshesAll(nodeNames);
            if (meshList.Count == 0)
                throw new InvalidOperationException("내보낼 Mesh 데이터가 없습니다.");

            ExportObjWithOptionInternal(path, meshList, nodeNames, option ?? new Data.ObjExportOption());
        }

        /// <summary>
        /// Export OBJ with nodes and option
        /// </summary>
        public void ExportObj(string path, List<Data.Node> nodes, Data.ObjExportOption option)
        {
            if (VIZCore == null)
                return;

            if (nodes == null || nodes.Count == 0)
                throw new ArgumentException("내보낼 노드가 없습니다.", nameof(nodes));

            ValidateExportPath(path);
            var nodeNames = new List<string>();
            var meshList = this.MODEL_GetBodyMeshes(nodes, nodeNames);
            if (meshList.Count == 0)
                throw new InvalidOperationException("내보낼 Mesh 데이터가 없습니다.");

            ExportObjWithOptionInternal(path, meshList, nodeNames, option ?? new Data.ObjExportOption());
        }

        /// <summary>
        /// Export OBJ with export option enum
        /// </summary>
        public void ExportObj(string path, Data.ExportOption option)
        {
            this.ExportObj(path, option, false);
        }

        /// <summary>
        /// Export OBJ with export option enum (material-aware)
        /// </summary>
        public void ExportObj(string path, Data.ExportOption option, bool exportMaterials)
        {
            if (VIZCore == null)
                return;

            // ALL exports all body meshes; other options resolve nodes first, as for STL.
            if (option == Data.ExportOption.ALL)
            {
                this.ExportObj(path, exportMaterials);
                return;
            }

            var nodes = this.GetNodesFromExportOption(option);
            this.ExportObj(path, nodes, exportMaterials);
        }

        /// <summary>
        /// Export OBJ Dialog
        /// </summary>
        /// <param name="showFileInExplorer">내보낸 파일 익스플로러로 표시</param>
        /// <returns>성공 여부</returns>
        public bool ExportObjDialog(bool showFileInExplorer = true)
        {
            if (VIZCore == null) 
                return false;

            if (!this.IsOpen()) 
                return false;

            var dlg = new SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dlg.Filter = "OBJ (*.obj)|*.obj";
            // The suggested name is the first listed file's logical base name with .obj.
            dlg.FileName = $"{System.IO.Path.GetFileNameWithoutExtension(this.Files[0])}.obj";

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            try
            {
                this.ExportObj(dlg.FileName);
            }
            catch
            {
                return false;
            }

            if (showFileInExplorer)
                Utility.ExplorerHelper.Show(dlg.FileName);

            return true;
        }

        /// <summary>
        /// Export OBJ Dialog with nodes
        /// </summary>
        /// <param name="nodes">내보낼 노드 리스트</param>
        /// <param name="showFileInExplorer">내보낸 파일 익스플로러로 표시</param>
        /// <returns>성공 여부</returns>
        public bool ExportObjDialog(List<Data.Node> nodes, bool showFileInExplorer = true)
        {
            if (VIZCore == null) 
                return false;

            if (!this.IsOpen())
                return false;

            if (nodes == null || nodes.Count == 0)
                return false;

            var dlg = new SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dlg.Filter = "OBJ (*.obj)|*.obj";
            dlg.FileName = $"{System.IO.Path.GetFileNameWithoutExtension(this.Files[0])}.obj";

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            try
            {
                this.ExportObj(dlg.FileName, nodes);
            }
            catch
            {
                return false;
            }

            if (showFileInExplorer)
                Utility.ExplorerHelper.Show(dlg.FileName);

            return true;
        }

        private void ValidateExportPath(string path)
        {
            // The body-enable check comes first, so a blank path with bodies disabled reports the
            // EnableBody error rather than the path error.
            if (!this.EnableBody)
                throw new Data.VIZCoreException("Please try again after setting [EnableBody = true].");

            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentNullException(nameof(path), "저장 경로가 비어 있습니다.");

            // 저장 폴더가 없으면 생성
            string dir = System.IO.Path.GetDirectoryName(path);
            // A path with no folder part, such as a bare file name, skips folder creation and is
            // written relative to the current directory.
            if (!string.IsNullOrEmpty(dir) && !System.IO.Directory.Exists(dir))
                System.IO.Directory.CreateDirectory(dir);
        }

        private static void ExportObjInternal(string path, List<TriangleMesh<ColorMeshVertex>> meshList, List<string> nodeNames, bool exportMaterials)
        {
            // One unique name per mesh, used for o, g and the material name, so each usemtl
            // matches a newmtl entry in the .mtl exactly.
            string[] groupNames = GalviTec.NET.Interop.VIZCoreBase.MODEL_BuildUniqueObjGroupNames(nodeNames);

            // .mtl companion path (same directory & base name as .obj).
            string mtlPath = exportMaterials
                ? System.IO.Path.ChangeExtension(path, ".mtl")
                : null;

            // UTF8Encoding(false) writes no byte-order mark; the file is overwritten if it exists.
            using (var sw = new System.IO.StreamWriter(path, false, new System.Text.UTF8Encoding(false)))
            {
                sw.WriteLine("# GalviTec OBJ Export");
                if (exportMaterials)
                    sw.WriteLine("mtllib " + System.IO.Path.GetFileName(mtlPath));

                // 전체 정점을 순서대로 기록
                int indexOffset = 1;
                // All vertices are written first and faces afterwards, so each mesh's faces need
                // the global 1-based position of its first vertex. Example: meshes with 4 and 3
                // vertices get offsets 1 and 5, and local index 0 of the second mesh is written as
                // 5.
                var vertexOffsets = new int[meshList.Count];

                for (int m = 0; m < meshList.Count; m++)
                {
                    vertexOffsets[m] = indexOffset;
                    foreach (var vert in meshList[m].Vertices)
                    {
                        // Invariant formatting keeps '.' as the decimal separator whatever the
                        // user's culture.
                        sw.WriteLine(FormattableString.Invariant(
                            $"v {vert.Position.X:F6} {vert.Position.Y:F6} {vert.Position.Z:F6}"));
                    }
                    indexOffset += meshList[m].Vertices.Count;
                }

                // 각 메쉬(노드)를 group + material(f) 블록으로 출력
                for (int m = 0; m < meshList.Count; m++)
                {
                    var mesh = meshList[m];
                    int offset = vertexOffsets[m];

                    sw.WriteLine("o " + groupNames[m]);
                    sw.WriteLine("g " + groupNames[m]);

                    // Material bracket name matches the .mtl newmtl exactly.
                    if (exportMaterials)
                        sw.WriteLine("usemtl " + groupNames[m]);

                    // 면(face) 기록
                    var idx = mesh.Indices;
                    // Indices are read in triples; one or two trailing indices that do not form a
                    // triangle are ignored.
                    for (int i = 0; i + 2 < idx.Count; i += 3)
                    {
                        int i0 = (int)idx[i] + offset;
                        int i1 = (int)idx[i + 1] + offset;
                        int i2 = (int)idx[i + 2] + offset;
                        sw.WriteLine($"f {i0} {i1} {i2}");
                    }
                }
            }

            // The .mtl is written after the .obj has been closed; the .obj already names it
            // through the mtllib line.
            if (exportMaterials)
                ExportMtlInternal(mtlPath, meshList, groupNames);
        }

        private static void ExportMtlInternal(string mtlPath, List<TriangleMesh<ColorMeshVertex>> meshList, string[] groupNames)
        {
            // One material per mesh, coloured by that mesh's first vertex and listed in mesh order
            // so it lines up with groupNames.
            var colors = new List<Color4>(meshList.Count);
            for (int m = 0; m < meshList.Count; m++)
                colors.Add(MeshRepresentativeColor(meshList[m]));

            ExportMtlInternal(mtlPath, groupNames, colors);
        }

        private static void ExportMtlInternal(string mtlPath, System.Collections.Generic.IList<string> names, System.Collections.Generic.IList<Color4> colors)
        {
            // names and colors must have the same length, since both are read with the index
            // running over names.
            using (var sw = new System.IO.StreamWriter(mtlPath, false, new System.Text.UTF8Encoding(false)))
            {
                sw.WriteLine("# GalviTec MTL Export");
                for (int i = 0; i < names.Count; i++)
                {
                    var c = colors[i];
                    // Material bracket name = the unique groupNames[i]; `Kd` carries this material's color.
                    sw.WriteLine("newmtl " + names[i]);
                    // Kd=기본색(RGB), Ka=기본색*0.2, Ks=0, d=알파(투명도)
                    sw.WriteLine(FormattableString.Invariant(
                        $"Kd {c.R:F4} {c.G:F4} {c.B:F4}"));
                    // Example: Kd 0.5000 0.2500 1.0000 gives Ka 0.1000 0.0500 0.2000.
                    sw.WriteLine(FormattableString.Invariant(
                        $"Ka {c.R * 0.2f:F4} {c.G * 0.2f:F4} {c.B * 0.2f:F4}"));
                    sw.WriteLine("Ks 0.0000 0.0000 0.0000");
                    sw.WriteLine(FormattableString.Invariant(
                        $"d {c.A:F4}"));
                    sw.WriteLine("illum 1");
                    sw.WriteLine();
                }
            }
        }

        private static void ExportObjWithOptionInternal(
            string path,
            List<TriangleMesh<ColorMeshVertex>> meshList,
            List<string> nodeNames,
            Data.ObjExportOption option)
        {
            // Unique group names shared by o/g and usemtl brackets.
            string[] groupNames = GalviTec.NET.Interop.VIZCoreBase.MODEL_BuildUniqueObjGroupNames(nodeNames);

            // Material and inline modes exclude each other because both come from one enum value;
            // any other mode writes neither.
            bool exportMaterials = option.VertexColor == Data.ObjVertexColorMode.Material;
            bool inlineColor = option.VertexColor == Data.ObjVertexColorMode.Inline;

            // Resolve material slots before writing so the 'usemtl' of the first face block matches the .mtl.
            var meshMtlIndex = new int[meshList.Count]; // per mesh: material slot index
            var mtlSlotNames = new List<string>();       // material slot -> newmtl name (= header bracket)
            var mtlSlotColors = new List<Color4>();
            // Slots are assigned before anything is written so usemtl lines can name them;
            // meshMtlIndex maps each mesh to a slot in mtlSlotNames and mtlSlotColors.
            if (exportMaterials)
                AssignObjMaterials(meshList, groupNames, option.MaterialGrouping, meshMtlIndex, mtlSlotNames, mtlSlotColors);

            string mtlPath = null;
            if (exportMaterials)
            {
                // A blank MaterialPath places the .mtl beside the .obj with the same base name;
                // the folder is created if missing.
                mtlPath = string.IsNullOrWhiteSpace(option.MaterialPath)
                    ? System.IO.Path.ChangeExtension(path, ".mtl")
                    : option.MaterialPath;

                // 출력 폴더 보장
                string dir = System.IO.Path.GetDirectoryName(mtlPath);
                if (!string.IsNullOrEmpty(dir) && !System.IO.Directory.Exists(dir))
                    System.IO.Directory.CreateDirectory(dir);
            }

            using (var sw = new System.IO.StreamWriter(path, false, new System.Text.UTF8Encoding(false)))
            {
                sw.WriteLine("# GalviTec OBJ Export");
                if (exportMaterials)
                    sw.WriteLine("mtllib " + BuildMtlLibPath(path, mtlPath));

                // o / g names are emitted at group level (not inside the vertex/face loop).
                if (!option.IncludeGroups)
                {
                    // Without groups the whole file is one object, and faces follow without
                    // per-mesh o or g lines.
                    sw.WriteLine("o GalviTec_Export");
                }

                // 1) Vertices
                int indexOffset = 1;
                var vertexOffsets = new int[meshList.Count];

                for (int m = 0; m < meshList.Count; m++)
                {
                    vertexOffsets[m] = indexOffset;
                    foreach (var vert in meshList[m].Vertices)
                    {
                        if (inlineColor)
                        {
                            // Inline mode appends the vertex RGB after the position on each v
                            // line; alpha is not written.
                            sw.WriteLine(FormattableString.Invariant(
                                $"v {vert.Position.X:F6} {vert.Position.Y:F6} {vert.Position.Z:F6} {vert.Color.R:F4} {vert.Color.G:F4} {vert.Color.B:F4}"));
                        }
                        else
                        {
                            sw.WriteLine(FormattableString.Invariant(
                                $"v {vert.Position.X:F6} {vert.Position.Y:F6} {vert.Position.Z:F6}"));
                        }
                    }
                    indexOffset += meshList[m].Vertices.Count;
                }

                // 2) Per-face normals
                if (option.IncludeNormals)
                {
                    // One vn per triangle is written, walking meshes and triangles in the same
                    // order as the face loop below, so a single running normalIndex lines them up.
                    // Example: if mesh 0 has 2 triangles, the first face of mesh 1 uses vn 3.
                    // Normals use mesh-local indices, with no offset.
                    for (int m = 0; m < meshList.Count; m++)
                    {
                        var mesh = meshList[m];
                        var idx = mesh.Indices;
                        for (int i = 0; i + 2 < idx.Count; i += 3)
                        {
                            int i0 = (int)idx[i];
                            int i1 = (int)idx[i + 1];
                            int i2 = (int)idx[i + 2];
                            var v0 = mesh.Vertices[i0];
                            var v1 = mesh.Vertices[i1];
                            var v2 = mesh.Vertices[i2];
                            var normal = CalcNormal(v0, v1, v2);
                            sw.WriteLine(FormattableString.Invariant(
                                $"vn {normal.X:F6} {normal.Y:F6} {normal.Z:F6}"));
                        }
                    }
                }

                // 3) Groups + faces
                int normalIndex = 1;
                // -1 forces the first usemtl; without groups, consecutive meshes sharing a slot
                // get a single usemtl, e.g. PerColor meshes red, red, blue write usemtl twice.
                int currentMtlSlot = -1;

                for (int m = 0; m < meshList.Count; m++)
                {
                    var mesh = meshList[m];
                    int offset = vertexOffsets[m];

                    if (option.IncludeGroups)
                    {
                        sw.WriteLine("o " + groupNames[m]);
                        sw.WriteLine("g " + groupNames[m]);
                        currentMtlSlot = -1; // force re-emit after a new group
                    }

                    // Write usemtl when entering a mesh whose slot differs from current.
                    if (exportMaterials && meshMtlIndex[m] != currentMtlSlot)
                    {
                        sw.WriteLine("usemtl " + mtlSlotNames[meshMtlIndex[m]]);
                        currentMtlSlot = meshMtlIndex[m];
                    }

                    var idx = mesh.Indices;
                    for (int i = 0; i + 2 < idx.Count; i += 3)
                    {
                        int i0 = (int)idx[i] + offset;
                        int i1 = (int)idx[i + 1] + offset;
                        int i2 = (int)idx[i + 2] + offset;

                        if (option.IncludeNormals)
                        {
                            // The v//vn form gives vertex and normal indices with no texture
                            // coordinates.
                            sw.WriteLine($"f {i0}//{normalIndex} {i1}//{normalIndex} {i2}//{normalIndex}");
                            normalIndex++;
                        }
                        else
                        {
                            sw.WriteLine($"f {i0} {i1} {i2}");
                        }
                    }
                }
            }

            // Only slots created by AssignObjMaterials are written, so PerColor can produce fewer
            // materials than meshes.
            if (exportMaterials)
                ExportMtlInternal(mtlPath, mtlSlotNames, mtlSlotColors);
        }

        private static string BuildMtlLibPath(string objPath, string mtlPath)
        {
            // Both paths are made absolute first, so relative inputs resolve against the current
            // directory.
            var objFullPath = System.IO.Path.GetFullPath(objPath);
            var mtlFullPath = System.IO.Path.GetFullPath(mtlPath);

            // Same folder: the mtllib entry is just the file name.
            if (string.Equals(
                System.IO.Path.GetDirectoryName(objFullPath),
                System.IO.Path.GetDirectoryName(mtlFullPath),
                StringComparison.OrdinalIgnoreCase))
            {
                return System.IO.Path.GetFileName(mtlFullPath);
            }

            // Different drive roots cannot be expressed relatively, so the full path is used with
            // backslashes turned into forward slashes.
            if (!string.Equals(
                System.IO.Path.GetPathRoot(objFullPath),
                System.IO.Path.GetPathRoot(mtlFullPath),
                StringComparison.OrdinalIgnoreCase))
            {
                return mtlFullPath.Replace(System.IO.Path.DirectorySeparatorChar, '/');
            }

            // Otherwise a relative URI from the .obj to the .mtl is used. Example: C:\out\a.obj
            // and C:\out\mat\a.mtl give mat/a.mtl, and UnescapeDataString turns %20 back into
            // spaces.
            var relative = new Uri(objFullPath).MakeRelativeUri(new Uri(mtlFullPath));
            return Uri.UnescapeDataString(relative.ToString());
        }

        private static void AssignObjMaterials(
            List<TriangleMesh<ColorMeshVertex>> meshList,
            string[] groupNames,
            Data.ObjMaterialGrouping grouping,
            int[] mtlIndex,
            List<string> mtlNames,
            List<Color4> mtlColors)
        {
            // Fills the caller's collections in place: mtlIndex must already hold one slot per
            // mesh, and mtlNames and mtlColors receive one entry per material slot.
            switch (grouping)
            {
                case Data.ObjMaterialGrouping.Single:
                    // 모든 mesh -> 하나의 재질 (슬롯 0)
                    mtlNames.Add("GalviTec_Mat_Single");
                    // A single-material export takes the first mesh's colour, or grey 0.7 with
                    // alpha 1 when there are no meshes.
                    mtlColors.Add(meshList.Count > 0 ? MeshRepresentativeColor(meshList[0]) : new Color4(0.7f, 0.7f, 0.7f, 1f));
                    for (int m = 0; m < meshList.Count; m++)
                        mtlIndex[m] = 0;
                    break;

                case Data.ObjMaterialGrouping.PerNode:
                    // mesh마다 자체 재질 (이름은 노드 이름 기반 -> groupNames와 동일)
                    for (int m = 0; m < meshList.Count; m++)
                    {
                        // Per-node slots are numbered in mesh order and reuse the group names, so
                        // slot m belongs to mesh m.
                        mtlIndex[m] = mtlNames.Count;
                        mtlNames.Add(groupNames[m]);
                        mtlColors.Add(MeshRepresentativeColor(meshList[m]));
                    }
                    break;

                case Data.ObjMaterialGrouping.PerColor:
                // Any grouping value other than Single and PerNode falls through to per-colour
                // grouping.
                default:
                    // 고유 색상 -> 재질 1개 (RGBA를 8bit 양자화하여 그룹핑)
                    var colorKeyToIndex = new Dictionary<uint, int>();
                    for (int m = 0; m < meshList.Count; m++)
                    {
                        var color = MeshRepresentativeColor(meshList[m]);
                        // The key packs quantised RGBA into one uint, with R in the high byte.
                        // Example: (1, 0, 0, 1) gives 0xFF0000FF and the material
                        // GalviTec_Mat_FF0000FF. Meshes whose channels round to the same bytes
                        // share one slot and take the colour of the first such mesh.
                        uint key = (QuantizeColorByte(color.R) << 24)
                                 | (QuantizeColorByte(color.G) << 16)
                                 | (QuantizeColorByte(color.B) << 8)
                                 | (QuantizeColorByte(color.A));

                        // The first mesh with a new key creates a slot; later meshes with the same
                        // key reuse it.
                        if (!colorKeyToIndex.TryGetValue(key, out int slot))
                        {
                            slot = mtlNames.Count;
                            colorKeyToIndex[key] = slot;
                            // 색상 키 기반 고유 재질 이름
                            mtlNames.Add($"GalviTec_Mat_{key:X8}");
                            mtlColors.Add(color);
                        }
                        mtlIndex[m] = slot;
                    }
                    break;
            }
        }

        private static uint QuantizeColorByte(float channel)
        {
            // NaN and non-positive values clamp to 0 and values of 1 or more to 255; in between,
            // Math.Round rounds halves to even, so 0.5 gives 127.5, which becomes 128.
            if (float.IsNaN(channel) || channel <= 0f)
                return 0;
            if (channel >= 1f)
                return 255;
            return (uint)Math.Round(channel * 255f);
        }

        private static Color4 MeshRepresentativeColor(TriangleMesh<ColorMeshVertex> mesh)
        {
            // A null or vertex-less mesh yields grey 0.7 with full alpha; otherwise the first
            // vertex's colour stands for the whole mesh, so colour changes across a mesh do not
            // reach its material.
            if (mesh == null || mesh.Vertices.Count == 0)
                return new Color4(0.7f, 0.7f, 0.7f, 1f);
            return mesh.Vertices[0].Color;
        }

        private static Vector3 CalcNormal(ColorMeshVertex v0, ColorMeshVertex v1, ColorMeshVertex v2)
        {
            // The normal follows the right-hand rule on v0, v1, v2: (0,0,0), (1,0,0), (0,1,0)
            // gives (0,0,1), and swapping v1 and v2 flips it to (0,0,-1).
            var edge1 = new Vector3(
                v1.Position.X - v0.Position.X,
                v1.Position.Y - v0.Position.Y,
                v1.Position.Z - v0.Position.Z);
            var edge2 = new Vector3(
                v2.Position.X - v0.Position.X,
                v2.Position.Y - v0.Position.Y,
                v2.Position.Z - v0.Position.Z);

            var cross = edge1.Cross(edge2);
            float len = cross.Length;
            // Degenerate triangles, whose cross product is shorter than float.Epsilon, get a zero
            // normal instead of a division by zero.
            if (len < float.Epsilon)
                return Vector3.Zero;

            return new Vector3(cross.X / len, cross.Y / len, cross.Z / len);
        }

        // ASCII STL Export
        private static void ExportStlAsciiInternal(string path, List<TriangleMesh<ColorMeshVertex>> meshList)
        {
            // All meshes go into one solid, and vertices are repeated per facet since STL has no
            // shared vertex list.
            using (var sw = new System.IO.StreamWriter(path, false, new System.Text.UTF8Encoding(false)))
            {
                sw.WriteLine("solid GalviTec_Export");
                foreach (var mesh in meshList)
                {
                    var idx = mesh.Indices;
                    for (int i = 0; i + 2 < idx.Count; i += 3)
                    {
                        var v0 = mesh.Vertices[(int)idx[i]];
                        var v1 = mesh.Vertices[(int)idx[i + 1]];
                        var v2 = mesh.Vertices[(int)idx[i + 2]];
                        var normal = CalcNormal(v0, v1, v2);
                        sw.WriteLine(FormattableString.Invariant(
                        $"  facet normal {normal.X:F6} {normal.Y:F6} {normal.Z:F6}"));
                        sw.WriteLine("    outer loop");
                        sw.WriteLine(FormattableString.Invariant($"      vertex {v0.Position.X:F6} {v0.Position.Y:F6} {v0.Position.Z:F6}"));
                        sw.WriteLine(FormattableString.Invariant($"      vertex {v1.Position.X:F6} {v1.Position.Y:F6} {v1.Position.Z:F6}"));
                        sw.WriteLine(FormattableString.Invariant($"      vertex {v2.Position.X:F6} {v2.Position.Y:F6} {v2.Position.Z:F6}"));
                        sw.WriteLine("    endloop");
                        sw.WriteLine("  endfacet");
                    }
                }
                sw.WriteLine("endsolid GalviTec_Export");
            }
        }

        // Binary STL Export
        private void ExportStlBinaryInternal(string path, List<TriangleMesh<ColorMeshVertex>> meshList)
        {
            // 삼각형 총 개수 계산
            uint triangleCount = 0;
            // The count uses integer division and the write loop takes only complete triples, so
            // both agree: 7 indices count and write 2 triangles.
            foreach (var mesh in meshList)
                triangleCount += (uint)(mesh.Indices.Count / 3);

            using (var fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            using (var bw = new System.IO.BinaryWriter(fs))
            {
                // 80바이트 헤더
                byte[] header = new byte[80];
                // The header text is copied into a zero-filled 80-byte buffer and cut off at 80
                // bytes if longer.
                var headerBytes = System.Text.Encoding.ASCII.GetBytes("GalviTec Binary STL Export");
                Array.Copy(headerBytes, header, Math.Min(headerBytes.Length, 80));
                bw.Write(header);

                // triangle count
                bw.Write(triangleCount);

                // triangle data
                foreach (var mesh in meshList)
                {
                    var idx = mesh.Indices;
                    for (int i = 0; i + 2 < idx.Count; i += 3)
                    {
                        // Values go out through BinaryWriter in little-endian order: the normal,
                        // three vertex positions, then a zero attribute word per triangle.
                        var v0 = mesh.Vertices[(int)idx[i]];
                        var v1 = mesh.Vertices[(int)idx[i + 1]];
                        var v2 = mesh.Vertices[(int)idx[i + 2]];
                        var normal = CalcNormal(v0, v1, v2);

                        // normal
                        bw.Write(normal.X);
                        bw.Write(normal.Y);
                        bw.Write(normal.Z);

                        // vertices
                        bw.Write(v0.Position.X); bw.Write(v0.Position.Y); bw.Write(v0.Position.Z);
                        bw.Write(v1.Position.X); bw.Write(v1.Position.Y); bw.Write(v1.Position.Z);
                        bw.Write(v2.Position.X); bw.Write(v2.Position.Y); bw.Write(v2.Position.Z);

                        // attribute
                        bw.Write((ushort)0);
                    }
                }
            }
        }

        public bool ExportVIZX(string file)
        {
            // The whole model is exported by saving it as .vizx at the given path through
            // SaveAsVIZX.
            if (string.IsNullOrEmpty(file)) 
                throw new System.NullReferenceException("File is null.");

            return this.SaveAsVIZX(file);
        }

        public bool ExportVIZX(string file, List<Data.Node> nodes)
        {
            if (VIZCore == null)
                return false;

            if (string.IsNullOrEmpty(file))
                throw new System.NullReferenceException("File is null.");

            if (nodes == null || nodes.Count == 0)
                throw new System.ArgumentException("내보낼 노드가 없습니다.", nameof(nodes));

            // The wait form is shown before the try and closed in the finally;
            // LastFileOperationMessage is set only when the export call returns rather than
            // throws.
            this.VIZCtrl.InnerShowWaitForm();
            string opMsg;
            bool rslt;
            try
            {
                rslt = this.MODEL_ExportVizxPartial(nodes, file, out opMsg);
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }
            this.LastFileOperationMessage = opMsg;
            return rslt;
        }

        public bool ExportVIZX(string file, Data.ExportOption option)
        {
            if (VIZCore == null)
                return false;

            // ALL uses the whole-model export; other options pass the resolved nodes, and an empty
            // list then throws ArgumentException.
            if (option == Data.ExportOption.ALL)
                return ExportVIZX(file);

            var nodes = this.GetNodesFromExportOption(option);
            return ExportVIZX(file, nodes);
        }

        /// <summary>
        /// 지정한 하나의 노드만 .vizx 파일로 내보낸다.
        /// keepAncestors=true면 루트까지 조상 체인을 받아 단독 로드가 가능하도록 만든다(얇은 껍데기).
        /// 내보내는 동안 WaitForm을 표시한다.
        /// </summary>
        public bool ExportNode(string file, Data.Node node, bool keepAncestors)
        {
            if (VIZCore == null)
                return false;

            if (string.IsNullOrEmpty(file))
                throw new System.NullReferenceException("File is null.");

            // A node of kind Unknown is rejected as a stale reference before any work starts.
            if (node == null || node.Kind == NodeType.Unknown)
                throw new System.ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));

            this.VIZCtrl.InnerShowWaitForm();
            NodeExportResult result;
            try
            {
                result = this.MODEL_ExportNode(file, node, keepAncestors);
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }

            // The message is empty on success, so callers can read LastFileOperationMessage for
            // the reason only after a failure.
            this.LastFileOperationMessage = ToExportNodeMessage(result);
            return result == NodeExportResult.Success;
        }

        private static string ToExportNodeMessage(NodeExportResult result)
        {
            // Each result not listed maps to the generic write-failure message.
            switch (result)
            {
                case NodeExportResult.Success:
                    return string.Empty;
                case NodeExportResult.InvalidNode:
                    return "내보낼 노드가 유효하지 않습니다.";
                case NodeExportResult.TargetFileIsOpen:
                    return "조회 중인 모델 파일 경로로는 내보낼 수 없습니다.";
                case NodeExportResult.ExclusiveModeActive:
                    return "다른 배타 작업이 진행 중이라 내보낼 수 없습니다.";
                default:
                    return "파일 쓰기에 실패했습니다.";
            }
        }

        // 내보내기 옵션에 따른 노드 리스트
        private List<Data.Node> GetNodesFromExportOption(Data.ExportOption option)
        {
            // Callers handle ALL before reaching here; any option other than SELECTED or RENDERED
            // yields visible bodies.
            if (option == Data.ExportOption.SELECTED)
                return this.VIZCtrl.Object3D.FromFilter(Data.Object3dFilter.SELECTED_TOP);
            else if (option == Data.ExportOption.RENDERED)
                return this.VIZCtrl.Object3D.GetRenderedNodes(NodeType.Body);
            return this.VIZCtrl.Object3D.FromFilter(Data.Object3dFilter.VISIBLE_BODY);
        }

        /// <summary>
        /// The failure reason of the last export operation (empty when it succeeded or failed
        /// without a viewer-core diagnostic).
        /// </summary>
        internal string LastFileOperationMessage { get; private set; }

        /// <summary>
        /// 파일 내보내기 실패를 알린다. 원인 메시지가 있으면 함께 보여준다.
        /// </summary>
        private void ShowExportError()
        {
            // The last failure reason is appended on a new line only when one was recorded.
            var text = GalviTec.NET.Manager.LanguageManager.GetString("T02045", "파일을 내보낼 수 없습니다.");
            if (!string.IsNullOrEmpty(this.LastFileOperationMessage))
                text = string.Format("{0}{1}{2}", text, Environment.NewLine, this.LastFileOperationMessage);

            MessageBox.Show(text,
                GalviTec.NET.Manager.LanguageManager.GetString("T01302", "안내"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 파일을 내보낼 수 있는 Dialog
        /// </summary>
        /// <param name="showFileInExplorer">내보내기 경로 파일콤보 바로가기 여부</param>
        /// <returns>성공 여부</returns>
        public bool ExportFileDialog(bool showFileInExplorer = true)
        {
            if (!this.IsOpen()) 
                return false;

            var dlg = new SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dlg.Filter = ExportFilter;

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            // Failure here returns false without a message box, whereas the node overload below
            // calls ShowExportError.
            if (!this.ExportVIZX(dlg.FileName))
                return false;

            if (showFileInExplorer)
                Utility.ExplorerHelper.Show(dlg.FileName);

            return true;
        }

        /// <summary>
        /// 파일을 내보낼 수 있는 Dialog (노드 리스트)
        /// </summary>
        /// <param name="option">내보내기 옵션</param>
        /// <param name="showFileInExplorer">내보내기 경로 파일콤보 바로가기 여부</param>
        /// <returns>성공 여부</returns>
        public bool ExportFileDialog(List<Data.Node> nodes, bool showFileInExplorer = true)
        {
            if (!this.IsOpen()) 
                return false;

            if (nodes == null || nodes.Count == 0)
                return false;

            var dlg = new SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dlg.Filter = ExportFilter;

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            if (!this.ExportVIZX(dlg.FileName, nodes))
            {
                // 실패 시 사용자에게 알림
                this.ShowExportError();
                return false;
            } 
            
            if (showFileInExplorer)
                Utility.ExplorerHelper.Show(dlg.FileName);

            return true;
        }

        /// <summary>
        /// 모델을 VIZ 파일로 내보내기
        /// </summary>
        /// <param name="val"></param>
        public bool ExportVIZ(string output)
        {
            if (VIZCore == null)
                return false;

            if (!this.IsOpen())
                return false;

            if (string.IsNullOrEmpty(output))
                throw new NullReferenceException("Output file is null.");

            // Each call gets its own GUID-named folder under the system temp path, and the .vizx
            // inside gets a second GUID name.
            string tempRoot = System.IO.Path.Combine(
                System.IO.Path.GetTempPath(),
                Guid.NewGuid().ToString("N"));

            string tempVizx = System.IO.Path.Combine(
                tempRoot,
                string.Format("{0}.vizx", Guid.NewGuid().ToString("N"))
            );

            try
            {
                System.IO.Directory.CreateDirectory(tempRoot);
                // The folder is hardened before the model is saved into it, so the saved .vizx
                // inherits the restricted ACL.
                ModelManager.HardenTempDir(tempRoot);

                //임시 디렉토리에 vizx 생성(현재 열려있는 모델 기준)
                if (!this.SaveAsVIZX(tempVizx))
                    return false;

                //임시 디렉토리에 있는 vizx를 viz 형태로 변환하여 내보내기
                return ExportVIZ(tempVizx, output);
            }
            finally
            {
                // The temp folder is removed on every exit, and a failed delete is ignored.
                try
                {
                    if (System.IO.Directory.Exists(tempRoot))
                    {
                        System.IO.Directory.Delete(tempRoot, true);
                    }
                }
                catch { /* ignore */ }
            }
        }

        /// <summary>
        /// 모델을 VIZ 파일로 내보내기 (노드 리스트)
        /// </summary>
        /// <param name="val"></param>
        public bool ExportVIZ(string output, List<Data.Node> nodes)
        {
            if (VIZCore == null)
                return false;

            if (!this.IsOpen())
                return false;

            if (string.IsNullOrEmpty(output))
                throw new NullReferenceException("Output file is null.");

            if (nodes == null || nodes.Count == 0)
                throw new System.ArgumentException("내보낼 노드가 없습니다.", nameof(nodes));

            string opMsg;
            // The partial export reads from a single .vizx source for the open model; a null
            // source ends the call with the reason stored in LastFileOperationMessage.
            string source = this.MODEL_GetSingleVizxSource(out opMsg);
            if (source == null)
            {
                this.LastFileOperationMessage = opMsg;
                return false;
            }
            try
            {
                this.VIZCtrl.InnerShowWaitForm();
                // The node list and source go to the conversion directly, without the temp save
                // the whole-model overload makes.
                bool rslt = GalviTec.NET.Interop.VIZCoreBase.MODEL_ExportViz(source, nodes, output, out opMsg);
                this.LastFileOperationMessage = opMsg;
                return rslt;
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }
        }

        public bool ExportVIZ(string output, Data.ExportOption option)
        {
            if (VIZCore == null)
                return false;

            if (option == Data.ExportOption.ALL)
                return ExportVIZ(output);

            var nodes = this.GetNodesFromExportOption(option);
            return ExportVIZ(output, nodes);
        }

        public bool ExportVIZ(string input, string output)
        {
            if (VIZCore == null)
                return false;

            if (string.IsNullOrEmpty(input))
                throw new NullReferenceException("Input file is null.");

            if (string.IsNullOrEmpty(output))
                throw new NullReferenceException("Output file is null.");
                        
            // 논리경로가 주어진 경우 임시 물리경로로 치환
            input = ModelManager.ToPhysicalPath(input);
            // The physical-path lookup just before this lets callers pass the original .viz path
            // of a converted model and reach its temp .vizx; an unmapped path is used unchanged
            // and must exist, or false is returned.
            if (!System.IO.File.Exists(input))
                return false;

            try
            {
                this.VIZCtrl.InnerShowWaitForm();
                string opMsg;
                // No node list is passed here, unlike the partial overload, and exceptions become
                // false.
                bool rslt = GalviTec.NET.Interop.VIZCoreBase.MODEL_ExportViz(input, null, output, out opMsg);
                this.LastFileOperationMessage = opMsg;
                return rslt;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }
        }

        public bool ExportVIZDialog(bool showFileInExplorer = true)
        {
            if (VIZCore == null)
                return false;

            if (!this.IsOpen())
                return false;

            var dlg = new SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dlg.Filter = "VIZ (*.viz)|*.viz";
            dlg.FileName = $"{System.IO.Path.GetFileNameWithoutExtension(this.Files[0])}.viz";

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            // As with ExportFileDialog(bool), failure returns false without ShowExportError.
            if (!this.ExportVIZ(dlg.FileName))
                return false;

            if (showFileInExplorer)
                Utility.ExplorerHelper.Show(dlg.FileName);

            return true;
        }

        public bool ExportVIZDialog(List<Data.Node> nodes, bool showFileInExplorer = true)
        {
            if (VIZCore == null)
                return false;

            if (!this.IsOpen())
                return false;

            if (nodes == null || nodes.Count == 0)
                return false;

            var dlg = new SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dlg.Filter = "VIZ (*.viz)|*.viz";
            dlg.FileName = $"{System.IO.Path.GetFileNameWithoutExtension(this.Files[0])}.viz";

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            if (!this.ExportVIZ(dlg.FileName, nodes))
            {
                // 실패 시 사용자에게 알림
                this.ShowExportError();
                return false;
            }

            if (showFileInExplorer)
                Utility.ExplorerHelper.Show(dlg.FileName);

            return true;
        }

        public bool OpenVIZ(string @file)
        {
            // Unlike Open, a missing core returns false; the license is only checked later, when
            // Open runs on the converted file.
            if (VIZCore == null) 
                return false;

            if (string.IsNullOrEmpty(@file)) 
                throw new System.NullReferenceException("File is null.");

            if (!System.IO.File.Exists(@file))
                throw new System.IO.FileNotFoundException("File is not exist.");

            //VIZ 파일만 허용
            if (!System.IO.Path.GetExtension(@file).ToUpper().Equals(".VIZ"))
                return false;
          
            // Stale temp folders are removed before a new one is created; folders this process
            // still tracks are kept.
            CleanupVIZOpenTempRoot();
            string tempVizx = null;
            try
            {
                this.VIZCtrl.InnerShowWaitForm();
                // Conversion runs under the wait form, and any exception becomes a FAILED result.
                tempVizx = this.ConvertVIZToTempVIZX(@file);
            }
            catch (Exception)
            {
                this.LastOpenResult = Data.ModelOpenResult.FAILED;
                return false;
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }

            if (string.IsNullOrEmpty(tempVizx))
            {
                this.LastOpenResult = Data.ModelOpenResult.FAILED;
                return false;
            }

            // Open then lists the temp .vizx, and Files and Contains see the original .viz path
            // through the temp path map.
            return this.Open(tempVizx);
        }

        public bool OpenVIZFileDialog()
        {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "VIZ (*.viz)|*.viz";
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            return this.OpenVIZ(dlg.FileName);
        }

        public bool AddVIZ(List<string> files)
        {
            // Converts first, then adds the resulting temp .vizx files; files that fail to convert
            // are skipped, and false is returned when none convert.
            if (VIZCore == null)
                return false;

            if (files == null)
                throw new System.NullReferenceException("Files is null.");

            if (files.Count == 0)
                return false;

            List<string> rslt = this.ConvertVIZFiles(files);

            if (rslt.Count == 0)
                return false;

            return this.Add(rslt);
        }

        public bool AddVIZ(string[] files)
        {
            if (files == null)
                throw new System.NullReferenceException("Files is null.");

            if (files.Length == 0)
                throw new Data.VIZCoreException("List is empty.");

            return this.AddVIZ(files.ToList());
        }

        public bool AddVIZFileDialog()
        {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-1", "추가");
            dlg.Filter = "VIZ (*.viz)|*.viz";
            dlg.Multiselect = true;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            return this.AddVIZ(dlg.FileNames.ToList());
        }

        public bool OpenEncrypted(string @file, string password)
        {
            if (VIZCore == null)
                return false;

            if (string.IsNullOrEmpty(@file))
                throw new System.NullReferenceException("File is null.");

            if (!System.IO.File.Exists(@file))
                throw new System.IO.FileNotFoundException("File is not exist.");

            if (string.IsNullOrEmpty(password))
                throw new System.NullReferenceException("Password is null.");

            // Stale temp folders are cleared before the decrypted copy gets its own new folder.
            CleanupVIZOpenTempRoot();
            string tempVizx = null;
            try
            {
                this.VIZCtrl.InnerShowWaitForm();
                tempVizx = this.DecryptToTempVIZX(@file, password);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                // A cryptographic error and invalid data are both treated as a wrong password,
                // which is the one result IOpenFileDialog prompts again for.
                this.LastOpenResult = Data.ModelOpenResult.WRONG_PASSWORD;
                return false;
            }
            catch (System.IO.InvalidDataException)
            {
                this.LastOpenResult = Data.ModelOpenResult.WRONG_PASSWORD;
                return false;
            }
            catch (Exception)
            {
                // Any other failure ends the attempt as FAILED, and the dialog does not prompt
                // again.
                this.LastOpenResult = Data.ModelOpenResult.FAILED;
                return false;
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }

            if (string.IsNullOrEmpty(tempVizx))
            {
                this.LastOpenResult = Data.ModelOpenResult.FAILED;
                return false;
            }

            return this.Open(tempVizx);
        }

        public bool AddEncrypted(List<string> files, string password)
        {
            if (VIZCore == null)
                return false;

            if (files == null)
                throw new System.NullReferenceException("Files is null.");

            if (files.Count == 0)
                return false;

            if (string.IsNullOrEmpty(password))
                throw new System.NullReferenceException("Password is null.");

            CleanupVIZOpenTempRoot();
            List<string> rslt = new List<string>();
            try
            {
                this.VIZCtrl.InnerShowWaitForm();
                // Files whose decryption returns null are skipped; an exception from any file
                // aborts the whole batch with false and leaves LastOpenResult unchanged.
                foreach (var item in files)
                {
                    string temp = this.DecryptToTempVIZX(item, password);
                    if (!string.IsNullOrEmpty(temp))
                        rslt.Add(temp);
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }

            if (rslt.Count == 0)
                return false;

            return this.Add(rslt);
        }

        public bool AddEncrypted(string[] files, string password)
        {
            if (files == null)
                throw new System.NullReferenceException("Files is null.");

            if (files.Length == 0)
                throw new Data.VIZCoreException("List is empty.");

            return this.AddEncrypted(files.ToList(), password);
        }        

        // 이 프로세스가 만든 VIZ 열기용 임시 디렉토리 목록
        private static readonly System.Collections.Generic.HashSet<string> _VizOpenTempDirs =
            new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // 임시 물리경로 -> 논리경로 매핑 (VIZ -> VIZX 임시 변환 시 등록된다)
        private static readonly System.Collections.Generic.Dictionary<string, string> _TempPathMap =
            new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        // 매핑 등록(물리경로 -> 논리경로). 논리경로 재사용 시 오래된 엔트리는 제거한다.
        private static void RegisterTempPathMap(string physicalPath, string logicalPath)
        {
            // Both tables are static, so every ModelManager in the process shares them. Earlier
            // temp paths mapped to the same logical path are dropped first, so ToPhysicalPath
            // finds only the newest. Example: opening a.viz twice maps temp X and then temp Y to
            // it, and X's entry is removed.
            var stale = new System.Collections.Generic.List<string>();
            foreach (var kv in _TempPathMap)
            {
                if (string.Equals(kv.Value, logicalPath, StringComparison.OrdinalIgnoreCase))
                    stale.Add(kv.Key);
            }
            foreach (var key in stale)
                _TempPathMap.Remove(key);

            _TempPathMap[physicalPath] = logicalPath;
        }

        // 임시 물리경로를 논리경로로 환원한다. 매핑에 없으면 원본 그대로 반환한다.
        internal static string ToLogicalPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;

            string logical;
            // Lookup is by exact key, ignoring case, so a stored upper-case temp path still
            // resolves.
            if (_TempPathMap.TryGetValue(path, out logical))
                return logical;

            return path;
        }

        // 논리경로(예: D:\.. )를 가진 임시 파일/항목의 실제 물리경로를 반환한다.
        internal static string ToPhysicalPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;

            // The reverse lookup scans the values linearly, ignoring case; RegisterTempPathMap
            // keeps at most one key per value, so the first match is the only one.
            foreach (var kv in _TempPathMap)
            {
                if (string.Equals(kv.Value, path, StringComparison.OrdinalIgnoreCase))
                    return kv.Key;
            }

            return path;
        }

        // VIZ 열기용 임시 루트
        private static string GetVIZOpenTempRoot()
        {
            // All VIZ and decryption temp folders live under this one fixed root, which is what
            // CleanupVIZOpenTempRoot scans.
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GalviTec.NET", "VIZOpen");
        }

        // 이전 세션에서 남은 임시 디렉토리 정리(현재 프로세스가 사용 중인 디렉토리는 제외)
        private static void CleanupVIZOpenTempRoot()
        {
            try
            {
                var root = new System.IO.DirectoryInfo(GetVIZOpenTempRoot());
                if (!root.Exists) return;

                // Every subfolder not in this process's tracked set is deleted, including ones
                // left by earlier sessions; folders whose files are in use fail to delete and are
                // left, and all errors are swallowed.
                foreach (var dir in root.GetDirectories())
                {
                    // 현재 프로세스가 사용중인 디렉토리는 제외
                    if (_VizOpenTempDirs.Contains(dir.FullName)) continue;

                    try { dir.Delete(true); }
                    catch 
                    { 
                        // File in use
                    }
                }
            }
            catch 
            {
                // Folder in use
            }
        }

        // 임시 디렉토리에 EFS 암호화와 DACL을 적용한다(실패 시 무시).
        // DACL은 상속을 차단하고 현재 사용자와 SYSTEM 계정에만 FullControl을 허용한다.
        private static void HardenTempDir(string dir)
        {
            // EFS encryption is tried first, and any failure is ignored where it is unsupported.
            try { System.IO.File.Encrypt(dir); } catch { /* best-effort (Home/NTFS 미지원) */ }

            try
            {
                var sec = new System.Security.AccessControl.DirectorySecurity();
                sec.SetAccessRuleProtection(isProtected: true, preserveInheritance: false); // 상속 차단 + 기존 ACE 제거

                var currentUser = System.Security.Principal.WindowsIdentity.GetCurrent().User;
                var system = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalSystemSid, null);
                // Container and object inheritance make both rules apply to files and folders
                // later created inside, such as a decrypted .vizx.
                const System.Security.AccessControl.InheritanceFlags inh =
                    System.Security.AccessControl.InheritanceFlags.ContainerInherit
                    | System.Security.AccessControl.InheritanceFlags.ObjectInherit;

                // If the current user's SID is unavailable, only SYSTEM is granted access.
                if (currentUser != null)
                    sec.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                        currentUser, System.Security.AccessControl.FileSystemRights.FullControl,
                        inh, System.Security.AccessControl.PropagationFlags.None,
                        System.Security.AccessControl.AccessControlType.Allow));

                sec.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                    system, System.Security.AccessControl.FileSystemRights.FullControl,
                    inh, System.Security.AccessControl.PropagationFlags.None,
                    System.Security.AccessControl.AccessControlType.Allow));

                // A failure to apply the ACL is swallowed, and the folder keeps the permissions it
                // was created with.
                new System.IO.DirectoryInfo(dir).SetAccessControl(sec);
            }
            catch { /* best-effort */ }
        }

        // 이 프로세스가 만든 임시 디렉토리와 그 하위의 경로 매핑을 정리한다.
        // 삭제에 실패한 디렉토리는 목록에 남겨둔다.
        private static void CleanupCurrentProcessTempDirs()
        {
            // Iterates over a copy because entries are removed from the set inside the loop.
            foreach (var dir in new System.Collections.Generic.List<string>(GalviTec.NET.Manager.ModelManager._VizOpenTempDirs))
            {
                try { if (System.IO.Directory.Exists(dir)) System.IO.Directory.Delete(dir, true); }
                catch { continue; }
                // Reached only after a successful delete; a folder that could not be deleted keeps
                // its path mappings as well, because the continue skips this cleanup.
                GalviTec.NET.Manager.ModelManager._VizOpenTempDirs.Remove(dir);

                // 이 임시 디렉토리 하위에 등록된 물리 경로 매핑도 정리
                foreach (var key in new System.Collections.Generic.List<string>(GalviTec.NET.Manager.ModelManager._TempPathMap.Keys))
                {
                    // Mappings are matched by prefix on the physical temp path, so every file
                    // registered inside the deleted folder is dropped.
                    if (key.StartsWith(dir, StringComparison.OrdinalIgnoreCase))
                        GalviTec.NET.Manager.ModelManager._TempPathMap.Remove(key);
                }
            }
        }

        private string ConvertVIZToTempVIZX(string file)
        {
            // Returns null for empty, missing or non-.viz input rather than throwing.
            if (string.IsNullOrEmpty(file))
                return null;

            if (!System.IO.File.Exists(file))
                return null;

            if (!System.IO.Path.GetExtension(file).ToUpper().Equals(".VIZ"))
                return null;

            // Each conversion gets a GUID folder, so two sources with the same base name do not
            // collide; the .vizx keeps the source's base name, e.g. PUMP.viz becomes PUMP.vizx
            // inside that folder.
            string root = GetVIZOpenTempRoot();
            string tempDir = System.IO.Path.Combine(root, Guid.NewGuid().ToString("N"));
            string tempVizx = System.IO.Path.Combine(
                tempDir,
                string.Format("{0}.vizx", System.IO.Path.GetFileNameWithoutExtension(file))
            );

            System.IO.Directory.CreateDirectory(tempDir);

            // 닫는 시점에 정리할 수 있도록 임시 디렉토리를 추적한다.
            _VizOpenTempDirs.Add(tempDir);

            string opMsg;
            // On conversion failure the reason is stored, the folder is untracked and deleted, and
            // null is returned.
            if (!GalviTec.NET.Interop.VIZCoreBase.MODEL_ConvertVizToVizx(file, tempVizx, out opMsg))
            {
                this.LastFileOperationMessage = opMsg;
                _VizOpenTempDirs.Remove(tempDir);
                try { System.IO.Directory.Delete(tempDir, true); } catch { }
                return null;
            }

            // 열림(Open) 표시에는 원본 .viz 경로를, 실제 로드에는 임시 .vizx를 사용
            RegisterTempPathMap(tempVizx, System.IO.Path.GetFullPath(file));
            return tempVizx;
        }

        private List<string> ConvertVIZFiles(List<string> files)
        {
            List<string> rslt = new List<string>();
            if (files == null)
                return rslt;

            if (files.Count == 0)
                return rslt;

            // Stale temp folders are cleared once per batch rather than once per file.
            CleanupVIZOpenTempRoot();
            try
            {
                this.VIZCtrl.InnerShowWaitForm();
                // Files that fail conversion are skipped; an exception on any file discards the
                // whole list and returns it empty.
                foreach (var file in files)
                {
                    string temp = this.ConvertVIZToTempVIZX(file);
                    if (!string.IsNullOrEmpty(temp))
                        rslt.Add(temp);
                }
            }
            catch (Exception)
            {
                return new List<string>();
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }

            return rslt;
        }

        private string DecryptToTempVIZX(string file, string password)
        {
            if (string.IsNullOrEmpty(file))
                return null;

            if (!System.IO.File.Exists(file))
                return null;

            if (string.IsNullOrEmpty(password))
                return null;

            string root = GetVIZOpenTempRoot();
            string tempDir = System.IO.Path.Combine(root, Guid.NewGuid().ToString("N"));
            string tempVizx = System.IO.Path.Combine(
                tempDir,
                string.Format("{0}.vizx", System.IO.Path.GetFileNameWithoutExtension(file))
            );

            // The folder is tracked and hardened before decryption writes into it, so the
            // decrypted file is created under the restricted ACL.
            System.IO.Directory.CreateDirectory(tempDir);
            _VizOpenTempDirs.Add(tempDir); // 닫는 시점에 정리하기 위해 추적
            HardenTempDir(tempDir); // 현재 사용자+SYSTEM 만 접근가능하도록 ACL 적용

            try
            {
                // A false return from DecryptFile cleans up and yields null, which OpenEncrypted
                // reports as FAILED.
                if (!GalviTec.NET.Utility.SecurityHelper.DecryptFile(file, password, tempVizx))
                {
                    _VizOpenTempDirs.Remove(tempDir);
                    try { System.IO.Directory.Delete(tempDir, true); } catch { }
                    return null;
                }
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                _VizOpenTempDirs.Remove(tempDir);
                try { System.IO.Directory.Delete(tempDir, true); } catch { }
                throw; // caller classifies as WRONG_PASSWORD
            }
            catch (System.IO.InvalidDataException)
            {
                _VizOpenTempDirs.Remove(tempDir);
                try { System.IO.Directory.Delete(tempDir, true); } catch { }
                throw;
            }
            catch (Exception)
            {
                // Any other exception is not rethrown, so it surfaces as a null result, and so
                // FAILED, rather than as a wrong password.
                _VizOpenTempDirs.Remove(tempDir);
                try { System.IO.Directory.Delete(tempDir, true); } catch { }
                return null;
            }

            // 복호화 결과가 VIZX가 아니면 VIZ 데이터로 간주하여 같은 경로에 VIZX로 변환한다.
            if (!IsVizxContentFile(tempVizx))
            {
                try
                {
                    // The decrypted bytes are read fully into memory and converted from memory
                    // back onto the same path, named after the source's base name.
                    byte[] decrypted = System.IO.File.ReadAllBytes(tempVizx);
                    string opMsg;
                    if (!GalviTec.NET.Interop.VIZCoreBase.MODEL_ConvertVizToVizx(
                            decrypted, tempVizx, System.IO.Path.GetFileNameWithoutExtension(file), out opMsg))
                    {
                        this.LastFileOperationMessage = opMsg;
                        _VizOpenTempDirs.Remove(tempDir);
                        try { System.IO.Directory.Delete(tempDir, true); } catch { }
                        return null;
                    }
                }
                catch (Exception)
                {
                    _VizOpenTempDirs.Remove(tempDir);
                    try { System.IO.Directory.Delete(tempDir, true); } catch { }
                    return null;
                }
            }

            // 내부 임시 경로를 숨기기 위해 원본 논리경로를 등록하고
            // 로드에는 tempVizx를 반환한다.
            RegisterTempPathMap(tempVizx, System.IO.Path.GetFullPath(file));

            return tempVizx;
        }

        /// <summary>
        /// 파일이 VIZX 형식인지 검사한다. ("VIZX" 4바이트).
        /// </summary>
        private static bool IsVizxContentFile(string path)
        {
            try
            {
                using (var fs = new System.IO.FileStream(path, System.IO.FileMode.Open,
                       System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    var buf = new byte[4];
                    // Files shorter than four bytes and any I/O error both count as not VIZX.
                    if (fs.Read(buf, 0, 4) < 4) return false;
                    return buf[0] == (byte)'V' && buf[1] == (byte)'I'
                        && buf[2] == (byte)'Z' && buf[3] == (byte)'X';
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Export 모델의 Markup 내보내기 (파일경로 지정)
        /// </summary>
        /// <param name="path">저장 경로</param>
        public bool ExportMarkupJson(string path, bool includeNotes, bool includeMeasures, bool includeSections, bool includeSnapshots, bool includeDecals, bool includeGridSystem)
        {
            if (!this.IsOpen()) return false;
            // Needs only an open model; the path and include flags go to the core unchanged.
            return VIZCore.ExportMarkup(path, includeNotes, includeMeasures, includeSections, includeSnapshots, includeDecals, includeGridSystem);
        }

        /// <summary>
        /// Export 모델의 Markup 내보내기 Dialog
        /// </summary>
        /// <param name="file"></param>
        public bool ExportMarkupJsonDialog(bool includeNotes, bool includeMeasures, bool includeSections, bool includeSnapshots, bool includeDecals, bool includeGridSystem)
        {
            if (!this.IsOpen()) return false;

            bool rslt = false;

            // The suggested name is the base name of the first raw list entry, upper-cased.
            string abstractTargetFile = this.Models.ToList()[0];
            abstractTargetFile = this.GetValidFileName(abstractTargetFile, "");
            
            string fileName = System.IO.Path.GetFileNameWithoutExtension(abstractTargetFile).ToUpper();
            
            var dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-3", "다른 이름으로 저장");
            dlg.Filter = "VIZX Markup (*.json)|*.json";
            dlg.FileName = fileName;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                rslt = VIZCore.ExportMarkup(dlg.FileName, includeNotes, includeMeasures, includeSections, includeSnapshots, includeDecals, includeGridSystem);
            
            return rslt;
        }

        /// <summary>
        /// Import 지정한 경로의 모델 Markup 읽어오기 (파일경로 지정)
        /// </summary>
        /// <param name="path">읽기 대상 파일 경로</param>
        public bool ImportMarkupJson(string path, bool includeNotes, bool includeMeasures, bool includeSections, bool includeSnapshots, bool includeDecals, bool includeGridSystem)
        {
            // An empty path or no open model returns false before the core is asked.
            if (string.IsNullOrEmpty(path)) return false;
            if (!this.IsOpen()) return false;
            return VIZCore.ImportMarkup(path, includeNotes, includeMeasures, includeSections, includeSnapshots, includeDecals, includeGridSystem);
        }

        /// <summary>
        /// Import 지정한 경로의 모델 Markup 읽어오기 (Dialog)
        /// </summary>
        public bool ImportMarkupJsonDialog(bool includeNotes, bool includeMeasures, bool includeSections, bool includeSnapshots, bool includeDecals, bool includeGridSystem)
        {
            if (!this.IsOpen()) return false;

            bool rslt = false;

            string abstractTargetFile = this.Models.ToList()[0];
            abstractTargetFile = this.GetValidFileName(abstractTargetFile, "");

            string fileName = System.IO.Path.GetFileNameWithoutExtension(abstractTargetFile).ToUpper();

            // An open dialog is used because the file is read, with the model's base name proposed
            // as the file to pick.
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Title = LanguageManager.GetString("T01240-3", "다른 이름으로 저장");
            dlg.Filter = "VIZX Markup (*.json)|*.json";
            dlg.FileName = fileName;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                rslt = VIZCore.ImportMarkup(dlg.FileName, includeNotes, includeMeasures, includeSections, includeSnapshots, includeDecals, includeGridSystem);

            return rslt;
        }
        #endregion

        /// <summary>
        /// 경로의 바운드박스
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        internal static Data.BoundBox3D GetModelBoundBox(string path)
        {
            // Static: reads the box from the file through a separate ModelFile instance, without
            // using any viewer core, and throws for a null, empty or missing path.
            if (string.IsNullOrEmpty(path)) 
                throw new System.NullReferenceException("Path is null.");

            if (!System.IO.File.Exists(path))
                throw new System.IO.FileNotFoundException("File is not exist.");

            var vizx = new GalviTec.NET.IxvizoCore.ModelFile();
            return vizx.GetModelBoundBox(path);
        }
    }
}
