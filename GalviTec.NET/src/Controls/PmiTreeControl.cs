using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Dialogs;
using static GalviTec.NET.Event.EventManager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using PmiEventArgs = GalviTec.NET.Event.EventManager.PmiEventArgs;
    using PmiElementEventArgs = GalviTec.NET.Event.EventManager.PmiElementEventArgs;
    using GalviTec.NET.Manager;
    /// <summary>
    /// 3D PMI navigation panel. Displays a check-box tree of PMI entities, their elements and model
    /// views.
    /// <para>
    /// Element and view actions flow from the tree to the engine. Engine element events (check and
    /// selection changes) are coalesced and written back into the tree.
    /// </para>
    /// </summary>
    [ToolboxItem(false)]
    public class PmiTreeControl : System.Windows.Forms.UserControl
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsbActivate;
        private System.Windows.Forms.ToolStripButton tsbDeactivate;
        private System.Windows.Forms.ToolStripSeparator tsbSepView;
        private System.Windows.Forms.ToolStripButton tsbPrevView;
        private System.Windows.Forms.ToolStripButton tsbPlayPause;
        private System.Windows.Forms.ToolStripButton tsbNextView;
        private System.Windows.Forms.ToolStripSeparator tsbSep1;
        private System.Windows.Forms.ToolStripButton tsbOverrideColor;
        private System.Windows.Forms.ToolStripButton tsbPickColor;
        private System.Windows.Forms.ToolStripSeparator tsbSep2;
        private System.Windows.Forms.ToolStripButton tsbSort;
        private System.Windows.Forms.ToolStripDropDownButton tsbFilter;
        private System.Windows.Forms.ToolStripButton tsbOwnerMode;
        private System.Windows.Forms.ToolStrip toolStripSearch;
        private ToolStripSearchBox tsbSearch;
        private EnhancedTreeView treeViewPmi;

        /// <summary>
        /// Vector icons for the fixed toolbar buttons, tinted to the theme's original gray.
        /// </summary>
        private static readonly System.Drawing.Color IconBaseColor = Color.FromArgb(0x42, 0x42, 0x42);

        /// <summary>
        /// Color of the annotation category icons, indexed by category value.
        /// </summary>
        private static readonly System.Drawing.Color[] CategoryColors = new[]
        {
            Color.FromArgb(0x8A, 0x8A, 0x8A), // Unknown
            Color.FromArgb(0xC0, 0x7E, 0x10), // Note
            Color.FromArgb(0x1F, 0x6F, 0xD0), // Dimension
            Color.FromArgb(0x6C, 0x4F, 0xC9), // GeometricTolerance
            Color.FromArgb(0xC2, 0x4B, 0x4B), // Datum
            Color.FromArgb(0x2E, 0x8B, 0x84), // SurfaceTexture
            Color.FromArgb(0xA6, 0x5B, 0x2B), // Weld
            Color.FromArgb(0x4C, 0x9A, 0x44), // Balloon
            Color.FromArgb(0x5C, 0x7A, 0x99), // ReferenceGeometry
            Color.FromArgb(0x8B, 0x6F, 0x47), // Table
            Color.FromArgb(0xB2, 0x3E, 0x6E), // ViewMarker
            Color.FromArgb(0x60, 0x7D, 0x8B), // Manufacturing
            Color.FromArgb(0xC9, 0xA2, 0x27)  // Group
        };

        /// <summary>
        /// Swatch image shown on the pick-color button
        /// </summary>
        private System.Drawing.Image _overrideColorSwatch;

        /// <summary>
        /// Category and view icons for the tree nodes
        /// </summary>
        private System.Windows.Forms.ImageList _nodeImageList;

        /// <summary>
        /// Bold font applied to the tree view node that is set as the active view
        /// </summary>
        private System.Drawing.Font _activeViewFont;
        /// <summary>
        /// Used until a color is picked; shared by the toolbar toggle and the context-menu
        /// coloring.
        /// </summary>
        private Color _overrideColor = Color.Black;

        /// <summary>
        /// One checkable container node per entity - holds that entity's elements
        /// </summary>
        private readonly List<TreeNode> _elementContainerNodes = new List<TreeNode>();

        /// <summary>
        /// All container nodes that never take a check box - entity and model view nodes
        /// </summary>
        private readonly List<TreeNode> _noCheckBoxNodes = new List<TreeNode>();

        /// <summary>
        /// Element to tree node mapping, rebuilt with every tree rebuild
        /// </summary>
        private readonly Dictionary<PmiElement, TreeNode> _elementNodes = new Dictionary<PmiElement, TreeNode>();

        /// <summary>
        /// Model view tree nodes, whose labels carry the active-view indicator
        /// </summary>
        private readonly List<TreeNode> _viewNodes = new List<TreeNode>();

        /// <summary>
        /// Serial numbers for annotation nodes, used to label unnamed elements
        /// </summary>
        private readonly Dictionary<PmiElement, int> _elementSerials = new Dictionary<PmiElement, int>();

        /// <summary>
        /// The element holding the engine's selection box
        /// </summary>
        private PmiElement _selectedElement;

        /// <summary>
        /// Switches the elements group between the classic grouping by annotation category and
        /// grouping by the scene-tree node that owns each annotation
        /// </summary>
        private bool _groupByOwner = true;

        /// <summary>
        /// Coalesces bursts of engine element events into a single tree sync.
        /// </summary>
        private bool _flushScheduled;

        /// <summary>
        /// Any check-state event arrived since the last flush. A set flag alone does not mean work
        /// is pending - a multi-select can re-report levels whose checked state did not change.
        /// </summary>
        private bool _checkSyncPending;
        /// <summary>
        /// Set by selection events; read and reset by FlushElementSync.
        /// </summary>
        private bool _selectionSyncPending;

        /// <summary>
        /// Slideshow timer
        /// </summary>
        private System.Windows.Forms.Timer _slideTimer;
        /// <summary>
        /// Slideshow period: one view step every 2.5 seconds.
        /// </summary>
        private const int SlideIntervalMs = 2500;
        private const int ViewTransitionMs = 500;

        /// <summary>
        /// Delays the tree rebuild until typing in the name filter pauses
        /// </summary>
        private System.Windows.Forms.Timer _searchDebounceTimer;
        private const int SearchDebounceMs = 300;

        private System.Windows.Forms.ContextMenuStrip _contextMenu;
        private System.Windows.Forms.ToolStripMenuItem _ctxActivateView;
        private System.Windows.Forms.ToolStripMenuItem _ctxDeactivateView;
        private System.Windows.Forms.ToolStripMenuItem _ctxShow;
        private System.Windows.Forms.ToolStripMenuItem _ctxHide;
        private System.Windows.Forms.ToolStripMenuItem _ctxShowOnly;
        private System.Windows.Forms.ToolStripMenuItem _ctxShowOnlyNode;
        private System.Windows.Forms.ToolStripMenuItem _ctxSelect;
        private System.Windows.Forms.ToolStripMenuItem _ctxDeselect;
        private System.Windows.Forms.ToolStripMenuItem _ctxColor;
        private System.Windows.Forms.ToolStripMenuItem _ctxResetColor;
        private System.Windows.Forms.ToolStripMenuItem _ctxCopyName;
        private System.Windows.Forms.ToolStripMenuItem _ctxExpandAll;
        private System.Windows.Forms.ToolStripMenuItem _ctxCollapseAll;
        private System.Windows.Forms.ToolStripSeparator _ctxViewSeparator;

        /// <summary>
        /// The node the context menu was opened on, and the annotations beneath it
        /// </summary>
        private System.Windows.Forms.TreeNode _contextNode;
        /// <summary>
        /// Element list for the context-menu actions, filled when the menu opens.
        /// </summary>
        private readonly List<PmiElement> _contextElements = new List<PmiElement>();

        /// <summary>
        /// Blocks feedback while a sync from the engine is writing the tree, and while the tree's
        /// own check/selection changes are being dispatched to the engine - programmatic state
        /// changes fire the tree events synchronously, so engine-driven updates would otherwise
        /// bounce back into the engine. Per-guard because the engine can deliver a check-state
        /// event from inside a selection update or the other way round.
        /// </summary>
        private readonly UpdateGuard _afterCheckGuard = new UpdateGuard();
        /// <summary>
        /// Separate from the check guard so each direction of sync can be blocked on its own.
        /// </summary>
        private readonly UpdateGuard _afterSelectGuard = new UpdateGuard();

        /// <summary>
        /// Case-insensitive filter on annotation names - empty shows everything
        /// </summary>
        private string _searchText = string.Empty;

        /// <summary>
        /// One per-category visibility checkbox in the filter menu
        /// </summary>
        private readonly Dictionary<PmiCategory, ToolStripMenuItem> _filterItems =
            new Dictionary<PmiCategory, ToolStripMenuItem>();

        /// <summary>
        /// Sentinel tag for the catch-all group of annotations that no scene-tree node owns.
        /// Tagged onto the group node instead of a PmiElement so the generic element plumbing -
        /// check state, visibility, and context-menu actions - treats it as a plain container.
        /// </summary>
        private static readonly object NoOwnerGroupTag = new object();

        #endregion

        #region Constructor

        public PmiTreeControl(GalviTecControl ctrl)
        {
            this.InitializeComponent();

            this.VIZCtrl = ctrl;

            // Must run before any tree or filter menu is built, since both read this image list.
            this.SetNodeImageList();

            // Toolbar buttons render as vector icons - crisp at any DPI - tinted to the theme gray
            this.tsbActivate.Image = RenderIcon(VectorIcons.Activate, IconBaseColor);
            this.tsbDeactivate.Image = RenderIcon(VectorIcons.Deactivate, IconBaseColor);
            this.tsbPrevView.Image = RenderIcon(VectorIcons.SkipPrevious, IconBaseColor);
            this.tsbPlayPause.Image = RenderIcon(VectorIcons.Play, IconBaseColor);
            this.tsbNextView.Image = RenderIcon(VectorIcons.SkipNext, IconBaseColor);
            this.tsbOverrideColor.Image = RenderIcon(VectorIcons.OverrideColor, IconBaseColor);
            this.tsbFilter.Image = RenderIcon(VectorIcons.Filter, IconBaseColor);
            this.tsbOwnerMode.Image = RenderIcon(VectorIcons.ModelTree, IconBaseColor);
            // Set before the CheckedChanged handler is attached below, so construction does not
            // trigger a rebuild.
            this.tsbOwnerMode.Checked = this._groupByOwner;
            this.UpdateSortIcon();

            this.tsbActivate.Click += (s, e) => this.ActivateViewNode(this.treeViewPmi.SelectedNode);
            this.tsbDeactivate.Click += (s, e) => this.DeactivateView();
            this.tsbPrevView.Click += (s, e) => this.StepView(false);
            this.tsbNextView.Click += (s, e) => this.StepView(true);
            this.tsbPlayPause.CheckedChanged += (s, e) => this.TogglePlay();
            this.tsbOverrideColor.CheckedChanged += (s, e) => this.ApplyOverrideColor();
            this.tsbPickColor.Click += (s, e) => this.PickOverrideColor();

            this._slideTimer = new System.Windows.Forms.Timer();
            this._slideTimer.Interval = PmiTreeControl.SlideIntervalMs;
            this._slideTimer.Tick += this.SlideTimer_Tick;

            // Debounce timer for the name filter
            this._searchDebounceTimer = new System.Windows.Forms.Timer();
            this._searchDebounceTimer.Interval = PmiTreeControl.SearchDebounceMs;
            this._searchDebounceTimer.Tick += (s, e) =>
            {
                // Stopped first so the timer acts as a one-shot: one rebuild per pause in typing.
                this._searchDebounceTimer.Stop();
                this.RefreshTree();

                // Scroll the filtered result back to the top
                if (this._searchText.Length > 0 && this.treeViewPmi.Nodes.Count > 0)
                {
                    this.treeViewPmi.Nodes[0].EnsureVisible();
                }
            };

            // Cycle the tree's sort order
            this.tsbSort.Click += (s, e) => this.treeViewPmi.CycleSortOrder();
            this.treeViewPmi.SortOrderChanged += (s, e) => this.UpdateSortIcon();
            this.tsbOwnerMode.CheckedChanged += (s, e) =>
            {
                this._groupByOwner = this.tsbOwnerMode.Checked;

                // Rebuild the tree with the new grouping
                if (this.treeViewPmi.Nodes.Count > 0)
                {
                    // A rebuild only when something is shown; an empty tree picks up the mode at
                    // the next load.
                    this.RefreshTree();
                }
            };

            // Find-next matches annotation names - substring match, case-insensitive
            this.treeViewPmi.SetSearch(this.IsElementSearchMatch);

            // Sync the per-category filter menu from the engine each time it opens
            this.tsbFilter.DropDownOpening += (s, e) => this.SyncFilterChecks();

            // The name filter searches as the user types. A burst of keystrokes coalesces into
            // one rebuild once input goes quiet, instead of a full rebuild per keystroke.
            this.tsbSearch.TextChanged += (s, e) =>
            {
                // Trimmed, so a whitespace-only entry behaves as no filter.
                this._searchText = this.tsbSearch.Text == null
                    ? string.Empty
                    : this.tsbSearch.Text.Trim();
                // Each keystroke restarts the countdown. Keys typed 100 ms apart cause one
                // rebuild, 300 ms after the last key.
                this._searchDebounceTimer.Stop();
                this._searchDebounceTimer.Start();
            };

            // Stretch the box to the strip's width on resize
            this.toolStripSearch.SizeChanged += (s, e) =>
                this.tsbSearch.Size = new Size(
                    Math.Max(60, this.toolStripSearch.DisplayRectangle.Width - 4),
                    22);

            // Enter / F3 step through the matches
            this.tsbSearch.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Return && e.KeyCode != Keys.F3)
                {
                    return;
                }

                // Marked handled before the empty check, so Enter and F3 never reach the box even
                // with no search text. SuppressKeyPress also drops the matching KeyPress.
                e.Handled = true;
                e.SuppressKeyPress = true;

                if (this._searchText.Length == 0)
                {
                    return;
                }

                this.treeViewPmi.FindNext();
            };

            // Keep the filter menu open while its category items are toggled
            if (this.tsbFilter.DropDown is ToolStripDropDownMenu filterMenu)
            {
                filterMenu.Closing += (s, e) =>
                {
                    if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
                    {
                        // Clicking a category keeps the menu open so several can be toggled in one
                        // visit; other close reasons still close it.
                        e.Cancel = true;
                    }
                };
            }

            // The view buttons stay disabled until a model with views is loaded.
            this.UpdateViewToolbarState();

            this.treeViewPmi.AfterCheck += this.treeViewPmi_AfterCheck;
            this.treeViewPmi.AfterSelect += this.treeViewPmi_AfterSelect;

            // Double-clicking a view node activates it; a cleared selection releases the
            // selected element
            this.treeViewPmi.NodeMouseDoubleClick += (s, e) => this.ActivateViewNode(e.Node);
            this.treeViewPmi.SelectionCleared += (s, e) => this.ClearSelectedElement();

            this.ConfigureContextMenu();
            this.UpdateOverrideColorSwatch();

            this.SetLanguage();
        }

        #endregion

        #region Public Method

        public void SetLanguage()
        {
            this.tsbActivate.Text = LanguageManager.GetString("T01481", "뷰 활성화");
            this.tsbDeactivate.Text = LanguageManager.GetString("T01482", "뷰 비활성화");
            this.tsbPrevView.Text = LanguageManager.GetString("T01515", "이전 뷰");
            this.tsbNextView.Text = LanguageManager.GetString("T01518", "다음 뷰");
            this.UpdatePlayPauseText();
            this.tsbOverrideColor.Text = LanguageManager.GetString("T01483", "덮어쓰기 색상");
            this.tsbPickColor.Text = LanguageManager.GetString("T01484", "색상 선택");
            this.tsbSort.Text = LanguageManager.GetString("T01429", "정렬");
            this.tsbFilter.Text = LanguageManager.GetString("T01519", "분류 필터");
            this.tsbOwnerMode.Text = LanguageManager.GetString("T02203", "소유 노드별 보기");
            this.tsbSearch.ToolTipText = LanguageManager.GetString("T01520", "이름 검색");

            this._ctxActivateView.Text = LanguageManager.GetString("T01481", "뷰 활성화");
            this._ctxDeactivateView.Text = LanguageManager.GetString("T01482", "뷰 비활성화");
            this._ctxShow.Text = LanguageManager.GetString("T01521", "보이기");
            this._ctxHide.Text = LanguageManager.GetString("T01522", "숨기기");
            this._ctxShowOnly.Text = LanguageManager.GetString("T01523", "이 분류만 표시");
            this._ctxShowOnlyNode.Text = LanguageManager.GetString("T02204", "이 노드의 주석만 표시");
            this._ctxSelect.Text = LanguageManager.GetString("T01524", "선택");
            this._ctxDeselect.Text = LanguageManager.GetString("T01525", "선택 해제");
            this._ctxColor.Text = LanguageManager.GetString("T01526", "색상 지정...");
            this._ctxResetColor.Text = LanguageManager.GetString("T01527", "색상 초기화");
            this._ctxCopyName.Text = LanguageManager.GetString("T01528", "이름 복사");
            this._ctxExpandAll.Text = LanguageManager.GetString("T01529", "전체 펼치기");
            this._ctxCollapseAll.Text = LanguageManager.GetString("T01530", "전체 접기");

            // Node labels are generated - rebuild the tree so they refresh too
            if (this.treeViewPmi.Nodes.Count > 0)
            {
                // Category names, group titles and the active marker are baked into node text at
                // build time.
                this.RefreshTree();
            }
        }

        #endregion

        #region Public Properties

        internal GalviTecControl VIZCtrl { get; private set; }

        #endregion

        #region Static Helper

        /// <summary>
        /// Display name for an annotation category - the enum value name would otherwise leak into
        /// the UI.
        /// </summary>
        private static string GetCategoryDisplayName(PmiCategory category)
        {
            switch (category)
            {
                case PmiCategory.Note:
                    return LanguageManager.GetString("T01488", "노트");
                case PmiCategory.Dimension:
                    return LanguageManager.GetString("T01489", "치수");
                case PmiCategory.GeometricTolerance:
                    return LanguageManager.GetString("T01490", "기하 공차");
                case PmiCategory.Datum:
                    return LanguageManager.GetString("T01491", "데이텀");
                case PmiCategory.SurfaceTexture:
                    return LanguageManager.GetString("T01492", "표면 거칠기");
                case PmiCategory.Weld:
                    return LanguageManager.GetString("T01493", "용접");
                case PmiCategory.Balloon:
                    return LanguageManager.GetString("T01494", "풍선 기호");
                case PmiCategory.ReferenceGeometry:
                    return LanguageManager.GetString("T01495", "참조 형상");
                case PmiCategory.Table:
                    return LanguageManager.GetString("T01496", "테이블");
                case PmiCategory.ViewMarker:
                    return LanguageManager.GetString("T01497", "뷰 마커");
                case PmiCategory.Manufacturing:
                    return LanguageManager.GetString("T01498", "제조 정보");
                case PmiCategory.Group:
                    return LanguageManager.GetString("T01499", "그룹");
                default:
                    return LanguageManager.GetString("T01487", "알 수 없음");
            }
        }

        private void UpdateSortIcon()
        {
            switch (this.treeViewPmi.SortOrder)
            {
                case EnhancedTreeSortOrder.Ascending:
                    this.tsbSort.Image = RenderIcon(VectorIcons.SortAscending, IconBaseColor);
                    break;
                case EnhancedTreeSortOrder.Descending:
                    this.tsbSort.Image = RenderIcon(VectorIcons.SortDescending, IconBaseColor);
                    break;
                default:
                    this.tsbSort.Image = RenderIcon(VectorIcons.Sort, IconBaseColor);
                    break;
            }
        }

        /// <summary>
        /// Renders a vector icon draw delegate to a 16x16 bitmap
        /// </summary>
        private static Bitmap RenderIcon(Action<Graphics, Rectangle, Color, bool> draw, Color color)
        {
            // A new bitmap on every call, owned by the caller.
            var bmp = new Bitmap(16, 16);

            using (var g = Graphics.FromImage(bmp))
            {
                draw(g, new Rectangle(0, 0, 16, 16), color, true);
            }

            return bmp;
        }

        /// <summary>
        /// Builds the image list from the scene-tree resources plus the category, type and view icons
        /// </summary>
        private void SetNodeImageList()
        {
            this._nodeImageList = new ImageList();
            // 32-bit depth keeps the alpha channel of the rendered icons; the size is set before
            // any image is added.
            this._nodeImageList.ColorDepth = ColorDepth.Depth32Bit;
            this._nodeImageList.ImageSize = new System.Drawing.Size(16, 16);

            this._nodeImageList.Images.Add("root", RenderIcon(VectorIcons.Model, IconBaseColor));
            this._nodeImageList.Images.Add("elements", RenderIcon(VectorIcons.ElementList, IconBaseColor));
            this._nodeImageList.Images.Add("view", RenderIcon(VectorIcons.Camera, IconBaseColor));

            this._nodeImageList.Images.Add("nodeRoot", Resources.SceneTree_NodeRoot_16x16);
            this._nodeImageList.Images.Add("node0", Resources.SceneTree_NodeAssembly_16x16);
            this._nodeImageList.Images.Add("node1", Resources.SceneTree_NodePart_16x16);
            this._nodeImageList.Images.Add("node2", Resources.SceneTree_NodeBody_16x16);
            this._nodeImageList.Images.Add("node3", Resources.SceneTree_NodeBodySet_16x16);
            this._nodeImageList.Images.Add("node4", Resources.SceneTree_NodeFace_16x16);

            this._nodeImageList.Images.Add("cat0", RenderIcon(VectorIcons.Unknown, CategoryColors[0]));
            this._nodeImageList.Images.Add("cat1", RenderIcon(VectorIcons.Note, CategoryColors[1]));
            this._nodeImageList.Images.Add("cat2", RenderIcon(VectorIcons.Dimension, CategoryColors[2]));
            this._nodeImageList.Images.Add("cat3", RenderIcon(VectorIcons.GeometricTolerance, CategoryColors[3]));
            this._nodeImageList.Images.Add("cat4", RenderIcon(VectorIcons.Datum, CategoryColors[4]));
            this._nodeImageList.Images.Add("cat5", RenderIcon(VectorIcons.SurfaceTexture, CategoryColors[5]));
            this._nodeImageList.Images.Add("cat6", RenderIcon(VectorIcons.Weld, CategoryColors[6]));
            this._nodeImageList.Images.Add("cat7", RenderIcon(VectorIcons.Balloon, CategoryColors[7]));
            this._nodeImageList.Images.Add("cat8", RenderIcon(VectorIcons.ReferenceGeometry, CategoryColors[8]));
            this._nodeImageList.Images.Add("cat9", RenderIcon(VectorIcons.Table, CategoryColors[9]));
            this._nodeImageList.Images.Add("cat10", RenderIcon(VectorIcons.ViewMarker, CategoryColors[10]));
            this._nodeImageList.Images.Add("cat11", RenderIcon(VectorIcons.Manufacturing, CategoryColors[11]));
            this._nodeImageList.Images.Add("cat12", RenderIcon(VectorIcons.Group, CategoryColors[12]));

            // Per-type icons - a distinct shape per PmiType, colored by the type's family.
            // Image keys "type{N}" where N = (int)PmiType; GetElementImageKey falls
            // back to the category icon when the element's PmiType is undefined.
            const int iconSize = 16;

            // One image per defined value, keyed by its number in the invariant culture to match
            // GetElementImageKey.
            foreach (PmiType pmiType in Enum.GetValues(typeof(PmiType)))
            {
                var bitmap = new Bitmap(iconSize, iconSize);

                using (var g = Graphics.FromImage(bitmap))
                {
                    VectorIcons.DrawType(pmiType, g, new Rectangle(0, 0, iconSize, iconSize),
                                         GetTypeColor(pmiType), true);
                }

                this._nodeImageList.Images.Add(
                    "type" + ((int)pmiType).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    bitmap);
            }

            this.treeViewPmi.ImageList = this._nodeImageList;
            this.treeViewPmi.ItemHeight = 20;
        }

        /// <summary>
        /// Returns the family color for <paramref name="type"/>. PmiType values are grouped in
        /// bands of 100, and the band number indexes the category color palette.
        /// </summary>
        private static Color GetTypeColor(PmiType type)
        {
            // Integer division picks the band. A type value of 305 gives band 3, the
            // GeometricTolerance color, and 1300 or more falls back to gray. Division truncates
            // toward zero, so -50 lands in band 0 and -150 in band -1, which falls back too.
            int family = (int)type / 100;

            // Out-of-palette bands fall back to the Unknown/neutral gray.
            if (family < 0 || family >= PmiTreeControl.CategoryColors.Length)
            {
                family = 0;
            }

            return PmiTreeControl.CategoryColors[family];
        }

        private static string GetCategoryImageKey(PmiCategory category)
        {
            int value = (int)category;

            // The range 0 to 12 matches the thirteen "cat" images and the CategoryColors entries;
            // a new category needs all three extended.
            return (value < 0 || value > 12) ? "cat0" : "cat" + value;
        }

        /// <summary>
        /// Icon key for a scene-tree node, mirroring the tree's own per-level images.
        /// </summary>
        private static string GetNodeImageKey(Node node)
        {
            if (node.Depth == 0)
            {
                return "nodeRoot";
            }

            int value = (int)node.Kind;

            // Kind values 0 to 4 map onto the "node" images added in SetNodeImageList; anything
            // else falls back to "node0".
            return (value < 0 || value > 4) ? "node0" : "node" + value;
        }

        /// <summary>
        /// Icon key for an element node - a per-type key ("type{N}") when the element
        /// carries a defined PmiType, else its category icon.
        /// </summary>
        private static string GetElementImageKey(PmiElement element)
        {
            // IsDefined guarantees the "type{N}" image exists, since SetNodeImageList adds one per
            // defined value. Both keys use the invariant culture so the strings match.
            if (element.Type != PmiType.Unknown
                && Enum.IsDefined(typeof(PmiType), element.Type))
            {
                return "type" + ((int)element.Type).ToString(
                    System.Globalization.CultureInfo.InvariantCulture);
            }

            return GetCategoryImageKey(element.Category);
        }

        private static void SetNodeImage(TreeNode node, string imageKey)
        {
            node.ImageKey = imageKey;
            node.SelectedImageKey = imageKey;
        }

        #endregion

        #region Event Handler

        public void Initialize()
        {
            if (this.VIZCtrl == null)
            {
                return;
            }

            // Subscribes on every call, so call it once per control.
            this.VIZCtrl.PMI.OnPmiEvent += this.PMI_OnPmiEvent;
            this.VIZCtrl.PMI.OnPmiElementEvent += this.PMI_OnPmiElementEvent;
            this.VIZCtrl.Model.OnIModelClosedEvent += this.Model_OnIModelClosedEvent;

            // A model that already holds PMI is shown right away.
            if (this.VIZCtrl.PMI.Pmis.Count > 0)
            {
                this.RefreshTree();
            }
        }

        internal void Clear()
        {
            this.StopPlay();

            // The node lists and maps are emptied together with the tree, so the sync paths never
            // reach nodes of a previous build.
            this.treeViewPmi.Nodes.Clear();
            this._elementContainerNodes.Clear();
            this._noCheckBoxNodes.Clear();
            this._elementNodes.Clear();
            this._viewNodes.Clear();
            // Only the reference is dropped; the engine selection is not changed here.
            this._selectedElement = null;
            this.tsbFilter.DropDownItems.Clear();
            this._filterItems.Clear();
            // Stays disabled until BuildFilterMenu finds at least one category.
            this.tsbFilter.Enabled = false;
            this.UpdateViewToolbarState();
        }

        private void PMI_OnPmiEvent(object sender, PmiEventArgs e)
        {
            // Any event other than a load clears the tree.
            if (e.EventType == PmiManager.EventType.Loaded)
            {
                this.RefreshTree();
            }
            else
            {
                this.Clear();
            }
        }

        private void PMI_OnPmiElementEvent(object sender, PmiElementEventArgs e)
        {
            switch (e.EventType)
            {
                case PmiManager.ElementEventType.Selected:
                case PmiManager.ElementEventType.Deselected:
                    this._selectionSyncPending = true;
                    break;
                default:
                    this._checkSyncPending = true;
                    break;
            }

            // Bursts of events coalesce into one posted flush
            this.ScheduleElementSync();
        }

        /// <summary>
        /// Coalesces a burst of element events into one tree sync via a single posted flush.
        /// Events that fire before the handle exists are kept pending for OnHandleCreated.
        /// </summary>
        private void ScheduleElementSync()
        {
            // A flush is already queued, and it will pick up the flag this event just set.
            if (this._flushScheduled)
            {
                return;
            }

            // BeginInvoke needs a window handle. Without one the pending flags stay set, and
            // OnHandleCreated schedules the flush once the handle exists.
            if (!this.IsHandleCreated)
            {
                return;
            }

            this._flushScheduled = true;

            this.BeginInvoke(new Action(this.FlushElementSync));
        }

        private void FlushElementSync()
        {
            // Cleared before the pending flags are read. An element event raised while this flush
            // runs then schedules a new flush instead of finding the flag still set and being
            // dropped.
            this._flushScheduled = false;

            // The control can be disposed between scheduling and running
            if (this.IsDisposed || this.treeViewPmi.IsDisposed)
            {
                return;
            }

            // Both flags are taken and reset before any tree write. Events that the sync itself
            // provokes count toward the next flush, not this one.
            bool checkPending = this._checkSyncPending;
            bool selectionPending = this._selectionSyncPending;

            this._checkSyncPending = false;
            this._selectionSyncPending = false;

            // Skip the check sync when no annotation's check state differs from the engine
            if (checkPending && !this.HasCheckStateDrift())
            {
                checkPending = false;
            }

            if (!checkPending && !selectionPending)
            {
                return;
            }

            // Both guards are held because writing check states can raise a selection event and
            // the selection sync can raise a check event. Either would otherwise be sent back to
            // the engine.
            using (this._afterCheckGuard.Begin())
            using (this._afterSelectGuard.Begin())
            {
                this.treeViewPmi.BeginUpdate();

                try
                {
                    if (checkPending)
                    {
                        this.SyncElementCheckStates();
                    }

                    if (selectionPending)
                    {
                        this.SyncSelection();
                    }
                }
                finally
                {
                    this.treeViewPmi.EndUpdate();
                }
            }
        }

        private void Model_OnIModelClosedEvent(object sender, System.EventArgs e)
        {
            this.Clear();
        }

        /// <summary>
        /// Flushes element events that arrived before the handle existed
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);

            if (this._checkSyncPending || this._selectionSyncPending)
            {
                this.ScheduleElementSync();
            }
        }

        #endregion

        #region Tree Build

        /// <summary>
        /// Rebuilds the tree from the current PMI state, then reapplies the tree's view state
        /// into the fresh nodes.
        /// </summary>
        private void RefreshTree()
        {
            // One suspension around the whole rebuild and checkbox reflection
            this.treeViewPmi.BeginUpdate();

            // Both guards cover the rebuild, so the check and selection writes it makes are not
            // sent to the engine.
            using (this._afterCheckGuard.Begin())
            using (this._afterSelectGuard.Begin())
            {
                try
                {
                    this.BuildTree();
                    this.treeViewPmi.ReapplyViewState();
                }
                finally
                {
                    this.treeViewPmi.EndUpdate();
                }
            }
        }

        private void BuildTree()
        {
            // The engine selection outlives a rebuild, so its reference is kept for the next click.
            var selected = this._selectedElement;
            this.Clear();
            this._selectedElement = selected;

            if (this.VIZCtrl == null || this.VIZCtrl.PMI.Pmis.Count == 0)
            {
                return;
            }

            foreach (PmiItem pmi in this.VIZCtrl.PMI.Pmis)
            {
                // Unnamed entities show "PMI".
                var entityNode = new TreeNode(string.IsNullOrEmpty(pmi.Name) ? "PMI" : pmi.Name);
                entityNode.Tag = pmi;
                SetNodeImage(entityNode, "root");
                this.treeViewPmi.Nodes.Add(entityNode);

                this._noCheckBoxNodes.Add(entityNode);

                this.BuildElementNodes(entityNode, pmi);
                this.BuildViewNodes(entityNode, pmi);
            }

            // Derive the container check states from their annotations
            foreach (TreeNode container in this._elementContainerNodes)
            {
                // Runs after every entity is built and derives each container from the leaves
                // stamped in BuildElementNodes.
                this.ReflectElementCheckState(container);
            }

            // Expands entities and their direct containers only; deeper groups stay collapsed.
            this.ExpandTopLevelNodes();
            // Runs after all nodes are added, since only then are every entity and view node
            // collected.
            this.HideCheckBoxes();
            this.UpdateViewToolbarState();
            this.BuildFilterMenu();
        }

        private void BuildElementNodes(TreeNode entityNode, PmiItem pmi)
        {
            if (pmi.Elements.Count == 0)
            {
                return;
            }

            // Two classification modes, same annotation nodes, different skeleton:
            //  - grouped by owner nests annotations under their scene-tree nodes;
            //  - grouped by category sorts the same nodes by annotation category.
            // Serials are assigned from the unfiltered list so they stay the same under a search.
            var matched = new List<PmiElement>();

            this._elementSerials.Clear();

            for (int i = 0; i < pmi.Elements.Count; i++)
            {
                var element = pmi.Elements[i];
                // The serial is the 1-based position in the entity's full element list; the third
                // element is 3 whatever the search hides. The map is cleared per entity, so it
                // holds only the entity being built.
                this._elementSerials[element] = i + 1;

                if (this.IsElementMatch(element))
                {
                    matched.Add(element);
                }
            }

            // With no match the entity gets no annotations container at all.
            if (matched.Count == 0)
            {
                return;
            }

            string groupName = LanguageManager.GetString("T01485", "주석");
            // Counts matched annotations only, so the number shrinks under a search.
            var elementsNode = new TreeNode($"{groupName} ({matched.Count})");
            SetNodeImage(elementsNode, "elements");

            entityNode.Nodes.Add(elementsNode);
            this._elementContainerNodes.Add(elementsNode);

            if (this._groupByOwner)
            {
                this.BuildOwnerGroups(elementsNode, matched);
            }
            else
            {
                this.BuildCategoryGroups(elementsNode, matched);
            }

            // Reflect each annotation's current visibility in its check box
            foreach (var element in matched)
            {
                // Stamped after grouping because the group builders create the nodes. The
                // container states are derived later in BuildTree, once every entity is built.
                this.ApplyCheckState(this._elementNodes[element],
                                     element.IsVisible ? System.Windows.Forms.CheckState.Checked
                                                       : System.Windows.Forms.CheckState.Unchecked);
            }
        }

        /// <summary>
        /// Lays out annotation nodes grouped by category - the original flat layout.
        /// </summary>
        private void BuildCategoryGroups(TreeNode elementsNode, List<PmiElement> matched)
        {
            var groups = new Dictionary<PmiCategory, TreeNode>();

            foreach (var element in matched)
            {
                PmiCategory category = element.Category;

                if (!groups.TryGetValue(category, out var groupNode))
                {
                    groupNode = new TreeNode(PmiTreeControl.GetCategoryDisplayName(category));
                    SetNodeImage(groupNode, PmiTreeControl.GetCategoryImageKey(category));
                    groups[category] = groupNode;
                }

                groupNode.Nodes.Add(this.CreateElementNode(element));
            }

            // Ordering by numeric category keeps the grouping stable across languages - insertion
            // order would change with the per-language display names.
            var ordered = new List<KeyValuePair<PmiCategory, TreeNode>>(groups);
            ordered.Sort((left, right) => ((int)left.Key).CompareTo((int)right.Key));

            foreach (var pair in ordered)
            {
                // Counts are appended only after every node of the category is in place.
                pair.Value.Text = $"{pair.Value.Text} ({pair.Value.Nodes.Count})";
                elementsNode.Nodes.Add(pair.Value);
            }
        }

        /// <summary>
        /// Lays out annotation nodes under their owning scene-tree nodes. Only the branches that
        /// lead to an owning node are built.
        /// </summary>
        private void BuildOwnerGroups(TreeNode elementsNode, List<PmiElement> matched)
        {
            // Scene nodes are keyed by entity and index, so one scene node gets one tree node
            // however many annotations it owns.
            var ownerNodes = new Dictionary<(int EntityID, int Index), TreeNode>();
            var unowned = new List<PmiElement>();

            foreach (var element in matched)
            {
                Node owner = element.OwnerNode;

                // Annotations without an owning scene node go to the catch-all group.
                if (owner == null || owner.Index < 0)
                {
                    unowned.Add(element);
                    continue;
                }

                TreeNode ownerNode = this.GetOrCreateOwnerNode(owner, ownerNodes, elementsNode);
                ownerNode.Nodes.Add(this.CreateElementNode(element));
            }

            // Totals are rolled up from the leaves once the skeleton is complete
            foreach (TreeNode ownerNode in elementsNode.Nodes)
            {
                // Runs before the catch-all group is added. That group carries its count from
                // creation, and a pass over it here would append a second suffix.
                PmiTreeControl.AppendElementCount(ownerNode);
            }

            // Annotations without an owning node go in a catch-all group tagged with the
            // NoOwnerGroupTag sentinel, placed after the owner nodes.
            if (unowned.Count == 0)
            {
                return;
            }

            string groupName = LanguageManager.GetString("T02202", "소유 노드 없음");
            var groupNode = new TreeNode($"{groupName} ({unowned.Count})");
            groupNode.Tag = PmiTreeControl.NoOwnerGroupTag;
            SetNodeImage(groupNode, "cat0");
            elementsNode.Nodes.Add(groupNode);

            foreach (PmiElement element in unowned)
            {
                groupNode.Nodes.Add(this.CreateElementNode(element));
            }
        }

        /// <summary>
        /// Returns the tree node for <paramref name="node"/>, creating it and its branch of
        /// ancestor nodes when it doesn't exist yet - created nodes are cached per scene node, so
        /// each annotation costs a dictionary lookup.
        /// </summary>
        private TreeNode GetOrCreateOwnerNode(
            Node node, Dictionary<(int, int), TreeNode> ownerNodes, TreeNode elementsNode)
        {
            // A node built for an earlier annotation, or as the ancestor of one, is reused.
            var key = (node.EntityID, node.Index);

            if (ownerNodes.TryGetValue(key, out var ownerNode))
            {
                return ownerNode;
            }

            ownerNode = new TreeNode(node.NodeName);
            ownerNode.Tag = node;
            PmiTreeControl.SetNodeImage(ownerNode, PmiTreeControl.GetNodeImageKey(node));

            // Ancestors are created first, recursively, so the branch from the annotations
            // container down to this scene node exists before it is inserted. A node without a
            // parent hangs directly under the annotations container.
            Node parent = node.GetParent();

            TreeNode parentNode = parent == null
                ? elementsNode
                : this.GetOrCreateOwnerNode(parent, ownerNodes, elementsNode);

            // Keep sibling scene nodes in scene-tree index order, ahead of any non-scene node.
            int insertAt = parentNode.Nodes.Count;

            // Scene siblings stay in ascending Index order, ahead of annotation leaves and the
            // catch-all group. With siblings at index 3 and 7 followed by an annotation, a node
            // with index 5 goes to position 1.
            for (int i = 0; i < parentNode.Nodes.Count; i++)
            {
                if (!(parentNode.Nodes[i].Tag is Node sibling) || sibling.Index > node.Index)
                {
                    insertAt = i;
                    break;
                }
            }

            parentNode.Nodes.Insert(insertAt, ownerNode);
            ownerNodes[key] = ownerNode;

            return ownerNode;
        }

        /// <summary>
        /// Appends a subtree's total element count to the text of each non-element node in it.
        /// </summary>
        private static int AppendElementCount(TreeNode node)
        {
            // Leaves count one each and keep their label. An assembly whose two parts own 2 and 3
            // annotations becomes "Assembly (5)", with "(2)" and "(3)" on the parts.
            if (node.Tag is PmiElement)
            {
                return 1;
            }

            int count = 0;

            foreach (TreeNode child in node.Nodes)
            {
                count += PmiTreeControl.AppendElementCount(child);
            }

            node.Text = $"{node.Text} ({count})";

            return count;
        }

        /// <summary>
        /// Creates an annotation node with its icon - unnamed elements are labelled with their type
        /// and serial - and registers it in the element mapping.
        /// </summary>
        private TreeNode CreateElementNode(PmiElement element)
        {
            string name = element.Name;

            if (string.IsNullOrEmpty(name))
            {
                // Unnamed annotations are labelled "{Type} ({serial})", so two unnamed annotations
                // of the same type stay distinguishable.
                name = $"{element.Type} ({this._elementSerials[element]})";
            }

            var node = new TreeNode(name);
            node.Tag = element;
            SetNodeImage(node, GetElementImageKey(element));
            // One node per element per build; the sync, drift and selection paths look nodes up
            // here.
            this._elementNodes[element] = node;

            return node;
        }

        private void BuildViewNodes(TreeNode entityNode, PmiItem pmi)
        {
            if (pmi.Views.Count == 0)
            {
                return;
            }

            string viewsTitle = LanguageManager.GetString("T01486", "모델 뷰");

            var viewsContainer = new TreeNode($"{viewsTitle} ({pmi.Views.Count})");
            SetNodeImage(viewsContainer, "view");
            entityNode.Nodes.Add(viewsContainer);
            this._noCheckBoxNodes.Add(viewsContainer);

            foreach (var view in pmi.Views)
            {
                var viewNode = new TreeNode();
                viewNode.Tag = view;
                SetNodeImage(viewNode, "view");
                viewsContainer.Nodes.Add(viewNode);

                this._noCheckBoxNodes.Add(viewNode);
                this._viewNodes.Add(viewNode);
            }

            // Label the view nodes and reflect the current active view
            this.UpdateActiveViewLabels();
        }

        /// <summary>
        /// Suffixes the active view's name with the active marker, clears the suffix from every
        /// other view, and bolds the active view's node font.
        /// </summary>
        private void UpdateActiveViewLabels()
        {
            if (this.VIZCtrl == null)
            {
                return;
            }

            var activeView = this.VIZCtrl.PMI.ActiveView;
            string viewsTitle = LanguageManager.GetString("T01486", "모델 뷰");
            string activeText = LanguageManager.GetString("T02205", "활성");

            // Font creation is native GDI - created once and reused
            if (this._activeViewFont == null)
            {
                this._activeViewFont = new System.Drawing.Font(this.treeViewPmi.Font, System.Drawing.FontStyle.Bold);
            }

            foreach (var node in this._viewNodes)
            {
                var view = (PmiView)node.Tag;
                // Matched by reference, so only the very instance the engine reports as active is
                // marked.
                bool isActive = activeView != null && System.Object.ReferenceEquals(view, activeView);

                // Unnamed views are labelled with the views group title.
                string expected = string.IsNullOrEmpty(view.Name) ? viewsTitle : view.Name;

                if (isActive)
                {
                    expected = $"{expected} ({activeText})";
                }

                // Skip no-op writes - Text sets repaint the row
                if (node.Text != expected)
                {
                    node.Text = expected;
                }

                // A null NodeFont makes the node use the tree font again.
                System.Drawing.Font nodeFont = isActive ? this._activeViewFont : null;

                if (!System.Object.ReferenceEquals(node.NodeFont, nodeFont))
                {
                    node.NodeFont = nodeFont;
                }
            }
        }

        private void ExpandTopLevelNodes()
        {
            foreach (TreeNode entityNode in this.treeViewPmi.Nodes)
            {
                entityNode.Expand();

                foreach (TreeNode child in entityNode.Nodes)
                {
                    child.Expand();
                }
            }
        }

        private void HideCheckBoxes()
        {
            foreach (var node in this._noCheckBoxNodes)
            {
                this.treeViewPmi.HideCheckBox(node);
            }
        }

        #endregion

        #region Check State

        /// <summary>
        /// Tree-to-engine direction: every annotation under the changed node is written into the
        /// engine, and the ancestors are re-derived from their children.
        /// </summary>
        private void treeViewPmi_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Active while the control writes check states itself: from an engine sync, a rebuild,
            // or the writes of this handler.
            if (this._afterCheckGuard.IsActive)
            {
                return;
            }

            var node = e.Node;

            if (node == null)
            {
                return;
            }

            // The owning entity is found by walking to the root node; a node outside an entity is
            // ignored.
            var pmi = PmiTreeControl.FindOwningPmi(node);

            if (pmi == null)
            {
                return;
            }

            var subtree = new List<PmiElement>();
            PmiTreeControl.CollectElements(node, subtree);

            // A node with no annotation beneath it, such as the views container, changes nothing
            // in the tree or the engine.
            if (subtree.Count == 0)
            {
                return;
            }

            // The click toggles the node: a checked node turns its annotations off, any other
            // state turns them on.
            bool visible = PmiTreeControl.GetNodeCheckState(node) != System.Windows.Forms.CheckState.Checked;

            // One suspension for the node's own subtree and the ancestor walk
            this.treeViewPmi.BeginUpdate();
            this.treeViewPmi.SuppressItemChangeNotifications = true;

            try
            {
                // Only the subtree writes are guarded here; the ancestor walk below takes the
                // guard itself.
                using (this._afterCheckGuard.Begin())
                {
                    this.ApplyVisibleCheckStates(node, visible);
                }

                this.UpdateAncestorCheckStates(node);
            }
            finally
            {
                this.treeViewPmi.SuppressItemChangeNotifications = false;
                this.treeViewPmi.EndUpdate();
            }

            // Paint the visible rows now; the rest of the subtree follows deferred
            this.treeViewPmi.Update();

            // Queued before the engine call below. A flush posted by element events that the call
            // raises on this thread therefore runs after the subtree has its final state, and it
            // finds no drift.
            this.ScheduleDeferredCheckStates(node, visible);

            // Reflect the new check states in the engine.
            pmi.SetElementsVisible(subtree, visible);
        }

        /// <summary>
        /// Applies the new check state to the node and to the currently visible rows of its
        /// subtree right away.
        /// </summary>
        private void ApplyVisibleCheckStates(System.Windows.Forms.TreeNode node, bool isChecked)
        {
            var state = isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;

            this.ApplyCheckState(node, state);

            // VisibleCount counts only fully shown rows, and the extra one covers a partly shown
            // row at the bottom. With 20 full rows plus a cut-off one, 21 rows are visited.
            int remaining = this.treeViewPmi.VisibleCount + 1;

            // NextVisibleNode skips the children of collapsed nodes, so those are left to the
            // deferred pass.
            for (var n = this.treeViewPmi.TopNode; n != null && remaining > 0; n = n.NextVisibleNode, remaining--)
            {
                // Only rows that carry a check box and belong to the changed subtree
                if (n.StateImageIndex >= 0 && PmiTreeControl.IsInSubtree(n, node))
                {
                    this.ApplyCheckState(n, state);
                }
            }
        }

        /// <summary>
        /// Whether <paramref name="node"/> is <paramref name="root"/> or one of its descendants
        /// </summary>
        private static bool IsInSubtree(System.Windows.Forms.TreeNode node, System.Windows.Forms.TreeNode root)
        {
            for (var current = node; current != null; current = current.Parent)
            {
                if (System.Object.ReferenceEquals(current, root))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the check state to the node's whole subtree after the click has been painted.
        /// </summary>
        private void ScheduleDeferredCheckStates(System.Windows.Forms.TreeNode node, bool isChecked)
        {
            // Posted so the rows of the click are painted first; the full subtree walk runs after
            // that paint.
            this.BeginInvoke(new System.Action(() =>
            {
                // The control or the node may be gone by the time this runs
                if (this.IsDisposed || this.treeViewPmi.IsDisposed)
                {
                    return;
                }

                // A rebuild since the click detaches the old nodes, leaving their TreeView null.
                // The new tree was built from engine state and needs nothing from this pass.
                if (node.TreeView != this.treeViewPmi)
                {
                    return;
                }

                using (this._afterCheckGuard.Begin())
                {
                    this.treeViewPmi.BeginUpdate();
                    this.treeViewPmi.SuppressItemChangeNotifications = true;

                    try
                    {
                        this.SetElementCheckStates(node, isChecked);
                    }
                    finally
                    {
                        this.treeViewPmi.SuppressItemChangeNotifications = false;
                        this.treeViewPmi.EndUpdate();
                    }
                }
            }));
        }

        private static void CollectElements(TreeNode node, List<PmiElement> elements)
        {
            if (node.Tag is PmiElement element)
            {
                elements.Add(element);
                return;
            }

            foreach (TreeNode child in node.Nodes)
            {
                PmiTreeControl.CollectElements(child, elements);
            }
        }

        /// <summary>
        /// Derives container node states bottom-up from the element leaves, so the tree keeps
        /// the same tri-state rendering an interactive AfterCheck produces. Nothing is dispatched
        /// back to the engine.
        /// </summary>
        private System.ValueTuple<bool, System.Windows.Forms.CheckState> ReflectElementCheckState(
            System.Windows.Forms.TreeNode node)
        {
            // A leaf reports its stored state unchanged; only container nodes are written below.
            if (node.Tag is PmiElement)
            {
                return (true, PmiTreeControl.GetNodeCheckState(node));
            }

            bool found = false;
            bool allChecked = true;
            bool anyChecked = false;

            foreach (System.Windows.Forms.TreeNode child in node.Nodes)
            {
                var (isElement, state) = this.ReflectElementCheckState(child);

                // Branches with no annotation leaf anywhere below are ignored, so an empty branch
                // cannot pull its parent to Unchecked.
                if (!isElement)
                {
                    continue;
                }

                found = true;

                if (state != System.Windows.Forms.CheckState.Checked)
                {
                    allChecked = false;
                }

                if (state != System.Windows.Forms.CheckState.Unchecked)
                {
                    anyChecked = true;
                }
            }

            // A container with no annotation beneath keeps its current state and tells its parent
            // to ignore it.
            if (!found)
            {
                return (false, System.Windows.Forms.CheckState.Unchecked);
            }

            // Leaves Checked, Checked, Unchecked give Indeterminate; all Unchecked give Unchecked.
            // An Indeterminate child group counts as neither fully checked nor unchecked.
            var groupState = allChecked
                ? System.Windows.Forms.CheckState.Checked
                : (anyChecked ? System.Windows.Forms.CheckState.Indeterminate
                              : System.Windows.Forms.CheckState.Unchecked);

            this.ApplyCheckState(node, groupState);

            return (true, groupState);
        }

        /// <summary>
        /// Re-derives the check state of every checkable ancestor of <paramref name="node"/> from
        /// its children, under the AfterCheck guard.
        /// </summary>
        private void UpdateAncestorCheckStates(System.Windows.Forms.TreeNode node)
        {
            using (this._afterCheckGuard.Begin())
            {
                // The walk stops at the first node without a check box, the entity node. It
                // re-derives every group up to and including the annotations container.
                for (var parent = node.Parent;
                     parent != null && !this._noCheckBoxNodes.Contains(parent);
                     parent = parent.Parent)
                {
                    this.ApplyCheckState(parent, this.ComputeStateFromChildren(parent));
                }
            }
        }

        /// <summary>
        /// Computes a parent's check state from its children's. Children without a check box are
        /// left out so they don't drag the aggregate to Indeterminate.
        /// </summary>
        private System.Windows.Forms.CheckState ComputeStateFromChildren(System.Windows.Forms.TreeNode parent)
        {
            bool anyTristate = false;
            bool allChecked = true;
            bool anyChecked = false;

            foreach (System.Windows.Forms.TreeNode child in parent.Nodes)
            {
                if (child.StateImageIndex < 0 || this._noCheckBoxNodes.Contains(child))
                {
                    continue;
                }

                var childState = PmiTreeControl.GetNodeCheckState(child);

                anyTristate = true;

                if (childState != System.Windows.Forms.CheckState.Checked)
                {
                    allChecked = false;
                }

                if (childState != System.Windows.Forms.CheckState.Unchecked)
                {
                    anyChecked = true;
                }
            }

            // A parent with no checkable children reads as Unchecked. Children Checked and
            // Unchecked give Indeterminate, and an Indeterminate child also makes the parent
            // Indeterminate.
            if (!anyTristate) return System.Windows.Forms.CheckState.Unchecked;
            if (!allChecked) return anyChecked ? System.Windows.Forms.CheckState.Indeterminate
                                               : System.Windows.Forms.CheckState.Unchecked;
            return System.Windows.Forms.CheckState.Checked;
        }

        /// <summary>
        /// Applies a check state to a node and every node beneath it.
        /// </summary>
        private void SetElementCheckStates(System.Windows.Forms.TreeNode node, bool isChecked)
        {
            this.ApplyCheckState(node,
                isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked);

            if (node.Tag is PmiElement)
            {
                return;
            }

            foreach (System.Windows.Forms.TreeNode child in node.Nodes)
            {
                this.SetElementCheckStates(child, isChecked);
            }
        }

        private void ApplyCheckState(System.Windows.Forms.TreeNode node, System.Windows.Forms.CheckState checkState)
        {
            // The comparison below relies on each EnhancedTreeNodeCheckState value being the state
            // image index that the row shows.
            var target = checkState == System.Windows.Forms.CheckState.Indeterminate
                ? EnhancedTreeNodeCheckState.Partial
                : (checkState == System.Windows.Forms.CheckState.Checked
                    ? EnhancedTreeNodeCheckState.Checked
                    : EnhancedTreeNodeCheckState.Unchecked);

            // Skip writes that would not change the state
            if (node.StateImageIndex != (int)target)
            {
                this.treeViewPmi.SetCheckBoxState(node, target);
            }
        }

        private static System.Windows.Forms.CheckState GetNodeCheckState(System.Windows.Forms.TreeNode node)
        {
            // Any other index, including the one of a row whose check box is hidden, reads as
            // Unchecked.
            switch (node.StateImageIndex)
            {
                case (int)EnhancedTreeNodeCheckState.Partial:
                    return System.Windows.Forms.CheckState.Indeterminate;
                case (int)EnhancedTreeNodeCheckState.Checked:
                    return System.Windows.Forms.CheckState.Checked;
                default:
                    return System.Windows.Forms.CheckState.Unchecked;
            }
        }

        private static PmiItem FindOwningPmi(System.Windows.Forms.TreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            var root = node;

            while (root.Parent != null)
            {
                root = root.Parent;
            }

            return root.Tag as PmiItem;
        }

        /// <summary>
        /// Cheap probe over the cached element-to-node map: true when any leaf's check image still
        /// disagrees with engine visibility.
        /// </summary>
        private bool HasCheckStateDrift()
        {
            foreach (var pair in this._elementNodes)
            {
                // Only Checked counts as visible. Only annotations present in the current tree are
                // compared, so those hidden by the search are never probed.
                bool nodeVisible = PmiTreeControl.GetNodeCheckState(pair.Value)
                    == System.Windows.Forms.CheckState.Checked;

                if (nodeVisible != pair.Key.IsVisible)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies a batched engine state change - the tree is re-stamped from the engine state
        /// wholesale.
        /// </summary>
        private void SyncElementCheckStates()
        {
            using (this._afterCheckGuard.Begin())
            {
                // Leaves first, then containers, so each group is derived from the freshly stamped
                // leaves.
                foreach (var pair in this._elementNodes)
                {
                    this.ApplyCheckState(pair.Value,
                        pair.Key.IsVisible
                            ? System.Windows.Forms.CheckState.Checked
                            : System.Windows.Forms.CheckState.Unchecked);
                }

                foreach (var container in this._elementContainerNodes)
                {
                    this.UpdateGroupCheckStates(container);
                }
            }
        }

        /// <summary>
        /// Derives a container node's state from its children, bottom-up.
        /// </summary>
        private void UpdateGroupCheckStates(System.Windows.Forms.TreeNode group)
        {
            // Post-order: child groups settle before this group reads their state.
            foreach (System.Windows.Forms.TreeNode child in group.Nodes)
            {
                if (!(child.Tag is PmiElement))
                {
                    this.UpdateGroupCheckStates(child);
                }
            }

            this.ApplyCheckState(group, this.ComputeStateFromChildren(group));
        }

        #endregion

        #region Selection

        /// <summary>
        /// Tree-to-engine direction: the engine's previous selection is cleared and the newly
        /// selected annotation is marked, so exactly one element carries the engine's highlight at
        /// a time.
        /// </summary>
        private void treeViewPmi_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Replays from the engine's selection sync must not be echoed back.
            if (this._afterSelectGuard.IsActive)
            {
                return;
            }

            // Any new tree selection drops the engine highlight first. Selecting a group, entity
            // or view node therefore leaves no element selected by the tree.
            this.ClearSelectedElement();

            var element = e.Node == null ? null : e.Node.Tag as PmiElement;

            if (element == null)
            {
                return;
            }

            element.IsSelected = true;
            this._selectedElement = element;
        }

        private void ClearSelectedElement()
        {
            if (this._selectedElement == null)
            {
                return;
            }

            this._selectedElement.IsSelected = false;
            this._selectedElement = null;
        }

        /// <summary>
        /// Engine-to-tree direction, unique elements only: the engine can hold a selection on more
        /// than one element at once, but the tree tracks only one, so with several selected
        /// elements the tree selection is left as it is.
        /// </summary>
        private void SyncSelection()
        {
            PmiElement single = null;
            int count = 0;

            // Linear scan over the cached element-to-node map; stop as soon as a second
            // selected element shows up.
            foreach (var pair in this._elementNodes)
            {
                if (!pair.Key.IsSelected)
                {
                    continue;
                }

                count++;
                single = pair.Key;

                // Two are enough to know the selection is not unique.
                if (count > 1)
                {
                    break;
                }
            }

            // Runs under the selection guard, so setting SelectedNode here does not re-enter
            // AfterSelect and clear the element just recorded.
            if (count == 1)
            {
                this._selectedElement = single;
                this.treeViewPmi.SelectedNode = this._elementNodes[single];
            }
            else if (count == 0)
            {
                // Only elements in the current tree are counted. A selection hidden by the search
                // reads as none and clears the tree selection.
                this._selectedElement = null;
                this.treeViewPmi.SelectedNode = null;
            }
        }

        #endregion

        #region View Navigation

        private void ActivateViewNode(System.Windows.Forms.TreeNode node)
        {
            // Nodes other than views are ignored, so the activate button does nothing on any other
            // selection.
            var view = node == null ? null : node.Tag as PmiView;

            if (view == null)
            {
                return;
            }

            // Every view change passes ViewTransitionMs to the engine as the transition time.
            this.VIZCtrl.PMI.ActivateView(view, TimeSpan.FromMilliseconds(PmiTreeControl.ViewTransitionMs));

            // Refresh the active-view indicator
            this.UpdateActiveViewLabels();
        }

        private void DeactivateView()
        {
            this.VIZCtrl.PMI.DeactivateView();

            // Deactivation changes annotation visibility - re-stamp the check boxes
            this.SyncElementCheckStates();
            this.UpdateActiveViewLabels();
        }

        private void StepView(bool forward)
        {
            if (this.VIZCtrl == null)
            {
                return;
            }

            var duration = TimeSpan.FromMilliseconds(PmiTreeControl.ViewTransitionMs);

            if (forward)
            {
                this.VIZCtrl.PMI.NextView(duration);
            }
            else
            {
                this.VIZCtrl.PMI.PreviousView(duration);
            }

            this.UpdateActiveViewLabels();
        }

        #endregion

        #region Slideshow

        /// <summary>
        /// Sets the engine's override color while the toggle is on, and clears it otherwise.
        /// </summary>
        private void ApplyOverrideColor()
        {
            // Null clears the engine override; the picked color is sent only while the toggle is
            // checked.
            this.VIZCtrl.PMI.OverrideColor =
                this.tsbOverrideColor.Checked ? (Color?)this._overrideColor : null;
        }

        /// <summary>
        /// Picks the color applied when the override toggle is on.
        /// </summary>
        private void PickOverrideColor()
        {
            using (var dialog = new ColorAlphaDialog())
            {
                dialog.Color = this._overrideColor;

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                this._overrideColor = dialog.Color;
            }

            this.UpdateOverrideColorSwatch();

            // If the toggle is already on, picking a new color should repaint immediately
            // instead of waiting for the next click cycle.
            if (this.tsbOverrideColor.Checked)
            {
                this.ApplyOverrideColor();
            }
        }

        /// <summary>
        /// Draws the current override color onto the pick-color button.
        /// </summary>
        private void UpdateOverrideColorSwatch()
        {
            var swatch = new Bitmap(16, 16);

            using (var graphics = Graphics.FromImage(swatch))
            using (var brush = new SolidBrush(this._overrideColor))
            {
                // An 11x11 fill at (2,2); the outline of the same size spans pixels 2 to 13,
                // inside the 16x16 bitmap.
                graphics.FillRectangle(brush, 2, 2, 11, 11);
                graphics.DrawRectangle(Pens.Gray, 2, 2, 11, 11);
            }

            // The new swatch is assigned before the old one is disposed, so the button never holds
            // a disposed image.
            this.tsbPickColor.Image = swatch;

            if (this._overrideColorSwatch != null)
            {
                this._overrideColorSwatch.Dispose();
            }

            this._overrideColorSwatch = swatch;
        }

        /// <summary>
        /// Starts or stops the slideshow, which advances to the next view every 2.5 seconds.
        /// </summary>
        private void TogglePlay()
        {
            // Runs from CheckedChanged, so StopPlay setting Checked to false also stops the timer
            // and restores the play icon and text.
            if (this.tsbPlayPause.Checked)
            {
                this.tsbPlayPause.Image = RenderIcon(VectorIcons.Pause, IconBaseColor);
                this._slideTimer.Start();
            }
            else
            {
                this.tsbPlayPause.Image = RenderIcon(VectorIcons.Play, IconBaseColor);
                this._slideTimer.Stop();
            }

            this.UpdatePlayPauseText();
        }

        private void StopPlay()
        {
            // Tolerates a call before the timer exists.
            if (this._slideTimer != null)
            {
                this._slideTimer.Stop();
            }

            if (this.tsbPlayPause.Checked)
            {
                this.tsbPlayPause.Checked = false;
            }
        }

        private void SlideTimer_Tick(object sender, EventArgs e)
        {
            if (this.VIZCtrl == null)
            {
                return;
            }

            int count = this.VIZCtrl.PMI.Views.Count;

            if (count == 0)
            {
                return;
            }

            // Wrap from the last view to the first rather than stopping
            if (this.VIZCtrl.PMI.ActiveViewIndex >= count - 1)
            {
                // With 4 views, index 3 wraps to view 0, and index 1 steps to view 2.
                this.VIZCtrl.PMI.ActivateView(this.VIZCtrl.PMI.Views[0], TimeSpan.FromMilliseconds(PmiTreeControl.ViewTransitionMs));
            }
            else
            {
                this.VIZCtrl.PMI.NextView(TimeSpan.FromMilliseconds(PmiTreeControl.ViewTransitionMs));
            }

            this.UpdateActiveViewLabels();
        }

        private void UpdateViewToolbarState()
        {
            bool hasViews = this.VIZCtrl != null && this.VIZCtrl.PMI.Views.Count > 0;

            this.tsbPrevView.Enabled = hasViews;
            this.tsbNextView.Enabled = hasViews;
            this.tsbPlayPause.Enabled = hasViews;

            // No views - nothing to iterate, so make sure the slide timer isn't still ticking
            // into an empty list from the previous model.
            if (!hasViews)
            {
                this.StopPlay();
            }
        }

        private void UpdatePlayPauseText()
        {
            this.tsbPlayPause.Text = this.tsbPlayPause.Checked
                ? LanguageManager.GetString("T01517", "슬라이드쇼 일시정지")
                : LanguageManager.GetString("T01516", "슬라이드쇼 재생");
        }

        #endregion

        #region Category Filter

        /// <summary>
        /// Whether <paramref name="node"/> is an annotation node whose name matches the search text
        /// - the hit predicate behind the EnhancedTreeView's find-next.
        /// </summary>
        private bool IsElementSearchMatch(TreeNode node)
        {
            var element = node.Tag as PmiElement;

            return element != null && !string.IsNullOrEmpty(this._searchText)
                && this.IsElementMatch(element);
        }

        /// <summary>
        /// Whether <paramref name="element"/> passes the current search text - empty matches
        /// everything.
        /// </summary>
        private bool IsElementMatch(PmiElement element)
        {
            if (string.IsNullOrEmpty(this._searchText))
            {
                return true;
            }

            return !string.IsNullOrEmpty(element.Name)
                && element.Name.IndexOf(this._searchText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// One checkbox per category that is actually present in the loaded PMI, in category
        /// order. Toggling one shows or hides that category in the engine.
        /// </summary>
        private void BuildFilterMenu()
        {
            // Rebuilt with the tree; items from the previous model are dropped.
            this.tsbFilter.DropDownItems.Clear();
            this._filterItems.Clear();

            if (this.VIZCtrl == null)
            {
                this.tsbFilter.Enabled = false;
                return;
            }

            // Sorted set for deterministic order - dropdown position must not depend on names
            var present = new SortedSet<PmiCategory>();

            // Categories come from every element, not just the ones the search shows.
            foreach (PmiItem pmi in this.VIZCtrl.PMI.Pmis)
            {
                foreach (PmiElement element in pmi.Elements)
                {
                    present.Add(element.Category);
                }
            }

            foreach (PmiCategory category in present)
            {
                var captured = category;

                var item = new ToolStripMenuItem(PmiTreeControl.GetCategoryDisplayName(category));
                item.CheckOnClick = true;
                item.Image = this._nodeImageList.Images[PmiTreeControl.GetCategoryImageKey(category)];
                // CheckOnClick flips Checked before Click is raised, so item.Checked is already
                // the new state.
                item.Click += (s, e) => this.VIZCtrl.PMI.ShowCategory(captured, item.Checked);

                this.tsbFilter.DropDownItems.Add(item);
                this._filterItems[category] = item;
            }

            this.tsbFilter.Enabled = this._filterItems.Count > 0;
        }

        /// <summary>
        /// A category reads as checked only when every element of it is visible - a mixed category
        /// shows unchecked, so the next click shows it.
        /// </summary>
        private void SyncFilterChecks()
        {
            if (this.VIZCtrl == null)
            {
                return;
            }

            var hidden = new HashSet<PmiCategory>();

            foreach (PmiItem pmi in this.VIZCtrl.PMI.Pmis)
            {
                foreach (PmiElement element in pmi.Elements)
                {
                    // One hidden element marks its category unchecked. A category of five with one
                    // hidden reads unchecked, and a click shows all five.
                    if (!element.IsVisible)
                    {
                        hidden.Add(element.Category);
                    }
                }
            }

            foreach (var pair in this._filterItems)
            {
                pair.Value.Checked = !hidden.Contains(pair.Key);
            }
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Builds the right-click menu over an annotation or model view node. Every action goes
        /// through the engine's PMI API.
        /// </summary>
        private void ConfigureContextMenu()
        {
            this._ctxActivateView = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxActivateView.Image = PmiTreeControl.RenderIcon(VectorIcons.Activate,
                PmiTreeControl.IconBaseColor);

            this._ctxDeactivateView = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxDeactivateView.Image = PmiTreeControl.RenderIcon(VectorIcons.Deactivate,
                PmiTreeControl.IconBaseColor);

            this._ctxShow = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxHide = new System.Windows.Forms.ToolStripMenuItem();

            this._ctxShowOnly = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxShowOnly.Image = PmiTreeControl.RenderIcon(VectorIcons.Filter,
                PmiTreeControl.IconBaseColor);

            this._ctxShowOnlyNode = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxShowOnlyNode.Image = PmiTreeControl.RenderIcon(VectorIcons.Filter,
                PmiTreeControl.IconBaseColor);

            this._ctxSelect = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxDeselect = new System.Windows.Forms.ToolStripMenuItem();

            this._ctxColor = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxColor.Image = PmiTreeControl.RenderIcon(VectorIcons.OverrideColor,
                PmiTreeControl.IconBaseColor);

            this._ctxResetColor = new System.Windows.Forms.ToolStripMenuItem();

            this._ctxCopyName = new System.Windows.Forms.ToolStripMenuItem();

            this._ctxExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxCollapseAll = new System.Windows.Forms.ToolStripMenuItem();

            this._ctxViewSeparator = new System.Windows.Forms.ToolStripSeparator();

            this._ctxActivateView.Click += (s, e) => this.ActivateViewNode(this._contextNode);
            this._ctxDeactivateView.Click += (s, e) => this.DeactivateView();

            this._ctxShow.Click += (s, e) => this.SetContextElementsVisible(true);
            this._ctxHide.Click += (s, e) => this.SetContextElementsVisible(false);
            this._ctxShowOnly.Click += (s, e) => this.ShowOnlyContextCategory();
            this._ctxShowOnlyNode.Click += (s, e) => this.ShowOnlyContextElements();

            this._ctxSelect.Click += (s, e) => this.SelectContextElements(true);
            this._ctxDeselect.Click += (s, e) => this.SelectContextElements(false);

            this._ctxColor.Click += (s, e) => this.ColorContextElements();
            this._ctxResetColor.Click += (s, e) => this.ResetContextElementsColor();

            this._ctxExpandAll.Click += (s, e) => this.ExpandContextNode();
            this._ctxCollapseAll.Click += (s, e) =>
            {
                if (this._contextNode != null)
                {
                    this._contextNode.Collapse(false);
                }
            };

            this._ctxCopyName.Click += (s, e) => this.CopyContextNodeName();

            this._contextMenu = new System.Windows.Forms.ContextMenuStrip();
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this._ctxActivateView, this._ctxDeactivateView, this._ctxViewSeparator,
                this._ctxShow, this._ctxHide, this._ctxShowOnly, this._ctxShowOnlyNode, new System.Windows.Forms.ToolStripSeparator(),
                this._ctxSelect, this._ctxDeselect, new System.Windows.Forms.ToolStripSeparator(),
                this._ctxColor, this._ctxResetColor, new System.Windows.Forms.ToolStripSeparator(),
                this._ctxCopyName, new System.Windows.Forms.ToolStripSeparator(),
                this._ctxExpandAll, this._ctxCollapseAll
            });

            this._contextMenu.Opening += this.ContextMenu_Opening;
            this.treeViewPmi.ContextMenuStrip = this._contextMenu;
        }

        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The node under the cursor and its element subtree are the action target.
            this._contextNode = this.treeViewPmi.GetNodeAt(
                this.treeViewPmi.PointToClient(System.Windows.Forms.Cursor.Position));

            if (this._contextNode == null)
            {
                // No menu over empty space.
                e.Cancel = true;
                return;
            }

            // Refilled on every opening; the actions read it after the menu has closed.
            this._contextElements.Clear();
            PmiTreeControl.CollectElements(this._contextNode, this._contextElements);

            bool isViewNode = this._contextNode.Tag is PmiView;
            bool hasElements = this._contextElements.Count > 0;

            // An empty context counts as mixed, so Show-only-category stays disabled.
            bool sameCategory = hasElements;
            if (hasElements)
            {
                PmiCategory reference = this._contextElements[0].Category;

                foreach (var element in this._contextElements)
                {
                    if (element.Category != reference)
                    {
                        sameCategory = false;
                        break;
                    }
                }
            }

            this._ctxActivateView.Visible = isViewNode;
            this._ctxDeactivateView.Visible = isViewNode;
            this._ctxViewSeparator.Visible = isViewNode;

            this._ctxShow.Enabled = hasElements;
            this._ctxHide.Enabled = hasElements;

            // A scene node or the catch-all group can scope the filter to its own annotations;
            // the per-node action replaces the per-category one while grouping by owner.
            bool ownsSubtree = this._contextNode.Tag is Node || this._contextNode.Tag == PmiTreeControl.NoOwnerGroupTag;
            // Only one of the two show-only items is visible, chosen by the grouping mode. The
            // per-node item needs a scene node or the catch-all group; on the annotations
            // container or a single annotation it stays disabled.
            this._ctxShowOnly.Visible = !this._groupByOwner;
            this._ctxShowOnly.Enabled = sameCategory && hasElements;
            this._ctxShowOnlyNode.Visible = this._groupByOwner;
            this._ctxShowOnlyNode.Enabled = ownsSubtree && hasElements;

            this._ctxSelect.Enabled = hasElements;
            this._ctxDeselect.Enabled = hasElements;

            this._ctxColor.Enabled = hasElements;
            this._ctxResetColor.Enabled = hasElements;

            this._ctxExpandAll.Enabled = this._contextNode.Nodes.Count > 0;
            this._ctxCollapseAll.Enabled = this._contextNode.Nodes.Count > 0;
        }

        private void SetContextElementsVisible(bool visible)
        {
            if (this._contextElements.Count == 0)
            {
                return;
            }

            var pmi = PmiTreeControl.FindOwningPmi(this._contextNode);

            if (pmi == null)
            {
                return;
            }

            // Only the engine is written here; this method does not touch the check boxes.
            pmi.SetElementsVisible(this._contextElements, visible);
        }

        /// <summary>
        /// Shows only the category of the context annotations.
        /// </summary>
        private void ShowOnlyContextCategory()
        {
            if (this.VIZCtrl == null || this._contextElements.Count == 0)
            {
                return;
            }

            this.VIZCtrl.PMI.ShowOnly(this._contextElements[0].Category);
        }

        /// <summary>
        /// Shows only the context node's own annotations: every other annotation of every PMI
        /// entity is hidden, and the context annotations are shown.
        /// </summary>
        private void ShowOnlyContextElements()
        {
            if (this.VIZCtrl == null || this._contextElements.Count == 0)
            {
                return;
            }

            var owningPmi = PmiTreeControl.FindOwningPmi(this._contextNode);

            if (owningPmi == null)
            {
                return;
            }

            var keep = new HashSet<PmiElement>(this._contextElements);

            foreach (PmiItem pmi in this.VIZCtrl.PMI.Pmis)
            {
                var others = new List<PmiElement>();

                foreach (PmiElement element in pmi.Elements)
                {
                    // The context annotations are kept out of the hide pass and shown last. With
                    // two entities, every element of the other entity ends up hidden.
                    if (!keep.Contains(element))
                    {
                        others.Add(element);
                    }
                }

                // An entity whose elements are all kept makes no call.
                if (others.Count > 0)
                {
                    pmi.SetElementsVisible(others, false);
                }
            }

            // Shown through the entity that owns the context node, since every context element
            // sits beneath that node.
            owningPmi.SetElementsVisible(this._contextElements, true);
        }

        private void ExpandContextNode()
        {
            if (this._contextNode == null)
            {
                return;
            }

            this.treeViewPmi.BeginUpdate();

            try
            {
                this._contextNode.ExpandAll();
                // Scrolls so the expanded node is the first visible row.
                this.treeViewPmi.TopNode = this._contextNode;
            }
            finally
            {
                this.treeViewPmi.EndUpdate();
            }
        }

        private void SelectContextElements(bool selected)
        {
            if (this.VIZCtrl == null || this._contextElements.Count == 0)
            {
                return;
            }

            this.VIZCtrl.PMI.SelectElements(this._contextElements, selected);
        }

        /// <summary>
        /// Colors the context annotations, starting from and updating the override color.
        /// </summary>
        private void ColorContextElements()
        {
            if (this.VIZCtrl == null || this._contextElements.Count == 0)
            {
                return;
            }

            using (var dialog = new ColorAlphaDialog())
            {
                dialog.Color = this._overrideColor;

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // Also becomes the override color, so the swatch and the next toggle use it. The
                // override itself is not re-applied here.
                this._overrideColor = dialog.Color;
                this.VIZCtrl.PMI.SetElementsColor(this._contextElements, dialog.Color);
            }

            this.UpdateOverrideColorSwatch();
        }

        private void ResetContextElementsColor()
        {
            if (this.VIZCtrl == null || this._contextElements.Count == 0)
            {
                return;
            }

            this.VIZCtrl.PMI.ResetElementsColor(this._contextElements);
        }

        private void CopyContextNodeName()
        {
            if (this._contextNode == null)
            {
                return;
            }

            var element = this._contextNode.Tag as PmiElement;
            // For an annotation the element name is copied, so an unnamed one copies nothing.
            // Other nodes copy their label, including the "(N)" count suffix.
            string text = element != null ? element.Name : this._contextNode.Text;

            // Clipboard.SetText rejects null or empty text with an exception.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            try
            {
                // Can throw when another process holds the clipboard open.
                System.Windows.Forms.Clipboard.SetText(text);
            }
            catch
            {
                // The copy is best-effort
            }
        }

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                // Images, timers and the context menu are created in code, not as components
                if (this._overrideColorSwatch != null)
                {
                    this._overrideColorSwatch.Dispose();
                }

                if (this._nodeImageList != null)
                {
                    this._nodeImageList.Dispose();
                }

                if (this._slideTimer != null)
                {
                    this._slideTimer.Dispose();
                }

                if (this._searchDebounceTimer != null)
                {
                    this._searchDebounceTimer.Dispose();
                }

                if (this._contextMenu != null)
                {
                    this._contextMenu.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Control Initializer

        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbActivate = new System.Windows.Forms.ToolStripButton();
            this.tsbDeactivate = new System.Windows.Forms.ToolStripButton();
            this.tsbSepView = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrevView = new System.Windows.Forms.ToolStripButton();
            this.tsbPlayPause = new System.Windows.Forms.ToolStripButton();
            this.tsbNextView = new System.Windows.Forms.ToolStripButton();
            this.tsbSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOverrideColor = new System.Windows.Forms.ToolStripButton();
            this.tsbPickColor = new System.Windows.Forms.ToolStripButton();
            this.tsbSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSort = new System.Windows.Forms.ToolStripButton();
            this.tsbFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbOwnerMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSearch = new System.Windows.Forms.ToolStrip();
            this.tsbSearch = new GalviTec.NET.Controls.ToolStripSearchBox();
            this.treeViewPmi = new GalviTec.NET.Controls.EnhancedTreeView();
            this.toolStrip.SuspendLayout();
            this.toolStripSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbActivate,
            this.tsbDeactivate,
            this.tsbSepView,
            this.tsbPrevView,
            this.tsbPlayPause,
            this.tsbNextView,
            this.tsbSep1,
            this.tsbOverrideColor,
            this.tsbPickColor,
            this.tsbSep2,
            this.tsbSort,
            this.tsbFilter,
            this.tsbOwnerMode});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(300, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // tsbActivate
            // 
            this.tsbActivate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbActivate.Name = "tsbActivate";
            this.tsbActivate.Size = new System.Drawing.Size(59, 22);
            this.tsbActivate.Text = "뷰 활성화";
            // 
            // tsbDeactivate
            // 
            this.tsbDeactivate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeactivate.Name = "tsbDeactivate";
            this.tsbDeactivate.Size = new System.Drawing.Size(71, 22);
            this.tsbDeactivate.Text = "뷰 비활성화";
            // 
            // tsbSepView
            // 
            this.tsbSepView.Name = "tsbSepView";
            this.tsbSepView.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrevView
            // 
            this.tsbPrevView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrevView.Name = "tsbPrevView";
            this.tsbPrevView.Size = new System.Drawing.Size(23, 22);
            this.tsbPrevView.Text = "이전 뷰";
            // 
            // tsbPlayPause
            // 
            this.tsbPlayPause.CheckOnClick = true;
            this.tsbPlayPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPlayPause.Name = "tsbPlayPause";
            this.tsbPlayPause.Size = new System.Drawing.Size(23, 22);
            this.tsbPlayPause.Text = "재생";
            // 
            // tsbNextView
            // 
            this.tsbNextView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNextView.Name = "tsbNextView";
            this.tsbNextView.Size = new System.Drawing.Size(23, 22);
            this.tsbNextView.Text = "다음 뷰";
            // 
            // tsbSep1
            // 
            this.tsbSep1.Name = "tsbSep1";
            this.tsbSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbOverrideColor
            // 
            this.tsbOverrideColor.CheckOnClick = true;
            this.tsbOverrideColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOverrideColor.Name = "tsbOverrideColor";
            this.tsbOverrideColor.Size = new System.Drawing.Size(83, 22);
            this.tsbOverrideColor.Text = "덮어쓰기 색상";
            // 
            // tsbPickColor
            // 
            this.tsbPickColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPickColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPickColor.Name = "tsbPickColor";
            this.tsbPickColor.Size = new System.Drawing.Size(23, 22);
            this.tsbPickColor.Text = "색상 선택";
            // 
            // tsbSep2
            // 
            this.tsbSep2.Name = "tsbSep2";
            this.tsbSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSort
            // 
            this.tsbSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSort.Name = "tsbSort";
            this.tsbSort.Size = new System.Drawing.Size(23, 22);
            this.tsbSort.Text = "정렬";
            //
            // tsbFilter
            //
            this.tsbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFilter.Name = "tsbFilter";
            this.tsbFilter.Size = new System.Drawing.Size(29, 22);
            this.tsbFilter.Text = "분류 필터";
            //
            // tsbOwnerMode
            //
            this.tsbOwnerMode.CheckOnClick = true;
            this.tsbOwnerMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOwnerMode.Name = "tsbOwnerMode";
            this.tsbOwnerMode.Size = new System.Drawing.Size(23, 22);
            this.tsbOwnerMode.Text = "소유 노드별 보기";
            // 
            // toolStripSearch
            // 
            this.toolStripSearch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSearch});
            this.toolStripSearch.Location = new System.Drawing.Point(0, 25);
            this.toolStripSearch.Name = "toolStripSearch";
            this.toolStripSearch.Size = new System.Drawing.Size(300, 27);
            this.toolStripSearch.TabIndex = 2;
            // 
            // tsbSearch
            // 
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Size = new System.Drawing.Size(120, 22);
            // 
            // treeViewPmi
            // 
            this.treeViewPmi.CheckBoxes = false;
            this.treeViewPmi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPmi.FullRowSelect = true;
            this.treeViewPmi.HideSelection = false;
            this.treeViewPmi.Location = new System.Drawing.Point(0, 52);
            this.treeViewPmi.Name = "treeViewPmi";
            this.treeViewPmi.Size = new System.Drawing.Size(300, 548);
            this.treeViewPmi.TabIndex = 1;
            // 
            // PmiTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7.0F, 12.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewPmi);
            this.Controls.Add(this.toolStripSearch);
            this.Controls.Add(this.toolStrip);
            this.Name = "PmiTreeControl";
            this.Size = new System.Drawing.Size(300, 600);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.toolStripSearch.ResumeLayout(false);
            this.toolStripSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
