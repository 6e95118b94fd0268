using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    /// <summary>
    /// 모델트리 관련 기능을 제공하는 매니저 클래스입니다.
    /// </summary>
    public class ModelTreeManager : ManagerBase
    {
        
        /// <summary>
        /// Native handle of the tree, set internally and exposed read-only through Handler.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IntPtr Handle { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// 모델 트리 핸들러를 가져옵니다.
        /// </summary>
        public IntPtr Handler { get { return Handle; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal HScrollBar HorizontalScroll { get; set; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal VScrollBar VerticalScroll { get; set; }

        /// <summary>
        /// One slot per ModelTreeContextMenuKind, indexed by its int value. Kinds at or beyond 3
        /// are ignored by SetContextMenu and read as null by GetContextMenu.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ContextMenuStrip[] ContextMenu = new ContextMenuStrip[3];

        internal ModelTreeManager(Core vizcore, GalviTecControl ctrl) : base(vizcore)
        {
            VIZCtrl = ctrl;
            // SmallChange of 10 sets how far one arrow click moves each scroll bar.
            HorizontalScroll = new HScrollBar();
            HorizontalScroll.SmallChange = 10;
            VerticalScroll = new VScrollBar();
            VerticalScroll.SmallChange = 10;

            // OnRibbonThemeChanged returns at once unless _followRibbonTheme is set. Its
            // initializer makes it true, and field initializers run before this body, so a new
            // manager starts in the ribbon's colours.
            if (VIZCtrl != null && VIZCtrl.CurrentRibbonTheme != Controls.Ribbon.RibbonTheme.Light)
            {
                OnRibbonThemeChanged(VIZCtrl.CurrentRibbonTheme);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void SetModelTreeEvent()
        {
            // Handlers are added, never removed, so each extra call adds another subscription to
            // each scroll bar.
            HorizontalScroll.Scroll += new ScrollEventHandler(ModelTree_HorizontalScroll);
            VerticalScroll.Scroll += new ScrollEventHandler(ModelTree_VerticalScroll);
        }

        #region Model Tree Event

        /// <summary>
        /// 모델트리 컨텍스트 발생 이벤트를 발생합니다.
        /// </summary>
        public event EventManager.ModelTreeContextMenuOpenedEventHandler OnModelTreeContextMenuOpenedEvent;
        /// <summary>
        /// 모델트리 마우스 클릭 이벤트를 발생합니다.
        /// </summary>
        public event EventManager.ModelTreeMouseDownEventHandler OnModelTreeMouseDownEvent;
        /// <summary>
        /// 모델트리 마우스 뗌 이벤트를 발생합니다.
        /// </summary>
        public event EventManager.ModelTreeMouseUpEventHandler OnModelTreeMouseUpEvent;
        /// <summary>
        /// 모델 트리 체크박스 노드 변경 이벤트를 처리합니다.
        /// </summary>
        internal event EventManager.ModelTreeNodeVisibleChangedEventHandler OnModelTreeNodeVisibleChangedEvent;


        /// <summary>
        /// 모델트리 키보드 버튼 누름 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (VIZCore == null)
                return;
        }

        /// <summary>
        /// 모델트리 마우스 클릭 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_MouseDown(object sender, MouseEventArgs e)
        {
            FireModelTreeMouseDownEvent(e);
        }

        /// <summary>
        /// 모델트리 마우스 뗌 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_MouseUp(object sender, MouseEventArgs e)
        {
            if (VIZCore == null)
                return;

            FireModelTreeMouseUpEvent(e);
        }

        /// <summary>
        /// 모델트리 마우스 무브 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_MouseMove(object sender, MouseEventArgs e)
        {
            if (VIZCore == null)
                return;
        }

        /// <summary>
        /// 모델트리 마우스 휠 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_MouseWheel(object sender, MouseEventArgs e)
        {
            if (VIZCore == null)
                return;
        }

        /// <summary>
        /// 모델트리 리사이즈 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_Resize(object sender, EventArgs e)
        {
            if (VIZCore == null)
                return;

            // A size change re-renders the tree so it is redrawn for the new client area.
            VIZCore.SceneTree.Render();
        }

        /// <summary>
        /// 모델트리 페인트 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_Paint(object sender, PaintEventArgs e)
        {
            if (VIZCore == null)
                return;
        }

        /// <summary>
        /// 모델트리 수평스크롤 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_HorizontalScroll(object sender, ScrollEventArgs e)
        {
            if (VIZCore == null)
                return;
        }

        /// <summary>
        /// 모델트리 수직스크롤 이벤트를 처리합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ModelTree_VerticalScroll(object sender, ScrollEventArgs e)
        {
            if (VIZCore == null)
                return;
        }

        /// <summary>
        /// Only fires when the menu opened on a node. The core node is wrapped in a new Node bound
        /// to this core for the handler.
        /// </summary>
        internal void FireModelTreeContextOpenedMenuEvent(SceneTreeContextMenuEventArgs e)
        {
            if (e.Node == null)
                return;

            Node node = new Node(VIZCore, e.Node);
            OnModelTreeContextMenuOpenedEvent?.Invoke(this, new EventManager.ModelTreeContextMenuEventArgs(node));
        }

        /// <summary>
        /// Returns whether a handler set Cancel, and false when nobody subscribed. Args are only
        /// built when there is a subscriber.
        /// </summary>
        internal bool FireModelTreeMouseDownEvent(System.Windows.Forms.MouseEventArgs margs)
        {
            if (OnModelTreeMouseDownEvent == null)
            {
                return false;
            }

            EventManager.ModelTreeMouseEventArgs args = new EventManager.ModelTreeMouseEventArgs(margs);

            OnModelTreeMouseDownEvent?.Invoke(this, args);

            return args.Cancel;
        }

        internal bool FireModelTreeMouseUpEvent(System.Windows.Forms.MouseEventArgs margs)
        {
            if (OnModelTreeMouseUpEvent == null)
            {
                return false;
            }

            EventManager.ModelTreeMouseEventArgs args = new EventManager.ModelTreeMouseEventArgs(margs);

            OnModelTreeMouseUpEvent?.Invoke(this, args);

            return args.Cancel;
        }

        /// <summary>
        /// 모델 트리 노드 체크상태 변경 이벤트를 발생시킵니다.
        /// </summary>
        /// <param name="e"></param>
        internal void FireModelTreeNodeVisibleChangedEvent(EventManager.ModelTreeNodeVisibleChangedEventArgs e)
        {
            if (OnModelTreeNodeVisibleChangedEvent == null)
            {
                return;
            }

            OnModelTreeNodeVisibleChangedEvent?.Invoke(this, e);
        }
        #endregion

        #region 공개 메서드

        /// <summary>
        /// 모델트리에 컨텍스트 메뉴를 설정합니다.
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="contextMenu"></param>
        public void SetContextMenu(GalviTec.NET.Data.ModelTreeContextMenuKind kind, ContextMenuStrip contextMenu)
        {
            try
            {
                if (ContextMenu == null)
                    return;
                if ((int)kind >= ContextMenu.Length)
                    return;

                // A negative kind throws IndexOutOfRangeException here; the catch turns that into
                // a silent no-op.
                ContextMenu[(int)kind] = contextMenu;
            }
            catch (System.Exception)
            {
                
            }
        }

        /// <summary>
        /// 모델트리에 설정된 컨텍스트 메뉴를 가져옵니다.
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public ContextMenuStrip GetContextMenu(GalviTec.NET.Data.ModelTreeContextMenuKind kind)
        {
            try
            {
                if (ContextMenu == null)
                    return null;
                if ((int)kind >= ContextMenu.Length)
                    return null;

                // A negative kind throws here and the method falls through to return null.
                return ContextMenu[(int)kind];
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 모델트리의 Icon을 설정합니다. 설정하지 않은 경우, 기본 아이콘을 가지게 됩니다.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="assembly"></param>
        /// <param name="part"></param>
        /// <param name="body"></param>
        /// <param name="bodySet"></param>
        /// <param name="face"></param>
        public void SetIcon(System.Drawing.Bitmap root = null, System.Drawing.Bitmap assembly = null, System.Drawing.Bitmap part = null, System.Drawing.Bitmap body = null, System.Drawing.Bitmap bodySet = null, System.Drawing.Bitmap face = null)
        {
            if (VIZCore == null)
                return;

            VIZCore.SceneTree.SetTreeIcon(root, assembly, part, body, bodySet, face);
        }
        /// <summary>
        /// 모델트리의 지정된 Node를 펼칩니다.
        /// </summary>
        /// <param name="node"></param>
        public void Expand(GalviTec.NET.Data.Node node)
        {
            if (VIZCore == null)
                return;

            // A null node throws when its _Node is read; only a missing core is checked.
            VIZCore.SceneTree.Expand(node._Node);
        }

        /// <summary>
        /// 모델트리의 지정된 Node를 접습니다.
        /// </summary>
        /// <param name="node"></param>
        public void Collapse(GalviTec.NET.Data.Node node)
        {
            if (VIZCore == null)
                return;

            VIZCore.SceneTree.Collapse(node._Node);
        }

        /// <summary>
        /// 모델트리 컨트롤을 특정 Panel에 부착합니다.
        /// </summary>
        /// <param name="panel"></param>
        public void AttachModelTreeControl(Panel panel, DockStyle dockStyle = DockStyle.Fill)
        {
            if (VIZCore == null)
                return;

            // A null panel detaches the tree control from its current parent. Dock is applied
            // before the control is placed in the new parent.
            VIZCtrl.ModelTreeCtrl.Dock = dockStyle;
            VIZCtrl.ModelTreeCtrl.Parent = panel;
        }

        /// <summary>
        /// 모델트리 노트 중 해당 노드를 중앙으로 이동합니다.
        /// </summary>
        /// <param name="item"></param>
        public void Focus(Node item)
        {
            // A null item is ignored; the node is scrolled to the middle of the tree view.
            if (item == null)
                return;

            VIZCore.SceneTree.EnsureNodeCentered(item._Node);
        }

        /// <summary>
        /// 선택된 노드의 상위를 자동으로 펼칠지 여부.
        /// </summary>
        public bool SelectionAutoExpandEnabled
        {
            get
            {
                if (VIZCore == null)
                    return false;
                // With no core these toggles read false and writes are ignored.
                return VIZCore.SceneTree.IsSelectionAutoExpandEnabled;
            }
            set
            {
                if (VIZCore == null)
                    return;
                VIZCore.SceneTree.IsSelectionAutoExpandEnabled = value;
            }
        }

        /// <summary>
        /// 선택항목이 변경될 때 노드를 화면 중앙으로 스크롤할지 여부.
        /// </summary>
        public bool SelectionAutoScrollEnabled
        {
            get
            {
                if (VIZCore == null)
                    return false;
                return VIZCore.SceneTree.IsSelectionAutoScrollEnabled;
            }
            set
            {
                if (VIZCore == null)
                    return;
                VIZCore.SceneTree.IsSelectionAutoScrollEnabled = value;
            }
        }

        /// <summary>
        /// 모델트리 이름 필터를 설정합니다.
        /// 일치하는 노드만 표시되며, 부모 노드는 하위 노드가 포함될 경우 자동으로 확장됩니다.
        /// </summary>
        /// <param name="nameFilter">필터 문자열 (빈 값일 경우 필터 해제)</param>
        /// <param name="isCaseSensitive">대소문자 구분 여부 기본 false</param>
        public void SetNameFilter(string nameFilter, bool isCaseSensitive = false)
        {
            if (VIZCore == null)
                return;

            // The wait dialog is forced on even if the caller turned it off. The old setting is
            // restored in finally, so an exception from the filter neither leaves the dialog open
            // nor changes the flag.
            var oldEnableWaitForm = VIZCtrl.EnableWaitForm;
            VIZCtrl.EnableWaitForm = true;
            VIZCtrl.InnerShowWaitForm(null, LanguageManager.GetString("T02172", "모델 트리 검색"));
            try
            {
                // An empty filter string clears the filter, per the parameter's documentation.
                VIZCore.SceneTree.SetNameFilter(nameFilter, isCaseSensitive);
            }
            finally
            {
                VIZCtrl.InnerCloseWaitForm();
                VIZCtrl.EnableWaitForm = oldEnableWaitForm;
            }
        }

        /// <summary>
        /// 모델트리 이름 필터를 해제합니다.
        /// </summary>
        public void ClearNameFilter()
        {
            if (VIZCore == null)
                return;

            // Without an active filter there is nothing to clear, so the wait dialog is not shown.
            if (!VIZCore.SceneTree.IsNameFilterEnabled)
                return;

            var oldEnableWaitForm = VIZCtrl.EnableWaitForm;
            VIZCtrl.EnableWaitForm = true;
            VIZCtrl.InnerShowWaitForm(null, LanguageManager.GetString("T02172", "모델 트리 검색"));
            try
            {
                VIZCore.SceneTree.ClearNameFilter();
            }
            finally
            {
                VIZCtrl.InnerCloseWaitForm();
                VIZCtrl.EnableWaitForm = oldEnableWaitForm;
            }
        }

        /// <summary>
        /// 현재 적용된 모델트리 이름 필터 문자열.
        /// </summary>
        public string NameFilter
        {
            get
            {
                if (VIZCore == null)
                    return string.Empty;
                // With no core the filter reads as an empty string, the same as having no filter.
                return VIZCore.SceneTree.NameFilter;
            }
        }

        /// <summary>
        /// 모델트리 이름 필터 활성화 여부.
        /// </summary>
        public bool IsNameFilterEnabled
        {
            get
            {
                if (VIZCore == null)
                    return false;
                return VIZCore.SceneTree.IsNameFilterEnabled;
            }
        }

        /// <summary>
        /// 대소문자 구분 여부.
        /// </summary>
        public bool IsNameFilterCaseSensitive
        {
            get
            {
                if (VIZCore == null)
                    return false;
                return VIZCore.SceneTree.IsNameFilterCaseSensitive;
            }
        }

        /// <summary>
        /// 모델트리 자식 노드 정렬 방식.
        /// </summary>
        public ModelTreeSortOrder SortOrder
        {
            get
            {
                if (VIZCore == null)
                    return ModelTreeSortOrder.Original;
                // Core and public sort orders are separate enums, converted both ways. Original is
                // reported when there is no core.
                return VIZCoreBase.MODELTREE_ToSortOrder(VIZCore.SceneTree.SortOrder);
            }
            set
            {
                if (VIZCore == null)
                    return;
                SceneTreeSortOrder core = VIZCoreBase.MODELTREE_ToCoreSortOrder(value);
                // The new value is compared in the core's representation. An unchanged order
                // returns before any wait dialog or re-sort.
                if (VIZCore.SceneTree.SortOrder == core)
                    return;

                var oldEnableWaitForm = VIZCtrl.EnableWaitForm;
                VIZCtrl.EnableWaitForm = true;
                VIZCtrl.InnerShowWaitForm(null, LanguageManager.GetString("T02173", "모델 트리 정렬"));
                try
                {
                    VIZCore.SceneTree.SortOrder = core;
                }
                finally
                {
                    VIZCtrl.InnerCloseWaitForm();
                    VIZCtrl.EnableWaitForm = oldEnableWaitForm;
                }
            }
        }

        /// <summary>
        /// 모델트리 검색바 노출 여부.
        /// </summary>
        public bool SearchBarVisible
        {
            get
            {
                // Depends only on the control, so it works even when there is no core. It reads
                // false when the tree control is absent.
                if (VIZCtrl == null || VIZCtrl.ModelTreeCtrl == null)
                    return false;
                return VIZCtrl.ModelTreeCtrl.SearchBarVisible;
            }
            set
            {
                if (VIZCtrl == null || VIZCtrl.ModelTreeCtrl == null)
                    return;
                VIZCtrl.ModelTreeCtrl.SearchBarVisible = value;
            }
        }

        /// <summary>
        /// 모델트리 트리바 색상을 반환합니다.
        /// </summary>
        public Color GetColor(GalviTec.NET.Data.ModelTreeColorRole role)
        {
            if (VIZCore == null)
                return Color.Empty;

            SceneTreePalette palette = VIZCore.SceneTree.Palette;
            if (palette == null)
                return Color.Empty;

            // Color.Empty means there is no core or no palette, not a stored colour.
            return palette[VIZCoreBase.MODELTREE_ToCoreColorRole(role)].ToColor();
        }

        /// <summary>
        /// 모델트리 트리바 색상을 설정합니다.
        /// </summary>
        public void SetColor(GalviTec.NET.Data.ModelTreeColorRole role, Color color)
        {
            if (VIZCore == null)
                return;

            SceneTreeColorRole coreRole = VIZCoreBase.MODELTREE_ToCoreColorRole(role);
            MODELTREE_EditPalette(p => { p[coreRole] = new Color3(color); });
        }

        /// <summary>
        /// 여러 색상을 일괄 설정합니다.
        /// </summary>
        public void SetColors(IDictionary<GalviTec.NET.Data.ModelTreeColorRole, Color> colors)
        {
            if (VIZCore == null)
                return;
            // A null or empty dictionary leaves the palette untouched.
            if (colors == null || colors.Count == 0)
                return;

            MODELTREE_EditPalette(p =>
            {
                foreach (KeyValuePair<GalviTec.NET.Data.ModelTreeColorRole, Color> kv in colors)
                {
                    p[VIZCoreBase.MODELTREE_ToCoreColorRole(kv.Key)] = new Color3(kv.Value);
                }
            });
        }

        /// <summary>
        /// 기본 색상으로 되돌립니다.
        /// </summary>
        public void ResetColors()
        {
            if (VIZCore == null)
                return;
            // The palette is replaced by a fresh instance, then the tree is rendered so the
            // defaults show at once.
            VIZCore.SceneTree.Palette = new SceneTreePalette();
            VIZCore.SceneTree.Render();
        }

        /// <summary>
        /// 미리 정의된 테마를 적용합니다.
        /// </summary>
        public void ApplyTheme(GalviTec.NET.Data.ModelTreeTheme theme)
        {
            if (VIZCore == null)
                return;

            // Default resets to a new palette rather than applying a colour table.
            if (theme == GalviTec.NET.Data.ModelTreeTheme.Light)
            {
                ResetColors();
                return;
            }

            // Only the roles listed in the theme's table are assigned.
            Dictionary<GalviTec.NET.Data.ModelTreeColorRole, Color> colors = VIZCoreBase.MODELTREE_ThemeColors(theme);
            MODELTREE_EditPalette(p =>
            {
                foreach (KeyValuePair<GalviTec.NET.Data.ModelTreeColorRole, Color> kv in colors)
                    p[VIZCoreBase.MODELTREE_ToCoreColorRole(kv.Key)] = new Color3(kv.Value);
            });
        }

        /// <summary>
        /// GalviTecControl의 Ribbon 테마를 따를지 여부.
        /// true면 Ribbon 테마 변경 시 자동으로 ModelTreeTheme을 추종합니다.
        /// </summary>
        public bool FollowRibbonTheme
        {
            get { return _followRibbonTheme; }
            set
            {
                // The flag is stored before applying, so later ribbon changes follow it. Setting
                // true applies the current ribbon theme at once. Setting false keeps the colours
                // already shown.
                _followRibbonTheme = value;
                if (value && VIZCore != null && VIZCtrl != null)
                {
                    ApplyTheme(VIZCoreBase.MODELTREE_ToTheme(VIZCtrl.CurrentRibbonTheme));
                }
            }
        }

        private bool _followRibbonTheme = true;

        /// <summary>
        /// GalviTecControl에서 Ribbon 테마 변경 시 호출. (FollowRibbonTheme=true일 때만)
        /// </summary>
        internal void OnRibbonThemeChanged(GalviTec.NET.Controls.Ribbon.RibbonTheme theme)
        {
            // Ribbon theme changes are dropped while FollowRibbonTheme is false or there is no
            // core.
            if (!_followRibbonTheme || VIZCore == null)
                return;
            ApplyTheme(VIZCoreBase.MODELTREE_ToTheme(theme));
        }

        #endregion
    }
}
