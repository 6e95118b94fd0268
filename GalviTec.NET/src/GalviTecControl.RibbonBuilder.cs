/*
 * Builds the ribbon from the existing ToolStrips and keeps it in step with them afterwards.
 * BuildRibbon walks the tab specs in order and uses one of two builders for each tab. Tabs that
 * have an entry in RibbonGroupSpecs are grouped as the spec says, and any items the spec leaves
 * out go into an "others" group. Tabs without an entry are split into groups at each
 * ToolStripSeparator. Both builders turn source items into ribbon items through MakeItem and
 * RibbonItemNameFrom, and those derived names are the keys that SetIcon, FindItem and the dropdown
 * wiring later look up. The helpers around the builders toggle tab visibility, re-apply group
 * captions after a language change, and reorder the ribbon against the tool strip container for
 * layout.
 */
using GalviTec.NET.Manager;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using GalviTec.NET.Controls.Ribbon;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GalviTec.NET
{
    using Manager;
    /// <summary>
    /// GalviTec을 쉽게 사용하기 위한 Windows Forms 컨트롤 클래스입니다.
    /// </summary>
    public partial class GalviTecControl : UserControl
    {
        /// <summary>
        /// Maps a ribbon tab name to the ToolbarKind that owns it. It returns false for any other
        /// name, including "custom"; in that case kind is still set to Main because the out
        /// parameter must be assigned, and callers must ignore it.
        /// </summary>
        private bool ToolbarKindFromRibbonTabName(string name, out ToolbarKind kind)
        {
            switch (name)
            {
                case "home": kind = ToolbarKind.Main; return true;
                case "snapshot": kind = ToolbarKind.Snapshot; return true;
                case "note": kind = ToolbarKind.Note; return true;
                case "measure": kind = ToolbarKind.Measure; return true;
                case "section": kind = ToolbarKind.Section; return true;
                case "decal": kind = ToolbarKind.Decal; return true;
                case "primitive": kind = ToolbarKind.Primitive; return true;
                case "selectionbox": kind = ToolbarKind.SelectionBox; return true;
                case "zone": kind = ToolbarKind.Zone; return true;
                case "effect": kind = ToolbarKind.Effect; return true;
                case "observer": kind = ToolbarKind.Observer; return true;
                default: kind = ToolbarKind.Main; return false;
            }
        }

        /// <summary>
        /// Returns false only when no tab has this name. Tabs backed by a toolbar kind are passed
        /// to SetToolbarVisible and return true at once, so this method does not change their
        /// Visible flag itself. Other tabs, such as "custom", are toggled here.
        /// </summary>
        internal bool SetRibbonTabVisibleByName(string name, bool visible)
        {
            var tab = RibbonCtrl.FindTab(name);
            if (tab == null) return false;
            if (ToolbarKindFromRibbonTabName(name, out var kind))
            {
                SetToolbarVisible(kind, visible);
                return true;
            }
            // Only an actual change triggers the reselection and the layout refresh, so repeated
            // calls with the same value cost nothing.
            if (tab.Visible != visible)
            {
                tab.Visible = visible;
                // Hiding the selected tab would leave the ribbon showing a hidden tab, so the
                // selection is moved before the layout is recomputed.
                EnsureRibbonSelectedTabVisible();
                _ribbon.RefreshLayout();
            }
            return true;
        }

        /// <summary>
        /// Keeps the current selection while it is visible; otherwise it selects the first visible
        /// tab in Tabs order. If no tab is visible, the selection is left as it was, even when it
        /// is null or hidden.
        /// </summary>
        internal void EnsureRibbonSelectedTabVisible()
        {
            if (_ribbon.SelectedTab != null && _ribbon.SelectedTab.Visible)
                return;
            foreach (var t in _ribbon.Tabs)
            {
                if (t.Visible)
                {
                    _ribbon.SelectedTab = t;
                    return;
                }
            }
        }

        /// <summary>
        /// Does nothing until the ribbon exists. In WinForms, z-order decides the order in which
        /// docked controls claim space. Sending the ribbon to the back and bringing the container
        /// to the front lets the ribbon take its edge before the container lays out in what
        /// remains; the layout is then redone.
        /// </summary>
        private void ApplyRibbonLayout()
        {
            if (_ribbon == null)
                return;
            this._ribbon.SendToBack();
            if (this.toolStripContainer1 != null)
                this.toolStripContainer1.BringToFront();
            this.PerformLayout();
            _ribbon.RefreshLayout();
        }

        // ======================================================================
        //  Ribbon 빌더 (ToolStrip → RibbonControl 마이그레이션)
        // ======================================================================

        private void BuildRibbon()
        {
            // 탭 순서는 기존 ToolStrip 순서대로. 소스가 null인 탭은 빈 채로 둔다.
            var tabSpecs = GetRibbonTabSpecs();
            // Each tab caption comes from LanguageManager, with the spec's default text as
            // fallback. RibbonGroupSpecs is keyed by tab name, and a match selects the spec
            // builder over the separator builder.
            foreach (var spec in tabSpecs)
            {
                string text = LanguageManager.GetString(spec.LanguageKey, spec.DefaultText);
                RibbonGroupSpec[] grouped;
                if (RibbonGroupSpecs.TryGetValue(spec.Name, out grouped))
                    _ribbon.Tabs.Add(BuildTabFromSpec(spec.Name, text, spec.Source, grouped));
                else
                    _ribbon.Tabs.Add(BuildTabFromToolbar(spec.Name, text, spec.Source));
            }
            // The custom tab always comes after every spec tab.
            _ribbon.Tabs.Add(BuildCustomRibbonTab());

            // "home" is always the first spec, so this lookup finds the tab built from
            // toolbarHome.
            _ribbon.SelectedTab = _ribbon.FindTab("home");
            _ribbon.QuickAccessItems.AddRange(DefaultQuickAccessItems);

            // 드롭다운: 기존 ToolStrip의 DropDownOpening(지연 구성) 핸들러를 그대로 재사용한다.
            WireDropDownOpening("home.projection", () => toolbarHomeProjection_DropDownOpening(toolbarHomeProjection, EventArgs.Empty));
            WireDropDownOpening("home.cameramode", () => toolbarHomeCameraMode_DropDownOpening(toolbarHomeCameraMode, EventArgs.Empty));
            WireDropDownOpening("home.inputpreset", () => toolbarHomeInputPreset_DropDownOpening(toolbarHomeInputPreset, EventArgs.Empty));
            // The rendering dropdown runs two handlers in this order: first the rendering menu,
            // then its items submenu.
            WireDropDownOpening("home.rendering", () =>
            {
                toolbarHomeRendering_DropDownOpening(toolbarHomeRendering, EventArgs.Empty);
                toolbarHomeRenderingItems_DropDownOpening(toolbarHomeRenderingItems, EventArgs.Empty);
            });
            WireDropDownOpening("home.screenitem", () => toolbarHomeScreenItem_DropDownOpening(toolbarHomeScreenItem, EventArgs.Empty));
            WireDropDownOpening("home.selection", () => toolbarHomeSelection_DropDownOpening(toolbarHomeSelection, EventArgs.Empty));

            // These lookups need the tabs built above, since names like "home.new" come from
            // RibbonItemNameFrom or an explicit spec name. A name that matches no item is skipped
            // silently, and a match replaces any icon that MakeItem took from IconMap.
            SetIcon("home.new", new RibbonIconDraw(VectorIcons.New));
            SetIcon("home.empty", new RibbonIconDraw(VectorIcons.New));
            SetIcon("home.open", new RibbonIconDraw(VectorIcons.Open));
            SetIcon("home.file", new RibbonIconDraw(VectorIcons.AddFile));
            SetIcon("home.save", new RibbonIconDraw(VectorIcons.Save));
            SetIcon("home.modeltree", new RibbonIconDraw(VectorIcons.ModelTree));
            SetIcon("home.nodegroup", new RibbonIconDraw(VectorIcons.NodeGroup));
            SetIcon("home.addnode", new RibbonIconDraw(VectorIcons.AddNode));
            SetIcon("home.undo", new RibbonIconDraw(VectorIcons.Undo));
            SetIcon("home.redo", new RibbonIconDraw(VectorIcons.Redo));
            SetIcon("home.preselect", new RibbonIconDraw(VectorIcons.PreSelect));
            SetIcon("home.projection", new RibbonIconDraw(VectorIcons.Projection));
            SetIcon("home.cameramode", new RibbonIconDraw(VectorIcons.Navigation));
            SetIcon("home.inputpreset", new RibbonIconDraw(VectorIcons.InputPreset));
            SetIcon("home.viewmanip", new RibbonIconDraw(VectorIcons.ViewManip));
            SetIcon("home.views", new RibbonIconDraw(VectorIcons.SplitView));
            SetIcon("home.rendering", new RibbonIconDraw(VectorIcons.Rendering));
            SetIcon("home.background", new RibbonIconDraw(VectorIcons.Background));
            SetIcon("home.color", new RibbonIconDraw(VectorIcons.ColorFill));
            SetIcon("home.screenitem", new RibbonIconDraw(VectorIcons.ScreenItem));
            SetIcon("home.visible", new RibbonIconDraw(VectorIcons.Visible));
            SetIcon("home.selection", new RibbonIconDraw(VectorIcons.Selection));
            SetIcon("home.transform", new RibbonIconDraw(VectorIcons.Transform));
            SetIcon("home.find", new RibbonIconDraw(VectorIcons.Find));
            SetIcon("home.compare", new RibbonIconDraw(VectorIcons.Compare));
            SetIcon("home.clash", new RibbonIconDraw(VectorIcons.Interference));
            SetIcon("home.animation", new RibbonIconDraw(VectorIcons.Animation));
            SetIcon("home.image", new RibbonIconDraw(VectorIcons.ImageCapture));
            SetIcon("home.print", new RibbonIconDraw(VectorIcons.Print));
            SetIcon("home.window", new RibbonIconDraw(VectorIcons.Window));
            // The recording icon reflects _activeRecordingEngine at build time; later changes go
            // through UpdateRecordingRibbonIcon.
            SetIcon("home.recording", _activeRecordingEngine.HasValue ? new RibbonIconDraw(VectorIcons.RecordingStop) : new RibbonIconDraw(VectorIcons.Recording));
            SetIcon("home.tools", new RibbonIconDraw(VectorIcons.Settings));
            SetIcon("home.info", new RibbonIconDraw(VectorIcons.Info));
        }

        /// <summary>
        /// Returns quietly when the ribbon is not built or has no "home.recording" item. Otherwise
        /// it swaps the icon to match isRecording and invalidates the ribbon so the new icon is
        /// repainted.
        /// </summary>
        private void UpdateRecordingRibbonIcon(bool isRecording)
        {
            if (_ribbon == null) return;
            var item = _ribbon.FindItem("home.recording");
            if (item == null) return;
            item.Icon = isRecording ? new RibbonIconDraw(VectorIcons.RecordingStop) : new RibbonIconDraw(VectorIcons.Recording);
            _ribbon.Invalidate();
        }

        /// <summary>
        /// Shared by every icon assignment in BuildRibbon; a name that matches no item is ignored
        /// rather than raising an error.
        /// </summary>
        private void SetIcon(string name, RibbonIconDraw draw)
        {
            var item = _ribbon.FindItem(name);
            if (item != null)
                item.Icon = draw;
        }

        /// <summary>'사용자 지정' 탭 — QAT 사용자 지정 버튼 하나.</summary>
        private RibbonTab BuildCustomRibbonTab()
        {
            // This tab has no source ToolStrip: its tab, group and button names are fixed here,
            // and the button is created directly instead of through MakeItem.
            var tab = new RibbonTab("custom", LanguageManager.GetString("T01512", "사용자 정의"));
            var group = new RibbonGroup("custom.qat", LanguageManager.GetString("T01513", "도구 모음"));
            var btn = new RibbonButton
            {
                Name = "custom.customizeqat",
                Text = LanguageManager.GetString("T01514", "빠른 실행 사용자 지정"),
                ToolTipText = LanguageManager.GetString("T01502", "빠른 실행 도구 모음 사용자 지정"),
                Icon = new RibbonIconDraw(VectorIcons.Settings),
                Size = RibbonItemSize.Large
            };
            // The button's only action is to open the quick access customisation dialog.
            btn.Click += (s, e) => ShowRibbonQuickAccessDialog();
            group.Items.Add(btn);
            tab.Groups.Add(group);
            return tab;
        }

        // --- 그룹 명세 헬퍼 ---------------------------------------------------
        private static RibbonItemSpec It(string sourceName) => new RibbonItemSpec { SourceName = sourceName };
        /// <summary>
        /// Overloads that leave Name or Size out keep them null. BuildTabFromSpec then derives the
        /// name from the tab and the source, and uses Small. A null Size also lets a lone item in a
        /// group be promoted to Large.
        /// </summary>
        private static RibbonItemSpec It(string sourceName, RibbonItemSize size) => new RibbonItemSpec { SourceName = sourceName, Size = size };
        private static RibbonItemSpec It(string sourceName, string name) => new RibbonItemSpec { SourceName = sourceName, Name = name };
        private static RibbonItemSpec It(string sourceName, string name, RibbonItemSize size)
            => new RibbonItemSpec { SourceName = sourceName, Name = name, Size = size };
        /// <summary>
        /// Items are given in display order; BuildTabFromSpec keeps that order within the group.
        /// </summary>
        private static RibbonGroupSpec Grp(string name, string key, string text, params RibbonItemSpec[] items)
            => new RibbonGroupSpec { Name = name, LanguageKey = key, DefaultText = text, Items = items };
        private static RibbonTabSpec Tab(string name, string key, string text, ToolStrip source)
            => new RibbonTabSpec { Name = name, LanguageKey = key, DefaultText = text, Source = source };

        // ======================================================================
        //  리본 탭 명세
        // ======================================================================

        /// <summary>기본 탭 명세 (이 순서대로 리본 탭이 추가된다).</summary>
        private RibbonTabSpec[] GetRibbonTabSpecs() => new[]
        {
            Tab("home", "T01398", "홈", toolbarHome),
            Tab("snapshot", "T01399", "스냅샷", toolbarSnapshot),
            Tab("note", "T01400", "노트", toolbarNote),
            Tab("measure", "T01401", "측정", toolbarMeasure),
            Tab("section", "T01402", "단면", toolbarSection),
            Tab("decal", "T01403", "데칼", toolbarDecal),
            Tab("primitive", "T01404", "도형", toolbarPrimitive),
            Tab("selectionbox", "CON0076", "선택상자", toolbarSelectionBox),
            Tab("zone", "CON0453", "다면체 공간", toolbarZone),
            Tab("effect", "CON0474", "특수 효과", toolbarEffect),
            Tab("observer", "T02184", "옵저버", toolbarObserver),
        };

        /// <summary>
        /// A lazily built static cache shared by every control instance. It flattens all groups of
        /// all tabs into one lookup by group name. If two tabs declare the same group name, the
        /// later one overwrites the earlier one. The cache is built on first use and never rebuilt.
        /// </summary>
        private static Dictionary<string, RibbonGroupSpec> GroupSpecByName
        {
            get
            {
                if (_groupSpecByName == null)
                {
                    _groupSpecByName = new Dictionary<string, RibbonGroupSpec>();
                    foreach (var g in RibbonGroupSpecs.Values.SelectMany(x => x))
                        _groupSpecByName[g.Name] = g;
                }
                return _groupSpecByName;
            }
        }

        /// <summary>명세에 정의된 탭: 명세대로 그룹을 구성하고, 명세에 없는 나머지 항목은 '기타' 그룹으로.</summary>
        private RibbonTab BuildTabFromSpec(string name, string text, ToolStrip source, RibbonGroupSpec[] specs)
        {
            // A null source gives an empty tab, so the tab order stays fixed.
            var tab = new RibbonTab(name, text);
            if (source == null)
                return tab;

            // Indexes the eligible source items by name. Unnamed items cannot be referenced by a
            // spec and are dropped. For duplicate names only the first item is kept. orderedSource
            // preserves ToolStrip order for the "others" group.
            var itemByName = new Dictionary<string, ToolStripItem>();
            var orderedSource = new List<ToolStripItem>();
            foreach (ToolStripItem item in source.Items)
            {
                if (!IsRibbonSourceItem(item) || string.IsNullOrEmpty(item.Name) || itemByName.ContainsKey(item.Name))
                    continue;
                itemByName.Add(item.Name, item);
                orderedSource.Add(item);
            }

            // claimed records each source name placed by any group, so the leftover pass can skip
            // it. The lookup itself does not consult claimed, so a source listed in two groups
            // appears in both.
            var claimed = new HashSet<string>();
            foreach (var gs in specs)
            {
                var group = new RibbonGroup(gs.Name, LanguageManager.GetString(gs.LanguageKey, gs.DefaultText));
                RibbonItemSpec lastAdded = null;
                foreach (var si in gs.Items)
                {
                    ToolStripItem src;
                    // Spec entries naming a source that is missing or ineligible are skipped
                    // without error.
                    if (!itemByName.TryGetValue(si.SourceName, out src))
                        continue;
                    claimed.Add(si.SourceName);
                    lastAdded = si;
                    // The explicit spec name wins; otherwise the name is derived, e.g.
                    // "home.origin". Size defaults to Small.
                    group.Items.Add(MakeItem(si.Name ?? RibbonItemNameFrom(name, src.Name), src, si.Size ?? RibbonItemSize.Small));
                }
                // A group whose spec items all failed to match is not added to the tab at all.
                if (group.Items.Count == 0)
                    continue;
                // With exactly one item in the group, lastAdded is that item's spec. Promotion to
                // Large happens only when that spec left Size unset, so an explicit Small stays
                // small.
                if (group.Items.Count == 1 && lastAdded != null && !lastAdded.Size.HasValue)
                    group.Items[0].Size = RibbonItemSize.Large; // 단일 명령 그룹은 크게
                tab.Groups.Add(group);
            }

            // The "others" group is created on the first unclaimed item, so tabs fully covered by
            // their spec get none. Its name, the tab name plus OthersGroupSuffix, is how
            // ApplyRibbonGroupLabels recognises it.
            RibbonGroup others = null;
            foreach (var src in orderedSource)
            {
                if (claimed.Contains(src.Name))
                    continue;
                if (others == null)
                {
                    others = new RibbonGroup(name + OthersGroupSuffix, LanguageManager.GetString("T01879", "기타"));
                    tab.Groups.Add(others);
                }
                others.Items.Add(MakeItem(RibbonItemNameFrom(name, src.Name), src, RibbonItemSize.Small));
            }
            return tab;
        }

        /// <summary>
        /// Only buttons, dropdown buttons and labels become ribbon items; separators and all other
        /// ToolStrip item types are left out.
        /// </summary>
        private static bool IsRibbonSourceItem(ToolStripItem item)
            => item is ToolStripButton || item is ToolStripDropDownButton || item is ToolStripLabel;

        /// <summary>`toolbarHomeOrigin` → `home.origin` (탭 이름 접두사 중복 방지).</summary>
        private static string RibbonItemNameFrom(string tabName, string sourceName)
        {
            // Example: tab "home" with source "toolbarHomeOrigin" drops "toolbar" to give
            // "HomeOrigin", drops "home" case-insensitively to give "Origin", and returns
            // "home.origin". A source without these prefixes, such as "btnSave", yields
            // "home.btnsave".
            var s = sourceName;
            if (s.StartsWith("toolbar", StringComparison.OrdinalIgnoreCase))
                s = s.Substring("toolbar".Length);
            if (s.StartsWith(tabName, StringComparison.OrdinalIgnoreCase))
                s = s.Substring(tabName.Length);
            return tabName + "." + s.ToLowerInvariant();
        }

        /// <summary>명세가 없는 탭: ToolStripSeparator로 그룹을 나눈다.</summary>
        private RibbonTab BuildTabFromToolbar(string name, string text, ToolStrip source)
        {
            // As in the spec builder, a null source yields an empty tab.
            var tab = new RibbonTab(name, text);
            if (source == null)
                return tab;

            RibbonGroup current = null;
            // idx counts the items added across the whole tab and names unnamed items
            // ("observer.3"). gi numbers the groups "observer.g0", "observer.g1", and so on.
            int idx = 0, gi = 0;
            foreach (ToolStripItem item in source.Items)
            {
                // A separator only closes the current group. Because groups are created lazily,
                // leading or repeated separators never produce empty groups.
                if (item is ToolStripSeparator)
                {
                    current = null;
                    continue;
                }
                if (!IsRibbonSourceItem(item))
                    continue;
                if (current == null)
                {
                    // These groups get an empty caption, and ApplyRibbonGroupLabels changes it
                    // only if the name happens to match a spec group.
                    current = new RibbonGroup(name + ".g" + gi++, string.Empty);
                    tab.Groups.Add(current);
                }
                // idx goes up for every added item, named or not, so fallback names reflect the
                // item's position among eligible items, not among all ToolStrip items.
                current.Items.Add(MakeItem(string.IsNullOrEmpty(item.Name) ? name + "." + idx : RibbonItemNameFrom(name, item.Name), item, RibbonItemSize.Small));
                idx++;
            }
            // Every single-item group here becomes Large, since this path has no per-item size to
            // respect.
            foreach (var group in tab.Groups)
            {
                if (group.Items.Count == 1)
                    group.Items[0].Size = RibbonItemSize.Large;
            }
            return tab;
        }

        /// <summary>현재 언어에 맞춰 그룹 캡션을 다시 적용한다.</summary>
        private void ApplyRibbonGroupLabels()
        {
            // Relabels spec groups from their language keys and "others" groups with the shared
            // key. Separator-built groups and groups without a spec keep their current text.
            foreach (var tab in _ribbon.Tabs)
            {
                foreach (var group in tab.Groups)
                {
                    RibbonGroupSpec spec;
                    if (GroupSpecByName.TryGetValue(group.Name, out spec))
                        group.Text = LanguageManager.GetString(spec.LanguageKey, spec.DefaultText);
                    else if (group.Name == tab.Name + OthersGroupSuffix)
                        group.Text = LanguageManager.GetString("T01879", "기타");
                }
            }
        }

        /// <summary>
        /// Dropdown buttons become RibbonDropDownButton; plain buttons and labels both become
        /// RibbonButton. The tooltip falls back to the label. SourceItem keeps the link back to the
        /// ToolStrip item. An IconMap entry for the source name sets the vector icon, which SetIcon
        /// in BuildRibbon may later replace.
        /// </summary>
        private RibbonItem MakeItem(string name, ToolStripItem source, RibbonItemSize size)
        {
            RibbonItem item = source is ToolStripDropDownButton
                ? (RibbonItem)new RibbonDropDownButton()
                : new RibbonButton();
            string label = ResolveLabel(source);
            item.Name = name;
            item.Text = label;
            item.Image = source.Image;
            item.ImageTransparentColor = source.ImageTransparentColor;
            item.ToolTipText = string.IsNullOrEmpty(source.ToolTipText) ? label : source.ToolTipText;
            item.Size = size;
            item.SourceItem = source;
            RibbonIconDraw draw;
            if (source.Name != null && IconMap.TryGetValue(source.Name, out draw))
                item.Icon = draw;
            return item;
        }
    }
}
