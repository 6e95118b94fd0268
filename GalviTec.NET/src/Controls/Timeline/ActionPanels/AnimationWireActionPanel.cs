/*
 * Edits one wire animation action bound to a timeline lane item. SetLaneItem binds the item,
 * snapshots its values and fills the controls. From then on, each time edit, group pick and add,
 * modify or remove of a wire row goes through Apply, which writes the controls back into the
 * action and invokes the apply callback. OK commits the values and releases the item; Cancel
 * replays the snapshot first and then releases it. A non-null _laneItem marks the panel as in use,
 * and two guards stop change handlers from reacting while the code itself fills the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GalviTec.NET.Controls.Timeline.ValueObject;

namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    using GalviTec.NET.Manager;
	internal partial class AnimationWireActionPanel : UserControl, IAnimationActionPanel, ILocalizable
	{
		/// <summary>
		/// Lets the Load handler run its initial check only once, even if Load fires again.
		/// </summary>
		bool _isLoaded = false;

		/// <summary>
		/// These four are set together by SetLaneItem and set back to null by OK and Cancel;
		/// IsInUse tests only _laneItem.
		/// </summary>
		Core _core;
		Animation _animation;
		LaneItem _laneItem;
		AnimationWireAction _wireAction;

		/// <summary>
		/// _isAdd is passed through to the OK and Cancel callbacks. _hasAnyChanged starts true for
		/// an added item, so a new item counts as changed before any edit.
		/// </summary>
		bool _isAdd = false;
		bool _hasAnyChanged = false;

		/// <summary>
		/// All callbacks are optional and are invoked with ?. so null means no notification.
		/// </summary>
		Action<LaneItem> _onButtonPreviewClick;
		Action<LaneItem> _onButtonApplyClick;
		Action<bool, LaneItem> _onButtonOkClick;
		Action<bool, LaneItem> _onButtonCancelClick;

		/// <summary>
		/// Snapshot taken by BackupValues when an item is bound and replayed by RestoreValues on
		/// Cancel. The wire list is copied into a new list, so ClearWires on the action does not
		/// empty the snapshot.
		/// </summary>
		int _bak_track;
		TimeSpan _bak_timepoint, _bak_duration;
		AnimationGroup _bak_wiredGroup;
		List<Tuple<Vector3, Vector3>> _bak_wires;
		public AnimationActionBase AnimationActionBase => _wireAction;
		public AnimationActionType AnimationActionType => AnimationActionType.Wire;
		public LaneItem LaneItem => _laneItem;
		/// <summary>
		/// True after a successful OK and false after a failed one; nothing else resets it.
		/// </summary>
		public bool IsOkDone { get; private set; } = false;

		/// <summary>
		/// Handlers return early while these guards are active, so filling controls from code does
		/// not trigger Apply.
		/// </summary>
		readonly UpdateGuard _valueChangedGuard = new UpdateGuard();
		readonly UpdateGuard _groupSelectionChangedGuard = new UpdateGuard();
		/// <summary>
		/// Working list of wire rows shown in the grid; each apply replaces the action's wires with
		/// this list in grid order.
		/// </summary>
		readonly BindingList<WirePositionItem> _positionItems = new BindingList<WirePositionItem>();
		public AnimationWireActionPanel(
			Core core,
			Action<LaneItem> onButtonPreviewClick = null,
			Action<LaneItem> onButtonApplyClick = null,
			Action<bool, LaneItem> onButtonOkClick = null,
			Action<bool, LaneItem> onButtonCancelClick = null)
		{
			_core = core;
			_onButtonPreviewClick = onButtonPreviewClick;
			_onButtonApplyClick = onButtonApplyClick;
			_onButtonOkClick = onButtonOkClick;
			_onButtonCancelClick = onButtonCancelClick;

			InitializeComponent();

			// Only the designer columns bound to StartPosition and EndPosition are shown, not
			// tupVector.
			dgvPositionList.AutoGenerateColumns = false;
			dgvPositionList.DataSource = _positionItems;

			// Only the two time spinners are hooked; position spinners reach the action only
			// through Add or Modify.
			numStartTime.ValueChanged += TimeValueChanged;
			numDuration.ValueChanged += TimeValueChanged;

			// A panel loaded with no bound item starts with every editing control disabled.
			this.Load += (sender, e) =>
			{
				if (_isLoaded)
				{
					return;
				}
				if (!IsInUse(out _))
				{
					SetControlEnabled(false);
				}
				_isLoaded = true;
			};
		}

		public bool IsInUse(out bool isAdd)
		{
			isAdd = _isAdd;
			return _laneItem != null;
		}
		/// <summary>
		/// Reports a change only while an item is bound, whatever the flag holds.
		/// </summary>
		public bool HasAnyChanged(out bool isAdd)
		{
			isAdd = _isAdd;
			return IsInUse(out _) && _hasAnyChanged;
		}
		/// <summary>
		/// Cancel and Ok run the same paths as the buttons, with null sender and args.
		/// </summary>
		public void Cancel()
		{
			buttonCancel_Click(null, null);
		}
		public void Ok()
		{
			buttonOK_Click(null, null);
		}

		/// <summary>
		/// Binding a new item while one is still bound cancels the old one first, so its snapshot
		/// is restored before the fields are overwritten. The item's ActionBase is read as an
		/// AnimationWireAction.
		/// </summary>
		public void SetLaneItem(bool isAdd, Animation animation, LaneItem laneItem)
		{
			if (IsInUse(out _))
			{
				this.Cancel();
			}

			_isAdd = isAdd;
			_hasAnyChanged = isAdd ? true : false;

			_animation = animation;
			_laneItem = laneItem;
			_wireAction = _laneItem.ActionBase as AnimationWireAction;
			if (!_wireAction.IsSelected)
			{
				_wireAction.IsSelected = true;
			}

			// Taken before anything writes to the action, so Cancel can return to this exact
			// state.
			BackupValues();
			// Duration cannot go below one animation step; for example, a 0.1 s step gives a 0.1 s
			// minimum. It is set inside the guard before the fill, so a clamped duration is only shown.
			using (_valueChangedGuard.Begin())
			{
				numDuration.Minimum = (decimal)_animation.StepInterval.TotalSeconds;
			}
			SetControlEnabled(true);
			SetValuesFromActionToControl();
			SetExplainText();

			// Moves the timeline render to the bound item's start index.
			TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex);
		}
		/// <summary>
		/// Without a bound item the generic sentence is shown; otherwise the item's group name is
		/// put into the text.
		/// </summary>
		public void SetExplainText()
		{
			if (_laneItem == null)
			{
				lblExplain.Text = LanguageManager.GetString("T01729", "이 그룹의 시작 위치부터 선택한 그룹의 끝 위치까지 선분(와이어)이 그려집니다.");
				return;
			}
			lblExplain.Text = string.Format(LanguageManager.GetString("T01641", "{0} 그룹의 시작 위치부터 선택한 그룹의 끝 위치까지 선분(와이어)이 그려집니다."), _laneItem.AnimationGroupItem.Name);
		}
		/// <summary>
		/// Runs inside the value guard so the reset does not call Apply. Duration goes back to the
		/// current Minimum, which is the last step interval set by SetLaneItem.
		/// </summary>
		void SetDefaultValueToControl()
		{
			using (_valueChangedGuard.Begin())
			{
				numStartTime.Value = decimal.Zero;
				numDuration.Value = numDuration.Minimum;

				UpdateGroupList(true);
				SetExplainText();

				UpdatePositionList(true);
				numStartPositionX.Value = decimal.Zero;
				numStartPositionY.Value = decimal.Zero;
				numStartPositionZ.Value = decimal.Zero;
				numEndPositionX.Value = decimal.Zero;
				numEndPositionY.Value = decimal.Zero;
				numEndPositionZ.Value = decimal.Zero;
			}
		}
		/// <summary>
		/// Fills the spinners, group tree and wire grid from the action inside the guard, so none
		/// of it counts as a user edit.
		/// </summary>
		public void SetValuesFromActionToControl()
		{
			if (_wireAction == null)
			{
				return;
			}

			using (_valueChangedGuard.Begin())
			{
				MathUtil.SetValueSafe(numStartTime, _wireAction.Timepoint.TotalSeconds);
				MathUtil.SetValueSafe(numDuration, _wireAction.Duration.TotalSeconds);

				UpdateGroupList();
				UpdatePositionList();
			}
		}
		public void SetHasAnyChanged(bool hasAnyChanged)
		{
			_hasAnyChanged = hasAnyChanged;
		}
		/// <summary>
		/// Returns false and shows a notice when no group is selected in the tree, leaving the
		/// action untouched. Otherwise it writes time, duration, wired group and wires, then
		/// re-renders.
		/// </summary>
		bool SetValuesFromControlToAction()
		{
			if (_wireAction == null)
			{
				return false;
			}

			// required values check
			if (GetSelectedAnimationGroup() == null)
			{
				MessageBox.Show(
					LanguageManager.GetString("T01719", "연결할 그룹을 선택해 주세요."),
					LanguageManager.GetString("T0801", "알림"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return false;
			}

			// actions
			_wireAction.Timepoint = TimeSpan.FromSeconds((double)numStartTime.Value);
			_wireAction.Duration = TimeSpan.FromSeconds((double)numDuration.Value);

			_wireAction.SetWiredGroup(GetSelectedAnimationGroup());
			// Clearing and re-adding from the grid rows makes the action's wires match the grid
			// exactly; for example, after removing the second of three rows the action holds two
			// wires.
			_wireAction.ClearWires();

			foreach (WirePositionItem item in _positionItems)
			{
				_wireAction.AddWire(item.tupVector.Item1, item.tupVector.Item2);
			}

			_core.ViewManager.View.Render();
			TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex);
			return true;
		}

		void BackupValues()
		{
			_bak_track = _laneItem.Track;
			_bak_timepoint = _wireAction.Timepoint;
			_bak_duration = _wireAction.Duration;
			_bak_wiredGroup = _wireAction.WiredGroup;
			_bak_wires = new List<Tuple<Vector3, Vector3>>(_wireAction.Wires);
		}
		/// <summary>
		/// The wired group is restored only when the snapshot held one; if the item had none, a
		/// group picked while editing stays set.
		/// </summary>
		void RestoreValues()
		{
			_laneItem.Track = _bak_track;
			_wireAction.Timepoint = _bak_timepoint;
			_wireAction.Duration = _bak_duration;
			if (_bak_wiredGroup != null)
			{
				_wireAction.SetWiredGroup(_bak_wiredGroup);
			}

			_wireAction.ClearWires();
			foreach (Tuple<Vector3, Vector3> pair in _bak_wires)
			{
				_wireAction.AddWire(pair.Item1, pair.Item2);
			}

			_core.ViewManager.View.Render();
		}

		void SetControlEnabled(bool enabled)
		{
			numStartTime.Enabled = enabled;
			numDuration.Enabled = enabled;
			tvGroup.Enabled = enabled;
			dgvPositionList.Enabled = enabled;
			numStartPositionX.Enabled = enabled;
			numStartPositionY.Enabled = enabled;
			numStartPositionZ.Enabled = enabled;
			btnStartPositionSelect.Enabled = enabled;
			numEndPositionX.Enabled = enabled;
			numEndPositionY.Enabled = enabled;
			numEndPositionZ.Enabled = enabled;
			btnEndPositionSelect.Enabled = enabled;
			btnModifyPosition.Enabled = enabled;
			btnAddPosition.Enabled = enabled;
			btnRemovePosition.Enabled = enabled;
			btnPreview.Enabled = enabled;
			btnOK.Enabled = enabled;
			btnCancel.Enabled = enabled;
		}

		/// <summary>
		/// The group object travels in each node's Tag, set by UpdateGroupList and
		/// UpdateSubgroupList.
		/// </summary>
		AnimationGroup GetSelectedAnimationGroup()
		{
			if (tvGroup.SelectedNode == null)
			{
				return null;
			}
			return tvGroup.SelectedNode.Tag as AnimationGroup;
		}

		/// <summary>
		/// Runs inside the selection guard so that setting SelectedNode does not fire AfterSelect
		/// and Apply. The early return for isOnlyClear still reaches EndUpdate through finally.
		/// </summary>
		void UpdateGroupList(bool isOnlyClear = false)
		{
			using (_groupSelectionChangedGuard.Begin())
			{
				tvGroup.BeginUpdate();
				try
				{
					tvGroup.Nodes.Clear();
					if (isOnlyClear)
					{
						return;
					}

					foreach (AnimationGroup group in _animation.Groups)
					{
						TreeNode tn = tvGroup.Nodes.Add(group.Name);
						tn.Tag = group;
						if (group == _wireAction.WiredGroup)
						{
							tvGroup.SelectedNode = tn;
						}

						UpdateSubgroupList(tn, group);
					}
					tvGroup.ExpandAll();

					if (tvGroup.SelectedNode != null)
					{
						tvGroup.SelectedNode.EnsureVisible();
					}
				}
				finally
				{
					tvGroup.EndUpdate();
				}
			}
		}
		/// <summary>
		/// Walks subgroups depth-first, so the wired group is selected at whatever depth it sits.
		/// </summary>
		void UpdateSubgroupList(TreeNode parentTreeNode, AnimationGroup group)
		{
			foreach (AnimationGroup subgroup in group.Groups)
			{

				TreeNode tn = parentTreeNode.Nodes.Add(subgroup.Name);
				tn.Tag = subgroup;
				if (subgroup == _wireAction.WiredGroup)
				{
					tvGroup.SelectedNode = tn;
				}

				UpdateSubgroupList(tn, subgroup);
			}
		}

		/// <summary>
		/// Rebuilds the grid rows from the action's wires in their stored order.
		/// </summary>
		void UpdatePositionList(bool isOnlyClear = false)
		{
			_positionItems.Clear();
			if (isOnlyClear)
			{
				return;
			}

			foreach (Tuple<Vector3, Vector3> tuple in _wireAction.Wires)
			{
				WirePositionItem positionItem = new WirePositionItem();
				positionItem.tupVector = tuple;

				_positionItems.Add(positionItem);
			}
		}

		/// <summary>
		/// The picked world position is converted into the local coordinates of this lane item's
		/// own group before it fills the start spinners.
		/// </summary>
		void buttonStartPositionSelect_Click(object sender, EventArgs e)
		{
			EventHandler<SpatialPositionSelectionEventArgs> finished = null;
			// The handler removes itself on the first result, so each click handles exactly one
			// pick. A failed or cancelled pick leaves the fields unchanged, as does one that ends
			// after OK or Cancel released the item.
			finished = (sender2, e2) =>
			{
				_core.SelectionManager.SpatialPositionSelectionFinished -= finished;
				if (e2.Status != GalviTec.SpatialSelectionStatus.Completed || _laneItem == null)
				{
					return;
				}

				// setValue : 이 레인 아이템의 그룹 기준으로 변환
				Vector3 posLocal = _laneItem.AnimationGroupItem.AnimationGroup.ToLocalPosition(e2.Position);
				MathUtil.SetValueSafe(numStartPositionX, posLocal.X);
				MathUtil.SetValueSafe(numStartPositionY, posLocal.Y);
				MathUtil.SetValueSafe(numStartPositionZ, posLocal.Z);
			};
			_core.SelectionManager.SpatialPositionSelectionFinished += finished;
			_core.SelectionManager.BeginSpatialPositionSelection();
		}
		/// <summary>
		/// Requires a wired group already set on the action, not just a node selected in the tree;
		/// a selection reaches the action only after Apply succeeds. The end point is stored local
		/// to that wired group.
		/// </summary>
		void buttonEndPositionSelect_Click(object sender, EventArgs e)
		{
			// required values check
			if (_wireAction.WiredGroup == null)
			{
				MessageBox.Show(
					LanguageManager.GetString("T01719", "연결할 그룹을 선택해 주세요."),
					LanguageManager.GetString("T0801", "알림"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return;
			}

			// action
			EventHandler<SpatialPositionSelectionEventArgs> finished = null;
			finished = (sender2, e2) =>
			{
				_core.SelectionManager.SpatialPositionSelectionFinished -= finished;
				if (e2.Status != GalviTec.SpatialSelectionStatus.Completed || _wireAction == null)
				{
					return;
				}

				// setValue : 연결 그룹 기준으로 변환
				Vector3 posLocal = _wireAction.WiredGroup.ToLocalPosition(e2.Position);
				MathUtil.SetValueSafe(numEndPositionX, posLocal.X);
				MathUtil.SetValueSafe(numEndPositionY, posLocal.Y);
				MathUtil.SetValueSafe(numEndPositionZ, posLocal.Z);
			};
			_core.SelectionManager.SpatialPositionSelectionFinished += finished;
			_core.SelectionManager.BeginSpatialPositionSelection();
		}
		/// <summary>
		/// Returns the current row's index with its bound item; remove uses the index on
		/// _positionItems directly.
		/// </summary>
		Tuple<int, WirePositionItem> GetSelectedWirePositionItem()
		{
			if (dgvPositionList.CurrentRow == null)
			{
				return null;
			}
			WirePositionItem item = dgvPositionList.CurrentRow.DataBoundItem as WirePositionItem;
			if (item == null)
			{
				return null;
			}
			return Tuple.Create(dgvPositionList.CurrentRow.Index, item);
		}
		/// <summary>
		/// Replaces the selected row's pair with the current spinner values. WirePositionItem sends
		/// no change notice, so Refresh is what repaints the row.
		/// </summary>
		void buttonModifyWire_Click(object sender, EventArgs e)
		{
			Tuple<int, WirePositionItem> tupleWirePositionItem = this.GetSelectedWirePositionItem();
			if (tupleWirePositionItem == null)
			{
				MessageBox.Show(
					LanguageManager.GetString("T01726", "와이어 위치 목록에서 수정할 행을 선택해 주세요."),
					LanguageManager.GetString("T0801", "알림"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return;
			}

			// actions
			WirePositionItem positionItem = tupleWirePositionItem.Item2;

			Vector3 startPosition = new Vector3((float)numStartPositionX.Value, (float)numStartPositionY.Value, (float)numStartPositionZ.Value);
			Vector3 endPosition = new Vector3((float)numEndPositionX.Value, (float)numEndPositionY.Value, (float)numEndPositionZ.Value);
			Tuple<Vector3, Vector3> tupVector = Tuple.Create(startPosition, endPosition);
			positionItem.tupVector = tupVector;
			dgvPositionList.Refresh();

			_core.ViewManager.View.Render();

			_hasAnyChanged = true;
			Apply();
		}
		/// <summary>
		/// Appends the spinner values as a new row; identical pairs may be added more than once.
		/// </summary>
		void buttonAddWire_Click(object sender, EventArgs e)
		{
			// actions
			Vector3 startPosition = new Vector3((float)numStartPositionX.Value, (float)numStartPositionY.Value, (float)numStartPositionZ.Value);
			Vector3 endPosition = new Vector3((float)numEndPositionX.Value, (float)numEndPositionY.Value, (float)numEndPositionZ.Value);
			Tuple<Vector3, Vector3> tupVector = Tuple.Create(startPosition, endPosition);

			WirePositionItem positionItem = new WirePositionItem();
			positionItem.tupVector = tupVector;
			_positionItems.Add(positionItem);

			_core.ViewManager.View.Render();

			_hasAnyChanged = true;
			Apply();
		}
		/// <summary>
		/// Removes by the current row's index, then applies so the action drops the same wire.
		/// </summary>
		void buttonRemoveWire_Click(object sender, EventArgs e)
		{
			Tuple<int, WirePositionItem> tupleWirePositionItem = this.GetSelectedWirePositionItem();
			if (tupleWirePositionItem == null)
			{
				MessageBox.Show(
					LanguageManager.GetString("T01725", "와이어 위치 목록에서 삭제할 행을 선택해 주세요."),
					LanguageManager.GetString("T0801", "알림"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return;
			}

			// actions
			_positionItems.RemoveAt(tupleWirePositionItem.Item1);
			_core.ViewManager.View.Render();

			_hasAnyChanged = true;
			Apply();
		}
		/// <summary>
		/// Called after each edit; if validation fails, the grid keeps the edit but the action and
		/// the apply callback are not updated.
		/// </summary>
		void Apply()
		{
			if (!SetValuesFromControlToAction())
			{
				return;
			}
			_onButtonApplyClick?.Invoke(_laneItem);
		}
		/// <summary>
		/// Writes the controls into the action before asking the caller to preview, so the preview
		/// shows unsaved edits.
		/// </summary>
		void buttonPreview_Click(object sender, EventArgs e)
		{
			if (!SetValuesFromControlToAction())
			{
				return;
			}
			_onButtonPreviewClick?.Invoke(_laneItem);
		}
		/// <summary>
		/// On failed validation the item stays bound. On success the callback runs first, then
		/// selection is cleared and the panel is reset and disabled.
		/// </summary>
		void buttonOK_Click(object sender, EventArgs e)
		{
			if (!SetValuesFromControlToAction())
			{
				IsOkDone = false;
				return;
			}
			_onButtonOkClick?.Invoke(_isAdd, _laneItem);

			if (_wireAction.IsSelected)
			{
				_wireAction.IsSelected = false;
			}
			_animation = null;
			_laneItem = null;
			_wireAction = null;

			SetDefaultValueToControl();
			SetControlEnabled(false);

			IsOkDone = true;
		}
		/// <summary>
		/// The snapshot is restored before the callback, so the caller sees the original values.
		/// </summary>
		void buttonCancel_Click(object sender, EventArgs e)
		{
			RestoreValues();
			_onButtonCancelClick?.Invoke(_isAdd, _laneItem);

			if (_wireAction.IsSelected)
			{
				_wireAction.IsSelected = false;
			}
			_animation = null;
			_laneItem = null;
			_wireAction = null;

			SetDefaultValueToControl();
			SetControlEnabled(false);
		}
		/// <summary>
		/// Reached only by user selection, since tree rebuilds run inside the guard; the new group
		/// is applied at once.
		/// </summary>
		void tvGroup_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (_groupSelectionChangedGuard.IsActive)
			{
				return;
			}

			SetExplainText();
			Apply();
		}

		void ValueChanged(object sender, EventArgs e)
		{
			if (_valueChangedGuard.IsActive)
			{
				return;
			}
			_hasAnyChanged = true;
			Apply();
		}

		void TimeValueChanged(object sender, EventArgs e)
		{
			if (_valueChangedGuard.IsActive)
			{
				return;
			}

			// Time edits are applied at once and mark the item changed.
			_hasAnyChanged = true;
			Apply();
		}

		/// <summary>
		/// Sets the generic explanation, without the bound item's group name.
		/// </summary>
		public void SetLanguage()
		{
			grpCommon.Text = LanguageManager.GetString("T01703", "애니메이션 액션");
			lblStartTime.Text = LanguageManager.GetString("T01695", "시작 시간(초)");
			lblDuration.Text = LanguageManager.GetString("T01743", "지속 시간(초)");
			grpLinkGroup.Text = LanguageManager.GetString("T01715", "연결 그룹");
			lblExplain.Text = LanguageManager.GetString("T01729", "이 그룹의 시작 위치부터 선택한 그룹의 끝 위치까지 선분(와이어)이 그려집니다.");
			grpPosition.Text = LanguageManager.GetString("T01724", "와이어 위치");
			colStartPosition.HeaderText = LanguageManager.GetString("T01696", "시작 위치");
			colEndPosition.HeaderText = LanguageManager.GetString("T01658", "끝 위치");
			lblStartPosition.Text = LanguageManager.GetString("T01697", "시작 위치(mm)");
			btnStartPositionSelect.Text = LanguageManager.GetString("T0025", "선택");
			lblEndPosition.Text = LanguageManager.GetString("T01659", "끝 위치(mm)");
			btnEndPositionSelect.Text = LanguageManager.GetString("T0025", "선택");
			btnAddPosition.Text = LanguageManager.GetString("T00317", "추가");
			btnModifyPosition.Text = LanguageManager.GetString("T0830", "수정");
			btnRemovePosition.Text = LanguageManager.GetString("CM0025", "삭제");
			btnCancel.Text = LanguageManager.GetString("T0004", "취소");
			btnOK.Text = LanguageManager.GetString("T0002", "확인");
			btnPreview.Text = LanguageManager.GetString("T0486", "미리보기");
		}

		/// <summary>
		/// Grid row for one wire. Its text uses F0, so values are rounded to whole numbers: start
		/// (12.6, 0, -3.4) shows as "(13, 0, -3)", though the spinners keep one decimal.
		/// </summary>
		internal class WirePositionItem
		{
			public string StartPosition => string.Format("({0:F0}, {1:F0}, {2:F0})", this.tupVector.Item1.X, this.tupVector.Item1.Y, this.tupVector.Item1.Z);
			public string EndPosition => string.Format("({0:F0}, {1:F0}, {2:F0})", this.tupVector.Item2.X, this.tupVector.Item2.Y, this.tupVector.Item2.Z);

			public Tuple<Vector3, Vector3> tupVector { get; set; }
		}
	}
}
