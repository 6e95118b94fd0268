/*
 * Lays out the control's toolbars inside the top, left and right panels of a ToolStripContainer. A
 * layout model maps each toolbar to a panel, row and column. UpdateToolbarLayoutModel fills it
 * from the live panel rows, RegisterExplicitLayout fills it from saved values, and
 * ApplyPanelLayout rebuilds a panel from it. Redraw is switched off with WM_SETREDRAW between
 * BeginToolbarUpdate and EndToolbarUpdate. A suppress flag makes OnToolbarVisibleChanged return
 * early while a rebuild or a caller's batch of changes is under way. IsToolbarLayoutUnchanged
 * compares the current toolbars against the values held in a settings object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Manager;

namespace GalviTec.NET
{
    using Manager;
	public partial class GalviTecControl : UserControl
	{
		/// <summary>
		/// Collects the toolbars of each panel and sorts them: top by Y then X, sides by X then Y.
		/// It then moves each top toolbar to X=3, keeping its Y, and each side toolbar to Y=3,
		/// keeping its X. Finally it recaptures the model from the panels' rows.
		/// </summary>
		internal void LeftAlign()
		{
			// Find searches nested controls; indexing the result throws if no control has this
			// name.
			ToolStripContainer tsc = (ToolStripContainer)Controls.Find("toolStripContainer1", true)[0];

			List<ToolStrip> Col1List = new List<ToolStrip>();
			List<ToolStrip> Col2List = new List<ToolStrip>();
			List<ToolStrip> Col3List = new List<ToolStrip>();

			// Top rows
			foreach (Control c1 in tsc.TopToolStripPanel.Controls)
			{
				if (c1 is ToolStrip tool)
				{
					Col1List.Add(c1 as ToolStrip);
				}
			}

			// Left rows
			foreach (Control c2 in tsc.LeftToolStripPanel.Controls)
			{
				if (c2 is ToolStrip tool)
				{
					Col2List.Add(c2 as ToolStrip);
				}
			}

			// Right rows
			foreach (Control c3 in tsc.RightToolStripPanel.Controls)
			{
				if (c3 is ToolStrip tool)
				{
					Col3List.Add(c3 as ToolStrip);
				}
			}

			Col1List.Sort((a, b) =>
			{
				int result = a.Location.Y.CompareTo(b.Location.Y);
				return result == 0 ? a.Location.X.CompareTo(b.Location.X) : result;
			});

			Col2List.Sort((a, b) =>
			{
				int result = a.Location.X.CompareTo(b.Location.X);
				return result == 0 ? a.Location.Y.CompareTo(b.Location.Y) : result;
			});

			Col3List.Sort((a, b) =>
			{
				int result = a.Location.X.CompareTo(b.Location.X);
				return result == 0 ? a.Location.Y.CompareTo(b.Location.Y) : result;
			});

			foreach (ToolStrip tool in Col1List)
				tool.Location = new Point(3, tool.Location.Y);

			foreach (ToolStrip tool in Col2List)
				tool.Location = new Point(tool.Location.X, 3);

			foreach (ToolStrip tool in Col3List)
				tool.Location = new Point(tool.Location.X, 3);

			UpdateToolbarLayoutModel();
		}

		/// <summary>
		/// Does nothing when the container is missing or has no handle yet, so reading Handle here
		/// never forces a handle to be created.
		/// </summary>
		internal void BeginToolbarUpdate()
		{
			if (toolStripContainer1 == null || !toolStripContainer1.IsHandleCreated)
				return;

			SendMessage(toolStripContainer1.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
		}

		internal void EndToolbarUpdate()
		{
			if (toolStripContainer1 == null || !toolStripContainer1.IsHandleCreated)
				return;

			// WM_SETREDRAW with 1 only re-enables drawing and paints nothing itself, so
			// Invalidate(true) repaints the container and all its children.
			SendMessage(toolStripContainer1.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
			toolStripContainer1.Invalidate(true);
		}

		/// <summary>
		/// Sets the suppress flag so toolbar visibility changes made by the caller do not each
		/// trigger a relayout; EndControlUpdate then lays out all three panels once. Without a
		/// handle, the flag is left untouched.
		/// </summary>
		public void BeginControlUpdate()
		{
			if (toolStripContainer1 == null || !toolStripContainer1.IsHandleCreated)
				return;

			BeginToolbarUpdate();
			_SuppressToolbarVisibleHandler = true;
		}

		public void EndControlUpdate()
		{
			if (toolStripContainer1 == null || !toolStripContainer1.IsHandleCreated)
				return;

			// The flag is cleared after the relayout, and redraw stays off until the very end.
			try
			{
				// The finally block clears the flag and restores redraw even if one of these
				// rebuilds throws.
				ApplyPanelLayout(toolStripContainer1.TopToolStripPanel);
				ApplyPanelLayout(toolStripContainer1.LeftToolStripPanel);
				ApplyPanelLayout(toolStripContainer1.RightToolStripPanel);
			}
			finally
			{
				_SuppressToolbarVisibleHandler = false;
				EndToolbarUpdate();
			}
		}

		/// <summary>
		/// Covers the whole control with a docked panel of the same background colour; at most one
		/// overlay exists at a time, and a handle is required.
		/// </summary>
		private void ShowInitialOverlay()
		{
			if (!IsHandleCreated)
				return;
			if (_initialOverlay != null)
				return;

			_initialOverlay = new Panel
			{
				Dock = DockStyle.Fill,
				BackColor = this.BackColor
			};

			this.Controls.Add(_initialOverlay);
			// Controls.Add puts the new control at the back of the z-order, so without
			// BringToFront the existing children would paint over it.
			_initialOverlay.BringToFront();
		}

		private void HideInitialOverlay()
		{
			if (_initialOverlay == null)
				return;

			this.Controls.Remove(_initialOverlay);
			_initialOverlay.Dispose();
			// Clearing the field lets a later ShowInitialOverlay create a fresh overlay.
			_initialOverlay = null;
		}

		private ToolStrip[] GetManagedToolbars()
		{
			// implemented via map
			return ToolbarMap.Values.ToArray();
		}

		/// <summary>
		/// Only membership in the left or right panel is checked; a null toolbar, or one in no
		/// panel, is reported as "Top".
		/// </summary>
		private string GetToolbarPosition(ToolStrip toolStrip)
		{
			if (toolStrip != null)
			{
				if (toolStripContainer1.LeftToolStripPanel.Controls.Contains(toolStrip)) return "Left";
				if (toolStripContainer1.RightToolStripPanel.Controls.Contains(toolStrip)) return "Right";
			}

			return "Top";
		}

		/// <summary>
		/// Both row scans in this file go through here, so a row that fails is read as empty and
		/// its toolbars are not found in it.
		/// </summary>
		private static Control[] SafeRowControls(ToolStripPanelRow row)
		{
			try
			{
				return row.Controls;
			}
			catch
			{
				// 일부 Export Dialog/Overlay 상태에서 WinForms 내부 RowManager가 null인 채
				// Controls 접근을 시도하며 NullReferenceException을 낼 수 있다. 레이아웃 저장/복원 과정에서는
				// 해당 행을 건너뛰어 애플리케이션 종료를 막고, 이후 EndControlUpdate에서 다시 배치한다.
				return Array.Empty<Control>();
			}
		}

		/// <summary>
		/// Returns -1,-1 for null or when nothing is found. Explicitly placed toolbars report their
		/// registered values first; then the live rows are scanned; then the model is the last
		/// resort. Example: the second toolbar in the first row of the left panel gives row 0, col
		/// 1. The panel itself comes from GetToolbarPosition.
		/// </summary>
		private void GetToolbarRowCol(ToolStrip toolStrip, out int row, out int col)
		{
			row = -1;
			col = -1;

			if (toolStrip == null)
				return;

			// 명시적으로 ApplyToolbarPosition 으로 배치한 경우에는
			// 설정 파일에 저장된 row/col 를 유지한다.
			if (_ToolbarExplicitLayout.Contains(toolStrip) &&
				_ToolbarLayoutModel.TryGetValue(toolStrip, out var fixedLayout))
			{
				row = fixedLayout.row;
				col = fixedLayout.col;
				return;
			}

			// 그 외의 경우에는 현재 ToolStripContainer 상태에서 실제 위치를 조회
			ToolStripPanel[] panels = new[]
			{
				toolStripContainer1.TopToolStripPanel,
				toolStripContainer1.LeftToolStripPanel,
				toolStripContainer1.RightToolStripPanel
			};

			foreach (var panel in panels)
			{
				var rows = panel.Rows;
				for (int r = 0; r < rows.Length; r++)
				{
					var rowControls = SafeRowControls(rows[r]);
					for (int c = 0; c < rowControls.Length; c++)
					{
						if (ReferenceEquals(rowControls[c], toolStrip))
						{
							row = r;
							col = c;
							return;
						}
					}
				}
			}

			// fallback: 아직 패널에 붙지 않은 경우 모델 사용
			if (_ToolbarLayoutModel.TryGetValue(toolStrip, out var layout))
			{
				row = layout.row;
				col = layout.col;
			}
		}

		private void InitializeToolbarVisibleTracking()
		{
			foreach (var t in GetManagedToolbars())
			{
				if (t == null) continue;
				// Removing before adding keeps each handler attached once, however often this
				// runs.
				t.VisibleChanged -= OnToolbarVisibleChanged;
				t.VisibleChanged += OnToolbarVisibleChanged;
				t.EndDrag -= ToolStrip_EndDrag;
				t.EndDrag += ToolStrip_EndDrag;
			}

			UpdateToolbarLayoutModel();
		}

		/// <summary>
		/// Overwrites the entry of every toolbar found in a row, e.g. the third toolbar of the
		/// second top row becomes (Top, 1, 2). Toolbars found in no row keep their old entry, and
		/// the explicit-layout set is not changed.
		/// </summary>
		private void UpdateToolbarLayoutModel()
		{
			void CapturePanelRows(ToolStripPanel panel)
			{
				var rows = panel.Rows;
				for (int r = 0; r < rows.Length; r++)
				{
					var rowControls = SafeRowControls(rows[r]);
					for (int c = 0; c < rowControls.Length; c++)
					{
						if (rowControls[c] is ToolStrip toolStrip)
						{
							_ToolbarLayoutModel[toolStrip] = (panel, r, c);
						}
					}
				}
			}

			CapturePanelRows(toolStripContainer1.TopToolStripPanel);
			CapturePanelRows(toolStripContainer1.LeftToolStripPanel);
			CapturePanelRows(toolStripContainer1.RightToolStripPanel);
		}

		private bool IsToolbarLayoutUnchanged(SettingItems setting)
		{
			// A null toolbar counts as matching. Order is compared with the column from
			// GetToolbarRowCol.
			bool Same(ToolStrip toolbar, bool visible, string position, int row, int order)
			{
				if (toolbar == null)
					return true;

				if (GetToolbarVisibleForSetting(toolbar) != visible)
					return false;

				if (GetToolbarPosition(toolbar) != position)
					return false;

				GetToolbarRowCol(toolbar, out var currentRow, out var currentCol);
				return currentRow == row && currentCol == order;
			}

			// The && chain stops at the first toolbar that differs. Eleven toolbars are compared;
			// the animation and simulation toolbars are not among them.
			return Same(toolbarHome, setting.ToolbarHome, setting.ToolbarHomePosition, setting.ToolbarHomeRow, setting.ToolbarHomeOrder) &&
			   Same(toolbarSnapshot, setting.ToolbarSnapShot, setting.ToolbarSnapShotPosition, setting.ToolbarSnapShotRow, setting.ToolbarSnapShotOrder) &&
			   Same(toolbarNote, setting.ToolbarNote, setting.ToolbarNotePosition, setting.ToolbarNoteRow, setting.ToolbarNoteOrder) &&
			   Same(toolbarMeasure, setting.ToolbarMeasure, setting.ToolbarMeasurePosition, setting.ToolbarMeasureRow, setting.ToolbarMeasureOrder) &&
			   Same(toolbarSection, setting.ToolbarSection, setting.ToolbarSectionPosition, setting.ToolbarSectionRow, setting.ToolbarSectionOrder) &&
			   Same(toolbarDecal, setting.ToolbarDecal, setting.ToolbarDecalPosition, setting.ToolbarDecalRow, setting.ToolbarDecalOrder) &&
			   Same(toolbarPrimitive, setting.ToolbarPrimitive, setting.ToolbarPrimitivePosition, setting.ToolbarPrimitiveRow, setting.ToolbarPrimitiveOrder) &&
			   Same(toolbarSelectionBox, setting.ToolbarSelectionBox, setting.ToolbarSelectionBoxPosition, setting.ToolbarSelectionBoxRow, setting.ToolbarSelectionBoxOrder) &&
			   Same(toolbarZone, setting.ToolbarZone, setting.ToolbarZonePosition, setting.ToolbarZoneRow, setting.ToolbarZoneOrder) &&
			   Same(toolbarEffect, setting.ToolbarEffect, setting.ToolbarEffectPosition, setting.ToolbarEffectRow, setting.ToolbarEffectOrder) &&
			   Same(toolbarObserver, setting.ToolbarObserver, setting.ToolbarObserverPosition, setting.ToolbarObserverRow, setting.ToolbarObserverOrder);

		}

		private void OnToolbarVisibleChanged(object sender, EventArgs e)
		{
			if (_SuppressToolbarVisibleHandler)
				return;

			if (!IsHandleCreated || !Visible)
				return;

			// 설정 로드 중간에는 레이아웃 모델이 비어 있을 수 있으므로 보류
			if (_ToolbarLayoutModel.Count == 0)
				return;

			// The flag is raised before the rebuild so that any VisibleChanged raised during it
			// returns at the first check instead of starting another rebuild.
			BeginToolbarUpdate();
			_SuppressToolbarVisibleHandler = true;
			try
			{
				ApplyPanelLayout(toolStripContainer1.TopToolStripPanel);
				ApplyPanelLayout(toolStripContainer1.LeftToolStripPanel);
				ApplyPanelLayout(toolStripContainer1.RightToolStripPanel);
			}
			finally
			{
				_SuppressToolbarVisibleHandler = false;
				EndToolbarUpdate();
			}
		}

		/// <summary>
		/// Removes the toolbar from the first of the three panels that contains it; if none
		/// contains it, nothing happens.
		/// </summary>
		private void DetachToolbar(ToolStrip toolStrip)
		{
			ToolStripPanel[] panels = new[]
			{
				toolStripContainer1.TopToolStripPanel,
				toolStripContainer1.LeftToolStripPanel,
				toolStripContainer1.RightToolStripPanel
			};

			foreach (var panel in panels)
			{
				if (panel.Controls.Contains(toolStrip))
				{
					panel.Controls.Remove(toolStrip);
					return;
				}
			}
		}

		private void EnsureUnimplementedToolbarsHidden()
		{
			// AnimationToolbar, SimulationToolbar 미구현 상태에서는 항상 숨김
			if (toolbarAnimation != null)
			{
				toolbarAnimation.Visible = false;
				// Either toolbar may be null and is then skipped; each present one is hidden and
				// taken out of whichever panel holds it.
				DetachToolbar(toolbarAnimation);
			}
			if (toolbarSimulation != null)
			{
				toolbarSimulation.Visible = false;
				DetachToolbar(toolbarSimulation);
			}
		}

		/// <summary>
		/// Rebuilds one panel from the model. Visible toolbars are placed row by row in row, then
		/// column, order. Along a row they start at offset 3 with a 2-pixel gap, and each row is as
		/// thick as its largest toolbar. A missing preferred size falls back to 100 long and 28
		/// thick. Example on a horizontal panel: widths 120 and 80 with heights 25 and 30 go to
		/// (3,0) and (125,0), and the next row starts at Y=30.
		/// </summary>
		private void ApplyPanelLayout(ToolStripPanel panel)
		{
			if (panel == null || panel.IsDisposed)
				return;

			var toolbars = _ToolbarLayoutModel
				.Where(item => item.Value.panel == panel)
				.ToList();

			if (toolbars.Count == 0)
				return;

			var validVisibleItems = toolbars
				.Where(item => item.Key.Visible)
				.OrderBy(e => e.Value.row)
				.ThenBy(e => e.Value.col)
				.Select(e => new
				{
					Toolbar = e.Key,
					Row = e.Value.row,
					Col = e.Value.col
				})
				.ToList();

			// EndDrag is unhooked while toolbars are removed and re-added, and hooked again at the
			// end.
			foreach (var item in toolbars)
				item.Key.EndDrag -= ToolStrip_EndDrag;

			panel.SuspendLayout();

			// 기존 툴바 제거
			foreach (var tool in panel.Controls.OfType<ToolStrip>().ToList())
			{
				panel.Controls.Remove(tool);
			}

			bool horizontal = panel.Orientation == Orientation.Horizontal;
			int currentMain = 0;

			// Row numbers are not renumbered: gaps such as rows 0 and 2 simply become two adjacent
			// rows, since GroupBy keeps the ascending order from the sort.
			foreach (var rowGroup in validVisibleItems.GroupBy(e => e.Row))
			{
				int currentOffset = 3;
				int crossSize = 0;
				foreach (var entry in rowGroup)
				{
					var pref = entry.Toolbar.GetPreferredSize(Size.Empty);
					int prefLength = pref.Width > 0 ? pref.Width : 100;
					int prefCross = pref.Height > 0 ? pref.Height : 28;

					if (horizontal)
					{
						entry.Toolbar.Location = new Point(currentOffset, currentMain);
						currentOffset += prefLength + 2;
						crossSize = Math.Max(crossSize, prefCross);
					}
					else
					{
						entry.Toolbar.Location = new Point(currentMain, currentOffset);
						currentOffset += prefCross + 2;
						crossSize = Math.Max(crossSize, prefLength);
					}

					panel.Controls.Add(entry.Toolbar);
				}

				if (crossSize == 0)
					crossSize = 28;

				currentMain += crossSize;
			}

			// Hidden toolbars are re-added without a location and stay children of the panel.
			foreach (var hidden in toolbars
				.Where(item => !item.Key.Visible)
				.Select(item => item.Key))
			{
				panel.Controls.Add(hidden);
			}

			foreach (var item in toolbars)
				item.Key.EndDrag += ToolStrip_EndDrag;

			// ResumeLayout(true) performs the layout held back since SuspendLayout at once.
			panel.ResumeLayout(true);
		}

		/// <summary>
		/// Ignores null toolbars and negative row or order. Any position other than "Left" or
		/// "Right" maps to the top panel. Marking the toolbar explicit makes GetToolbarRowCol
		/// return these values rather than the live ones.
		/// </summary>
		private void RegisterExplicitLayout(ToolStrip toolStrip, string position, int row, int order)
		{
			if (toolStrip == null)
				return;

			if (row < 0 || order < 0)
				return;

			ToolStripPanel panel = position == "Left"
				? toolStripContainer1.LeftToolStripPanel
				: position == "Right"
					? toolStripContainer1.RightToolStripPanel
					: toolStripContainer1.TopToolStripPanel;

			_ToolbarLayoutModel[toolStrip] = (panel, row, order);
			_ToolbarExplicitLayout.Add(toolStrip);
		}

		public void ShowSettingDialog()
		{
			// If this returns true, the built-in dialog is not shown.
			if (FireToolbarItemClicked(ToolbarItems.MAIN_SETTING))
				return;

			SettingItems settingsCopy = GetSetting();
			SettingsDialog dlg = new SettingsDialog(this, CoreCtrl.VIZCore, settingsCopy);
			// Cancelling leaves the settings unchanged.
			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			// 저장·로드 흐름과 동일하게 BeginToolbarUpdate / EndToolbarUpdate로 배치 구간을 잡는다.
			BeginToolbarUpdate();
			try
			{
				SetSetting(dlg.Setting);
			}
			finally
			{
				// Redraw is restored even if SetSetting throws.
				EndToolbarUpdate();
			}
		}
	}
}
