/*
 * Manages docking for the main and attribute panels: it moves them between a left and a right zone
 * of the control, lets them float in their own windows, and docks them back when a floating window
 * is dragged onto a zone. While a floating window moves, ComputeDrop works out the target side and
 * direction from the cursor, and ShowDropGuides shows five small guide forms that are created once
 * and shared by every drag. When the drag ends, or when code asks for a side, the target is stored
 * in PendingSide and PendingDir and the window is closed. Its FormClosing handler then reads those
 * values and calls DockPanelToZone, so every way back to a zone goes through closing the window.
 * The layout methods rebuild both zones from a saved position and split direction, and
 * SetToolbarLanguageText re-applies localized text to the toolbars.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        /// <summary>
        /// Creates the five guide forms once and makes them owned by the parent form, so they stay
        /// above it. If FindForm returns null, the forms are still created but never owned, and
        /// later calls do not retry because _gFill is then set.
        /// </summary>
        private void EnsureGuideForms()
        {
            // _gFill stands for all five forms, since they are always created together;
            // HideDropGuides uses the same test.
            if (_gFill != null) return;
            // The arrow bitmaps must exist before they are assigned as backgrounds here.
            EnsureArrowImages();
            // The fill guide gets its image later in ShowDropGuides, chosen by the side being
            // hovered.
            _gFill = new DockGuideForm();
            _gTop = new DockGuideForm { BackgroundImage = _arrUp };
            _gBottom = new DockGuideForm { BackgroundImage = _arrDown };
            _gLeft = new DockGuideForm { BackgroundImage = _arrLeft };
            _gRight = new DockGuideForm { BackgroundImage = _arrRight };
            Form form = this.FindForm();
            if (form != null)
            {
                form.AddOwnedForm(_gFill);
                form.AddOwnedForm(_gTop);
                form.AddOwnedForm(_gBottom);
                form.AddOwnedForm(_gLeft);
                form.AddOwnedForm(_gRight);
            }
        }

        /// <summary>
        /// Returns, in screen coordinates, a strip SnapWidth wide and as tall as the client area,
        /// at the left or right edge of the control. For example, with the control at screen
        /// (100,50), a client width of 800 and a SnapWidth of 40, the Right strip starts at X = 100
        /// + 800 - 40 = 860.
        /// </summary>
        private Rectangle GetSnapZone(DockLocation side)
        {
            Point p = this.PointToScreen(new Point(0, 0));
            return new Rectangle(
                side == DockLocation.Left ? p.X : p.X + this.ClientSize.Width - SnapWidth,
                p.Y, SnapWidth, this.ClientSize.Height);
        }

        /// <summary>
        /// Used when a zone already holds a panel: the whole host area then accepts a drop, not
        /// just the edge strip.
        /// </summary>
        private Rectangle ZoneRectScreen(DockLocation side)
        {
            SplitterPanel host = ZoneHost(side);
            return host.RectangleToScreen(host.ClientRectangle);
        }

        /// <summary>
        /// Left is tested before Right, so if the two areas overlap, Left wins. For an occupied
        /// zone, dir is picked by the larger offset of the cursor from the zone centre, and ties go
        /// to Top or Bottom. For example, with a zone at (0,0,200,400) the centre is (100,200);
        /// cursor (150,180) gives dx=50 and dy=-20, so the result is Right, while cursor (120,100)
        /// gives dy=-100 and the result is Top.
        /// </summary>
        private void ComputeDrop(DockPanelInfo p, Point cursor,
                                 out DockLocation? side, out DropDir dir)
        {
            side = null; dir = DropDir.None;
            foreach (DockLocation s in new DockLocation[] { DockLocation.Left, DockLocation.Right })
            {
                bool _isOccFd = ZoneOccupant(s, p) != null;
                Rectangle _zoneRect = (_isOccFd ? ZoneRectScreen(s) : GetSnapZone(s));
                if (_zoneRect.Contains(cursor))
                {
                    side = s;
                    break;
                }
            }
            if (!side.HasValue) return;
            // An empty zone only takes the whole zone, so there is no direction to choose.
            if (ZoneOccupant(side.Value, p) == null) { dir = DropDir.Fill; return; }
            Rectangle r = ZoneRectScreen(side.Value);
            int dx = cursor.X - (r.X + r.Width / 2), dy = cursor.Y - (r.Y + r.Height / 2);
            if (Math.Abs(dy) >= Math.Abs(dx)) dir = (dy < 0) ? DropDir.Top : DropDir.Bottom;
            else dir = (dx < 0) ? DropDir.Left : DropDir.Right;
        }

        /// <summary>
        /// Writes only the properties that differ, so the frequent calls made from every Move event
        /// leave unchanged guides alone.
        /// </summary>
        private void SetGuide(DockGuideForm g, bool visible, Point loc, bool highlight)
        {
            if (!visible) { if (g.Visible) g.Visible = false; return; }
            if (g.Location != loc) g.Location = loc;
            Color bg = highlight ? Color.LightSkyBlue : SystemColors.Control;
            if (g.BackColor != bg) g.BackColor = bg;
            if (!g.Visible) g.Visible = true;
        }

        /// <summary>
        /// For an empty zone, shows one highlighted guide at the zone centre. For an occupied zone,
        /// shows four guides in a cross 40 pixels from the centre and highlights the one that
        /// matches dir. For example, with a centre at (500,300), the top guide sits at (500-16,
        /// 300-40-16) = (484,244).
        /// </summary>
        private void ShowDropGuides(DockPanelInfo p, DockLocation? side, DropDir dir)
        {
            const int GuideSize = 32;
            // No side under the cursor means nothing to show, so any visible guides are hidden.
            if (!side.HasValue) { HideDropGuides(); return; }
            EnsureGuideForms();
            bool occupied = ZoneOccupant(side.Value, p) != null;
            Rectangle zone = occupied ? ZoneRectScreen(side.Value) : GetSnapZone(side.Value);
            int cx = zone.X + zone.Width / 2, cy = zone.Y + zone.Height / 2;
            if (!occupied)
            {
                // The single fill guide shows the arrow for the side being hovered, and the image
                // is only reassigned when that side changes.
                Bitmap arrows = (side.Value == DockLocation.Left) ? _arrLeft : _arrRight;
                if (_gFill.BackgroundImage != arrows)
                    _gFill.BackgroundImage = arrows;
                SetGuide(_gFill, true, new Point(cx - GuideSize / 2, cy - GuideSize / 2), true);
                SetGuide(_gTop, false, Point.Empty, false);
                SetGuide(_gBottom, false, Point.Empty, false);
                SetGuide(_gLeft, false, Point.Empty, false);
                SetGuide(_gRight, false, Point.Empty, false);
                return;
            }
            const int off = 40;
            SetGuide(_gFill, false, Point.Empty, false);
            SetGuide(_gTop, true, new Point(cx - GuideSize / 2, cy - off - GuideSize / 2), dir == DropDir.Top);
            SetGuide(_gBottom, true, new Point(cx - GuideSize / 2, cy + off - GuideSize / 2), dir == DropDir.Bottom);
            SetGuide(_gLeft, true, new Point(cx - off - GuideSize / 2, cy - GuideSize / 2), dir == DropDir.Left);
            SetGuide(_gRight, true, new Point(cx + off - GuideSize / 2, cy - GuideSize / 2), dir == DropDir.Right);
        }

        /// <summary>
        /// Before EnsureGuideForms has run there are no guide forms to hide.
        /// </summary>
        private void HideDropGuides()
        {
            if (_gFill == null) return;
            if (_gFill.Visible) _gFill.Visible = false;
            if (_gTop.Visible) _gTop.Visible = false;
            if (_gBottom.Visible) _gBottom.Visible = false;
            if (_gLeft.Visible) _gLeft.Visible = false;
            if (_gRight.Visible) _gRight.Visible = false;
        }

        /// <summary>
        /// Floating an already floating panel only brings its window to the front. Otherwise the
        /// tab moves into a new window, with a dock-back button on top; that button just closes the
        /// window, and FormClosing does the re-docking.
        /// </summary>
        private void UndockPanel(DockPanelInfo p)
        {
            if (p.IsFloating) { p.Float.Focus(); return; }
            RemovePanelFromZone(p);
            p.Location = DockLocation.Float;
            p.Float = new Form
            {
                Text = LanguageManager.GetString("CON0426", "탭 뷰어"),
                MinimumSize = new Size(DefaultPanelWidth - 100, 300),                   // 250
                ShowIcon = false,
                ShowInTaskbar = false,
                Size = new Size(DefaultPanelWidth, 600),
                StartPosition = FormStartPosition.CenterScreen,
            };
            // The Fill tab is added before the Top button, so the button claims its strip in the
            // docking layout first and the tab fills what is left.
            p.Float.Controls.Add(p.Tab);
            p.Tab.Dock = DockStyle.Fill;
            Button btnDock = new Button
            {
                Text = LanguageManager.GetString("CON0424", "원위치로"),
                Image = Resources.Left_16x16,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Top,
                Height = 28,
                FlatStyle = FlatStyle.Flat
            };
            btnDock.Click += (s, e) => { if (p.IsFloating) p.Float.Close(); };
            p.Float.Controls.Add(btnDock);
            p.Float.FormClosing += (s, e) => FloatPanel_FormClosing(p);
            p.Float.ResizeEnd += (s, e) => FloatPanel_ResizeEnd(p);
            p.Float.Move += (s, e) => FloatPanel_Move(p);
            // Move and ResizeEnd ignore the window until Shown sets Activated, so the positioning
            // done by Show is not taken for a drag onto a zone.
            p.Activated = false;
            p.Float.Shown += (s, e) => p.Activated = true;
            p.Float.Show(this);
            if (ReferenceEquals(p, _mainDock))
                toolbarHomeModelTree.Enabled = false;
        }

        /// <summary>
        /// A panel joining an occupied zone is stacked below its occupant; an empty zone is simply
        /// filled.
        /// </summary>
        private DropDir DefaultDirFor(DockPanelInfo p, DockLocation side)
        {
            if (ZoneOccupant(side, p) != null) return DropDir.Bottom;
            return DropDir.Fill;
        }

        /// <summary>
        /// Runs for every close of a floating window. It docks to the pending target when a drag or
        /// MovePanelToSide set one, and otherwise returns to LastDocked with the default direction.
        /// </summary>
        private void FloatPanel_FormClosing(DockPanelInfo p)
        {
            HideDropGuides();
            DockLocation side = p.PendingSide ?? p.LastDocked;
            DropDir dir = p.PendingSide.HasValue ? p.PendingDir : DefaultDirFor(p, side);
            // The pending target is cleared before docking, so a later close cannot reuse a stale
            // target.
            p.PendingSide = null; p.PendingDir = DropDir.None;
            DockPanelToZone(p, side, dir);
            p.Float = null;
        }

        /// <summary>
        /// ResizeEnd is raised when the user finishes moving the window as well as resizing it, so
        /// this is where a drag is dropped. The cursor position at release decides the target.
        /// </summary>
        private void FloatPanel_ResizeEnd(DockPanelInfo p)
        {
            HideDropGuides();
            if (!p.IsFloating || !p.Activated) return;
            Point cur = Cursor.Position;
            DockLocation? side; DropDir dir;
            ComputeDrop(p, cur, out side, out dir);
            if (side.HasValue)
            {
                p.PendingSide = side; p.PendingDir = dir;
                // Closing the window triggers FloatPanel_FormClosing, which consumes PendingSide
                // and PendingDir.
                p.Float.Close();                       // FormClosing -> DockPanelToZone
            }
            else
                p.Float.Opacity = 1;
        }

        /// <summary>
        /// Over a zone, the window is dimmed to 0.3 opacity so the guides and the zone stay visible
        /// behind it.
        /// </summary>
        private void FloatPanel_Move(DockPanelInfo p)
        {
            if (!p.IsFloating || !p.Activated) return;
            DockLocation? side; DropDir dir;
            ComputeDrop(p, Cursor.Position, out side, out dir);
            ShowDropGuides(p, side, dir);
            p.Float.Opacity = side.HasValue ? 0.3 : 1.0;
        }

        /// <summary>
        /// When the attribute panel is docked left, its width is splitMain's SplitterDistance.
        /// Otherwise it is the part of splitAttribute to the right of the splitter, floored at 0.
        /// For example, width 1000, distance 700 and splitter 4 give 296, and the setter turns 296
        /// back into 1000 - 296 - 4 = 700.
        /// </summary>
        private int AttrPanelWidth
        {
            get
            {
                if (_attrDock == null || _attrDock.Location != DockLocation.Left)
                    return Math.Max(0, splitAttribute.Width - splitAttribute.SplitterDistance - splitAttribute.SplitterWidth);
                return splitMain.SplitterDistance;
            }
            set
            {
                if (_attrDock == null || _attrDock.Location != DockLocation.Left)
                    splitAttribute.SplitterDistance = Math.Max(0, splitAttribute.Width - value - splitAttribute.SplitterWidth);
                else
                    splitMain.SplitterDistance = value;
            }
        }

        #region Panel layout

        /// <summary>
        /// A floating panel reports the side it was last docked on. A missing panel reports Left
        /// for main and Right for attribute.
        /// </summary>
        internal GalviTec.NET.Data.PanelDockPosition GetPanelPosition(bool main)
        {
            DockPanelInfo p = main ? _mainDock : _attrDock;
            if (p == null) return main ? GalviTec.NET.Data.PanelDockPosition.Left : GalviTec.NET.Data.PanelDockPosition.Right;
            DockLocation loc = p.IsFloating ? p.LastDocked : p.Location;
            return loc == DockLocation.Left ? GalviTec.NET.Data.PanelDockPosition.Left : GalviTec.NET.Data.PanelDockPosition.Right;
        }

        /// <summary>
        /// Any position other than Left maps to the right zone.
        /// </summary>
        internal void MovePanelToSide(bool main, GalviTec.NET.Data.PanelDockPosition pos)
        {
            DockPanelInfo p = main ? _mainDock : _attrDock;
            DockLocation side = (pos == GalviTec.NET.Data.PanelDockPosition.Left)
                                ? DockLocation.Left : DockLocation.Right;
            MovePanelToSide(p, side);
        }

        /// <summary>
        /// A floating panel is re-docked by queuing the target and closing its window. A docked
        /// panel already on that side is left untouched.
        /// </summary>
        private void MovePanelToSide(DockPanelInfo p, DockLocation side)
        {
            if (p == null) return;
            if (p.IsFloating)
            {
                p.PendingSide = side;
                p.PendingDir = DefaultDirFor(p, side);
                p.Float.Close();
                return;
            }
            if (p.Location == side) return;
            RemovePanelFromZone(p);
            DockPanelToZone(p, side, DefaultDirFor(p, side));
        }

        internal int AttributePanelWidth
        {
            get { return AttrPanelWidth; }
            set { AttrPanelWidth = value; }
        }

        /// <summary>
        /// Any value other than Top, Bottom or Left maps to Right.
        /// </summary>
        private DropDir ToDropDir(GalviTec.NET.Data.PanelSplitDirection d)
        {
            switch (d)
            {
                case GalviTec.NET.Data.PanelSplitDirection.Top: return DropDir.Top;
                case GalviTec.NET.Data.PanelSplitDirection.Bottom: return DropDir.Bottom;
                case GalviTec.NET.Data.PanelSplitDirection.Left: return DropDir.Left;
                default: return DropDir.Right;                   /* Default & Right */
            }
        }

        /// <summary>
        /// Reports Bottom whenever the two panels are not both docked in the same zone with an
        /// inner splitter. Otherwise the answer comes from the inner splitter: Vertical orientation
        /// places its halves side by side, and main in Panel1 means main is on the left or top.
        /// </summary>
        internal GalviTec.NET.Data.PanelSplitDirection GetPanelSplitDirection()
        {
            if (_mainDock == null || _attrDock == null) return GalviTec.NET.Data.PanelSplitDirection.Bottom;
            if (_mainDock.Location != _attrDock.Location || _mainDock.IsFloating || _attrDock.IsFloating)
                return GalviTec.NET.Data.PanelSplitDirection.Bottom;
            var inner = ZoneInner(_mainDock.Location);
            if (inner == null) return GalviTec.NET.Data.PanelSplitDirection.Bottom;
            bool mainInPanel1 = inner.Panel1.Controls.Contains(_mainDock.Tab);
            if (inner.Orientation == System.Windows.Forms.Orientation.Vertical)
                return mainInPanel1 ? GalviTec.NET.Data.PanelSplitDirection.Left : GalviTec.NET.Data.PanelSplitDirection.Right;
            else
                return mainInPanel1 ? GalviTec.NET.Data.PanelSplitDirection.Top : GalviTec.NET.Data.PanelSplitDirection.Bottom;
        }

        /// <summary>
        /// Applies only when both panels are docked on the same side; the whole layout is then
        /// rebuilt with the sides unchanged.
        /// </summary>
        internal void SetPanelSplitDirection(GalviTec.NET.Data.PanelSplitDirection dir)
        {
            if (_mainDock == null || _attrDock == null) return;
            if (_mainDock.IsFloating || _attrDock.IsFloating) return;
            if (_mainDock.Location != _attrDock.Location) return;
            ApplyPanelLayout(GetPanelPosition(true), GetPanelPosition(false), dir);
        }

        /// <summary>
        /// Detaches both panels without docking them and discards the zone splitters,
        /// leaving the zone hosts as empty collapsed containers for a new layout.
        /// </summary>
        private void DetachAllPanels()
        {
            // Pull panels out of whichever SplitterPanel host they live in.
            if (_mainDock.Tab.Parent != null) _mainDock.Tab.Parent.Controls.Remove(_mainDock.Tab);
            if (_attrDock.Tab.Parent != null) _attrDock.Tab.Parent.Controls.Remove(_attrDock.Tab);
            _mainDock.Location = DockLocation.Float;
            _attrDock.Location = DockLocation.Float;
            // Discard existing zone splitters so the new layout rebuilds them from scratch.
            foreach (DockLocation z in new DockLocation[] { DockLocation.Left, DockLocation.Right })
            {
                SplitContainer inner = ZoneInner(z);
                if (inner != null)
                {
                    ZoneHost(z).Controls.Remove(inner);   // detach from the host, then dispose
                    inner.Dispose();
                    SetZoneInner(z, null);
                }
                SetZoneCollapsed(z, true);
            }
        }

        /// <summary>
        /// Closing a floating window docks its panel back through FormClosing, and DetachAllPanels
        /// then pulls both panels out again. This gives it a known starting point.
        /// </summary>
        internal void ApplyPanelLayout(GalviTec.NET.Data.PanelDockPosition mainPos,
                                       GalviTec.NET.Data.PanelDockPosition attrPos,
                                       GalviTec.NET.Data.PanelSplitDirection sameSideDir)
        {
            if (_mainDock == null || _attrDock == null) return;
            if (_mainDock.IsFloating) _mainDock.Float.Close();
            if (_attrDock.IsFloating) _attrDock.Float.Close();

            DockLocation mainSide = mainPos == GalviTec.NET.Data.PanelDockPosition.Left ? DockLocation.Left : DockLocation.Right;
            DockLocation attrSide = attrPos == GalviTec.NET.Data.PanelDockPosition.Left ? DockLocation.Left : DockLocation.Right;

            DetachAllPanels();

            if (mainSide != attrSide)
            {
                DockPanelToZone(_attrDock, attrSide, DropDir.Fill);
                DockPanelToZone(_mainDock, mainSide, DropDir.Fill);
            }
            else
            {
                // The attribute panel is docked first, so main joins an occupied zone and
                // sameSideDir places main relative to the attribute panel.
                DockPanelToZone(_attrDock, attrSide, DropDir.Fill);
                DockPanelToZone(_mainDock, mainSide, ToDropDir(sameSideDir));
            }
        }
        #endregion

        /// <summary>
        /// Each group of setters is followed by a Refresh of the toolbar it changed, so the new
        /// text is redrawn at once.
        /// </summary>
        internal void SetToolbarLanguageText()
        {
            SetToolbarHomeSeparator1();
            SetToolbarHomeSeparator2();
            SetToolbarHomeSeparator3();
            SetToolbarHomeSeparator4();
            SetToolbarHomeSeparator5();
            SetToolbarHomeSeparator6();
            toolbarHome.Refresh();

            SetToolbarNoteSeparator1();
            SetToolbarNoteSeparator2();
            SetToolbarNoteSeparator3();
            toolbarNote.Refresh();

            SetToolbarMeasureSeparator1();
            SetToolbarMeasureSeparator2();
            SetToolbarMeasureSeparator3();
            SetToolbarMeasureSeparator4();
            SetToolbarMeasureSeparator5();
            SetToolbarMeasureSeparator6();
            SetToolbarMeasureSeparator7();
            SetToolbarMeasureSeparator8();
            toolbarMeasure.Refresh();

            SetToolbarSectionSeparator1();
            SetToolbarSectionSeparator2();
            SetToolbarSectionSeparator3();
            SetToolbarSectionSeparator4();
            SetToolbarSectionSeparator5();
            SetToolbarSectionSeparator6();
            SetToolbarSectionSeparator7();
            toolbarSection.Refresh();

            SetToolbarAnimationSeparator1();
            SetToolbarAnimationSeparator2();
            toolbarAnimation.Refresh();

            SetToolbarPrimitive();
            SetStatusbarInfo();
            toolbarPrimitive.Refresh();
            statusBar.Refresh();

            SetSnapshot();
            SetSketch();
            toolbarSnapshot.Refresh();

            SetTabControlMain();
            tabControlMain.Refresh();
            SetTabControlAttribute();
            tabControlAttribute.Refresh();

            SetToolbarExtraText();
            SetRibbonLanguageText();
        }
    }
}
