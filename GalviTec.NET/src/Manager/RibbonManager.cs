/*
 * Exposes the ribbon held by the owning GalviTecControl as a name-based API over its tab → group →
 * item hierarchy. It lists names, reads and sets visibility, text and size, moves and adds tabs,
 * groups and buttons, and keeps the quick access list, which stores item names. Lookups go through
 * RibbonCtrl's FindTab, FindGroup and FindItem. Parents are found by scanning Tabs and testing
 * membership with Contains. Changes made directly on RibbonCtrl call RefreshLayout afterwards,
 * while tab visibility and group and item text are forwarded to the owner's ...ByName methods.
 * With no owner attached, every method returns an empty list, empty string, false or null, or does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GalviTec.NET.Controls.Ribbon;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Ribbon 관리자 클래스
    /// </summary>
    public class RibbonManager
    {
        /// <summary>
        /// The owning control whose RibbonCtrl every method reads or changes; each method checks it
        /// for null before touching RibbonCtrl.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Internal, so instances come only from inside this assembly and are bound to one owning
        /// control.
        /// </summary>
        internal RibbonManager(GalviTecControl ctrl)
        {
            VIZCtrl = ctrl;
        }

        /// <summary>
        /// Get all tab names.
        /// </summary>
        public List<string> GetTabNames()
        {
            var names = new List<string>();
            // A missing owner gives an empty list rather than null, so callers can enumerate the
            // result without a check.
            if (VIZCtrl == null)
            {
                return names;
            }

            foreach (RibbonTab tab in VIZCtrl.RibbonCtrl.Tabs)
            {
                names.Add(tab.Name);
            }

            return names;
        }

        /// <summary>
        /// Get group names. If tabName is empty, returns all groups across tabs.
        /// </summary>
        public List<string> GetGroupNames(string tabName)
        {
            var names = new List<string>();
            if (VIZCtrl == null)
            {
                return names;
            }

            foreach (RibbonTab tab in VIZCtrl.RibbonCtrl.Tabs)
            {
                // A null or empty tabName matches every tab, so all groups are returned in tab
                // order; a name that matches no tab yields an empty list, and if several tabs
                // share the name, the groups of each are included.
                if (!string.IsNullOrEmpty(tabName) && tab.Name != tabName)
                {
                    continue;
                }

                foreach (RibbonGroup group in tab.Groups)
                {
                    names.Add(group.Name);
                }
            }

            return names;
        }

        /// <summary>
        /// Get item names. If tabName is empty, returns all items across tabs/groups.
        /// </summary>
        public List<string> GetItemNames(string tabName)
        {
            // Same tab filter as GetGroupNames, flattened one level further: with tabName "Home",
            // the result is every item name of every group in "Home", in group order.
            var names = new List<string>();
            if (VIZCtrl == null)
            {
                return names;
            }

            foreach (RibbonTab tab in VIZCtrl.RibbonCtrl.Tabs)
            {
                if (!string.IsNullOrEmpty(tabName) && tab.Name != tabName)
                {
                    continue;
                }

                foreach (RibbonGroup group in tab.Groups)
                {
                    foreach (var item in group.Items)
                    {
                        names.Add(item.Name);
                    }
                }
            }

            return names;
        }

        /// <summary>
        /// Get item names in a group.
        /// </summary>
        public List<string> GetGroupItemNames(string groupName)
        {
            var names = new List<string>();
            // Unlike the tab filters above, an empty groupName means no match here, not all
            // groups.
            if (VIZCtrl == null || string.IsNullOrEmpty(groupName))
            {
                return names;
            }

            // Only the group FindGroup returns is read; if several groups share the name, only
            // that one is listed.
            var group = VIZCtrl.RibbonCtrl.FindGroup(groupName);
            if (group == null)
            {
                return names;
            }

            foreach (var item in group.Items)
            {
                names.Add(item.Name);
            }

            return names;
        }

        /// <summary>
        /// Get parent group name for item.
        /// </summary>
        public string GetParentGroupName(string itemName)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(itemName))
            {
                return string.Empty;
            }

            // The item is resolved to an object first so the scan below can match by membership,
            // not by comparing names again.
            var item = VIZCtrl.RibbonCtrl.FindItem(itemName);
            if (item == null)
            {
                return string.Empty;
            }

            // Returns the first group, in tab then group order, whose Items contains the item; an
            // item that FindItem returns but that sits in no group gives an empty string.
            foreach (RibbonTab tab in VIZCtrl.RibbonCtrl.Tabs)
            {
                foreach (RibbonGroup group in tab.Groups)
                {
                    if (group.Items.Contains(item))
                    {
                        return group.Name;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Get parent tab name for group.
        /// </summary>
        public string GetParentTabName(string groupName)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(groupName))
            {
                return string.Empty;
            }

            // As with items, the group is resolved first and then matched by membership; the first
            // tab whose Groups contains it wins.
            var group = VIZCtrl.RibbonCtrl.FindGroup(groupName);
            if (group == null)
            {
                return string.Empty;
            }

            foreach (RibbonTab tab in VIZCtrl.RibbonCtrl.Tabs)
            {
                if (tab.Groups.Contains(group))
                {
                    return tab.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the visibility of a ribbon tab.
        /// Finds the tab by name and updates its visibility.
        /// </summary>
        /// <param name="name">Tab name to find.</param>
        /// <param name="visible">Visibility state.</param>
        /// <returns>True if found and updated, false otherwise.</returns>
        /// <example>
        /// <code>
        /// // Hide a specific tab
        /// myControl.Ribbon.SetTabVisible("ExportTab", false);
        /// 
        /// // Show a tab
        /// myControl.Ribbon.SetTabVisible("ViewTab", true);
        /// </code>
        /// </example>
        public bool SetTabVisible(string name, bool visible)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // The result comes straight from the owner's SetRibbonTabVisibleByName, so "found and
            // updated" is decided there, not here.
            return VIZCtrl.SetRibbonTabVisibleByName(name, visible);
        }

        /// <summary>
        /// Gets the visibility of a ribbon tab.
        /// </summary>
        /// <param name="name">Tab name to find.</param>
        /// <returns>True if visible, false if not found or hidden.</returns>
        /// <example>
        /// <code>
        /// // Check if export tab is visible
        /// if (myControl.Ribbon.GetTabVisible("ExportTab"))
        /// {
        ///     // Tab is visible, proceed
        /// }
        /// </code>
        /// </example>
        public bool GetTabVisible(string name)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Not found and hidden both give false, so a false result alone cannot tell the two
            // cases apart.
            var tab = VIZCtrl.RibbonCtrl.FindTab(name);
            return tab != null && tab.Visible;
        }

        /// <summary>
        /// Suspend ribbon layout updates.
        /// </summary>
        public void BeginUpdate()
        {
            // Call in pairs with EndUpdate; both only forward to RibbonCtrl and do nothing when no
            // owner is attached.
            if (VIZCtrl == null)
            {
                return;
            }

            VIZCtrl.RibbonCtrl.BeginUpdate();
        }

        /// <summary>
        /// Resume ribbon layout updates and refresh layout.
        /// </summary>
        public void EndUpdate()
        {
            // Counterpart of BeginUpdate; the refresh mentioned in the summary is left to
            // RibbonCtrl.EndUpdate.
            if (VIZCtrl == null)
            {
                return;
            }

            VIZCtrl.RibbonCtrl.EndUpdate();
        }

        /// <summary>
        /// Move a tab to the specified index.
        /// </summary>
        public bool MoveTab(string name, int index)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            var tab = VIZCtrl.RibbonCtrl.FindTab(name);
            if (tab == null)
            {
                return false;
            }

            // The Tabs collection is changed in place, so the move is visible immediately to
            // anything else holding it.
            var tabs = VIZCtrl.RibbonCtrl.Tabs;
            // Removing before clamping makes index a position in the list without this tab: with
            // four tabs, moving one to 10 clamps to 3 (the end) and to -2 clamps to 0.
            tabs.Remove(tab);
            if (index < 0)
            {
                index = 0;
            }
            // Count here is already one less than before the removal, so index equal to Count
            // appends.
            if (index > tabs.Count)
            {
                index = tabs.Count;
            }
            tabs.Insert(index, tab);
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return true;
        }

        /// <summary>
        /// Move a group into another tab.
        /// </summary>
        public bool MoveGroup(string groupName, string targetTabName)
        {
            // Passing -1 appends the group at the end of the target tab, per the index rule in the
            // overload below.
            return MoveGroup(groupName, targetTabName, -1);
        }

        /// <summary>
        /// Move a group into another tab at index.
        /// </summary>
        public bool MoveGroup(string groupName, string targetTabName, int index)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(groupName) || string.IsNullOrEmpty(targetTabName))
            {
                return false;
            }

            var group = VIZCtrl.RibbonCtrl.FindGroup(groupName);
            var targetTab = VIZCtrl.RibbonCtrl.FindTab(targetTabName);
            if (group == null || targetTab == null)
            {
                return false;
            }

            // The source tab is found before anything is removed; a group that FindGroup returns
            // but that no tab holds makes the call fail with nothing changed.
            RibbonTab sourceTab = null;
            foreach (RibbonTab tab in VIZCtrl.RibbonCtrl.Tabs)
            {
                if (tab.Groups.Contains(group))
                {
                    sourceTab = tab;
                    break;
                }
            }

            if (sourceTab == null)
            {
                return false;
            }

            // Removing first means that when source and target are the same tab, index counts
            // positions in the list without the group.
            sourceTab.Groups.Remove(group);
            // Unlike MoveTab, which clamps negatives to 0, any negative or too-large index here
            // appends: with three groups left, -1 or 7 becomes 3.
            if (index < 0 || index > targetTab.Groups.Count)
            {
                index = targetTab.Groups.Count;
            }
            targetTab.Groups.Insert(index, group);
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return true;
        }

        /// <summary>
        /// Move an item into another group.
        /// </summary>
        public bool MoveItem(string itemName, string targetGroupName)
        {
            // Passing -1 appends the item at the end of the target group.
            return MoveItem(itemName, targetGroupName, -1);
        }

        /// <summary>
        /// Move an item into another group at index.
        /// </summary>
        public bool MoveItem(string itemName, string targetGroupName, int index)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(itemName) || string.IsNullOrEmpty(targetGroupName))
            {
                return false;
            }

            var item = VIZCtrl.RibbonCtrl.FindItem(itemName);
            var targetGroup = VIZCtrl.RibbonCtrl.FindGroup(targetGroupName);
            if (item == null || targetGroup == null)
            {
                return false;
            }

            // Finds the group that currently holds the item by reference; the inner break leaves
            // only the group loop.
            RibbonGroup sourceGroup = null;
            foreach (RibbonTab tab in VIZCtrl.RibbonCtrl.Tabs)
            {
                foreach (RibbonGroup group in tab.Groups)
                {
                    if (group.Items.Contains(item))
                    {
                        sourceGroup = group;
                        break;
                    }
                }

                // This second break is what stops the tab loop once the inner loop has found the
                // source.
                if (sourceGroup != null)
                {
                    break;
                }
            }

            // An item found by name but held by no group is rejected before any collection is
            // changed.
            if (sourceGroup == null)
            {
                return false;
            }

            // As in MoveGroup, removal comes first, so a move within one group uses an index in
            // the shortened list, and out-of-range or negative indexes append.
            sourceGroup.Items.Remove(item);
            if (index < 0 || index > targetGroup.Items.Count)
            {
                index = targetGroup.Items.Count;
            }
            targetGroup.Items.Insert(index, item);
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return true;
        }

        /// <summary>
        /// Selects the active ribbon tab.
        /// Only works if the tab is visible.
        /// </summary>
        /// <param name="name">Tab name to select.</param>
        /// <returns>True if selected, false if not found or not visible.</returns>
        /// <example>
        /// <code>
        /// // Switch to view tab
        /// myControl.Ribbon.SelectTab("ViewTab");
        /// 
        /// // Check if selection succeeded
        /// if (myControl.Ribbon.SelectTab("EditTab"))
        /// {
        ///     // Tab is now selected
        /// }
        /// </code>
        /// </example>
        public bool SelectTab(string name)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // A hidden tab is refused even though it exists, so SelectedTab never becomes a tab
            // whose Visible is false through this method.
            var tab = VIZCtrl.RibbonCtrl.FindTab(name);
            if (tab == null || !tab.Visible)
            {
                return false;
            }

            // Only SelectedTab is assigned; there is no explicit RefreshLayout here.
            VIZCtrl.RibbonCtrl.SelectedTab = tab;
            return true;
        }

        /// <summary>
        /// Sets group visibility.
        /// </summary>
        public bool SetGroupVisible(string name, bool visible)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Groups are changed directly on RibbonCtrl, whereas SetTabVisible delegates to the
            // owner.
            var group = VIZCtrl.RibbonCtrl.FindGroup(name);
            if (group == null)
            {
                return false;
            }

            group.Visible = visible;
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return true;
        }

        /// <summary>
        /// Gets group visibility.
        /// </summary>
        public bool GetGroupVisible(string name)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Not found and hidden both give false.
            var group = VIZCtrl.RibbonCtrl.FindGroup(name);
            return group != null && group.Visible;
        }

        /// <summary>
        /// Sets ribbon item visibility.
        /// </summary>
        public bool SetItemVisible(string name, bool visible)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Setting Visible here does not check whether the item's group or tab is visible.
            var item = VIZCtrl.RibbonCtrl.FindItem(name);
            if (item == null)
            {
                return false;
            }

            item.Visible = visible;
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return true;
        }

        /// <summary>
        /// Gets ribbon item visibility.
        /// </summary>
        public bool GetItemVisible(string name)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            var item = VIZCtrl.RibbonCtrl.FindItem(name);
            return item != null && item.Visible;
        }

        /// <summary>
        /// Gets group text.
        /// </summary>
        public string GetGroupText(string name)
        {
            // Missing owner, empty name and unknown group all return an empty string, which cannot
            // be told apart from a group whose Text is empty.
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            var group = VIZCtrl.RibbonCtrl.FindGroup(name);
            if (group == null)
            {
                return string.Empty;
            }

            return group.Text;
        }

        /// <summary>
        /// Sets group text.
        /// </summary>
        public bool SetGroupText(string name, string text)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Group text is set through the owner, while GetGroupText reads RibbonCtrl directly.
            return VIZCtrl.SetRibbonGroupTextByName(name, text);
        }

        /// <summary>
        /// Gets ribbon item text.
        /// </summary>
        public string GetItemText(string name)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            var item = VIZCtrl.RibbonCtrl.FindItem(name);
            if (item == null)
            {
                return string.Empty;
            }

            return item.Text;
        }

        /// <summary>
        /// Sets ribbon item text.
        /// </summary>
        public bool SetItemText(string name, string text)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // As with group text, setting goes through the owner and reading goes through
            // RibbonCtrl.
            return VIZCtrl.SetRibbonItemTextByName(name, text);
        }

        /// <summary>
        /// Gets ribbon item size.
        /// </summary>
        public bool GetItemSize(string name, out RibbonItemSize size)
        {
            // The out value is Small whenever the method returns false, so check the return value
            // before trusting size.
            size = RibbonItemSize.Small;
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            var item = VIZCtrl.RibbonCtrl.FindItem(name);
            if (item == null)
            {
                return false;
            }

            // Read-only, so no layout refresh is needed.
            size = item.Size;
            return true;
        }

        /// <summary>
        /// Sets ribbon item size.
        /// </summary>
        public bool SetItemSize(string name, RibbonItemSize size)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            var item = VIZCtrl.RibbonCtrl.FindItem(name);
            if (item == null)
            {
                return false;
            }

            item.Size = size;
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return true;
        }

        /// <summary>
        /// Adds a new ribbon tab.
        /// </summary>
        public RibbonTab AddTab(string name, string text)
        {
            // Empty name gives null, while an existing name gives the existing tab unchanged; text
            // is not applied to it.
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return null;
            }

            // Prevents a second tab with the same name, which the name-based lookups could not
            // tell apart.
            var existing = VIZCtrl.RibbonCtrl.FindTab(name);
            if (existing != null)
            {
                return existing;
            }

            var tab = new RibbonTab(name, text);
            VIZCtrl.RibbonCtrl.Tabs.Add(tab);
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return tab;
        }

        /// <summary>
        /// Adds a new ribbon group to a tab.
        /// </summary>
        public RibbonGroup AddGroup(string tabName, string name, string text)
        {
            // The target tab must exist even when a group named name already exists elsewhere.
            if (VIZCtrl == null || string.IsNullOrEmpty(tabName) || string.IsNullOrEmpty(name))
            {
                return null;
            }

            var tab = VIZCtrl.RibbonCtrl.FindTab(tabName);
            if (tab == null)
            {
                return null;
            }

            // The duplicate check covers the whole ribbon, so an existing group is returned where
            // it is, even if it sits in another tab; it is neither moved nor renamed.
            var existing = VIZCtrl.RibbonCtrl.FindGroup(name);
            if (existing != null)
            {
                return existing;
            }

            var group = new RibbonGroup(name, text);
            tab.Groups.Add(group);
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return group;
        }

        /// <summary>
        /// Adds a new ribbon button to a group.
        /// </summary>
        public RibbonButton AddButton(string groupName, string name, string text, Image image, RibbonItemSize size, System.EventHandler click)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(groupName) || string.IsNullOrEmpty(name))
            {
                return null;
            }

            var group = VIZCtrl.RibbonCtrl.FindGroup(groupName);
            if (group == null)
            {
                return null;
            }

            // Item names are checked across all groups; an existing item is returned without
            // applying text, image, size or click.
            var existing = VIZCtrl.RibbonCtrl.FindItem(name);
            if (existing != null)
            {
                // If the existing item is not a RibbonButton, the as-cast gives null, the same
                // result as a failed call, and no new button is added.
                return existing as RibbonButton;
            }

            var button = new RibbonButton
            {
                Name = name,
                Text = text,
                ToolTipText = text,
                Image = image,
                Size = size
            };
            // A null handler is allowed and simply leaves Click without subscribers.
            if (click != null)
            {
                button.Click += click;
            }

            group.Items.Add(button);
            VIZCtrl.RibbonCtrl.RefreshLayout();
            return button;
        }

        /// <summary>
        /// Adds a quick access item by name.
        /// </summary>
        public bool AddQuickAccessItem(string name)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Only names that resolve to an existing item are accepted; SetQuickAccessItems does
            // not enforce this.
            if (VIZCtrl.RibbonCtrl.FindItem(name) == null)
            {
                return false;
            }

            // The list holds names, not items, and duplicates are skipped; adding an already
            // present name still returns true, with no refresh.
            if (!VIZCtrl.RibbonCtrl.QuickAccessItems.Contains(name))
            {
                VIZCtrl.RibbonCtrl.QuickAccessItems.Add(name);
                VIZCtrl.RibbonCtrl.RefreshLayout();
            }

            return true;
        }

        /// <summary>
        /// Removes a quick access item by name.
        /// </summary>
        public bool RemoveQuickAccessItem(string name)
        {
            if (VIZCtrl == null || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // The return value reports whether the name was present, and the layout is refreshed
            // only when something changed.
            var removed = VIZCtrl.RibbonCtrl.QuickAccessItems.Remove(name);
            if (removed)
            {
                VIZCtrl.RibbonCtrl.RefreshLayout();
            }

            return removed;
        }

        /// <summary>
        /// Gets quick access item names.
        /// </summary>
        public List<string> GetQuickAccessItems()
        {
            var names = new List<string>();
            if (VIZCtrl == null)
            {
                return names;
            }

            // AddRange copies the names into a new list, so changes to the result do not alter the
            // ribbon's quick access list.
            names.AddRange(VIZCtrl.RibbonCtrl.QuickAccessItems);
            return names;
        }

        /// <summary>
        /// Sets quick access item names.
        /// </summary>
        public void SetQuickAccessItems(List<string> names)
        {
            if (VIZCtrl == null || names == null)
            {
                return;
            }

            // A null list leaves the current entries untouched, while an empty list clears them.
            VIZCtrl.RibbonCtrl.QuickAccessItems.Clear();
            foreach (var name in names)
            {
                // Null and empty names are dropped, but names are neither checked against existing
                // items nor de-duplicated, unlike AddQuickAccessItem.
                if (!string.IsNullOrEmpty(name))
                {
                    VIZCtrl.RibbonCtrl.QuickAccessItems.Add(name);
                }
            }
            // Refreshes even when the new list matches the old one.
            VIZCtrl.RibbonCtrl.RefreshLayout();
        }

        /// <summary>
        /// Shows the quick access customization dialog.
        /// </summary>
        public void ShowQuickAccessDialog()
        {
            if (VIZCtrl == null)
            {
                return;
            }

            // The dialog itself is handled by the owning control.
            VIZCtrl.ShowRibbonQuickAccessDialog();
        }

    }
}
