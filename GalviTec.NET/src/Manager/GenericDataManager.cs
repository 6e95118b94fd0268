/*
 * Loads Generic plate files (.gen, .mnt) into an in-memory document, answers queries over their
 * text, marking, bevel-symbol and bevel data, and draws or removes their shapes on the host
 * control's view. OpenFile, OpenFolder and OpenFileDialog all funnel into OpenFiles, which parses
 * each path with GenericParser, records it in _Loaded so the same path is not read twice, and
 * raises the loaded event. Show turns the loaded files, the view option and the bevel-label
 * overrides into a render plan and creates shapes between BeginUpdate and EndUpdate; ClearView
 * deletes them again. _Document, _Loaded, _BevelLabels and _View are shared state that Clear and
 * IClear empty together. Most members return an empty or default value when VIZCore is null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility.Generic;

namespace GalviTec.NET.Manager
{
    using OperationResult = GalviTec.NET.Data.OperationResult;
    /// <summary>
    /// Owns one document of loaded files plus the on-screen state derived from it; an instance is
    /// only created through the internal constructor with a host control.
    /// </summary>
    public class GenericDataManager : ManagerBase
    {
        /// <summary>
        /// Host control, used for BeginUpdate/EndUpdate around shape changes, for the model's open
        /// file list in FindCandidateFiles, and for FitToView.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        // 열기 대화상자 필터

        internal const string OPEN_FILTER = "Generic (*.gen;*.mnt)|*.gen;*.mnt";

        // 이벤트

        public event EventManager.GenericDataLoadedEventHandler OnGenericDataLoadedEvent;
        /// <summary>
        /// Raised only by Clear; IClear empties the same state without raising it.
        /// </summary>
        public event EventManager.GenericDataClearedEventHandler OnGenericDataClearedEvent;
        /// <summary>
        /// Raised from IOnShapeSelected, at most once per selection.
        /// </summary>
        public event EventManager.GenericDataPartSelectedEventHandler OnGenericDataPartSelectedEvent;

        /// <summary>
        /// Skips the call when nobody subscribed, so raising with no handlers does nothing instead
        /// of invoking a null delegate.
        /// </summary>
        internal void FireGenericDataLoadedEvent(EventManager.GenericDataLoadedEventArgs args)
        {
            if (OnGenericDataLoadedEvent == null)
            {
                return;
            }

            OnGenericDataLoadedEvent(this, args);
        }

        internal void FireGenericDataClearedEvent()
        {
            if (OnGenericDataClearedEvent == null)
            {
                return;
            }

            OnGenericDataClearedEvent(this, new System.EventArgs());
        }

        // 모형 선택이 발생했을 때 Generic에 속한 선택이면 이벤트로 알린다

        internal void IOnShapeSelected(List<ShapeItem> shapes)
        {
            // Checked before any owner lookup, so selections cost nothing while no one listens.
            if (OnGenericDataPartSelectedEvent == null)
            {
                return;
            }

            if (shapes == null || shapes.Count == 0)
            {
                return;
            }

            // Generic 모형이 하나도 없으면 볼 것이 없다

            if (_View.SolidOwner.Count == 0)
            {
                return;
            }

            // Walks the selection in order and reports only the first shape that belongs to a
            // loaded file; for [null, foreign shape, shape of file A, shape of file B] one event
            // is raised, for file A.
            for (int i = 0; i < shapes.Count; i++)
            {
                if (shapes[i] == null)
                {
                    continue;
                }

                // _View maps drawn shapes back to the GenericFile they were created from; shapes
                // not drawn by this manager give null.
                GenericFile file = GENERIC_OwnerOf(_View, shapes[i].Shape);
                if (file != null)
                {
                    OnGenericDataPartSelectedEvent(this, new EventManager.GenericDataPartSelectedEventArgs(new GenericFileItem(file)));
                    return;
                }
            }
        }

        // 불러온 (지원하는) 파일 개수. 불러오기가 불발했다면 0.

        public int Count
        {
            // Number of files held in _Document, counted across every OpenFiles call since the
            // last Clear; duplicates and files over the limit are not counted.
            get
            {
                if (VIZCore == null)
                {
                    return 0;
                }

                return _Document.Files.Count;
            }
        }

        // 최대 개수를 넘는 파일이 들어왔을 때의 기본 처리 기준.
        // 기본값은 2000이다. OpenFolder 는 폴더 안의 파일을 찾으면서 읽기 전에
        // 이 값 이하로 자른다. 파일 루프 안의 가드는 자를 수 없는 경로,
        // 즉 OpenFiles 로 직접 넘어온 목록을 위한 안전장치다.
        // 최소 1.

        public int MaxFileCount
        {
            get
            {
                return _MaxFileCount;
            }
            set
            {
                // Values below 1 become 1: 0 or -5 both store 1. The limit is compared with the
                // total number already loaded, not with the size of one call.
                _MaxFileCount = value < 1 ? 1 : value;
            }
        }

        // 그림 옵션. 바꾸면 그 다음 Show()부터 적용된다.

        public GenericDataViewOption ViewOption
        {
            get
            {
                return _ViewOption;
            }
            set
            {
                // A null assignment is replaced with fresh default options, so Show and the render
                // planner never receive null.
                _ViewOption = value ?? new GenericDataViewOption();
            }
        }

        // 마지막 Show()의 통계

        public GenericDataViewReport LastViewReport
        {
            get
            {
                if (VIZCore == null)
                {
                    return null;
                }

                // _View.LastReport is written at the end of each Show that draws; a Show with
                // nothing to draw only clears and leaves it unchanged.
                return _View.LastReport;
            }
        }

        // 지금 Generic 선이 그려져 있는지

        public bool IsShown
        {
            get
            {
                if (VIZCore == null)
                {
                    return false;
                }

                // True while _View still remembers shapes it created; IClear and Forget make this
                // false without removing anything from the screen.
                return _View.HasShapes;
            }
        }

        // 마지막 OperationResult

        public OperationResult LastOperationResult
        {
            // Written by OpenFile, OpenFiles, OpenFolder and ExportQuantityCsv. OpenFileDialog
            // leaves it untouched when VIZCore is null or the dialog is cancelled, and Show, Clear
            // and the query methods never set it.
            get;
            private set;
        }

        public OperationStatus LastOperationStatus
        {
            get
            {
                // Wraps the last result with the "GenericData" tag on every read, so it always
                // reflects the latest LastOperationResult.
                return OperationStatus.From("GenericData", LastOperationResult);
            }
        }

        // 이미 읽은 파일

        private readonly GenericDocument _Document = new GenericDocument();

        // 화면에 올라간 모형을 기억해 두는 곳

        private readonly GenericViewState _View = new GenericViewState();

        // 이미 읽은 파일의 경로. 같은 파일을 또 읽지 않는다

        private readonly HashSet<string> _Loaded = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // 재단에 직접 쓴 문구.
        // Clear 로 함께 비운다 (파일과 짝을 이루는 상태라서).

        private readonly Dictionary<GenericSection, string> _BevelLabels = new Dictionary<GenericSection, string>();

        // 최대 개수. 기본값은 2000이다.

        private int _MaxFileCount = 2000;

        // 그림 옵션을 맡길 곳

        private GenericDataViewOption _ViewOption = new GenericDataViewOption();

        /// <summary>
        /// The base receives ctrl.CoreCtrl.VIZCore, so ctrl and its CoreCtrl must not be null here.
        /// Layers whose style has DefaultVisible false are put into _View.Hidden now, so
        /// IsLayerVisible reports them as hidden before anything has been drawn.
        /// </summary>
        internal GenericDataManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            for (int i = 0; i < GenericStyle.Layers.Length; i++)
            {
                GenericLayerStyle style = GenericStyle.Layers[i];
                if (style.DefaultVisible == false)
                {
                    _View.Hidden.Add(style.Layer);
                }
            }
        }

        // 닫히기 직전 상태를 비운다

        internal void IClear()
        {
            // 화면의 모형은 지우지 않고 잊기만 한다.

            _View.Forget();

            // Unlike Clear, this neither checks VIZCore, deletes shapes nor raises the cleared
            // event; the data is dropped together with _View's memory of the shapes.
            _Document.Clear();
            _Loaded.Clear();
            _BevelLabels.Clear();
        }

        // 파일 하나를 읽는다 (고른 경로의 파일을 하나 더 읽어서 지금까지 읽은 것에 쌓는다)

        public bool OpenFile(string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            // A null or empty path becomes a one-item list that OpenFiles skips, which ends as
            // InvalidFileFormat with false.
            return OpenFiles(new List<string> { path });
        }

        // 여러 파일을 읽는다. 하나라도 읽으면 true

        public bool OpenFiles(List<string> paths)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (paths == null || paths.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // added collects wrappers for the loaded-event args, skipped collects paths rejected
            // as duplicate or over the limit, and warned counts files that parsed with warnings.
            List<GenericFileItem> added = new List<GenericFileItem>();
            List<string> skipped = new List<string>();
            int warned = 0;

            // Per path the checks run in this order: empty, unsupported extension, already loaded,
            // limit reached, parse. The first two and parse failures are dropped silently; only
            // the duplicate and limit cases go into skipped.
            for (int i = 0; i < paths.Count; i++)
            {
                string path = paths[i];
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }

                // 지원하지 않는 확장자는 읽지 않는다

                if (IsSupportedExtension(path) == false)
                {
                    continue;
                }

                // 이미 읽은 파일과 한도를 넘는 파일은 '건너뜀'으로 알린다

                if (_Loaded.Contains(path))
                {
                    skipped.Add(path);
                    continue;
                }

                // With the limit at 2000 and 1999 already loaded, a list of three new paths reads
                // the first and puts the other two into skipped.
                if (_Document.Files.Count >= _MaxFileCount)
                {
                    skipped.Add(path);
                    continue;
                }

                // A null result means the file could not be read; the path is not added to
                // _Loaded, so a later call can try it again.
                GenericFile file = GenericParser.ParseFile(path);
                if (file == null)
                {
                    continue;
                }

                _Document.Files.Add(file);
                // The path is recorded only after a successful parse, keeping _Loaded and
                // _Document.Files in step.
                _Loaded.Add(path);

                if (file.Warnings.Count > 0)
                {
                    warned++;
                }

                added.Add(new GenericFileItem(file));
            }

            // No file read and none skipped means every path was empty, unsupported or unreadable;
            // no event is raised in that case.
            if (added.Count == 0 && skipped.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }

            // From here the event is raised even when only skipped paths exist, with an empty
            // added list.
            EventManager.GenericDataLoadedEventArgs args = new EventManager.GenericDataLoadedEventArgs(added);

            args.SkippedPaths = skipped;
            args.WarningFileCount = warned;
            // TotalCount is the running total over all loads, not the size of this call.
            args.TotalCount = _Document.Files.Count;
            FireGenericDataLoadedEvent(args);

            // Only skipped paths yields SkippedEmptyData and false; at least one new file yields
            // Success and true.
            LastOperationResult = added.Count > 0 ? OperationResult.Success : OperationResult.SkippedEmptyData;
            return added.Count > 0;
        }

        // 폴더 안의 Generic 파일을 읽는다
        // 하위 폴더까지 살필지는 recursive 로 고른다.

        public bool OpenFolder(string folder, bool recursive)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            // 한도는 찾으면서 적용한다.

            List<string> paths = GenericParser.FindInFolder(folder, recursive, _MaxFileCount);

            // FindInFolder is capped at the full limit, not at the room left, so with 1500 already
            // loaded and 2000 found, OpenFiles reads 500 and reports the other 1500 as skipped. An
            // empty result from the search ends as InvalidArgument.
            return OpenFiles(paths);
        }

        // 불러올 파일을 고르는 창을 띄운다

        public bool OpenFileDialog()
        {
            if (VIZCore == null)
            {
                return false;
            }

            // The using block disposes the dialog on every return path, including cancel.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = OPEN_FILTER;

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // With Multiselect on, FileNames holds every selected path; they are handed on as
                // one batch so a single loaded event covers them.
                return OpenFiles(new List<string>(dialog.FileNames));
            }
        }

        // 모델에 열린 파일이 있던 자리를 기준으로 후보 Generic 파일을 찾는다
        // 읽지는 않는다. 무엇이 있는지 보여 주고, 고르게 할 때 쓰는 재료다.
        // includeSiblingFolders 기본은 false

        public List<string> FindCandidateFiles(bool includeSiblingFolders = false)
        {
            // Returns an empty list, never null, when the control is not ready;
            // LastOperationResult is not touched here.
            List<string> all = new List<string>();

            if (VIZCore == null)
            {
                return all;
            }

            if (VIZCtrl == null || VIZCtrl.CoreCtrl == null)
            {
                return all;
            }

            // 같은 경로를 두 번 담지 않는다

            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // 모델에 열린 파일

            List<string> loaded = VIZCtrl.Model.Files;

            for (int i = 0; i < loaded.Count; i++)
            {
                // Each model file is searched separately with the cap applied to that one call, so
                // the merged list is not capped as a whole. Nothing is parsed.
                List<string> found = GenericParser.FindCandidates(loaded[i], includeSiblingFolders, _MaxFileCount);

                for (int j = 0; j < found.Count; j++)
                {
                    // HashSet.Add returns false for a path already seen, so a folder reached from
                    // two model files is listed once.
                    if (seen.Add(found[j]))
                    {
                        all.Add(found[j]);
                    }
                }
            }

            // Sorted ignoring case so the order does not depend on the order of the model's files.
            all.Sort(StringComparer.OrdinalIgnoreCase);

            return all;
        }

        // 읽은 파일을 모두 비운다

        public void Clear()
        {
            if (VIZCore == null)
            {
                return;
            }

            // Shapes are deleted first, while _View still knows them; emptying the data first
            // would leave shapes drawn from files no longer held.
            ClearView();

            _Document.Clear();
            _Loaded.Clear();
            _BevelLabels.Clear();

            // Raised after all state is empty, so handlers see Count as 0.
            FireGenericDataClearedEvent();
        }

        // 읽은 파일 목록 (읽은 순서대로)

        public List<GenericFileItem> GetFiles()
        {
            if (VIZCore == null)
            {
                return new List<GenericFileItem>();
            }

            // Each call returns a new list of new wrappers in load order; changing the list does
            // not change the loaded files.
            List<GenericFileItem> result = new List<GenericFileItem>();

            for (int i = 0; i < _Document.Files.Count; i++)
            {
                result.Add(new GenericFileItem(_Document.Files[i]));
            }

            return result;
        }

        // 번호로 파일 하나를 꺼낸다. 없으면 null

        public GenericFileItem GetFile(int index)
        {
            if (VIZCore == null)
            {
                return null;
            }

            // Out-of-range indexes, including negatives, give null through FileAt instead of
            // throwing.
            GenericFile file = FileAt(index);

            if (file != null)
            {
                return new GenericFileItem(file);
            }

            return null;
        }

        // 파일 이름으로 하나 꺼낸다. 없으면 null

        public GenericFileItem GetFile(string name)
        {
            if (VIZCore == null)
            {
                return null;
            }

            // Names compare ignoring case, and with duplicate names the file loaded first wins.
            GenericFile file = FileOf(name);

            if (file != null)
            {
                return new GenericFileItem(file);
            }

            return null;
        }

        // 종류별 개수

        public int CountOf(GenericFileKind kind)
        {
            if (VIZCore == null)
            {
                return 0;
            }

            return _Document.CountOf(kind);
        }

        // 문자 데이터 (STRING_DATA) 전체

        public List<GenericStringItem> GetStringData()
        {
            if (VIZCore == null)
            {
                return new List<GenericStringItem>();
            }

            // A null type means every non-blank STRING_DATA section of every file, in load order.
            return CollectStrings(_Document.Files, null);
        }

        // 번호로 가리킨 파일 하나의 문자 데이터. 없으면 빈 목록

        public List<GenericStringItem> GetStringData(int index)
        {
            if (VIZCore == null)
            {
                return new List<GenericStringItem>();
            }

            // SingleFile turns a missing file into an empty list, so a bad index returns an empty
            // result rather than null.
            return CollectStrings(SingleFile(FileAt(index)), null);
        }

        // 이름으로 가리킨 파일 하나의 문자 데이터. 없으면 빈 목록

        public List<GenericStringItem> GetStringData(string name)
        {
            if (VIZCore == null)
            {
                return new List<GenericStringItem>();
            }

            return CollectStrings(SingleFile(FileOf(name)), null);
        }

        // 재단 문구 (BEVEL_ANGLE) 전체

        public List<GenericStringItem> GetBevelTextData()
        {
            if (VIZCore == null)
            {
                return new List<GenericStringItem>();
            }

            // Same walk as GetStringData, keeping only sections whose STRING_TYPE equals
            // BEVEL_ANGLE.
            return CollectStrings(_Document.Files, "BEVEL_ANGLE");
        }

        // 번호로 가리킨 파일 하나의 재단 문구. 없으면 빈 목록

        public List<GenericStringItem> GetBevelTextData(int index)
        {
            if (VIZCore == null)
            {
                return new List<GenericStringItem>();
            }

            return CollectStrings(SingleFile(FileAt(index)), "BEVEL_ANGLE");
        }

        // 이름으로 가리킨 파일 하나의 재단 문구. 없으면 빈 목록

        public List<GenericStringItem> GetBevelTextData(string name)
        {
            if (VIZCore == null)
            {
                return new List<GenericStringItem>();
            }

            return CollectStrings(SingleFile(FileOf(name)), "BEVEL_ANGLE");
        }

        // 표기선 (MARKING_DATA)만

        public List<GenericContourItem> GetMarkingData()
        {
            if (VIZCore == null)
            {
                return new List<GenericContourItem>();
            }

            // With a null type value every contour under a MARKING_DATA section is returned,
            // whatever its MARKING_TYPE.
            return CollectContours(_Document.Files, "MARKING_DATA", null);
        }

        // 번호로 가리킨 파일 하나의 표기선. 없으면 빈 목록

        public List<GenericContourItem> GetMarkingData(int index)
        {
            if (VIZCore == null)
            {
                return new List<GenericContourItem>();
            }

            return CollectContours(SingleFile(FileAt(index)), "MARKING_DATA", null);
        }

        // 이름으로 가리킨 파일 하나의 표기선. 없으면 빈 목록

        public List<GenericContourItem> GetMarkingData(string name)
        {
            if (VIZCore == null)
            {
                return new List<GenericContourItem>();
            }

            return CollectContours(SingleFile(FileOf(name)), "MARKING_DATA", null);
        }

        // 재단 기호 (BEVEL_SYMBOL)

        public List<GenericContourItem> GetBevelSymbolData()
        {
            if (VIZCore == null)
            {
                return new List<GenericContourItem>();
            }

            // Bevel symbols share the GEOMETRY_DATA section name with other geometry, so they are
            // picked out by GEOMETRY_TYPE equal to BEVEL_SYMBOL.
            return CollectContours(_Document.Files, "GEOMETRY_DATA", "BEVEL_SYMBOL");
        }

        // 번호로 가리킨 파일 하나의 재단 기호. 없으면 빈 목록

        public List<GenericContourItem> GetBevelSymbolData(int index)
        {
            if (VIZCore == null)
            {
                return new List<GenericContourItem>();
            }

            return CollectContours(SingleFile(FileAt(index)), "GEOMETRY_DATA", "BEVEL_SYMBOL");
        }

        // 이름으로 가리킨 파일 하나의 재단 기호. 없으면 빈 목록

        public List<GenericContourItem> GetBevelSymbolData(string name)
        {
            if (VIZCore == null)
            {
                return new List<GenericContourItem>();
            }

            return CollectContours(SingleFile(FileOf(name)), "GEOMETRY_DATA", "BEVEL_SYMBOL");
        }

        // 꺾임선 전체 (외곽선마다 붙은 재단 정보)

        public List<GenericBevelItem> GetBevelData()
        {
            if (VIZCore == null)
            {
                return new List<GenericBevelItem>();
            }

            // One item per bevel entry of every contour in every loaded file.
            return CollectBevels(_Document.Files);
        }

        // 번호로 가리킨 파일 하나의 꺾임선. 없으면 빈 목록

        public List<GenericBevelItem> GetBevelData(int index)
        {
            if (VIZCore == null)
            {
                return new List<GenericBevelItem>();
            }

            return CollectBevels(SingleFile(FileAt(index)));
        }

        // 이름으로 가리킨 파일 하나의 꺾임선. 없으면 빈 목록

        public List<GenericBevelItem> GetBevelData(string name)
        {
            if (VIZCore == null)
            {
                return new List<GenericBevelItem>();
            }

            return CollectBevels(SingleFile(FileOf(name)));
        }

        // 재단 문구를 고친다
        // bevel 은 GetBevelData 가 준 것이다. 비우는 것(null)도 받는다.
        // 고친 문구는 다음 Show() 에 반영된다.

        public void SetBevelLabel(GenericBevelItem bevel, string text)
        {
            if (VIZCore == null)
            {
                return;
            }

            // A bevel not taken from GetBevelData, or one without a section, is ignored silently.
            if (bevel == null || bevel._Section == null)
            {
                return;
            }

            if (text == null)
            {
                // Null removes the override so the next Show uses the file's own text; an empty
                // string is stored as an override.
                _BevelLabels.Remove(bevel._Section);
                return;
            }

            // Setting again replaces the earlier override for the same section. Nothing is redrawn
            // until Show.
            _BevelLabels[bevel._Section] = text;
        }

        // 재단 문구를 처음 상태로 (파일은 그대로)

        public void ClearBevelLabels()
        {
            if (VIZCore == null)
            {
                return;
            }

            // Drops every override but keeps the files and the drawn shapes.
            _BevelLabels.Clear();
        }

        // 읽은 파일을 모두 그린다

        public void Show()
        {
            // null means every loaded file; see ToInternalFiles.
            Show(null);
        }

        // 넘긴 파일만([null]이면 모두). 다른 파일의 선은 그리지 않는다

        public void Show(List<GenericFileItem> files)
        {
            if (VIZCore == null)
            {
                return;
            }

            // When IsFileOpenedSafe is false nothing is drawn or cleared and the last report stays
            // as it was.
            if (IsFileOpenedSafe() == false)
            {
                return;
            }

            // Resolved to the internal GenericFile objects; null entries and wrappers without a
            // file are dropped.
            List<GenericFile> target = ToInternalFiles(files);

            // 그릴 파일이 없으면 그린 선만 지운다.

            if (target.Count == 0)
            {
                // An empty target, for example an empty list or an empty document, only removes
                // the current shapes.
                ClearView();
                return;
            }

            // Started before ClearView and the plan build, so the elapsed time includes removing
            // old shapes and planning, not only creation.
            Stopwatch watch = Stopwatch.StartNew();

            // 먼저 지운다 — 몇 번을 눌러도 두 벌이 겹쳐 보이지 않도록.

            ClearView();

            // Planning runs outside BeginUpdate; only shape creation is wrapped in the update
            // block.
            GenericRenderPlan plan = GenericRenderPlanner.Build(target, _ViewOption, _BevelLabels);

            // The finally ensures EndUpdate runs even if shape creation throws, so the control is
            // not left in update mode.
            VIZCtrl.BeginUpdate();
            try
            {
                GENERIC_CreateShapes(plan, _View, _ViewOption);
            }
            finally
            {
                VIZCtrl.EndUpdate();
            }

            watch.Stop();

            // The plan's report is stored as the last report only after drawing finished; if
            // creation throws it is not stored.
            plan.Report.ElapsedMilliseconds = watch.ElapsedMilliseconds;
            _View.LastReport = plan.Report;
        }

        // 그린 선을 지운다

        public void ClearView()
        {
            if (VIZCore == null)
            {
                return;
            }

            // When IsFileOpenedSafe is false the shapes are only forgotten, and later Show calls
            // will not try to delete them.
            if (IsFileOpenedSafe() == false)
            {
                // 건드리지 않고 잊기만 한다.

                _View.Forget();
                return;
            }

            // 올린 것이 없으면 손대지 않는다.

            if (_View.HasShapes == false)
            {
                return;
            }

            VIZCtrl.BeginUpdate();
            try
            {
                // Deletion is wrapped in the same BeginUpdate/EndUpdate pair as creation.
                GENERIC_DeleteShapes(_View);
            }
            finally
            {
                VIZCtrl.EndUpdate();
            }
        }

        // 화면을 Fit

        public void FitView()
        {
            if (VIZCore == null)
            {
                return;
            }

            if (IsFileOpenedSafe() == false)
            {
                return;
            }

            // VIZCtrl and its CoreCtrl are checked before VIZCtrl.View is used.
            if (VIZCtrl == null || VIZCtrl.CoreCtrl == null)
            {
                return;
            }

            VIZCtrl.View.FitToView();
        }

        // 항목별 표시 — 그 항목만 숨긴다. 다른 것은 그대로

        public bool IsLayerVisible(GenericDataLayer layer)
        {
            if (VIZCore == null)
            {
                return false;
            }

            // A layer counts as visible unless it is in _View.Hidden, so layers never mentioned in
            // any style count as visible.
            return _View.Hidden.Contains(layer) == false;
        }

        public void SetLayerVisible(GenericDataLayer layer, bool visible)
        {
            ISetLayerVisible(layer, visible);
        }

        // 항목 하나의 표시 상태를 바꾸고 무엇을 보냈는지 돌려준다.
        // 이미 같은 상태면 손대지 않는다.

        internal string ISetLayerVisible(GenericDataLayer layer, bool visible)
        {
            if (VIZCore == null)
            {
                return "초기화 전";
            }

            // Returning early for the current state avoids opening a view batch when nothing
            // changes.
            if (IsLayerVisible(layer) == visible)
            {
                return layer + " → " + visible + " : 이미 같은 상태";
            }

            // The batch is closed in finally, so it is balanced even if the change throws.
            GENERIC_BeginViewBatch();
            try
            {
                // Returns the text GENERIC_SetLayerVisible produces describing what it sent.
                return GENERIC_SetLayerVisible(_View, layer, visible);
            }
            finally
            {
                GENERIC_EndViewBatch();
            }
        }

        // 그림이 앞뒤로 겹칠 때 뒤에 있는 선도 보일지

        internal string ISetDepthTest(bool enabled)
        {
            if (VIZCore == null)
            {
                return "초기화 전";
            }

            // Passes straight through without comparing with the current state.
            return GENERIC_SetDepthTest(_View, enabled);
        }

        public void SetAllLayersVisible(bool visible)
        {
            if (VIZCore == null)
            {
                return;
            }

            // 바꿀 항목을 한 번의 배치로 묶는다

            GENERIC_BeginViewBatch();
            try
            {
                // All layer changes share one batch, and layers already in the wanted state are
                // skipped; the returned messages are discarded.
                for (int i = 0; i < GenericStyle.Layers.Length; i++)
                {
                    GenericDataLayer layer = GenericStyle.Layers[i].Layer;

                    if (IsLayerVisible(layer) == visible)
                    {
                        continue;
                    }

                    GENERIC_SetLayerVisible(_View, layer, visible);
                }
            }
            finally
            {
                GENERIC_EndViewBatch();
            }
        }

        // 항목 목록 (표시 이름과 색, 선 종류, 지금 켜짐/꺼짐)

        public List<GenericDataLayerInfo> GetLayers()
        {
            if (VIZCore == null)
            {
                return new List<GenericDataLayerInfo>();
            }

            List<GenericDataLayerInfo> result = new List<GenericDataLayerInfo>();

            for (int i = 0; i < GenericStyle.Layers.Length; i++)
            {
                GenericLayerStyle style = GenericStyle.Layers[i];
                // Stays 0 when nothing has been drawn or a layer has no shapes, because
                // TryGetValue leaves the out value at its default.
                long count = 0;

                if (_View.PerLayer != null)
                {
                    _View.PerLayer.TryGetValue(style.Layer, out count);
                }

                result.Add(new GenericDataLayerInfo()
                {
                    Layer = style.Layer,
                    Caption = LayerCaption(style),
                    Color = style.Color,
                    LineThickness = style.Thickness,
                    Dashed = style.Dashed,
                    DefaultVisible = style.DefaultVisible,
                    IsVisible = IsLayerVisible(style.Layer),
                    Count = count
                });
            }

            return result;
        }

        // 모형 하나가 어느 파일의 것인지

        public GenericFileItem GetPartOfShape(ShapeItem shape)
        {
            if (VIZCore == null || shape == null)
            {
                return null;
            }

            // Same owner lookup as IOnShapeSelected, for a single shape.
            GenericFile file = GENERIC_OwnerOf(_View, shape.Shape);

            if (file != null)
            {
                return new GenericFileItem(file);
            }

            return null;
        }

        // ── 수량 집계 ──────────────────────────────────────────────────────
        // 현재 읽힌 파일을 기준으로 한다.

        public GenericQuantityReport GetQuantity()
        {
            if (VIZCore == null)
            {
                return new GenericQuantityReport();
            }

            // Recomputed from the loaded files on every call; nothing is cached.
            return GenericQuantity.Calculate(_Document.Files);
        }

        // 수량을 엑셀에서 바로 열리도록 CSV로 쓴다 (실패하면 false)

        public bool ExportQuantityCsv(string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            try
            {
                // An exception from the quantity calculation or CSV building is also caught below
                // and reported as FileWriteError.
                string csv = GenericQuantity.ToCsv(GetQuantity());

                // UTF-8 (한글) + BOM — 엑셀이 한글을 깨지 않고 연다

                File.WriteAllText(path, csv, new UTF8Encoding(true));

                // Success is set only after the write returned without throwing.
                LastOperationResult = OperationResult.Success;
                return true;
            }
            catch (Exception)
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }
        }

        // 지원하는 확장자인지 (대소문자 무시)

        private static bool IsSupportedExtension(string path)
        {
            string extension;

            try
            {
                // Any exception from Path.GetExtension, such as for characters it rejects, makes
                // the path count as unsupported instead of aborting the whole batch.
                extension = Path.GetExtension(path);
            }
            catch (Exception)
            {
                return false;
            }

            // A path such as "plate" or "plate." has no extension and is rejected.
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            for (int i = 0; i < GenericParser.Extensions.Length; i++)
            {
                // The extension returned by GetExtension includes its leading dot, and each entry
                // of GenericParser.Extensions is compared with it ignoring case.
                if (string.Equals(extension, GenericParser.Extensions[i], StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        // 번호로 파일 하나 (범위 밖이면 null)

        private GenericFile FileAt(int index)
        {
            // Valid indexes run from 0 to Count - 1; anything outside gives null.
            if (index < 0 || index >= _Document.Files.Count)
            {
                return null;
            }

            return _Document.Files[index];
        }

        // 이름으로 파일 하나 (없으면 null)

        private GenericFile FileOf(string name)
        {
            // Null or empty names never match, even if a file had an empty name.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            for (int i = 0; i < _Document.Files.Count; i++)
            {
                if (string.Equals(_Document.Files[i].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return _Document.Files[i];
                }
            }

            return null;
        }

        // 한 파일만 담은 목록 (파일이 없으면 빈 목록)

        private static List<GenericFile> SingleFile(GenericFile file)
        {
            List<GenericFile> result = new List<GenericFile>();

            if (file != null)
            {
                result.Add(file);
            }

            return result;
        }

        // 그릴 파일 목록을 풀어 낸다 (null 은 모두, 비어 있는 항목은 건너뛴다)

        private List<GenericFile> ToInternalFiles(List<GenericFileItem> files)
        {
            if (files == null)
            {
                // A copy, so files loaded while the list is in use do not change it.
                return new List<GenericFile>(_Document.Files);
            }

            List<GenericFile> result = new List<GenericFile>(files.Count);

            for (int i = 0; i < files.Count; i++)
            {
                // A wrapper whose _File is null is skipped; if every entry is skipped, Show only
                // clears.
                if (files[i] == null || files[i]._File == null)
                {
                    continue;
                }

                result.Add(files[i]._File);
            }

            return result;
        }

        // 항목 이름 (표시 언어에 맞춘다)

        private string LayerCaption(GenericLayerStyle style)
        {
            // Without a core control the style's fallback caption is used instead of a lookup.
            if (VIZCtrl == null || VIZCtrl.CoreCtrl == null)
            {
                return style.CaptionFallback;
            }

            // LanguageManager returns the fallback when the key has no text.
            return LanguageManager.GetString(style.CaptionKey, style.CaptionFallback);
        }

        // 문자 데이터를 모은다 (stringType 이 없으면 모두, 있으면 그 종류만)

        private static List<GenericStringItem> CollectStrings(List<GenericFile> files, string stringType)
        {
            List<GenericStringItem> result = new List<GenericStringItem>();

            if (files == null)
            {
                return result;
            }

            for (int f = 0; f < files.Count; f++)
            {
                GenericFile file = files[f];
                if (file == null)
                {
                    continue;
                }

                // Each file's top-level sections start a walk down its section tree.
                CollectStringSections(file, file.Sections, stringType, result);
            }

            return result;
        }

        // STRING_DATA 구획을 트리를 따라 모은다

        private static void CollectStringSections(GenericFile file, List<GenericSection> sections, string stringType, List<GenericStringItem> items)
        {
            for (int i = 0; i < sections.Count; i++)
            {
                GenericSection section = sections[i];

                if (string.Equals(section.Name, "STRING_DATA", StringComparison.OrdinalIgnoreCase))
                {
                    // A section without a STRING key reads as "", and whitespace-only text is also
                    // left out below.
                    string text = section.S("STRING", "");

                    // 내용 없는 문자 구획은 내보내지 않는다

                    if (!string.IsNullOrEmpty(text) && text.Trim().Length > 0)
                    {
                        // STRING_TYPE is trimmed before comparing, so " BEVEL_ANGLE " still
                        // matches BEVEL_ANGLE.
                        if (string.IsNullOrEmpty(stringType) || string.Equals(section.S("STRING_TYPE", "").Trim(), stringType, StringComparison.OrdinalIgnoreCase))
                        {
                            items.Add(new GenericStringItem(section, file));
                        }
                    }
                }

                // Children are walked whether or not this section matched, so results come in
                // pre-order: a section before its nested sections.
                CollectStringSections(file, section.Children, stringType, items);
            }
        }

        // 선 묶음을 모은다 (표기선·재단기호)

        private static List<GenericContourItem> CollectContours(List<GenericFile> files, string sectionName, string typeValue)
        {
            List<GenericContourItem> result = new List<GenericContourItem>();

            if (files == null)
            {
                return result;
            }

            for (int f = 0; f < files.Count; f++)
            {
                GenericFile file = files[f];
                if (file == null)
                {
                    continue;
                }

                // Pairs each contour with the section it belongs to; the section name decides
                // whether the contour is kept.
                foreach (System.Collections.Generic.KeyValuePair<GenericSection, GenericContour> pair in file.AllContours())
                {
                    if (string.Equals(pair.Key.Name, sectionName, StringComparison.OrdinalIgnoreCase) == false)
                    {
                        continue;
                    }

                    // 재단 기호는 구획 이름이 같은 GEOMETRY_DATA 안에서 GEOMETRY_TYPE 으로 갈린다

                    if (string.IsNullOrEmpty(typeValue) == false)
                    {
                        // GEOMETRY_DATA sections are filtered by GEOMETRY_TYPE, any other section
                        // name by MARKING_TYPE; a missing key reads as "" and never matches a
                        // non-empty type value.
                        string type = string.Equals(sectionName, "GEOMETRY_DATA", StringComparison.OrdinalIgnoreCase) ? pair.Key.S("GEOMETRY_TYPE", "") : pair.Key.S("MARKING_TYPE", "");

                        if (string.Equals(type.Trim(), typeValue, StringComparison.OrdinalIgnoreCase) == false)
                        {
                            continue;
                        }
                    }

                    result.Add(new GenericContourItem(pair.Value, pair.Key, file));
                }
            }

            return result;
        }

        // 꺾임선 정보를 모은다 (외곽선마다 재단 정보와 시작 분절을 짝지어)

        private static List<GenericBevelItem> CollectBevels(List<GenericFile> files)
        {
            List<GenericBevelItem> result = new List<GenericBevelItem>();

            if (files == null)
            {
                return result;
            }

            for (int f = 0; f < files.Count; f++)
            {
                GenericFile file = files[f];
                if (file == null)
                {
                    continue;
                }

                foreach (System.Collections.Generic.KeyValuePair<GenericSection, GenericContour> pair in file.AllContours())
                {
                    GenericContour contour = pair.Value;

                    // Bevels and start segments are paired by index up to the shorter list: with 3
                    // bevels and 2 start segments, 2 items are made.
                    for (int b = 0; b < contour.Bevels.Count && b < contour.BevelStartSegments.Count; b++)
                    {
                        // Each item keeps its file, so callers can trace a bevel back to the file
                        // it came from.
                        result.Add(new GenericBevelItem(contour.Bevels[b], contour.BevelStartSegments[b], file));
                    }
                }
            }

            return result;
        }
    }
}
