using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GalviTec.NET.Controls;
using GalviTec.NET.Controls.Ribbon;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
	/// <summary>
	/// Ribbon 빠른 실행 도구 모음을 "사용자 지정" 하는 대화상자
	/// </summary>
    public class RibbonQuickAccessDialog : Form
    {
		#region [Member Variables]

		/// <summary>
		/// GalviTecControl
		/// </summary>
        private GalviTecControl VIZCtrl { get; set; }
		/// <summary>
		/// 확인을 눌렀을 때 확정된 도구 모음 항목 목록 (순서)
		/// </summary>
        internal List<string> SelectedItems { get; private set; }

		/// <summary>
		/// 도구 모음에 넣을 수 있는 명령 후보 목록
		/// </summary>
        private readonly List<CommandEntry> candidates = new List<CommandEntry>();
		/// <summary>
		/// 명령 아이콘 이미지 목록
		/// </summary>
        private readonly ImageList icons = new ImageList();

		#endregion [Member Variables]

		#region [Constructor, Destructor]

		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="galvitec">GalviTecControl</param>
        public RibbonQuickAccessDialog(GalviTecControl galvitec)
		{
			this.InitializeComponent();

			this.Icon  = Properties.Resources.VIZZARDX;
			this.VIZCtrl = galvitec;

			this.StartPosition = FormStartPosition.Manual;
			Screen screen = Screen.FromControl(this);
			// Manual start position is required or Location is ignored. Example: a 1920x1040
			// working area and a form 688 wide give x = 960 - 344 = 616.
			this.Location = new Point((screen.WorkingArea.Size.Width / 2) - (this.Width / 2), (screen.WorkingArea.Size.Height / 2) - (this.Height / 2));

			// ColorDepth and ImageSize are set before BuildCandidates adds images, because
			// changing them afterwards clears the ImageList.
			this.icons.ColorDepth = ColorDepth.Depth32Bit;
			this.icons.ImageSize = new Size(16, 16);

			// Both lists share one ImageList, so a CommandEntry.ImageIndex is valid in either
			// list.
			this.lvAvailable.SmallImageList = this.icons;
			this.lvCurrent.SmallImageList = this.icons;

			// Order matters. Candidates must exist before LoadCurrent and RefreshAvailable look
			// them up. Setting SelectedIndex in LoadCategories already raises
			// cbCategory_SelectedIndexChanged, which reads the candidates.
			this.BuildCandidates();
			this.LoadCategories();
			this.LoadCurrent();
			this.RefreshAvailable();
			this.UpdateButtons();

			// Runs last because it rewrites cbCategory.Items[0], which LoadCategories must already
			// have added.
			this.SetRibbonQuickAccessDialog();
		}

		/// <summary>
		/// Form.OnLoad 메서드에 대한 호출을 발생시킵니다
		/// </summary>
		/// <param name="e">System.EventArgs입니다 이벤트 데이터가 들어 있는 EventArgs입니다</param>
		protected override void OnLoad(EventArgs e)
		{
		  base.OnLoad(e);

		  // The theme is applied on load, after the constructor has filled the lists and set the
		  // texts.
		  ThemeApplier.Apply(this, ThemeApplier.Current);
		}

		#endregion [Constructor, Destructor]

		#region [Language Manager]

		/// <summary>
		/// Ribbon 빠른 실행 도구 모음 사용자 지정 대화상자 언어 설정
		/// </summary>
		internal void SetRibbonQuickAccessDialog()
		{
		  // Without a loaded language the designer's Korean texts stay as they are.
		  if (!LanguageManager.IsLoaded())
			return;

		  this.Text = LanguageManager.GetString("T01502", "빠른 실행 도구 모음 사용자 지정");
		  this.lblCategory.Text = LanguageManager.GetString("T01503", "카테고리");
		  this.lblAvailable.Text = LanguageManager.GetString("T01505", "사용 가능한 명령");
		  this.lblCurrent.Text = LanguageManager.GetString("T01506", "현재 도구 모음");
		  this.btnAdd.Text = LanguageManager.GetString("T01507", "추가") + " >";
		  this.btnRemove.Text = "< " + LanguageManager.GetString("T01508", "제거");
		  this.btnUp.Text = LanguageManager.GetString("T01509", "위로");
		  this.btnDown.Text = LanguageManager.GetString("T01510", "아래로");
		  this.btnDefault.Text = LanguageManager.GetString("T01511", "기본값 복원");
		  this.btOK.Text = LanguageManager.GetString("T00975", "확인");
		  this.btnCancel.Text = LanguageManager.GetString("T00976", "취소");

		  // "카테고리" 첫 번째 항목 "전체"
		  if (this.cbCategory.Items.Count > 0)
		  {
			// Replacing Items[0] can drop the selection, so the previous index is restored. With
			// no selection it falls back to 0 ("전체").
			int selIndex = this.cbCategory.SelectedIndex;
			this.cbCategory.Items[0] = LanguageManager.GetString("T01504", "전체");
			this.cbCategory.SelectedIndex = (selIndex < 0) ? 0 : selIndex;
		  }
		}

		#endregion [Language Manager]

		#region [Init]

		/// <summary>
		/// Ribbon 탭/그룹의 표시되는 모든 명령을 도구 모음 후보 목록에 수집한다
		/// </summary>
		private void BuildCandidates()
		{
		  // Hidden tabs, groups and items never become candidates. A Name repeated in several
		  // groups yields several entries, but FindCandidate always returns the first.
		  RibbonControl ribbon = this.VIZCtrl.RibbonCtrl;

		  foreach (RibbonTab tab in ribbon.Tabs)
		  {
			if (!tab.Visible)
			  continue;

			foreach (RibbonGroup group in tab.Groups)
			{
			  if (!group.Visible)
				continue;

			  foreach (RibbonItem item in group.Items)
			  {
				// 구분선, 표시되지 않는 항목, 이름이나 텍스트가 없는 항목은 후보에서 제외
				if (item is RibbonSeparator)
				  continue;
				if (!item.Visible)
				  continue;
				if (string.IsNullOrEmpty(item.Name) || string.IsNullOrEmpty(item.Text))
				  continue;

				int imageIndex = -1;
				// Icon takes precedence over Image. Without either, ImageIndex stays -1 and the
				// row shows no icon.
				Image image = (item.Icon != null) ? ribbon.GetMenuIcon(item.Icon) : item.Image;
				if (image != null)
				{
				  this.icons.Images.Add(image);
				  imageIndex = this.icons.Images.Count - 1;
				}

				this.candidates.Add(new CommandEntry
				{
				  Name = item.Name,
				  Text = item.Text,
				  TabName = tab.Name,
				  ImageIndex = imageIndex
				});
			  }
			}
		  }
		}

		/// <summary>
		/// 카테고리(Ribbon 탭) 콤보박스를 채운다 (첫 항목은 "전체")
		/// </summary>
		private void LoadCategories()
		{
		  this.cbCategory.Items.Clear();
		  // "전체" is a plain string, not a CategoryEntry, so RefreshAvailable reads its category as
		  // null and shows every candidate.
		  this.cbCategory.Items.Add("전체");

		  foreach (RibbonTab tab in this.VIZCtrl.RibbonCtrl.Tabs)
		  {
			if (!tab.Visible)
			  continue;

			this.cbCategory.Items.Add(new CategoryEntry() { Name = tab.Name, Text = tab.Text });
		  }

		  this.cbCategory.SelectedIndex = 0;
		}

		/// <summary>
		/// 현재 도구 모음 항목 목록을 채운다
		/// </summary>
		private void LoadCurrent()
		{
		  this.lvCurrent.Items.Clear();

		  RibbonControl ribbon = this.VIZCtrl.RibbonCtrl;
		  foreach (string name in ribbon.QuickAccessItems)
		  {
			// 등록되어 있지만 현재 표시되지 않는 명령은 도구 모음에서도 제외
			RibbonItem item = ribbon.FindItem(name);
			// Names that are not found or not visible in the quick access toolbar are dropped, and
			// the remaining order is kept.
			if ((null == item) || !ribbon.IsQuickAccessVisible(item))
			  continue;

			// A name whose item was filtered out of the candidates is dropped too.
			CommandEntry entry = this.FindCandidate(name);
			if (null != entry)
			  this.AddCurrentItem(entry);
		  }
		}

		#endregion [Init]

		#region [Helper]

		/// <summary>
		/// 이름으로 후보 명령을 찾는다
		/// </summary>
		/// <param name="name">명령 이름</param>
		/// <returns>CommandEntry (없으면 null)</returns>
		private CommandEntry FindCandidate(string name)
		{
		  foreach (CommandEntry entry in this.candidates)
		  {
			if (entry.Name == name)
			  return entry;
		  }
		  return null;
		}

		/// <summary>
		/// 현재 도구 모음에 이미 포함된 명령인지 확인
		/// </summary>
		/// <param name="name">명령 이름</param>
		/// <returns>포함 여부</returns>
		private bool CurrentContains(string name)
		{
		  foreach (ListViewItem item in this.lvCurrent.Items)
		  {
			// Tag holds the command Name, not the display text.
			if ((string)item.Tag == name)
			  return true;
		  }
		  return false;
		}

		/// <summary>
		/// 현재 도구 모음 목록에 항목을 추가
		/// </summary>
		/// <param name="entry">CommandEntry</param>
		private void AddCurrentItem(CommandEntry entry)
		{
		  ListViewItem lvItem = new ListViewItem(entry.Text);
		  lvItem.Tag = entry.Name;
		  lvItem.ImageIndex = entry.ImageIndex;
		  this.lvCurrent.Items.Add(lvItem);
		}

		/// <summary>
		/// "사용 가능한 명령" 목록을 현재 카테고리에 맞게 다시 채운다
		/// </summary>
		private void RefreshAvailable()
		{
		  string category = (this.cbCategory.SelectedItem as CategoryEntry)?.Name;

		  // BeginUpdate/EndUpdate keep the list from repainting once per added row.
		  this.lvAvailable.BeginUpdate();
		  this.lvAvailable.Items.Clear();

		  foreach (CommandEntry entry in this.candidates)
		  {
			if ((null != category) && (entry.TabName != category))
			  continue;

			ListViewItem lvItem = new ListViewItem(entry.Text);
			lvItem.Tag = entry.Name;
			lvItem.ImageIndex = entry.ImageIndex;
			this.lvAvailable.Items.Add(lvItem);
		  }

		  this.lvAvailable.EndUpdate();
		}

		/// <summary>
		/// 선택 상태에 따라 &lt;추가&gt; &lt;제거&gt; &lt;위로&gt; &lt;아래로&gt; 버튼의 활성화 상태를 갱신
		/// </summary>
		private void UpdateButtons()
		{
		  string availableName = (0 < this.lvAvailable.SelectedItems.Count) ? (string)this.lvAvailable.SelectedItems[0].Tag : null;
		  // Add stays disabled for a command already in the toolbar, so no name appears twice.
		  this.btnAdd.Enabled = (null != availableName) && !this.CurrentContains(availableName);

		  int index = (0 < this.lvCurrent.SelectedItems.Count) ? this.lvCurrent.SelectedItems[0].Index : -1;
		  this.btnRemove.Enabled = (0 <= index);
		  // Up needs a row above the selection and Down a row below. Example: with 3 rows and
		  // index 2 selected, only Remove and Up are enabled.
		  this.btnUp.Enabled = (0 < index);
		  this.btnDown.Enabled = ((0 <= index) && (index < this.lvCurrent.Items.Count - 1));
		}

		/// <summary>
		/// [추가] 버튼 동작 - 선택한 명령을 현재 도구 모음 끝에 추가
		/// </summary>
		private void AddSelected()
		{
		  if (0 == this.lvAvailable.SelectedItems.Count)
			return;

		  string name = (string)this.lvAvailable.SelectedItems[0].Tag;
		  if (this.CurrentContains(name))
			return;

		  CommandEntry entry = this.FindCandidate(name);
		  if (null == entry)
			return;

		  this.AddCurrentItem(entry);

		  // AddCurrentItem always appends, so the new row is the last one.
		  ListViewItem added = this.lvCurrent.Items[this.lvCurrent.Items.Count - 1];
		  added.Selected = true;

		  this.UpdateButtons();
		}

		/// <summary>
		/// [제거] 버튼 동작 - 선택한 명령을 현재 도구 모음에서 제거
		/// </summary>
		private void RemoveSelected()
		{
		  if (0 == this.lvCurrent.SelectedItems.Count)
			return;

		  int index = this.lvCurrent.SelectedItems[0].Index;
		  this.lvCurrent.Items.RemoveAt(index);

		  // The selection stays at the same position, or moves to the new last row if the last one
		  // was removed. Example: removing index 2 of 3 selects index 1. An empty list keeps no
		  // selection.
		  if (0 < this.lvCurrent.Items.Count)
			this.lvCurrent.Items[System.Math.Min(index, this.lvCurrent.Items.Count - 1)].Selected = true;

		  this.UpdateButtons();
		}

		/// <summary>
		/// [위로] [아래로] 버튼 동작 - 선택한 항목을 지정한 방향으로 한 칸 이동
		/// </summary>
		/// <param name="offset">이동 방향 (-1: 위로, 1: 아래로)</param>
		private void MoveSelected(int offset)
		{
		  if (0 == this.lvCurrent.SelectedItems.Count)
			return;

		  int index = this.lvCurrent.SelectedItems[0].Index;
		  int newIndex = index + offset;
		  if ((newIndex < 0) || (newIndex >= this.lvCurrent.Items.Count))
			return;

		  // The same ListViewItem is reinserted, so its Tag and ImageIndex move with it. Focused
		  // lets keyboard navigation continue from the moved row.
		  ListViewItem item = this.lvCurrent.Items[index];
		  this.lvCurrent.Items.RemoveAt(index);
		  this.lvCurrent.Items.Insert(newIndex, item);
		  item.Selected = true;
		  item.Focused = true;

		  this.UpdateButtons();
		}

		/// <summary>
		/// [기본값 복원] 버튼 동작 - 도구 모음을 기본 구성으로 되돌린다
		/// </summary>
		private void ResetToDefault()
		{
		  // Applies the same filtering as LoadCurrent to the defaults. The ribbon itself is not
		  // changed here; only the list is.
		  this.lvCurrent.Items.Clear();

		  RibbonControl ribbon = this.VIZCtrl.RibbonCtrl;
		  foreach (string name in GalviTecControl.DefaultQuickAccessItems)
		  {
			RibbonItem item = ribbon.FindItem(name);
			if ((null == item) || !ribbon.IsQuickAccessVisible(item))
			  continue;

			CommandEntry entry = this.FindCandidate(name);
			if (null != entry)
			  this.AddCurrentItem(entry);
		  }

		  this.UpdateButtons();
		}

		#endregion [Helper]

		#region [Event]

		/// <summary>
		/// 카테고리(Ribbon 탭) 선택 변경 시 "사용 가능한 명령" 목록을 갱신
		/// </summary>
		private void cbCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
		  this.RefreshAvailable();
		  this.UpdateButtons();
		}

		/// <summary>
		/// 사용 가능한 명령 목록 선택 변경 시 버튼 상태 갱신
		/// </summary>
		private void lvAvailable_SelectedIndexChanged(object sender, EventArgs e)
		{
		  this.UpdateButtons();
		}

		/// <summary>
		/// 현재 도구 모음 목록 선택 변경 시 버튼 상태 갱신
		/// </summary>
		private void lvCurrent_SelectedIndexChanged(object sender, EventArgs e)
		{
		  this.UpdateButtons();
		}

		/// <summary>
		/// 사용 가능한 명령을 더블 클릭하면 도구 모음에 추가
		/// </summary>
		private void lvAvailable_DoubleClick(object sender, EventArgs e)
		{
		  this.AddSelected();
		}

		/// <summary>
		/// 현재 도구 모음 항목을 더블 클릭하면 제거
		/// </summary>
		private void lvCurrent_DoubleClick(object sender, EventArgs e)
		{
		  this.RemoveSelected();
		}

		/// <summary>
		/// [추가] 버튼 클릭
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
		  this.AddSelected();
		}

		/// <summary>
		/// [제거] 버튼 클릭
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
		  this.RemoveSelected();
		}

		/// <summary>
		/// [위로] 버튼 클릭
		/// </summary>
		private void btnUp_Click(object sender, EventArgs e)
		{
		  this.MoveSelected(-1);
		}

		/// <summary>
		/// [아래로] 버튼 클릭
		/// </summary>
		private void btnDown_Click(object sender, EventArgs e)
		{
		  this.MoveSelected(1);
		}

		/// <summary>
		/// [기본값 복원] 버튼 클릭
		/// </summary>
		private void btnDefault_Click(object sender, EventArgs e)
		{
		  this.ResetToDefault();
		}

		/// <summary>
		/// 확인 버튼 클릭 - 현재 도구 모음 목록을 반영하고 대화상자를 닫는다
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
		  List<string> items = new List<string>();
		  foreach (ListViewItem item in this.lvCurrent.Items)
			items.Add((string)item.Tag);

		  // SelectedItems is assigned only here, so after Cancel or closing the window it is still
		  // null.
		  this.SelectedItems = items;

		  this.DialogResult = DialogResult.OK;
		  this.Close();
		}

		/// <summary>
		/// 취소 버튼 클릭
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
		  this.DialogResult = DialogResult.Cancel;
		  this.Close();
		}

		/// <summary>
		/// 대화상자가 사용한 모든 리소스를 정리한다
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				  this.components.Dispose();
				// icons is created by a field initializer rather than added to components, so it
				// is disposed separately.
				if (this.icons != null)
				  this.icons.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion [Event]

		#region [Windows Form Designer generated code]

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.ComboBox cbCategory;
		private System.Windows.Forms.Label lblAvailable;
		private System.Windows.Forms.ListView lvAvailable;
		private System.Windows.Forms.ColumnHeader colAvailable;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Label lblCurrent;
		private System.Windows.Forms.ListView lvCurrent;
		private System.Windows.Forms.ColumnHeader colCurrent;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCategory = new System.Windows.Forms.Label();
			this.cbCategory = new System.Windows.Forms.ComboBox();
			this.lblAvailable = new System.Windows.Forms.Label();
			this.lvAvailable = new System.Windows.Forms.ListView();
			this.colAvailable = new System.Windows.Forms.ColumnHeader();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.lblCurrent = new System.Windows.Forms.Label();
			this.lvCurrent = new System.Windows.Forms.ListView();
			this.colCurrent = new System.Windows.Forms.ColumnHeader();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnDefault = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new System.Drawing.Point(12, 14);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(53, 12);
			this.lblCategory.TabIndex = 0;
			this.lblCategory.Text = "카테고리";
			// 
			// cbCategory
			// 
			this.cbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCategory.FormattingEnabled = true;
			this.cbCategory.Location = new System.Drawing.Point(12, 30);
			this.cbCategory.Name = "cbCategory";
			this.cbCategory.Size = new System.Drawing.Size(280, 20);
			this.cbCategory.TabIndex = 1;
			this.cbCategory.SelectedIndexChanged += new System.EventHandler(this.cbCategory_SelectedIndexChanged);
			// 
			// lblAvailable
			// 
			this.lblAvailable.AutoSize = true;
			this.lblAvailable.Location = new System.Drawing.Point(12, 62);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new System.Drawing.Size(101, 12);
			this.lblAvailable.TabIndex = 2;
			this.lblAvailable.Text = "사용 가능한 명령";
			// 
			// lvAvailable
			// 
			this.lvAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAvailable});
			this.lvAvailable.FullRowSelect = true;
			this.lvAvailable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvAvailable.HideSelection = false;
			this.lvAvailable.Location = new System.Drawing.Point(12, 80);
			this.lvAvailable.MultiSelect = false;
			this.lvAvailable.Name = "lvAvailable";
			this.lvAvailable.ShowItemToolTips = true;
			this.lvAvailable.Size = new System.Drawing.Size(280, 270);
			this.lvAvailable.TabIndex = 3;
			this.lvAvailable.UseCompatibleStateImageBehavior = false;
			this.lvAvailable.View = System.Windows.Forms.View.Details;
			this.lvAvailable.SelectedIndexChanged += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			this.lvAvailable.DoubleClick += new System.EventHandler(this.lvAvailable_DoubleClick);
			// 
			// colAvailable
			// 
			this.colAvailable.Width = 252;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(300, 160);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(64, 28);
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "추가 >";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(300, 194);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(64, 28);
			this.btnRemove.TabIndex = 5;
			this.btnRemove.Text = "< 제거";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// lblCurrent
			// 
			this.lblCurrent.AutoSize = true;
			this.lblCurrent.Location = new System.Drawing.Point(372, 62);
			this.lblCurrent.Name = "lblCurrent";
			this.lblCurrent.Size = new System.Drawing.Size(89, 12);
			this.lblCurrent.TabIndex = 6;
			this.lblCurrent.Text = "현재 도구 모음";
			// 
			// lvCurrent
			// 
			this.lvCurrent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCurrent});
			this.lvCurrent.FullRowSelect = true;
			this.lvCurrent.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvCurrent.HideSelection = false;
			this.lvCurrent.Location = new System.Drawing.Point(372, 80);
			this.lvCurrent.MultiSelect = false;
			this.lvCurrent.Name = "lvCurrent";
			this.lvCurrent.ShowItemToolTips = true;
			this.lvCurrent.Size = new System.Drawing.Size(220, 270);
			this.lvCurrent.TabIndex = 7;
			this.lvCurrent.UseCompatibleStateImageBehavior = false;
			this.lvCurrent.View = System.Windows.Forms.View.Details;
			this.lvCurrent.SelectedIndexChanged += new System.EventHandler(this.lvCurrent_SelectedIndexChanged);
			this.lvCurrent.DoubleClick += new System.EventHandler(this.lvCurrent_DoubleClick);
			// 
			// colCurrent
			// 
			this.colCurrent.Width = 192;
			// 
			// btnUp
			// 
			this.btnUp.Location = new System.Drawing.Point(600, 160);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(60, 28);
			this.btnUp.TabIndex = 8;
			this.btnUp.Text = "위로";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(600, 194);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(60, 28);
			this.btnDown.TabIndex = 9;
			this.btnDown.Text = "아래로";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnDefault
			// 
			this.btnDefault.Location = new System.Drawing.Point(12, 362);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(110, 28);
			this.btnDefault.TabIndex = 10;
			this.btnDefault.Text = "기본값 복원";
			this.btnDefault.UseVisualStyleBackColor = true;
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(482, 362);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(85, 28);
			this.btOK.TabIndex = 11;
			this.btOK.Text = "확인";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(575, 362);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(85, 28);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "취소";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// RibbonQuickAccessDialog
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(672, 402);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.cbCategory);
			this.Controls.Add(this.lblAvailable);
			this.Controls.Add(this.lvAvailable);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.lblCurrent);
			this.Controls.Add(this.lvCurrent);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RibbonQuickAccessDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "빠른 실행 도구 모음 사용자 지정";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// 도구 모음 후보 명령 정보
		/// </summary>
		private class CommandEntry
		{
			/// <summary>명령 이름</summary>
			public string Name;
			/// <summary>명령 표시 문자열</summary>
			public string Text;
			/// <summary>명령이 속한 Ribbon 탭(카테고리) 이름</summary>
			public string TabName;
			/// <summary>명령 아이콘 이미지 목록(icons)의 인덱스 (없으면 -1)</summary>
			public int    ImageIndex;
		}

		/// <summary>
		/// 카테고리 콤보박스 항목
		/// </summary>
		private class CategoryEntry
		{
			/// <summary>Ribbon 탭 이름</summary>
			public string Name;
			/// <summary>Ribbon 탭 표시 문자열</summary>
			public string Text;

			/// <summary>콤보박스에 표시되는 문자열</summary>
			public override string ToString()
			{
			  // The combo box displays this text; Name is used only for filtering.
			  return this.Text;
			}
		}
    }
}
