/*
 * Wraps the core's grids as FrameItem objects, each with X, Y and Z axes of numbered lines at
 * offsets, and lets callers load them from files, look up positions and snaps, and choose which
 * lines are shown. RefreshFrameList rebuilds the wrapper list from VIZCore.GridManager.Grids.
 * _masterFrameData keeps a per-frame copy of the full line lists, so odd/even filtering always
 * starts from the complete set and the manager's GetFrameLines never reads the filtered view.
 * Loading runs OpenAM or OpenTribon, then OpenXml for .xml files, then AddGridLine for each line.
 * AddGridLine adds to the newest frame and drops that frame's master entry so it is rebuilt later.
 * Opening, exporting and importing record their outcome in LastOperationResult, while lookups
 * return null, empty lists or empty positions when the core or frames are missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using FrameStyle = GalviTec.NET.Data.FrameStyle;
    using OperationResult = GalviTec.NET.Data.OperationResult;
    /// <summary>
    /// VIZCore comes from the base constructor via ctrl.CoreCtrl.VIZCore; the constructor is
    /// internal, so instances are made inside this assembly.
    /// </summary>
    public class FrameManager : ManagerBase
    {
        /// <summary>
        /// Owning control, used for BeginUpdate/EndUpdate around line-visibility changes and for
        /// style access through its Frame member in ShowNumber.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        #region 이벤트

        public event EventManager.FrameCreatedEventHandler OnFrameCreatedEvent;
        /// <summary>
        /// Unlike the other four events, deletion is internal, so only code in this assembly can
        /// subscribe.
        /// </summary>
        internal event EventManager.FrameDeletedEventHandler OnFrameDeletedEvent;
        public event EventManager.FrameHiddenEventHandler OnFrameHiddenEvent;
        public event EventManager.FrameShownEventHandler OnFrameShownEvent;
        public event EventManager.FrameImportedEventHandler OnFrameImportedEvent;

        /// <summary>
        /// Each Fire method raises its event with this manager as sender and the list wrapped in
        /// the matching args type; with no subscriber it does nothing.
        /// </summary>
        internal void FireOnFrameCreated(List<FrameItem> frameItem)
        {
            if (OnFrameCreatedEvent == null)
                return;

            OnFrameCreatedEvent?.Invoke(this, new EventManager.FrameCreatedEventArgs(frameItem));
        }

        internal void FireOnFrameDeletedEvent(List<FrameItem> frameItem)
        {
            if (OnFrameDeletedEvent == null)
                return;

            OnFrameDeletedEvent?.Invoke(this, new EventManager.FrameDeletedEventArgs(frameItem));
        }

        internal void FireOnFrameHiddenEvent(List<FrameItem> frameItem)
        {
            if (OnFrameHiddenEvent == null)
                return;

            OnFrameHiddenEvent?.Invoke(this, new EventManager.FrameHiddenEventArgs(frameItem));
        }

        internal void FireOnFrameImportedEvent(List<FrameItem> frameItem)
        {
            if (OnFrameImportedEvent == null)
                return;

            OnFrameImportedEvent?.Invoke(this, new EventManager.FrameImportedEventArgs(frameItem));
        }

        internal void FireOnFrameShownEvent(List<FrameItem> frameItem)
        {
            if (OnFrameShownEvent == null)
                return;

            OnFrameShownEvent?.Invoke(this, new EventManager.FrameShownEventArgs(frameItem));
        }
        #endregion

        #region 프로퍼티
        /// <summary>
        /// Returns the current list object; RefreshFrameList replaces it with a new list, so a
        /// reference held by a caller can go stale after a refresh.
        /// </summary>
        public List<FrameItem> Frames => _frameItems;
        /// <summary>
        /// Rebuilds _frameItems in the order of the core's grids, skipping null, deleted or invalid
        /// ones. A grid that already has a wrapper keeps that same object, a new grid gets a new
        /// FrameItem, and wrappers whose grid is gone are dropped.
        /// </summary>
        internal void RefreshFrameList()
        {
            var updatedFrames = new List<FrameItem>();

            foreach (var grid in VIZCore.GridManager.Grids)
            {
                if (grid == null || grid.IsDeleted || !grid.IsValid)
                    continue;

                var existingFrame = _frameItems.FirstOrDefault(x => x.Frame == grid);

                if (existingFrame != null)
                {
                    updatedFrames.Add(existingFrame);
                }
                else
                {
                    updatedFrames.Add(new FrameItem(VIZCore, grid));
                }
            }

            _frameItems = updatedFrames;
        }

        /// <summary>
        /// Snapshots the current axis lines of every frame as the master set, discarding earlier
        /// entries; ShowFrameByParity and ShowAllNumber call it only when the dictionary is empty.
        /// </summary>
        internal void UpdateMasterData()
        {
            _masterFrameData.Clear();
            foreach (var frame in _frameItems)
            {
                _masterFrameData[frame.ID] = (
                    frame.XAxis.GetFrameLines(),
                    frame.YAxis.GetFrameLines(),
                    frame.ZAxis.GetFrameLines()
                );
            }
        }

        public string Filter { get; set; }

        /// <summary>
        /// Reads and sets display through FRAME_IsShow and Frame_Show; with no core the getter
        /// reports false and the setter does nothing.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (VIZCore == null)
                    return false;

                return FRAME_IsShow();
            }
            set
            {
                if (VIZCore == null)
                    return;

                Frame_Show(value);
            }
        }

        public bool HasFrame
        {
            get
            {
                if (VIZCore == null)
                    return false;

                var result = false;
                // Counts every grid in the core, including deleted or invalid ones that
                // RefreshFrameList skips, so this can be true while Frames is empty.
                if (VIZCore.GridManager.Grids.Count > 0)
                {
                    result = true;
                }

                return result;
            }
        }

        public OperationResult LastOperationResult { get; private set; }
        /// <summary>
        /// Derived on each read from LastOperationResult, tagged with the "Frame" category.
        /// </summary>
        public OperationStatus LastOperationStatus => OperationStatus.From("Frame", LastOperationResult);

        private List<FrameItem> _frameItems = new List<FrameItem>();
        /// <summary>
        /// Master line lists keyed by frame ID; entries are added lazily, removed per frame by
        /// AddGridLine, and cleared as a whole by Clear and UpdateMasterData.
        /// </summary>
        private Dictionary<int, (List<GridLine> X, List<GridLine> Y, List<GridLine> Z)> _masterFrameData = new Dictionary<int, (List<GridLine> X, List<GridLine> Y, List<GridLine> Z)>();
        #endregion

        #region 메소드

        internal FrameManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            // Default open-dialog filter; both dialog methods use it, and callers may replace it
            // through the property.
            Filter = "Coordinate System(AM, M3) (*.dmp)|*.dmp";
        }

        /// <summary>
        /// Argument errors throw before the core check, so a bad path throws even when
        /// uninitialized. The extension match is case-insensitive: a.xml and A.XML both go to
        /// OpenXml, any other extension goes to FRAME_OpenAM.
        /// </summary>
        public bool OpenAM(string file)
        {
            if (string.IsNullOrEmpty(file))
                throw new NullReferenceException("File is null.");

            if (!File.Exists(file))
                throw new FileNotFoundException("File is not exist.");

            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            bool success;
            if (Path.GetExtension(file).ToUpper() == ".XML")
            {
                success = OpenXml(file);
            }
            else
            {
                success = FRAME_OpenAM(file);
            }

            LastOperationResult = success ? OperationResult.Success : OperationResult.OpenFailure;
            return success;
        }

        /// <summary>
        /// Same flow as OpenAM, except non-XML files go to FRAME_OpenTribon.
        /// </summary>
        public bool OpenTribon(string file)
        {
            if (string.IsNullOrEmpty(file))
                throw new NullReferenceException("File is null.");

            if (!File.Exists(file))
                throw new FileNotFoundException("File is not exist.");

            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            bool success;
            if (Path.GetExtension(file).ToUpper() == ".XML")
            {
                success = OpenXml(file);
            }
            else
            {
                success = FRAME_OpenTribon(file);
            }

            LastOperationResult = success ? OperationResult.Success : OperationResult.OpenFailure;
            return success;
        }

        /// <summary>
        /// Reads a /Frame/Grid document and feeds each line through AddGridLine, so all lines land
        /// on the newest frame. It sets no LastOperationResult itself; its callers do.
        /// </summary>
        internal bool OpenXml(string file)
        {
            if (!File.Exists(file))
                return false;

            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(file);

            var nodes = doc.SelectNodes("/Frame/Grid");
            // A file with no matching Grid elements returns false before any update starts.
            if (nodes.Count == 0)
                return false;

            // Paired with EndUpdate in finally, so a parse exception such as a missing attribute
            // or a bad number still ends the update before propagating.
            BeginUpdate();
            try
            {
                foreach (XmlNode node in nodes)
                {
                    // A missing Axis or Name attribute makes the indexer return null and throws
                    // here.
                    var temp = node.Attributes["Axis"].Value.ToUpper();
                    var label = node.Attributes["Name"].Value;
                    Axis axis = Axis.X;
                    // Axis text is matched after upper-casing: "x" or "0" gives X, "y" or "1"
                    // gives Y, and anything else, such as "2" or "W", gives Z.
                    if (temp == "X" || temp == "0")
                        axis = Axis.X;
                    else if (temp == "Y" || temp == "1")
                        axis = Axis.Y;
                    else
                        axis = Axis.Z;

                    // An empty Name throws a NullReferenceException here.
                    UpdateGridAxisName(axis, label);

                    // Every child node must carry ID and Offset attributes; element names are not
                    // checked. For example <Line ID="3" Offset="1200"/> under Axis="1" becomes
                    // AddGridLine(Y, 3, 1200f).
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        var id = child.Attributes["ID"].Value;
                        var offset = child.Attributes["Offset"].Value;
                        // Convert parses with the current culture's number format; a non-numeric
                        // value throws FormatException.
                        AddGridLine(axis, Convert.ToInt32(id), Convert.ToSingle(offset));
                    }
                }
            }
            finally
            {
                EndUpdate();
            }

            // Shows frames only after a successful load; a file with Grid nodes but no children
            // still reaches here and returns true.
            Visible = true;
            return true;
        }

        /// <summary>
        /// Prepares an export target and checks that frame frameID has lines on all three axes,
        /// read from the master set through GetFrameLines.
        /// </summary>
        internal bool CheckExportStatus(int frameID, string path)
        {
            if (!HasFrame)
                return false;

            if (string.IsNullOrEmpty(path))
                return false;

            // Side effects happen before the line check: the directory is created and any existing
            // file at path is deleted, even when the method then returns false.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                Directory.CreateDirectory(Path.GetDirectoryName(path));

            if (File.Exists(path))
                File.Delete(path);

            var xList = GetFrameLines(Axis.X, frameID);
            var yList = GetFrameLines(Axis.Y, frameID);
            var zList = GetFrameLines(Axis.Z, frameID);

            if (xList.Count == 0 || yList.Count == 0 || zList.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Pass-through to Frame_CreateFrame; it sets no LastOperationResult.
        /// </summary>
        public FrameItem CreateFrame() => Frame_CreateFrame();

        public bool Export(string filePath)
        {
            var success = Frame_Export(filePath);
            LastOperationResult = success ? OperationResult.Success : OperationResult.ExportFailure;
            return success;
        }

        public bool Import(string filePath)
        {
            var success = Frame_Import(filePath);
            LastOperationResult = success ? OperationResult.Success : OperationResult.ImportFailure;
            return success;
        }

        /// <summary>
        /// Cancel returns false without touching LastOperationResult, and exceptions from OpenAM
        /// propagate. After an XML load, setting Visible repeats what OpenXml already did.
        /// </summary>
        public bool OpenAMFileDialog()
        {
            var ofdlg = new OpenFileDialog();
            ofdlg.Filter = Filter;
            if (ofdlg.ShowDialog() != DialogResult.OK)
                return false;

            var result = OpenAM(ofdlg.FileName);
            if (result)
                Visible = true;

            return result;
        }

        /// <summary>
        /// Same as OpenAMFileDialog, but opens through OpenTribon with the same Filter.
        /// </summary>
        public bool OpenTribonFileDialog()
        {
            var ofdlg = new OpenFileDialog();
            ofdlg.Filter = Filter;
            if (ofdlg.ShowDialog() != DialogResult.OK)
                return false;

            var result = OpenTribon(ofdlg.FileName);
            if (result)
                Visible = true;

            return result;
        }

        /// <summary>
        /// Resolves a keyword on one axis of a frame to a world coordinate through that axis's
        /// ToWorldCoordinate; a negative frameID means the first frame.
        /// </summary>
        public FramePosition GetPosition(Axis axis, string keyword, int frameID = -1)
        {
            // An empty keyword throws even before the core check.
            if (string.IsNullOrEmpty(keyword))
                throw new NullReferenceException("Keyword is null.");

            if (VIZCore == null)
            {
                return new FramePosition(VIZCore, string.Empty);
            }

            if (!HasFrame)
                return new FramePosition(VIZCore, string.Empty);

            var targetFrame = GetFrame(frameID);
            if (targetFrame == null)
            {
                // An unknown frameID returns a FramePosition from its parameterless constructor,
                // unlike the other failure paths, which pass VIZCore and an empty string.
                return new FramePosition();
            }

            if (axis == Axis.X)
            {
                var (success, point) = targetFrame.XAxis.ToWorldCoordinate(keyword);

                if (!success)
                    return new FramePosition(VIZCore, string.Empty);

                return new FramePosition(VIZCore, success, axis, point);
            }
            else if (axis == Axis.Y)
            {
                var (success, point) = targetFrame.YAxis.ToWorldCoordinate(keyword);
                if (!success)
                    return new FramePosition(VIZCore, string.Empty);

                return new FramePosition(VIZCore, success, axis, point);
            }
            else if (axis == Axis.Z)
            {
                var (success, point) = targetFrame.ZAxis.ToWorldCoordinate(keyword);
                if (!success)
                    return new FramePosition(VIZCore, string.Empty);

                return new FramePosition(VIZCore, success, axis, point);
            }

            // Reached only for an Axis value other than X, Y or Z.
            return new FramePosition(VIZCore, string.Empty);
        }

        public string GetSnapString(Axis axis, float point, int frameID = -1)
        {
            if (VIZCore == null)
                return string.Empty;

            var snapInfo = GetSnap(axis, point, frameID);
            // Empty string whenever GetSnap returns null, such as when there are no frames or an
            // axis has no lines.
            return snapInfo?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Finds the line nearest to point on one axis. It reads the axis item's own GetFrameLines,
        /// not _masterFrameData, which the manager's GetFrameLines reads.
        /// </summary>
        public FrameSnapResult GetSnap(Axis axis, float point, int frameID = -1)
        {
            if (VIZCore == null || !HasFrame)
                return null;

            var targetFrame = GetFrame(frameID);
            if (targetFrame == null)
                return null;

            // Any axis other than X or Y, including out-of-range values, maps to Z.
            var axisItem = axis switch
            {
                Axis.X => targetFrame.XAxis,
                Axis.Y => targetFrame.YAxis,
                _ => targetFrame.ZAxis
            };

            var lines = axisItem.GetFrameLines();

            if (lines == null || lines.Count == 0)
                return null;

            // OrderBy is stable, so on a tie the line earlier in the list wins: with lines at 0
            // and 600, point 300 snaps to 0.
            var closest = lines.OrderBy(l => Math.Abs(l.Offset - point)).First();

            // Signed distance from the chosen line: with lines at 0, 600 and 1200, point 700 snaps
            // to 600 with +100, and point 500 also snaps to 600 with -100.
            var diff = point - closest.Offset;

            return new FrameSnapResult
            {
                FrameID = targetFrame.ID,
                Axis = axis,
                AxisLabel = axisItem.Label,
                LineLabelType = axisItem.FrameLineLabelType,
                LineID = closest.ID,
                LineCustomLabel = closest.CustomLabel,
                LineOffset = closest.Offset,
                OffsetDifference = diff
            };
        }

        /// <summary>
        /// Any negative frameID returns the first wrapper in _frameItems; otherwise the ID must
        /// match exactly, or the result is null.
        /// </summary>
        public FrameItem GetFrame(int frameID = -1)
        {
            if (_frameItems.Count <= 0)
                return null;

            if (frameID < 0)
                return _frameItems[0];

            return _frameItems.Where(g => g.ID == frameID).FirstOrDefault();
        }

        /// <summary>
        /// Turns frame-coordinate labels on or off for all three axes at once by reading the style
        /// from VIZCtrl.Frame, changing the label types and writing it back.
        /// </summary>
        internal void ShowNumber(bool bEnable)
        {
            if (VIZCore == null)
                return;

            var style = VIZCtrl.Frame.GetStyle();
            if (bEnable)
            {
                style.XFrameLineLabelType = FrameLineLabelType.FrameCoordinate;
                style.YFrameLineLabelType = FrameLineLabelType.FrameCoordinate;
                style.ZFrameLineLabelType = FrameLineLabelType.FrameCoordinate;
            }
            else
            {
                style.XFrameLineLabelType = FrameLineLabelType.None;
                style.YFrameLineLabelType = FrameLineLabelType.None;
                style.ZFrameLineLabelType = FrameLineLabelType.None;
            }

            VIZCtrl.Frame.SetStyle(style);
        }
        /// <summary>
        /// Keeps lines whose ID parity matches showOdd, using the absolute ID so negatives count
        /// too: IDs 1, 2, -3, -4 give 1 and -3 for odd, and 2 and -4 for even. Null or empty input
        /// gives an empty list.
        /// </summary>
        private List<GridLine> FilterFrameLinesByParity(IEnumerable<GridLine> lines, bool showOdd)
        {
            if (lines == null || !lines.Any())
                return new List<GridLine>();

            return lines.Where(f =>
            {
                // An ID of int.MinValue makes Math.Abs throw OverflowException.
                bool isOdd = System.Math.Abs(f.ID) % 2 != 0;
                return showOdd == isOdd;
            }).ToList();
        }

        /// <summary>
        /// Replaces each frame's displayed axis lines with the odd or even subset of its master
        /// lines, all inside one VIZCtrl update.
        /// </summary>
        private void ShowFrameByParity(bool showOdd)
        {
            if (VIZCore == null || !HasFrame)
                return;

            // 1. 원본 데이터가 아직 저장되지 않았다면 현재 상태를 '마스터'로 캡처
            if (_masterFrameData.Count == 0)
                UpdateMasterData();

            VIZCtrl.BeginUpdate();
            try
            {
                foreach (var frame in _frameItems)
                {
                    // Frames without a master entry are left unfiltered. This happens when
                    // AddGridLine dropped one frame's entry while others remain, because the
                    // dictionary is then not empty and is not rebuilt.
                    if (!_masterFrameData.ContainsKey(frame.ID))
                        continue;

                    // 2. '항상' 원본 데이터에서 시작함
                    var masterData = _masterFrameData[frame.ID];

                    // 3. 원본 리스트에서 필터링 수행
                    var filteredX = FilterFrameLinesByParity(masterData.X, showOdd);
                    var filteredY = FilterFrameLinesByParity(masterData.Y, showOdd);
                    var filteredZ = FilterFrameLinesByParity(masterData.Z, showOdd);

                    // 4. 엔진의 화면용 리스트를 갱신
                    frame.XAxis.SetFrameLines(filteredX);
                    frame.YAxis.SetFrameLines(filteredY);
                    frame.ZAxis.SetFrameLines(filteredZ);
                }
            }
            finally
            {
                VIZCtrl.EndUpdate();
            }
        }

        /// <summary>
        /// These guards repeat ShowFrameByParity's own, so both entry points return early when
        /// there is no core or no frame.
        /// </summary>
        public void ShowOddNumber()
        {
            if (VIZCore == null || !HasFrame) return;
            ShowFrameByParity(true);
        }

        public void ShowEvenNumber()
        {
            if (VIZCore == null || !HasFrame) return;
            ShowFrameByParity(false);
        }

        public void ShowAllNumber()
        {
            // 필터링을 해제하고 원본 데이터를 화면에 다시 그림
            if (VIZCore == null || !HasFrame) return;

            if (_masterFrameData.Count == 0) UpdateMasterData();

            VIZCtrl.BeginUpdate();
            try
            {
                foreach (var frame in _frameItems)
                {
                    if (_masterFrameData.ContainsKey(frame.ID))
                    {
                        var master = _masterFrameData[frame.ID];
                        // Passes the master lists themselves to SetFrameLines rather than copies.
                        frame.XAxis.SetFrameLines(master.X);
                        frame.YAxis.SetFrameLines(master.Y);
                        frame.ZAxis.SetFrameLines(master.Z);
                    }
                }
            }
            finally
            {
                VIZCtrl.EndUpdate();
            }
        }

        /// <summary>
        /// Always returns lines from the master set, never the parity-filtered lines shown on
        /// screen. A frame with no master entry yet gets one built from its axes' _originalLines.
        /// The result is a new list, but the GridLine items in it are shared with the master.
        /// </summary>
        public List<GridLine> GetFrameLines(Axis axis, int frameID = -1)
        {
            // Any negative frameID resolves to the first frame's ID; with no frames the result is
            // empty.
            if (frameID < 0)
            {
                var firstFrame = GetFrame();
                if (firstFrame == null) return new List<GridLine>();
                frameID = firstFrame.ID;
            }

            // 만약 마스터 데이터에 해당 프레임 ID가 없다면 보완 저장
            if (!_masterFrameData.ContainsKey(frameID))
            {
                var frame = GetFrame(frameID);
                if (frame == null) return new List<GridLine>();
                // The entry holds the axes' _originalLines list objects themselves, not copies.
                _masterFrameData[frameID] = (frame.XAxis._originalLines, frame.YAxis._originalLines, frame.ZAxis._originalLines);
            }

            var master = _masterFrameData[frameID];

            // 필터링된 화면 리스트가 아닌, 원본 리스트에서 반환
            var sourceList = axis switch
            {
                Axis.X => master.X,
                Axis.Y => master.Y,
                _ => master.Z
            };

            return sourceList.ToList();
        }
        /// <summary>
        /// Adds (or moves) line gridId on the axis of the newest frame, creating a frame when there
        /// is none. The axis keeps its lines ordered by offset, and the master copy of that frame
        /// starts again from the new lines.
        /// </summary>
        internal bool AddGridLine(Axis axis, int gridId, float offset)
        {
            if (VIZCore == null)
                return false;

            // Refreshing first makes LastOrDefault pick the newest wrapper of the current grid
            // list, not a stale one.
            RefreshFrameList();
            var frame = _frameItems.LastOrDefault();
            if (frame == null)
            {
                // With no frame, one is created and the list refreshed again so the new grid gets
                // a wrapper; failure at either step returns false.
                if (Frame_CreateFrame() == null)
                    return false;
                RefreshFrameList();
                frame = _frameItems.LastOrDefault();
                if (frame == null)
                    return false;
            }

            var axisItem = axis == Axis.X ? frame.XAxis : axis == Axis.Y ? frame.YAxis : frame.ZAxis;
            var lines = axisItem.GetFrameLines();
            lines.RemoveAll(l => l.ID == gridId);
            lines.Add(new GridLine { ID = gridId, Offset = offset });
            lines = lines.OrderBy(l => l.Offset).ToList();
            axisItem.SetFrameLines(lines);
            // The axis's _originalLines is set from what the axis now returns, so the manager's
            // GetFrameLines can rebuild the master entry from it.
            axisItem._originalLines = axisItem.GetFrameLines();
            // Dropping the entry forces a rebuild: GetFrameLines refills it from _originalLines,
            // and UpdateMasterData refills every entry once the dictionary is empty.
            _masterFrameData.Remove(frame.ID);
            return true;
        }

        internal bool UpdateGridAxisName(Axis axis, string label)
        {
            if (string.IsNullOrEmpty(label))
                throw new NullReferenceException("Label is null.");
            return false;
        }

        /// <summary>
        /// Does nothing when HasFrame is false. Otherwise it clears the core's frames with
        /// FRAME_Clear, calls FrameItem.ResetID, and empties both the wrapper list and the master
        /// data, so the next parity call takes a fresh snapshot.
        /// </summary>
        public void Clear()
        {
            if (!HasFrame)
                return;

            FRAME_Clear();
            FrameItem.ResetID();
            _frameItems.Clear();
            _masterFrameData.Clear();
        }

        /// <summary>
        /// Shows frames again through Frame_Show(true) when any grid exists.
        /// </summary>
        public void ReDraw()
        {
            if (!HasFrame)
                return;

            Frame_Show(true);
        }

        /// <summary>
        /// Builds a new FrameStyle bound to the core on each call; changes to it apply only after
        /// SetStyle.
        /// </summary>
        public FrameStyle GetStyle() => new FrameStyle(VIZCore);

        public void SetStyle(FrameStyle style)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return;
            }

            if (style == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return;
            }

            // Binds the style to this manager's core before applying it, so a style built against
            // another core applies here. Success leaves LastOperationResult unchanged.
            style.VIZCore = VIZCore;
            style.SetStyle();
        }
        #endregion
    }
}
