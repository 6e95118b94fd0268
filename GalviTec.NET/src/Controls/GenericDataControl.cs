/*
 * A WinForms panel for reviewing many Generic-format files at once: the user loads files through
 * auto-detect, a folder or a file picker, then checks rows, shows them in the model view, switches
 * layers and color mode, and reads reports in a log tab. Loading, showing, layers and quantities
 * are all delegated to GenericData, and the panel only reacts to its loaded, cleared and
 * part-selected events by rebuilding its own lists. `_rows` holds every loaded file and `_view` is
 * the filtered subset bound to the grid, so `ApplyFilter` must run after `_rows` changes. The
 * `_suppress` flag is shared by every handler that would otherwise echo a programmatic change back
 * as a user action. `Initialize` must be called once after the control is built so the manager and
 * model events are connected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Utility.Generic;

namespace GalviTec.NET.Controls {
    using GalviTec.NET.Data;
    using GalviTec.NET.Event;
    using GalviTec.NET.Manager;
    /// <summary>
    /// Generic 형식 파일 동시 검토 패널.
    /// </summary>
    [ToolboxItem( false )]
    public class GenericDataControl :UserControl {
        #region :: Properties ::

        /// <summary>
        /// Set only by the internal constructor; the designer constructor leaves it null, which is
        /// why handlers check GenericData before acting.
        /// </summary>
        private   GalviTecControl            VIZCtrl          { get;  set; }
        /// <summary>
        /// Re-read on every access, so it is null whenever VIZCtrl or its GenericData is null.
        /// </summary>
        private   GenericDataManager           GenericData      => VIZCtrl?.GenericData;

        /// <summary>파일 목록 원본.</summary>
        private readonly List<FileRow>        _rows       = new List<FileRow>();
        /// <summary>필터가 적용된 표시용 목록.</summary>
        private readonly BindingList<FileRow> _view       = new BindingList<FileRow>();
        /// <summary>true 이면 체크 변경 이벤트를 무시한다.</summary>
        private          bool                 _suppress   = false;
        #endregion

        #region :: Constructor ::

        // Designer 용.
        public GenericDataControl()
        {
            // No handlers are wired here and VIZCtrl stays null, so this instance only serves the
            // designer.
            InitializeComponent();
        }

        internal GenericDataControl( GalviTecControl ctrl )
        {
            InitializeComponent();

            VIZCtrl = ctrl;

            // Turned off so the grid keeps only the designer columns, each bound to a FileRow
            // property by DataPropertyName.
            gridFiles.AutoGenerateColumns = false;
            // The grid shows `_view`, not `_rows`, so rows hidden by the filter still exist in
            // `_rows`.
            gridFiles.DataSource          = _view;

            // 툴바 동작.
            menuAutoDetectBelow .Click               += ( sender, e )=> AutoDetect( false );
            // The two auto-detect items differ only in the flag passed on to FindCandidateFiles.
            menuAutoDetectSibling .Click             += ( sender, e )=> AutoDetect( true  );
            btnPickFolder  .Click                    += BtnPickFolder_Click;
            btnPickFiles   .Click                    += BtnPickFiles_Click;
            btnShow        .Click                    += BtnShow_Click;
            btnClearView   .Click                    += BtnClearView_Click;
            btnFitView     .Click                    += BtnFitView_Click;
            // CheckedChanged is used because both buttons have CheckOnClick and toggle themselves.
            btnSolid       .CheckedChanged           += BtnSolid_CheckedChanged;
            btnDepth       .CheckedChanged           += BtnDepth_CheckedChanged;
            btnQuantity    .Click                    += BtnQuantity_Click;
            btnExportCsv   .Click                    += BtnExportCsv_Click;
            menuFilesAllOn .Click                    += ( sender, e )=> SetAllFilesChecked( true  );
            menuFilesAllOff.Click                    += ( sender, e )=> SetAllFilesChecked( false );
            menuLayersAllOn .Click                   += ( sender, e )=> SetAllLayersVisible( true  );
            menuLayersAllOff.Click                   += ( sender, e )=> SetAllLayersVisible( false );
            // Each color item maps to one GenericColorMode; SetColorMode redraws only when
            // something is already shown.
            menuColorLayer    .Click                 += ( sender, e )=> SetColorMode( GenericColorMode.Layer );
            menuColorThickness.Click                 += ( sender, e )=> SetColorMode( GenericColorMode.Thickness );
            menuColorQuality  .Click                 += ( sender, e )=> SetColorMode( GenericColorMode.Quality );
            menuColorBlock    .Click                 += ( sender, e )=> SetColorMode( GenericColorMode.Block );

            // 목록 동작.
            textBoxFilter  .TextChanged              += TextBoxFilter_TextChanged;
            // Moving the grid selection rewrites the log text with that file's detail.
            gridFiles      .SelectionChanged         += GridFiles_SelectionChanged;
            // Commits checkbox edits at once instead of waiting for the cell to lose focus.
            gridFiles      .CurrentCellDirtyStateChanged += GridFiles_CurrentCellDirtyStateChanged;

            // ItemCheck fires before the list applies the new state, so the handler must read
            // e.NewValue.
            checkedListBoxLayers.ItemCheck           += CheckedListBoxLayers_ItemCheck;

            // Runs before Initialize; SetLanguage also calls BuildLayerList, which does nothing
            // while GenericData is null.
            SetLanguage();
        }

        /// <summary>
        /// 환경 초기화 후 이벤트를 연결한다.
        /// </summary>
        internal void Initialize()
        {
            // Without a manager there is nothing to subscribe to; a second call would subscribe
            // every handler again.
            if( VIZCtrl == null || GenericData == null )          return;

            // Loaded appends rows, cleared empties the panel, and part-selected jumps to the
            // matching row.
            GenericData.OnGenericDataLoadedEvent  += GenericData_OnGenericDataLoadedEvent;
            GenericData.OnGenericDataClearedEvent += GenericData_OnGenericDataClearedEvent;
            GenericData.OnGenericDataPartSelectedEvent
                                                  += GenericData_OnGenericDataPartSelectedEvent;

            // 모델 열림·닫힘에 맞춰 목록과 버튼 상태를 갱신한다.
            VIZCtrl.CoreCtrl.Model.OnIModelClosedEvent += ( sender, e )=> { IClear(); UpdateModelState( false ); };
            // Closing a model clears the lists and disables the model-dependent buttons, and
            // opening one enables them again.
            VIZCtrl.CoreCtrl.Model.OnModelOpenedEvent  +=   ( sender, e )=> UpdateModelState( true );

            // Brings the button state in line with a model that may already be open before this
            // call.
            UpdateModelState( VIZCtrl.CoreCtrl.Model.IsOpen() );
            // Fills the layer tab from whatever layers the manager already reports.
            BuildLayerList();
        }

        #endregion

        #region :: Language ::

        internal void SetLanguage()
        {
            // When no language data is loaded, the Korean texts set in InitializeComponent stay as
            // they are.
            if( LanguageManager.IsLoaded() == false )              return;

            dropAutoDetect.Text          = LanguageManager.GetString( "T02079", "자동 탐색" );
            menuAutoDetectBelow.Text     = LanguageManager.GetString( "T02132", "모델 폴더와 하위만" );
            menuAutoDetectSibling.Text   = LanguageManager.GetString( "T02133", "상위 폴더까지 포함" );
            btnPickFolder.Text           = LanguageManager.GetString( "T02080", "폴더..." );
            btnPickFiles.Text            = LanguageManager.GetString( "T02081", "파일..." );
            btnShow.Text                 = LanguageManager.GetString( "T02082", "표시" );
            btnClearView.Text            = LanguageManager.GetString( "T02083", "지우기" );
            btnFitView.Text              = LanguageManager.GetString( "T02084", "화면 맞춤" );
            btnSolid.Text                = LanguageManager.GetString( "T02085", "솔리드 압출" );
            btnSolid.ToolTipText         = LanguageManager.GetString( "T02134",
                "두께와 길이로 3차원 압출 솔리드를 만듭니다. 다음 [표시] 에 적용됩니다." );
            btnDepth.Text                = LanguageManager.GetString( "T02167", "깊이 테스트" );
            btnDepth.ToolTipText         = LanguageManager.GetString( "T02168",
                "켜면 판재 뒤의 선이 가려집니다. 끄면 항상 앞에 표시됩니다" );
            btnQuantity.Text             = LanguageManager.GetString( "T02091", "물량" );
            btnExportCsv.Text            = LanguageManager.GetString( "T02092", "CSV" );
            dropFiles.Text               = LanguageManager.GetString( "T02093", "파일 전체" );
            dropLayers.Text              = LanguageManager.GetString( "T02094", "유형 전체" );
            menuFilesAllOn.Text          = LanguageManager.GetString( "T02130", "모두 선택" );
            menuFilesAllOff.Text         = LanguageManager.GetString( "T02131", "선택 해제" );
            menuLayersAllOn.Text         = LanguageManager.GetString( "T01466", "모두 보이기" );
            menuLayersAllOff.Text        = LanguageManager.GetString( "T01467", "모두 숨기기" );
            menuColorLayer.Text          = LanguageManager.GetString( "T02087", "표시 유형 기준" );
            menuColorThickness.Text      = LanguageManager.GetString( "T02088", "두께 기준" );
            menuColorQuality.Text        = LanguageManager.GetString( "T02089", "재질 기준" );
            menuColorBlock.Text          = LanguageManager.GetString( "T02090", "블록 기준" );

            colChecked.HeaderText        = LanguageManager.GetString( "T02095", "표시" );
            colName.HeaderText           = LanguageManager.GetString( "T02096", "파일명" );
            colKind.HeaderText           = LanguageManager.GetString( "T02097", "계열" );
            colPartName.HeaderText       = LanguageManager.GetString( "T02098", "부재명" );
            colBlock.HeaderText          = LanguageManager.GetString( "T02099", "블록" );
            colQuality.HeaderText        = LanguageManager.GetString( "T02100", "재질" );
            colThickness.HeaderText      = LanguageManager.GetString( "T02101", "두께" );
            colArea.HeaderText           = LanguageManager.GetString( "T02102", "면적(m²)" );
            colWeight.HeaderText         = LanguageManager.GetString( "T02103", "중량(kg)" );

            tabPageLayers.Text           = LanguageManager.GetString( "T02104", "표시 유형" );
            tabPageLog.Text              = LanguageManager.GetString( "T02105", "로그" );

            // Must come after the color menu items are relabeled, because the drop-down caption is
            // copied from their Text.
            UpdateColorMenuText();
            RefreshCountLabel();
            // Rebuilt together with the texts so the layer list matches the current state.
            BuildLayerList();
            // Kind strings are stored in each row, so they have to be regenerated for the new
            // language.
            RefreshKindText();
        }

        #endregion

        #region :: Control ::

        /// <summary>
        /// 모델이 닫혔을 때 목록과 표시를 비운다.
        /// </summary>
        internal void IClear()
        {
            // Events can arrive after the panel is disposed, for example while the model closes.
            if( this.IsDisposed )      return;

            // Re-posts itself to the UI thread when called from another thread; BeginInvoke
            // returns at once, so the clearing happens later.
            if( InvokeRequired ) {
                BeginInvoke( (MethodInvoker)(()=> IClear()) );
                return;
            }

            // Clearing the bound list can move the grid selection, and `_suppress` keeps that from
            // writing file detail into the log.
            _suppress = true;
            try {
                _rows.Clear();
                _view.Clear();
                textBoxLog.Text = string.Empty;
            }
            finally {
                _suppress = false;
            }

            // After clearing, the label reads "0 / 0".
            RefreshCountLabel();
        }

        /// <summary>모델 유무에 따른 버튼 사용 여부를 갱신한다.</summary>
        internal void UpdateModelState( bool hasModel )
        {
            // Same disposal and thread guard as IClear, since model events may come from any
            // thread.
            if( this.IsDisposed )      return;

            if( InvokeRequired ) {
                BeginInvoke( (MethodInvoker)(()=> UpdateModelState( hasModel )) );
                return;
            }

            // Only these four depend on a model; the folder and file pickers stay enabled.
            dropAutoDetect.Enabled = hasModel;
            btnShow       .Enabled = hasModel;
            btnClearView  .Enabled = hasModel;
            btnFitView    .Enabled = hasModel;
        }

        #endregion

        #region :: Open ::

        private void AutoDetect( bool includeSiblingFolders )
        {
            // FindCandidateFiles searches relative to the model folder, and with the flag set it
            // searches wider.
            if( GenericData == null )      return;

            List<string> paths = GenericData.FindCandidateFiles( includeSiblingFolders );
            // When nothing is found the user gets a log message and nothing is opened.
            if( paths.Count == 0 ) {
                Log( LanguageManager.GetString( "T02112", "모델 폴더에서 Generic 파일을 찾지 못했습니다." ) );
                return;
            }

            // Rows are not added here; they arrive through the loaded event that OpenFiles
            // triggers.
            LoadPaths( paths );
        }

        private void BtnPickFolder_Click( object sender, EventArgs e )
        {
            if( GenericData == null )      return;

            // The using block disposes the dialog on every path, including when the user cancels.
            using( FolderBrowserDialog fbd = new FolderBrowserDialog() ) {
                if( fbd.ShowDialog( this ) != DialogResult.OK )      return;

                // The previous cursor is restored in finally, even if OpenFolder throws.
                Cursor oldCursor = Cursor.Current;
                Cursor.Current   = Cursors.WaitCursor;
                try {
                    // Any files found are reported back through OnGenericDataLoadedEvent, which
                    // adds the rows.
                    GenericData.OpenFolder( fbd.SelectedPath, true );
                }
                finally {
                    Cursor.Current = oldCursor;
                }
            }
        }

        private void BtnPickFiles_Click( object sender, EventArgs e )
        {
            if( GenericData == null )      return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current   = Cursors.WaitCursor;
            try {
                // The manager shows its own file dialog; this handler only sets the wait cursor
                // around it.
                GenericData.OpenFileDialog();
            }
            finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Relies on GenericData being non-null; its only caller, AutoDetect, checks that first.
        /// </summary>
        private void LoadPaths( List<string> paths )
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current   = Cursors.WaitCursor;
            try {
                GenericData.OpenFiles( paths );
            }
            finally {
                Cursor.Current = oldCursor;
            }
        }

        #endregion

        #region :: Handlers ::

        /// <summary>
        /// Appends the newly loaded files to `_rows` and keeps the existing rows, then refreshes
        /// the filtered view and writes a summary.
        /// </summary>
        private void GenericData_OnGenericDataLoadedEvent( object sender, EventManager.GenericDataLoadedEventArgs e )
        {
            if( this.IsDisposed )      return;

            for( int i = 0; i < e.Files.Count; i++ ) {
                // Each new row starts checked, so it is included in the next Show unless the user
                // unchecks it.
                _rows.Add( new FileRow( e.Files[ i ], KindText( e.Files[ i ].Kind ) ) );
            }

            // Rebuilding through the filter means new rows that do not match the current keyword
            // are added but not shown.
            ApplyFilter();
            // Replaces the log with a summary; for example 3 files added to 7 earlier ones with
            // one skipped path reads as 3 added, total 10, skipped 1.
            Log( string.Format( LanguageManager.GetString( "T02113", "{0}개 추가 (총 {1}개). 건너뜀 {2} · 경고 {3}" ),
                                e.Files.Count, e.TotalCount, e.SkippedPaths.Count, e.WarningFileCount ) );
        }

        private void GenericData_OnGenericDataClearedEvent( object sender, EventArgs e )
        {
            // Clearing in the manager empties this panel as well, through IClear's thread
            // handling.
            IClear();
        }

        /// <summary>모델에서 부재를 선택하면 해당 파일 행을 고른다.</summary>
        private void GenericData_OnGenericDataPartSelectedEvent( object sender, EventManager.GenericDataPartSelectedEventArgs e )
        {
            // A selection without a file has no row to match, so nothing is done.
            if( this.IsDisposed || e.File == null )      return;

            // Searches only `_view`, so a file hidden by the filter gets no selected row, but its
            // detail is still shown below.
            for( int i = 0; i < _view.Count; i++ ) {
                if( string.Equals( _view[ i ].Item.FilePath, e.File.FilePath, StringComparison.OrdinalIgnoreCase ) == false )      continue;

                // Suppresses SelectionChanged so it does not overwrite the detail with the grid
                // version that omits the view header.
                _suppress = true;
                try {
                    // Any exception from moving the current cell is ignored, and the detail is
                    // still written.
                    gridFiles.CurrentCell = gridFiles.Rows[ i ].Cells[ colName.Index ];
                }
                catch( Exception ) {
                }
                finally {
                    _suppress = false;
                }
                // The first row with a matching path, compared case-insensitively, is used.
                break;
            }

            // Passing true adds the picked-in-view header and switches to the log tab.
            ShowFileDetail( e.File, true );
        }

        #endregion

        #region :: View ::

        private void BtnShow_Click( object sender, EventArgs e )
        {
            if( GenericData == null )      return;

            // Commits a pending checkbox edit so every row's Checked value is current before it is
            // read.
            gridFiles.EndEdit();

            List<GenericFileItem> targets = new List<GenericFileItem>();
            // Walks `_rows`, not `_view`, so checked files hidden by the filter are shown too.
            for( int i = 0; i < _rows.Count; i++ ) {
                if( _rows[ i ].Checked == false )      continue;
                targets.Add( _rows[ i ].Item );
            }

            // With no checked file, only a hint is logged and the view is left as it is.
            if( targets.Count == 0 ) {
                Log( LanguageManager.GetString( "T02114", "표시할 파일을 선택하십시오." ) );
                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current   = Cursors.WaitCursor;
            try {
                // 표시 직전의 솔리드 압출 설정을 반영한다.
                GenericData.ViewOption.BuildSolids   = btnSolid.Checked;
                GenericData.Show( targets );
            }
            finally {
                Cursor.Current = oldCursor;
            }

            // The report is written first, then the layer list is rebuilt so its counts reflect
            // the new drawing.
            ShowViewReport();
            BuildLayerList();
        }

        private void BtnClearView_Click( object sender, EventArgs e )
        {
            if( GenericData == null )      return;

            // The layer list is rebuilt afterwards because the cleared view changes the layer
            // counts.
            GenericData.ClearView();
            BuildLayerList();
        }

        private void BtnFitView_Click( object sender, EventArgs e )
        {
            if( GenericData == null )      return;

            // Fits the camera to the drawn data; no panel state changes.
            GenericData.FitView();
        }

        /// <summary>도형 선 / 솔리드 압출 토글은 표시 옵션이므로 바로 반영한다.</summary>
        private void BtnSolid_CheckedChanged( object sender, EventArgs e )
        {
            // Ignored while suppressed or without a manager; the option takes effect on the next
            // Show.
            if( GenericData == null || _suppress )      return;

            GenericData.ViewOption.BuildSolids   = btnSolid.Checked;
        }

        /// <summary>깊이 테스트는 화면에 켬/끔이 바로 보이는 설정이므로 바로 반영한다.</summary>
        private void BtnDepth_CheckedChanged( object sender, EventArgs e )
        {
            if( GenericData == null || _suppress )      return;

            // The manager returns a status string, which is appended rather than replacing the
            // log.
            AppendLog( @"[깊이] " + GenericData.ISetDepthTest( btnDepth.Checked ) );
        }

        private void SetColorMode( GenericColorMode mode )
        {
            if( GenericData == null )      return;
            // Choosing the current mode again does nothing, which avoids a needless redraw.
            if( GenericData.ViewOption.ColorMode == mode )      return;

            GenericData.ViewOption.ColorMode = mode;
            // The menu checks and caption are updated before any redraw, because BtnShow_Click
            // re-reads the checked rows and the solid toggle.
            UpdateColorMenuText();

            // 이미 표시된 것이 있으면 새 기준으로 다시 그린다.
            if( GenericData.IsShown ) BtnShow_Click( this, EventArgs.Empty );
        }

        private void UpdateColorMenuText()
        {
            // Falls back to Layer when no manager exists, matching the designer's default check
            // mark.
            GenericColorMode mode = GenericData == null ? GenericColorMode.Layer : GenericData.ViewOption.ColorMode;
            menuColorLayer    .Checked = ( mode == GenericColorMode.Layer );
            menuColorThickness.Checked = ( mode == GenericColorMode.Thickness );
            menuColorQuality  .Checked = ( mode == GenericColorMode.Quality );
            menuColorBlock    .Checked = ( mode == GenericColorMode.Block );

            // For example, Thickness mode gives a drop-down text like "색상: 두께 기준".
            string caption = menuColorLayer.Text;
            if( mode == GenericColorMode.Thickness )      caption = menuColorThickness.Text;
            else if( mode == GenericColorMode.Quality )   caption = menuColorQuality.Text;
            else if( mode == GenericColorMode.Block )     caption = menuColorBlock.Text;

            dropColor.Text = string.Format( "{0}: {1}",
                                            LanguageManager.GetString( "T02086", "색상" ), caption );
        }

        #endregion

        #region :: Files ::

        private void TextBoxFilter_TextChanged( object sender, EventArgs e )
        {
            // Every keystroke rebuilds the view from `_rows`.
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            // The keyword is trimmed, and an empty keyword matches every row.
            string keyword = ( textBoxFilter.Text == null ) ? string.Empty : textBoxFilter.Text.Trim();

            // Clearing and refilling the bound list can change the grid selection, and `_suppress`
            // keeps that from rewriting the detail.
            _suppress = true;
            try {
                // List-change notifications are paused during the rebuild, and one ResetBindings
                // afterwards refreshes the grid once.
                _view.RaiseListChangedEvents = false;
                _view.Clear();

                for( int i = 0; i < _rows.Count; i++ ) {
                    if( _rows[ i ].Matches( keyword ) == false )      continue;
                    _view.Add( _rows[ i ] );
                }
            }
            finally {
                _view.RaiseListChangedEvents = true;
                _suppress                    = false;
            }

            _view.ResetBindings();
            RefreshCountLabel();
        }

        private void RefreshCountLabel()
        {
            // Shows visible over total, for example "3 / 10" when the filter hides 7 rows.
            labelCount.Text = string.Format( "{0} / {1}", _view.Count, _rows.Count );
        }

        /// <summary>언어가 바뀌면 계열 문자열도 다시 만든다.</summary>
        private void RefreshKindText()
        {
            // Updates every row, including those hidden by the filter, so they are correct once
            // they reappear.
            for( int i = 0; i < _rows.Count; i++ ) {
                _rows[ i ].KindText = KindText( _rows[ i ].Item.Kind );
            }
            _view.ResetBindings();
        }

        /// <summary>체크박스는 한 번 눌러 바로 값이 바뀌도록 한다.</summary>
        private void GridFiles_CurrentCellDirtyStateChanged( object sender, EventArgs e )
        {
            // Only a dirty checkbox cell is committed early; every other column is read-only.
            if( gridFiles.IsCurrentCellDirty == false )      return;
            if( gridFiles.CurrentCell == null )              return;
            if( ReferenceEquals( gridFiles.CurrentCell.OwningColumn, colChecked ) == false )      return;

            gridFiles.CommitEdit( DataGridViewDataErrorContexts.Commit );
        }

        private void GridFiles_SelectionChanged( object sender, EventArgs e )
        {
            // Set while selection moves programmatically, so only user moves show detail here.
            if( _suppress )      return;
            if( gridFiles.CurrentRow == null )      return;

            // DataBoundItem is the FileRow from `_view` behind the current grid row.
            FileRow row = gridFiles.CurrentRow.DataBoundItem as FileRow;
            if( row == null )      return;

            // False keeps the log tab as it is and leaves out the picked-in-view header.
            ShowFileDetail( row.Item, false );
        }

        /// <summary>
        /// Changes only the rows in `_view`, so rows hidden by the filter keep their state, yet
        /// Show still reads them from `_rows`.
        /// </summary>
        private void SetAllFilesChecked( bool checkedState )
        {
            // Ends any open checkbox edit first so it cannot overwrite the bulk value afterwards.
            gridFiles.EndEdit();

            _suppress = true;
            try {
                for( int i = 0; i < _view.Count; i++ ) {
                    _view[ i ].Checked = checkedState;
                }
            }
            finally {
                _suppress = false;
            }

            // The properties are set directly on FileRow, so the grid is told to re-read them.
            _view.ResetBindings();
        }

        #endregion

        #region :: Layers ::

        private void BuildLayerList()
        {
            if( GenericData == null )      return;

            // The whole list is rebuilt from the manager each time, and the old items are
            // discarded.
            List<GenericDataLayerInfo> layers = GenericData.GetLayers();

            // Any ItemCheck raised while items are added with a checked state is ignored, so
            // rebuilding never sends visibility back to the manager.
            _suppress = true;
            try {
                checkedListBoxLayers.BeginUpdate();
                checkedListBoxLayers.Items.Clear();

                for( int i = 0; i < layers.Count; i++ ) {
                    // Each item's check mark starts from the layer's IsVisible reported by the
                    // manager.
                    checkedListBoxLayers.Items.Add( new LayerRow( layers[ i ] ), layers[ i ].IsVisible );
                }
            }
            finally {
                // EndUpdate and the flag reset are in finally so a failure does not leave the list
                // frozen or the flag set.
                checkedListBoxLayers.EndUpdate();
                _suppress = false;
            }
        }

        private void CheckedListBoxLayers_ItemCheck( object sender, System.Windows.Forms.ItemCheckEventArgs e )
        {
            if( _suppress || GenericData == null )      return;

            // Items are LayerRow objects; any other item is ignored.
            LayerRow row = checkedListBoxLayers.Items[ e.Index ] as LayerRow;
            if( row == null )      return;

            // Uses NewValue because the check state has not changed yet when ItemCheck fires; the
            // manager's status text is appended to the log.
            AppendLog( @"[토글] " + GenericData.ISetLayerVisible( row.Layer, e.NewValue == CheckState.Checked ) );
        }

        private void SetAllLayersVisible( bool visible )
        {
            if( GenericData == null )      return;

            // The manager changes visibility, and the rebuilt list then mirrors the new IsVisible
            // values.
            GenericData.SetAllLayersVisible( visible );
            BuildLayerList();
        }

        #endregion

        #region :: Analysis ::

        private void BtnQuantity_Click( object sender, EventArgs e )
        {
            if( GenericData == null )      return;

            // The report is produced by the manager; this panel only displays its text.
            GenericQuantityReport quantity = GenericData.GetQuantity();

            // The log tab is brought forward and its text replaced with the quantity report.
            tabBottom.SelectedTab  = tabPageLog;
            textBoxLog.Text        = quantity.ToText();
        }

        private void BtnExportCsv_Click( object sender, EventArgs e )
        {
            if( GenericData == null )      return;

            using( SaveFileDialog sfd = new SaveFileDialog() ) {
                // The filter restricts the dialog to .csv files and proposes a default name.
                sfd.Filter   = "CSV (*.csv)|*.csv";
                sfd.FileName = "GenericQuantity.csv";
                if( sfd.ShowDialog( this ) != DialogResult.OK )      return;

                // The manager writes the file and reports success as a bool, which picks the log
                // message.
                bool result  = GenericData.ExportQuantityCsv( sfd.FileName );
                Log( result
                     ? string.Format( LanguageManager.GetString( "T02115", "저장했습니다 : {0}" ), sfd.FileName )
                     : LanguageManager.GetString( "T02116", "저장에 실패했습니다." ) );
            }
        }

        #endregion

        #region :: Log ::

        /// <summary>
        /// Replaces the whole log text and switches to the log tab; a null or empty message is
        /// ignored.
        /// </summary>
        private void Log( string message )
        {
            if( this.IsDisposed || string.IsNullOrEmpty( message ) )      return;

            tabBottom.SelectedTab = tabPageLog;
            textBoxLog.Text       = message;
        }

        /// <summary>
        /// Adds one line to the end of the existing log, without switching tab.
        /// </summary>
        private void AppendLog( string message )
        {
            if( this.IsDisposed )      return;
            // A null message still adds an empty line.
            if( message == null )      message = string.Empty;

            // Each call adds the message plus a newline to the full current text.
            string current = textBoxLog.Text + message + Environment.NewLine;

            // 로그가 무한히 커지지 않도록 400줄까지만 유지한다.
            string[] lines = current.Split( new char[] { '\n' } );
            // Splitting on '\n' also counts the empty piece after the final newline; for 401
            // pieces the first is dropped and the last 400 are joined again.
            if( lines.Length > 400 ) {
                current = string.Join( "\n", lines, lines.Length - 400, 400 );
            }

            // Writing Text resets the caret, so it is moved to the end afterwards to scroll to the
            // newest line.
            textBoxLog.Text = current;
            // Any exception while scrolling is ignored, because the text is already written.
            try {
                textBoxLog.SelectionStart = textBoxLog.Text.Length;
                textBoxLog.SelectionLength = 0;
                textBoxLog.ScrollToCaret();
            }
            catch( Exception ) {
            }
        }

        /// <summary>
        /// Formats the manager's last view report; nothing happens if there is none.
        /// </summary>
        private void ShowViewReport()
        {
            GenericDataViewReport report = GenericData == null ? null : GenericData.LastViewReport;
            if( report == null )      return;

            StringBuilder sb = new StringBuilder();
            // The first lines give counts and timing, for example 4 files in 120 ms.
            sb.AppendLine( string.Format( LanguageManager.GetString( "T02117", "파일 {0}개 / {1}ms" ),
                                          report.FileCount, report.ElapsedMilliseconds ) );
            sb.AppendLine( string.Format( LanguageManager.GetString( "T02118", "도형 {0} · 선분 {1} · 문자 {2} · 컨투어 {3}" ),
                                          report.ShapeCount, report.SegmentCount, report.TextCount, report.ContourCount ) );
            sb.AppendLine( string.Format( LanguageManager.GetString( "T02119", "솔리드 {0} (삼각형 {1})" ),
                                          report.SolidCount, report.SolidTriangleCount ) );
            sb.AppendLine( string.Format( LanguageManager.GetString( "T02120", "취부 {0}건 → 배치 {1}" ),
                                          report.MountingCount, report.ProfilePlacedCount ) );
            // The curved-part line appears only when at least one curved profile was counted.
            if( report.CurvedProfileCount > 0 ) {
                sb.AppendLine( string.Format( LanguageManager.GetString( "T02121",
                               "곡 부재 {0} (직선 근사 시 최대 편차 {1:F1}mm)" ),
                               report.CurvedProfileCount, report.CurvedMaxDeviation ) );
            }
            // Skipped mounting lines get a header, then their reasons.
            if( report.MountingSkipped > 0 ) {
                sb.AppendLine();
                sb.AppendLine( string.Format(
                    "취부 라인 {0}건 생략 (부재에서 떨어짐 — 현 편차 초과 또는 끝점 불일치):",
                    report.MountingSkipped ) );
                // At most 20 reasons are listed; with 25, twenty are printed followed by "... 외
                // 5건".
                for( int i = 0; i < report.MountingSkippedReasons.Count && i < 20; i++ ) {
                    sb.AppendLine( "  " + report.MountingSkippedReasons[ i ] );
                }
                if( report.MountingSkippedReasons.Count > 20 ) {
                    sb.AppendLine( string.Format( "  ... 외 {0}건", report.MountingSkippedReasons.Count - 20 ) );
                }
            }
            // Up to 40 warnings are listed, and the rest are left out with no count of the
            // remainder.
            if( report.Warnings.Count > 0 ) {
                sb.AppendLine();
                sb.AppendLine( string.Format( LanguageManager.GetString( "T02122", "경고 {0}건" ),
                                              report.Warnings.Count ) );
                for( int i = 0; i < report.Warnings.Count && i < 40; i++ ) {
                    sb.AppendLine( "  " + report.Warnings[ i ] );
                }
            }

            // Replaces the log with the report and brings the log tab forward.
            tabBottom.SelectedTab = tabPageLog;
            textBoxLog.Text       = sb.ToString();
        }

        /// <summary>
        /// Builds a text summary of one file; fromView marks a pick from the model view rather than
        /// from the grid.
        /// </summary>
        private void ShowFileDetail( GenericFileItem file, bool fromView )
        {
            // A null file leaves the log as it is.
            if( file == null )      return;

            StringBuilder sb = new StringBuilder();
            if( fromView ) {
                sb.AppendLine( LanguageManager.GetString( "T02123", "화면에서 고른 부재" ) );
                sb.AppendLine();
            }
            // The kind text is looked up again, so it follows the current language.
            sb.AppendLine( file.Name + "  (" + KindText( file.Kind ) + ")" );
            sb.AppendLine( string.Format( LanguageManager.GetString( "T02124", "부재명 {0} · 두께 {1:0.##} · 재질 {2}" ),
                                          file.PartName, file.Thickness, file.Quality ) );
            sb.AppendLine( string.Format( LanguageManager.GetString( "T02125", "선번 {0} · 블록 {1}" ),
                                          file.ShipNo, file.BlockNo ) );
            // Area is stored in mm² and shown in m²; 2,500,000 mm² prints as 2.5 m².
            if( file.AreaMm2 > 0.0 ) {
                sb.AppendLine( string.Format( LanguageManager.GetString( "T02126", "면적 {0:0.###} m²" ),
                                              file.AreaMm2 / 1000000.0 ) );
            }
            // Length is stored in mm and shown in m; 12,345 mm prints as 12.35 m.
            if( file.LengthMm > 0.0 ) {
                sb.AppendLine( string.Format( LanguageManager.GetString( "T02127", "길이 {0:0.##} m · 규격 {1}" ),
                                              file.LengthMm / 1000.0, file.Dimension ) );
            }

            GenericTransformItem transform = file.Transform;
            // The transform line is written only when IsValid is true.
            if( transform.IsValid ) {
                sb.AppendLine( LanguageManager.GetString( "T02128", "좌표 변환" ) + " : " + transform.ToString() );
            }

            sb.AppendLine();
            sb.AppendLine( LanguageManager.GetString( "T02129", "섹션 구성" ) );

            // 이름별 개수를 센다.
            Dictionary<string, int> counts = new Dictionary<string, int>( StringComparer.OrdinalIgnoreCase );
            // `order` keeps first-seen order, because the loop over `counts` would not guarantee
            // it; case-insensitive keys merge "WEB" and "web" under the first spelling.
            List<string> order = new List<string>();
            foreach( GenericSectionItem section in file.Sections ) {
                if( counts.ContainsKey( section.Name ) ) {
                    counts[ section.Name ]++;
                }
                else {
                    counts[ section.Name ] = 1;
                    order.Add( section.Name );
                }
            }
            // Writes one "name × count" line per distinct section name, for example "  WEB × 3".
            for( int i = 0; i < order.Count; i++ ) {
                sb.AppendLine( string.Format( "  {0} × {1}", order[ i ], counts[ order[ i ] ] ) );
            }

            // At most 10 file warnings are listed.
            if( file.Warnings.Count > 0 ) {
                sb.AppendLine();
                sb.AppendLine( string.Format( LanguageManager.GetString( "T02122", "경고 {0}건" ), file.Warnings.Count ) );
                for( int i = 0; i < file.Warnings.Count && i < 10; i++ ) {
                    sb.AppendLine( "  " + file.Warnings[ i ] );
                }
            }

            // Only picks from the view switch tabs, so browsing the grid does not pull the user
            // away from the layer tab.
            if( fromView ) tabBottom.SelectedTab = tabPageLog;
            textBoxLog.Text = sb.ToString();
        }

        #endregion

        #region :: Helper ::

        /// <summary>
        /// Static, so FileRow construction, RefreshKindText and ShowFileDetail all share the same
        /// mapping.
        /// </summary>
        private static string KindText( GenericFileKind kind )
        {
            switch( kind ) {
                case GenericFileKind.Plate :
                    return LanguageManager.GetString( "T02108", "판재" );
                case GenericFileKind.ListedProfile :
                    return LanguageManager.GetString( "T02109", "형강" );
                case GenericFileKind.MountingProfile :
                    return LanguageManager.GetString( "T02110", "취부" );
                // Any kind not listed above is shown with the unknown label.
                default :
                    return LanguageManager.GetString( "T02111", "미확인" );
            }
        }

        #endregion

        #region :: Designer ::

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer                            components;
        private ToolStrip                             toolStripMain;
        private ToolStripDropDownButton               dropAutoDetect;
        private ToolStripMenuItem                     menuAutoDetectBelow;
        private ToolStripMenuItem                     menuAutoDetectSibling;
        private ToolStripButton                       btnPickFolder;
        private ToolStripButton                       btnPickFiles;
        private ToolStripSeparator                    sep1;
        private ToolStripButton                       btnShow;
        private ToolStripButton                       btnClearView;
        private ToolStripButton                       btnFitView;
        private ToolStripSeparator                    sep2;
        private ToolStripButton                       btnSolid;
        private ToolStripButton                       btnDepth;
        private ToolStripDropDownButton               dropColor;
        private ToolStripMenuItem                     menuColorLayer;
        private ToolStripMenuItem                     menuColorThickness;
        private ToolStripMenuItem                     menuColorQuality;
        private ToolStripMenuItem                     menuColorBlock;
        private ToolStripSeparator                    sep3;
        private ToolStripButton                       btnQuantity;
        private ToolStripButton                       btnExportCsv;
        private ToolStripSeparator                    sep4;
        private ToolStripDropDownButton               dropFiles;
        private ToolStripMenuItem                     menuFilesAllOn;
        private ToolStripMenuItem                     menuFilesAllOff;
        private ToolStripDropDownButton               dropLayers;
        private ToolStripMenuItem                     menuLayersAllOn;
        private ToolStripMenuItem                     menuLayersAllOff;
        private SplitContainer                        splitMain;
        private Panel                                 panelFilter;
        private TextBox                               textBoxFilter;
        private Label                                 labelCount;
        private DataGridView                          gridFiles;
        private DataGridViewCheckBoxColumn            colChecked;
        private DataGridViewTextBoxColumn             colName;
        private DataGridViewTextBoxColumn             colKind;
        private DataGridViewTextBoxColumn             colPartName;
        private DataGridViewTextBoxColumn             colBlock;
        private DataGridViewTextBoxColumn             colQuality;
        private DataGridViewTextBoxColumn             colThickness;
        private DataGridViewTextBoxColumn             colArea;
        private DataGridViewTextBoxColumn             colWeight;
        private ThemedTabControl                      tabBottom;
        private TabPage                               tabPageLayers;
        private CheckedListBox                        checkedListBoxLayers;
        private TabPage                               tabPageLog;
        private TextBox                               textBoxLog;

        /// <summary>
        /// Disposes components when disposing, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the toolbar, the grid and filter on top, and the layer and log tabs below; the
        /// Korean texts set here are replaced by SetLanguage when language data is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle thicknessStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle areaStyle      = new DataGridViewCellStyle();
            DataGridViewCellStyle weightStyle    = new DataGridViewCellStyle();
            toolStripMain         = new ToolStrip();
            dropAutoDetect        = new ToolStripDropDownButton();
            menuAutoDetectBelow   = new ToolStripMenuItem();
            menuAutoDetectSibling = new ToolStripMenuItem();
            btnPickFolder         = new ToolStripButton();
            btnPickFiles          = new ToolStripButton();
            sep1                  = new ToolStripSeparator();
            btnShow               = new ToolStripButton();
            btnClearView          = new ToolStripButton();
            btnFitView            = new ToolStripButton();
            sep2                  = new ToolStripSeparator();
            btnSolid              = new ToolStripButton();
            btnDepth              = new ToolStripButton();
            dropColor             = new ToolStripDropDownButton();
            menuColorLayer        = new ToolStripMenuItem();
            menuColorThickness    = new ToolStripMenuItem();
            menuColorQuality      = new ToolStripMenuItem();
            menuColorBlock        = new ToolStripMenuItem();
            sep3                  = new ToolStripSeparator();
            btnQuantity           = new ToolStripButton();
            btnExportCsv          = new ToolStripButton();
            sep4                  = new ToolStripSeparator();
            dropFiles             = new ToolStripDropDownButton();
            menuFilesAllOn        = new ToolStripMenuItem();
            menuFilesAllOff       = new ToolStripMenuItem();
            dropLayers            = new ToolStripDropDownButton();
            menuLayersAllOn       = new ToolStripMenuItem();
            menuLayersAllOff      = new ToolStripMenuItem();
            splitMain             = new SplitContainer();
            gridFiles             = new DataGridView();
            colChecked            = new DataGridViewCheckBoxColumn();
            colName               = new DataGridViewTextBoxColumn();
            colKind               = new DataGridViewTextBoxColumn();
            colPartName           = new DataGridViewTextBoxColumn();
            colBlock              = new DataGridViewTextBoxColumn();
            colQuality            = new DataGridViewTextBoxColumn();
            colThickness          = new DataGridViewTextBoxColumn();
            colArea               = new DataGridViewTextBoxColumn();
            colWeight             = new DataGridViewTextBoxColumn();
            panelFilter           = new Panel();
            textBoxFilter         = new TextBox();
            labelCount            = new Label();
            tabBottom             = new ThemedTabControl();
            tabPageLayers         = new TabPage();
            checkedListBoxLayers  = new CheckedListBox();
            tabPageLog            = new TabPage();
            textBoxLog            = new TextBox();
            toolStripMain.SuspendLayout();
            ( (ISupportInitialize)splitMain ).BeginInit();
            splitMain.Panel1.SuspendLayout();
            splitMain.Panel2.SuspendLayout();
            splitMain.SuspendLayout();
            ( (ISupportInitialize)gridFiles ).BeginInit();
            panelFilter.SuspendLayout();
            tabBottom.SuspendLayout();
            tabPageLayers.SuspendLayout();
            tabPageLog.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStripMain
            //
            toolStripMain.GripStyle   = ToolStripGripStyle.Hidden;
            toolStripMain.Items.AddRange( new ToolStripItem[] {
                dropAutoDetect, btnPickFolder, btnPickFiles, sep1, btnShow, btnClearView, btnFitView, sep2,
                btnSolid, btnDepth, dropColor, sep3, btnQuantity, btnExportCsv, sep4, dropFiles, dropLayers } );
            toolStripMain.LayoutStyle = ToolStripLayoutStyle.Flow;
            toolStripMain.Location    = new System.Drawing.Point( 0, 0 );
            toolStripMain.Name        = "toolStripMain";
            toolStripMain.Size        = new System.Drawing.Size( 380, 46 );
            toolStripMain.TabIndex    = 0;
            //
            // dropAutoDetect
            //
            dropAutoDetect.DisplayStyle = ToolStripItemDisplayStyle.Text;
            dropAutoDetect.DropDownItems.AddRange( new ToolStripItem[] { menuAutoDetectBelow, menuAutoDetectSibling } );
            dropAutoDetect.Name         = "dropAutoDetect";
            dropAutoDetect.Text         = "자동 탐색";
            menuAutoDetectBelow.Name    = "menuAutoDetectBelow";
            menuAutoDetectBelow.Text    = "모델 폴더와 하위만";
            menuAutoDetectSibling.Name  = "menuAutoDetectSibling";
            menuAutoDetectSibling.Text  = "상위 폴더까지 포함";
            //
            // btnPickFolder
            //
            btnPickFolder.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnPickFolder.Name         = "btnPickFolder";
            btnPickFolder.Size         = new System.Drawing.Size( 44, 19 );
            btnPickFolder.Text         = "폴더...";
            //
            // btnPickFiles
            //
            btnPickFiles.DisplayStyle  = ToolStripItemDisplayStyle.Text;
            btnPickFiles.Name          = "btnPickFiles";
            btnPickFiles.Size          = new System.Drawing.Size( 44, 19 );
            btnPickFiles.Text          = "파일...";
            //
            // sep1
            //
            sep1.Name = "sep1";
            sep1.Size = new System.Drawing.Size( 6, 23 );
            //
            // btnShow
            //
            btnShow.DisplayStyle       = ToolStripItemDisplayStyle.Text;
            btnShow.Name               = "btnShow";
            btnShow.Size               = new System.Drawing.Size( 35, 19 );
            btnShow.Text               = "표시";
            //
            // btnClearView
            //
            btnClearView.DisplayStyle  = ToolStripItemDisplayStyle.Text;
            btnClearView.Name          = "btnClearView";
            btnClearView.Size          = new System.Drawing.Size( 47, 19 );
            btnClearView.Text          = "지우기";
            //
            // btnFitView
            //
            btnFitView.DisplayStyle    = ToolStripItemDisplayStyle.Text;
            btnFitView.Name            = "btnFitView";
            btnFitView.Size            = new System.Drawing.Size( 63, 19 );
            btnFitView.Text            = "화면 맞춤";
            //
            // sep2
            //
            sep2.Name = "sep2";
            sep2.Size = new System.Drawing.Size( 6, 23 );
            //
            // btnSolid
            //
            btnSolid.Checked           = true;
            btnSolid.CheckOnClick      = true;
            btnSolid.CheckState        = CheckState.Checked;
            btnSolid.DisplayStyle      = ToolStripItemDisplayStyle.Text;
            btnSolid.Name              = "btnSolid";
            btnSolid.Size              = new System.Drawing.Size( 47, 19 );
            btnSolid.Text              = "솔리드 압출";
            btnSolid.AutoToolTip       = false;
            btnSolid.ToolTipText       = "두께와 길이로 3차원 압출 솔리드를 만듭니다. 다음 [표시] 에 적용됩니다.";
            //
            // btnDepth
            //
            btnDepth.Checked           = false;
            btnDepth.CheckOnClick      = true;
            btnDepth.CheckState        = CheckState.Unchecked;
            btnDepth.DisplayStyle      = ToolStripItemDisplayStyle.Text;
            btnDepth.Name              = "btnDepth";
            btnDepth.Size              = new System.Drawing.Size( 47, 19 );
            btnDepth.Text              = "깊이 테스트";
            btnDepth.AutoToolTip       = false;
            btnDepth.ToolTipText       = "켜면 판재 뒤의 선이 가려집니다. 끄면 항상 앞에 표시됩니다";
            //
            // dropColor
            //
            dropColor.DisplayStyle     = ToolStripItemDisplayStyle.Text;
            dropColor.DropDownItems.AddRange( new ToolStripItem[] { menuColorLayer, menuColorThickness, menuColorQuality, menuColorBlock } );
            dropColor.Name             = "dropColor";
            dropColor.Size             = new System.Drawing.Size( 44, 19 );
            dropColor.Text             = "색상";
            menuColorLayer.Checked     = true;
            menuColorLayer.CheckState  = CheckState.Checked;
            menuColorLayer.Name        = "menuColorLayer";
            menuColorLayer.Size        = new System.Drawing.Size( 154, 22 );
            menuColorLayer.Text        = "표시 유형 기준";
            menuColorThickness.Name    = "menuColorThickness";
            menuColorThickness.Size    = new System.Drawing.Size( 154, 22 );
            menuColorThickness.Text    = "두께 기준";
            menuColorQuality.Name      = "menuColorQuality";
            menuColorQuality.Size      = new System.Drawing.Size( 154, 22 );
            menuColorQuality.Text      = "재질 기준";
            menuColorBlock.Name        = "menuColorBlock";
            menuColorBlock.Size        = new System.Drawing.Size( 154, 22 );
            menuColorBlock.Text        = "블록 기준";
            //
            // sep3
            //
            sep3.Name = "sep3";
            sep3.Size = new System.Drawing.Size( 6, 23 );
            //
            // btnQuantity
            //
            btnQuantity.DisplayStyle   = ToolStripItemDisplayStyle.Text;
            btnQuantity.Name           = "btnQuantity";
            btnQuantity.Size           = new System.Drawing.Size( 35, 19 );
            btnQuantity.Text           = "물량";
            //
            // btnExportCsv
            //
            btnExportCsv.DisplayStyle  = ToolStripItemDisplayStyle.Text;
            btnExportCsv.Name          = "btnExportCsv";
            btnExportCsv.Size          = new System.Drawing.Size( 34, 19 );
            btnExportCsv.Text          = "CSV";
            //
            // sep4
            //
            sep4.Name = "sep4";
            sep4.Size = new System.Drawing.Size( 6, 23 );
            //
            // dropFiles
            //
            dropFiles.DisplayStyle     = ToolStripItemDisplayStyle.Text;
            dropFiles.DropDownItems.AddRange( new ToolStripItem[] { menuFilesAllOn, menuFilesAllOff } );
            dropFiles.Name             = "dropFiles";
            dropFiles.Text             = "파일 전체";
            menuFilesAllOn.Name        = "menuFilesAllOn";
            menuFilesAllOn.Text        = "모두 선택";
            menuFilesAllOff.Name       = "menuFilesAllOff";
            menuFilesAllOff.Text       = "선택 해제";
            //
            // dropLayers
            //
            dropLayers.DisplayStyle    = ToolStripItemDisplayStyle.Text;
            dropLayers.DropDownItems.AddRange( new ToolStripItem[] { menuLayersAllOn, menuLayersAllOff } );
            dropLayers.Name            = "dropLayers";
            dropLayers.Text            = "유형 전체";
            menuLayersAllOn.Name       = "menuLayersAllOn";
            menuLayersAllOn.Text       = "모두 보이기";
            menuLayersAllOff.Name      = "menuLayersAllOff";
            menuLayersAllOff.Text      = "모두 숨기기";
            //
            // splitMain
            //
            splitMain.Dock             = DockStyle.Fill;
            splitMain.Location         = new System.Drawing.Point( 0, 46 );
            splitMain.Name             = "splitMain";
            splitMain.Orientation      = Orientation.Horizontal;
            splitMain.Panel1.Controls.Add( gridFiles );
            splitMain.Panel1.Controls.Add( panelFilter );
            splitMain.Panel1MinSize    = 120;
            splitMain.Panel2.Controls.Add( tabBottom );
            splitMain.Panel2MinSize    = 120;
            splitMain.Size             = new System.Drawing.Size( 380, 654 );
            splitMain.SplitterDistance = 411;
            splitMain.TabIndex         = 1;
            //
            // gridFiles
            //
            gridFiles.AllowUserToAddRows          = false;
            gridFiles.AllowUserToDeleteRows       = false;
            gridFiles.AllowUserToResizeRows       = false;
            gridFiles.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridFiles.Columns.AddRange( new DataGridViewColumn[] {
                colChecked, colName, colKind, colPartName, colBlock, colQuality, colThickness, colArea, colWeight } );
            gridFiles.Dock                        = DockStyle.Fill;
            gridFiles.EditMode                    = DataGridViewEditMode.EditOnEnter;
            gridFiles.Location                    = new System.Drawing.Point( 0, 26 );
            gridFiles.MultiSelect                 = false;
            gridFiles.Name                        = "gridFiles";
            gridFiles.RowHeadersVisible           = false;
            gridFiles.RowTemplate.Height          = 20;
            gridFiles.SelectionMode               = DataGridViewSelectionMode.FullRowSelect;
            gridFiles.Size                        = new System.Drawing.Size( 380, 385 );
            gridFiles.TabIndex                    = 1;
            //
            // colChecked
            //
            colChecked.DataPropertyName  = "Checked";
            colChecked.HeaderText        = "표시";
            colChecked.Name              = "colChecked";
            colChecked.Width             = 42;
            //
            // colName
            //
            colName.DataPropertyName     = "Name";
            colName.HeaderText           = "파일명";
            colName.Name                 = "colName";
            colName.ReadOnly             = true;
            colName.Width                = 150;
            //
            // colKind
            //
            colKind.DataPropertyName     = "KindText";
            colKind.HeaderText           = "계열";
            colKind.Name                 = "colKind";
            colKind.ReadOnly             = true;
            colKind.Width                = 56;
            //
            // colPartName
            //
            colPartName.DataPropertyName = "PartName";
            colPartName.HeaderText       = "부재명";
            colPartName.Name             = "colPartName";
            colPartName.ReadOnly         = true;
            colPartName.Width            = 150;
            //
            // colBlock
            //
            colBlock.DataPropertyName    = "Block";
            colBlock.HeaderText          = "블록";
            colBlock.Name                = "colBlock";
            colBlock.ReadOnly            = true;
            colBlock.Width               = 60;
            //
            // colQuality
            //
            colQuality.DataPropertyName  = "Quality";
            colQuality.HeaderText        = "재질";
            colQuality.Name              = "colQuality";
            colQuality.ReadOnly          = true;
            colQuality.Width             = 60;
            //
            // colThickness
            //
            colThickness.DataPropertyName = "Thickness";
            thicknessStyle.Alignment      = DataGridViewContentAlignment.MiddleRight;
            thicknessStyle.Format         = "0.##";
            colThickness.DefaultCellStyle = thicknessStyle;
            colThickness.HeaderText       = "두께";
            colThickness.Name             = "colThickness";
            colThickness.ReadOnly         = true;
            colThickness.Width            = 54;
            //
            // colArea
            //
            colArea.DataPropertyName     = "AreaM2";
            areaStyle.Alignment          = DataGridViewContentAlignment.MiddleRight;
            areaStyle.Format             = "0.###";
            colArea.DefaultCellStyle     = areaStyle;
            colArea.HeaderText           = "면적(m²)";
            colArea.Name                 = "colArea";
            colArea.ReadOnly             = true;
            colArea.Width                = 72;
            //
            // colWeight
            //
            colWeight.DataPropertyName   = "WeightKg";
            weightStyle.Alignment        = DataGridViewContentAlignment.MiddleRight;
            weightStyle.Format           = "0.#";
            colWeight.DefaultCellStyle   = weightStyle;
            colWeight.HeaderText         = "중량(kg)";
            colWeight.Name               = "colWeight";
            colWeight.ReadOnly           = true;
            colWeight.Width              = 74;
            //
            // panelFilter
            //
            panelFilter.Controls.Add( textBoxFilter );
            panelFilter.Controls.Add( labelCount );
            panelFilter.Dock             = DockStyle.Top;
            panelFilter.Location         = new System.Drawing.Point( 0, 0 );
            panelFilter.Name             = "panelFilter";
            panelFilter.Padding          = new Padding( 2 );
            panelFilter.Size             = new System.Drawing.Size( 380, 26 );
            panelFilter.TabIndex         = 0;
            //
            // textBoxFilter
            //
            textBoxFilter.Dock           = DockStyle.Fill;
            textBoxFilter.Location       = new System.Drawing.Point( 2, 2 );
            textBoxFilter.Name           = "textBoxFilter";
            textBoxFilter.Size           = new System.Drawing.Size( 280, 21 );
            textBoxFilter.TabIndex       = 0;
            //
            // labelCount
            //
            labelCount.Dock              = DockStyle.Right;
            labelCount.Location          = new System.Drawing.Point( 282, 2 );
            labelCount.Name              = "labelCount";
            labelCount.Size              = new System.Drawing.Size( 96, 22 );
            labelCount.TabIndex          = 1;
            labelCount.TextAlign         = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tabBottom
            //
            tabBottom.Controls.Add( tabPageLayers );
            tabBottom.Controls.Add( tabPageLog );
            tabBottom.Dock               = DockStyle.Fill;
            tabBottom.Location           = new System.Drawing.Point( 0, 0 );
            tabBottom.Name               = "tabBottom";
            tabBottom.SelectedIndex      = 0;
            tabBottom.Size               = new System.Drawing.Size( 380, 239 );
            tabBottom.TabIndex           = 0;
            //
            // tabPageLayers
            //
            tabPageLayers.Controls.Add( checkedListBoxLayers );
            tabPageLayers.Location                = new System.Drawing.Point( 4, 22 );
            tabPageLayers.Name                    = "tabPageLayers";
            tabPageLayers.Padding                 = new Padding( 3 );
            tabPageLayers.Size                    = new System.Drawing.Size( 372, 213 );
            tabPageLayers.TabIndex                = 0;
            tabPageLayers.Text                    = "표시 유형";
            tabPageLayers.UseVisualStyleBackColor = true;
            //
            // checkedListBoxLayers
            //
            checkedListBoxLayers.CheckOnClick     = true;
            checkedListBoxLayers.Dock             = DockStyle.Fill;
            checkedListBoxLayers.IntegralHeight   = false;
            checkedListBoxLayers.Location         = new System.Drawing.Point( 3, 3 );
            checkedListBoxLayers.Name             = "checkedListBoxLayers";
            checkedListBoxLayers.Size             = new System.Drawing.Size( 366, 207 );
            checkedListBoxLayers.TabIndex         = 0;
            //
            // tabPageLog
            //
            tabPageLog.Controls.Add( textBoxLog );
            tabPageLog.Location                   = new System.Drawing.Point( 4, 22 );
            tabPageLog.Name                       = "tabPageLog";
            tabPageLog.Padding                    = new Padding( 3 );
            tabPageLog.Size                       = new System.Drawing.Size( 372, 330 );
            tabPageLog.TabIndex                   = 1;
            tabPageLog.Text                       = "로그";
            tabPageLog.UseVisualStyleBackColor    = true;
            //
            // textBoxLog
            //
            textBoxLog.BorderStyle       = BorderStyle.None;
            textBoxLog.Dock              = DockStyle.Fill;
            textBoxLog.Location          = new System.Drawing.Point( 3, 3 );
            textBoxLog.Multiline         = true;
            textBoxLog.Name              = "textBoxLog";
            textBoxLog.ReadOnly          = true;
            textBoxLog.ScrollBars        = ScrollBars.Both;
            textBoxLog.Size              = new System.Drawing.Size( 366, 324 );
            textBoxLog.TabIndex          = 0;
            textBoxLog.WordWrap          = false;
            //
            // GenericDataControl
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add( splitMain );
            this.Controls.Add( toolStripMain );
            this.Name          = "GenericDataControl";
            this.Size          = new System.Drawing.Size( 380, 700 );
            toolStripMain.ResumeLayout( false );
            toolStripMain.PerformLayout();
            splitMain.Panel1.ResumeLayout( false );
            splitMain.Panel2.ResumeLayout( false );
            ( (ISupportInitialize)splitMain ).EndInit();
            splitMain.ResumeLayout( false );
            ( (ISupportInitialize)gridFiles ).EndInit();
            panelFilter.ResumeLayout( false );
            panelFilter.PerformLayout();
            tabBottom.ResumeLayout( false );
            tabPageLayers.ResumeLayout( false );
            tabPageLog.ResumeLayout( false );
            tabPageLog.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion

        #region :: Row ::

        /// <summary>파일 목록 한 줄.</summary>
        private sealed class FileRow {
            /// <summary>
            /// Two-way bound to colChecked, the only editable column; BtnShow_Click and
            /// SetAllFilesChecked read and write it.
            /// </summary>
            public bool                       Checked    { get;  set; }
            public string                     Name       { get; private set; }
            /// <summary>
            /// Settable so RefreshKindText can replace it after a language change.
            /// </summary>
            public string                     KindText   { get;  set; }
            public string                     PartName   { get; private set; }
            public string                     Block      { get; private set; }
            public string                     Quality    { get; private set; }
            public double                     Thickness  { get; private set; }
            /// <summary>
            /// Area in m², derived once from the item's mm² value.
            /// </summary>
            public double                     AreaM2     { get; private set; }
            /// <summary>
            /// Stays 0 unless the row is a plate with positive area and thickness.
            /// </summary>
            public double                     WeightKg   { get; private set; }
            /// <summary>
            /// Keeps the item out of the properties the grid binding exposes; it is used only in
            /// code.
            /// </summary>
            [Browsable( false )]
            public GenericFileItem            Item       { get; private set; }

            /// <summary>
            /// Copies display values from the item once; later changes to the item do not reach the
            /// row.
            /// </summary>
            public FileRow( GenericFileItem item, string kindText )
            {
                Item      = item;
                // New rows start checked.
                Checked   = true;
                Name      = item.Name;
                KindText  = kindText;
                PartName  = item.PartName;
                Block     = item.BlockNo;
                Quality   = item.Quality;
                Thickness = item.Thickness;
                AreaM2    = item.AreaMm2 / 1000000.0;
                if( item.Kind == GenericFileKind.Plate && item.AreaMm2 > 0.0 && item.Thickness > 0.0 ) {
                    // Area in mm² times thickness times 7.85, divided by 1,000,000; 2,000,000 mm²
                    // at 10 thickness gives 157.
                    WeightKg = item.AreaMm2 * item.Thickness * 7.85 / 1000000.0;
                }
            }

            /// <summary>
            /// Ordinal, case-insensitive substring match against name, part name, block and
            /// quality; kind and numbers are not searched.
            /// </summary>
            public bool Matches( string keyword )
            {
                // An empty keyword matches every row, which is how ApplyFilter shows everything.
                if( string.IsNullOrEmpty( keyword ) )      return true;
                return Contains( Name, keyword ) || Contains( PartName, keyword )
                    || Contains( Block, keyword ) || Contains( Quality, keyword );
            }

            private static bool Contains( string source, string keyword )
            {
                // A null or empty field never matches a non-empty keyword.
                return string.IsNullOrEmpty( source ) == false
                    && source.IndexOf( keyword, StringComparison.OrdinalIgnoreCase ) >= 0;
            }
        }

        /// <summary>표시 유형 목록의 한 줄. 이름 + 그려진 개수.</summary>
        private sealed class LayerRow {
            /// <summary>
            /// The layer handle passed back to the manager when this item is checked or unchecked.
            /// </summary>
            public GenericDataLayer Layer { get; private set; }
            /// <summary>
            /// Built once from the info, so counts change only when BuildLayerList creates new
            /// rows.
            /// </summary>
            private readonly string _text;

            public LayerRow( GenericDataLayerInfo info )
            {
                Layer = info.Layer;
                // A count of 1234 gives the caption followed by two spaces and "(1,234)" under a
                // culture with comma grouping, and a count of 0 gives the caption alone.
                _text = info.Count > 0
                    ? string.Format( "{0}  ({1:N0})", info.Caption, info.Count )
                    : info.Caption;
            }

            /// <summary>
            /// CheckedListBox displays each item through ToString, so this is the text the user
            /// sees.
            /// </summary>
            public override string ToString()
            {
                return _text;
            }
        }
        #endregion
    }
}
