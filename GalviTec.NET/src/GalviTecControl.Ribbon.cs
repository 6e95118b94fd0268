/*
 * Lets the control show a ribbon in place of its toolbar panels, building the ribbon from those
 * toolbars the first time ribbon mode is turned on. Theme and minimized state are held in fields
 * while no ribbon exists and copied onto it when it is created, so settings read or written
 * earlier still apply. Quick-access items, per-toolbar tab visibility and language labels are
 * pushed into the ribbon only once it exists; their methods return without effect before then.
 * Most changes end with a layout refresh so the ribbon redraws its new content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Controls.Ribbon;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        // Separator of the quick-access item names stored in UserSetting.ini.
        private const char QuickAccessSeparator = ',';

        // Minimized state asked for before the ribbon exists.
        private bool _ribbonInitMinimized;

        /// <summary>
        /// Created on first read of Ribbon, not with the ribbon control, so the host can use it
        /// before ribbon mode is ever enabled.
        /// </summary>
        private RibbonManager _ribbonManager;

        /// <summary>The ribbon's tabs, groups and quick-access list, for the host (myControl.Ribbon.SetTabVisible …).</summary>
        [Browsable(false)]
        public RibbonManager Ribbon
        {
            // The first read builds a manager bound to this control and caches it; every later
            // read returns that same instance.
            get { return _ribbonManager ?? (_ribbonManager = new RibbonManager(this)); }
        }

        /// <summary>Whether the ribbon is shown in place of the toolbars.</summary>
        [Browsable(false)]
        public bool RibbonMode
        {
            // False both before the ribbon has been created and while it is hidden, so this
            // reports whether the ribbon is on screen now.
            get { return _ribbon != null && _ribbon.Visible; }
        }

        /// <summary>
        /// Switches between the ribbon and the toolbar panels. The ribbon is built from the
        /// toolbars the first time it is shown.
        /// </summary>
        internal void SetRibbonMode(bool enabled)
        {
            // Creation happens only on the first enable; disabling before that creates nothing and
            // just keeps the toolbar panels shown.
            if (enabled && _ribbon == null)
            {
                _ribbon = new RibbonControl();
                _ribbon.Name = "ribbon";
                _ribbon.Dock = DockStyle.Top;
                // Theme and minimized state come from values stored while no ribbon existed, such
                // as those loaded from settings.
                _ribbon.Theme = _ribbonInitTheme;
                _ribbon.Minimized = _ribbonInitMinimized;
                Controls.Add(_ribbon);
                BuildRibbon();
                // The build makes a tab per toolbar, so tab visibility is matched to the toolbar
                // settings straight away.
                ApplyRibbonToolbarSettings(GetSetting());
            }

            if (_ribbon != null)
                _ribbon.Visible = enabled;

            // Only the top, left and right panels are switched; the bottom panel keeps its state.
            toolStripContainer1.TopToolStripPanelVisible = !enabled;
            toolStripContainer1.LeftToolStripPanelVisible = !enabled;
            toolStripContainer1.RightToolStripPanelVisible = !enabled;

            ApplyRibbonLayout();
        }

        /// <summary>Ribbon theme as stored in the settings ("Light", "Gray" or "Dark").</summary>
        private string GetRibbonThemeSetting()
        {
            // The enum name, e.g. "Dark", is what SetRibbonThemeSetting parses back.
            return (_ribbon != null ? _ribbon.Theme : _ribbonInitTheme).ToString();
        }

        private void SetRibbonThemeSetting(string theme)
        {
            RibbonTheme value;
            // Parsing ignores case, so "dark" gives Dark; null or unknown text falls back to
            // Light.
            if (!Enum.TryParse(theme, true, out value))
                value = RibbonTheme.Light;

            // Kept even when a ribbon exists, so the value survives in the field the getter falls
            // back to.
            _ribbonInitTheme = value;
            if (_ribbon != null)
                _ribbon.Theme = value;
        }

        private bool GetRibbonMinimizedSetting()
        {
            return _ribbon != null ? _ribbon.Minimized : _ribbonInitMinimized;
        }

        private void SetRibbonMinimizedSetting(bool minimized)
        {
            _ribbonInitMinimized = minimized;
            if (_ribbon != null)
            {
                _ribbon.Minimized = minimized;
                // Minimizing changes the ribbon's height, so the surrounding layout is recomputed.
                ApplyRibbonLayout();
            }
        }

        /// <summary>
        /// Null while the quick-access list is the default one; otherwise the item names joined
        /// with commas.
        /// </summary>
        private string GetRibbonQuickAccessSetting()
        {
            if (_ribbon == null)
                return null;

            // The comparison is order-sensitive: the default items in a different order count as
            // custom and are saved.
            if (_ribbon.QuickAccessItems.SequenceEqual(DefaultQuickAccessItems))
                return null;

            // Items "Open" and "Save" are stored as "Open,Save".
            return string.Join(QuickAccessSeparator.ToString(), _ribbon.QuickAccessItems);
        }

        private void SetRibbonQuickAccessSetting(string items)
        {
            if (_ribbon == null)
                return;

            _ribbon.QuickAccessItems.Clear();
            // Null restores the defaults, while an empty string yields an empty list; empty
            // segments are dropped, so "Open,,Save" gives two items.
            if (items == null)
                _ribbon.QuickAccessItems.AddRange(DefaultQuickAccessItems);
            else
                _ribbon.QuickAccessItems.AddRange(items.Split(new[] { QuickAccessSeparator }, StringSplitOptions.RemoveEmptyEntries));
            _ribbon.RefreshLayout();
        }

        /// <summary>Shows the ribbon tab of each toolbar exactly when the setting shows the toolbar.</summary>
        private void ApplyRibbonToolbarSettings(SettingItems setting)
        {
            if (_ribbon == null || setting == null)
                return;

            // Each toolbar maps to the setting flag that shows or hides it.
            var visibleBySource = new Dictionary<ToolStrip, bool>
            {
                { toolbarHome, setting.ToolbarHome },
                { toolbarSnapshot, setting.ToolbarSnapShot },
                { toolbarNote, setting.ToolbarNote },
                { toolbarMeasure, setting.ToolbarMeasure },
                { toolbarSection, setting.ToolbarSection },
                { toolbarDecal, setting.ToolbarDecal },
                { toolbarPrimitive, setting.ToolbarPrimitive },
                { toolbarSelectionBox, setting.ToolbarSelectionBox },
                { toolbarZone, setting.ToolbarZone },
                { toolbarEffect, setting.ToolbarEffect },
                { toolbarObserver, setting.ToolbarObserver },
            };

            foreach (RibbonTabSpec spec in GetRibbonTabSpecs())
            {
                bool visible;
                // Tabs with no source toolbar, or one missing from this map, keep their current
                // visibility.
                if (spec.Source == null || !visibleBySource.TryGetValue(spec.Source, out visible))
                    continue;

                RibbonTab tab = _ribbon.FindTab(spec.Name);
                if (tab != null)
                    tab.Visible = visible;
            }

            // Hiding tabs may hide the selected one, so selection is corrected before the redraw.
            EnsureRibbonSelectedTabVisible();
            _ribbon.RefreshLayout();
        }

        /// <summary>Relabels tabs, groups and items in the current language.</summary>
        private void SetRibbonLanguageText()
        {
            if (_ribbon == null)
                return;

            foreach (RibbonTabSpec spec in GetRibbonTabSpecs())
            {
                RibbonTab tab = _ribbon.FindTab(spec.Name);
                if (tab != null)
                    tab.Text = LanguageManager.GetString(spec.LanguageKey, spec.DefaultText);
            }

            RibbonTab custom = _ribbon.FindTab("custom");
            if (custom != null)
                custom.Text = LanguageManager.GetString("T01512", "사용자 정의");
            RibbonGroup qat = _ribbon.FindGroup("custom.qat");
            if (qat != null)
                qat.Text = LanguageManager.GetString("T01513", "도구 모음");
            RibbonItem customize = _ribbon.FindItem("custom.customizeqat");
            if (customize != null)
            {
                customize.Text = LanguageManager.GetString("T01514", "빠른 실행 사용자 지정");
                customize.ToolTipText = LanguageManager.GetString("T01502", "빠른 실행 도구 모음 사용자 지정");
            }

            foreach (RibbonTab tab in _ribbon.Tabs)
            {
                foreach (RibbonGroup group in tab.Groups)
                {
                    foreach (RibbonItem item in group.Items)
                    {
                        // Items with no source toolbar item, such as the customize button, keep
                        // the text set above.
                        if (item.SourceItem == null)
                            continue;

                        string label = ResolveLabel(item.SourceItem);
                        item.Text = label;
                        // The tooltip falls back to the label when the source item has none.
                        item.ToolTipText = string.IsNullOrEmpty(item.SourceItem.ToolTipText) ? label : item.SourceItem.ToolTipText;
                    }
                }
            }

            // Group labels are applied after the item loop.
            ApplyRibbonGroupLabels();
            _ribbon.RefreshLayout();
        }

        internal bool SetRibbonGroupTextByName(string name, string text)
        {
            // Returns false when no ribbon exists or no group has that name, so callers can tell
            // the text was not applied.
            RibbonGroup group = _ribbon != null ? _ribbon.FindGroup(name) : null;
            if (group == null)
                return false;

            group.Text = text;
            _ribbon.RefreshLayout();
            return true;
        }

        internal bool SetRibbonItemTextByName(string name, string text)
        {
            // Same rule as for groups: false when there is no ribbon or no item of that name.
            RibbonItem item = _ribbon != null ? _ribbon.FindItem(name) : null;
            if (item == null)
                return false;

            item.Text = text;
            _ribbon.RefreshLayout();
            return true;
        }

        internal void ShowRibbonQuickAccessDialog()
        {
            if (_ribbon == null)
                return;

            using (var dlg = new RibbonQuickAccessDialog(this))
            {
                // OK hands back the edited list; it replaces the ribbon's quick-access items.
                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.SelectedItems != null)
                {
                    _ribbon.QuickAccessItems.Clear();
                    _ribbon.QuickAccessItems.AddRange(dlg.SelectedItems);
                }
            }
            // The refresh runs whether the dialog was accepted or cancelled.
            _ribbon.RefreshLayout();
        }
    }
}
