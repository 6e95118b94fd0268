namespace GalviTec.NET.Dialogs
{
    internal partial class SearchNodeDialog : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchNodeDialog));
            _pnlHeader = new System.Windows.Forms.Panel();
            _btnClear = new System.Windows.Forms.Button();
            _btnSearch = new System.Windows.Forms.Button();
            _btnSaveSet = new System.Windows.Forms.Button();
            _btnSearchSets = new System.Windows.Forms.Button();
            _ckNodeNameCase = new System.Windows.Forms.CheckBox();
            _cmbNodeNameLogical = new System.Windows.Forms.ComboBox();
            _cmbNodeNameMode = new System.Windows.Forms.ComboBox();
            _txtNodeName = new System.Windows.Forms.TextBox();
            _labelName = new System.Windows.Forms.Label();
            _conditionChipPanel = new System.Windows.Forms.FlowLayoutPanel();
            _splitRoot = new System.Windows.Forms.SplitContainer();
            _tabSearchOptions = new GalviTec.NET.Controls.ThemedTabControl();
            _tabNode = new System.Windows.Forms.TabPage();
            nodeLayout = new System.Windows.Forms.TableLayoutPanel();
            nodeLabelType = new System.Windows.Forms.Label();
            nodeRow1 = new System.Windows.Forms.FlowLayoutPanel();
            _ckTypeAssembly = new System.Windows.Forms.CheckBox();
            _ckTypePart = new System.Windows.Forms.CheckBox();
            _ckTypeBody = new System.Windows.Forms.CheckBox();
            _ckTypeBodySet = new System.Windows.Forms.CheckBox();
            _ckTypeFace = new System.Windows.Forms.CheckBox();
            nodeLabelSelection = new System.Windows.Forms.Label();
            nodeRow2 = new System.Windows.Forms.FlowLayoutPanel();
            _ckSelDeselected = new System.Windows.Forms.CheckBox();
            _ckSelDirect = new System.Windows.Forms.CheckBox();
            _ckSelIndirect = new System.Windows.Forms.CheckBox();
            _ckSelLocked = new System.Windows.Forms.CheckBox();
            _ckNodeLevel = new System.Windows.Forms.CheckBox();
            _spinNodeLevel = new System.Windows.Forms.NumericUpDown();
            nodeLabelState = new System.Windows.Forms.Label();
            nodeRow3 = new System.Windows.Forms.FlowLayoutPanel();
            _cmbVisible = new System.Windows.Forms.ComboBox();
            _cmbLeaf = new System.Windows.Forms.ComboBox();
            _cmbHasAttributes = new System.Windows.Forms.ComboBox();
            _cmbOverrideIgnored = new System.Windows.Forms.ComboBox();
            _tabAttributes = new System.Windows.Forms.TabPage();
            _dgvAttributes = new System.Windows.Forms.DataGridView();
            attrCommandRow = new System.Windows.Forms.FlowLayoutPanel();
            attrLabelCondition = new System.Windows.Forms.Label();
            _cmbAttributeLogical = new System.Windows.Forms.ComboBox();
            _btnAddAttr = new System.Windows.Forms.Button();
            _btnRemoveAttr = new System.Windows.Forms.Button();
            _ckShowAdvanced = new System.Windows.Forms.CheckBox();
            _tabSpace = new System.Windows.Forms.TabPage();
            spaceLayout = new System.Windows.Forms.TableLayoutPanel();
            spaceLabelArea = new System.Windows.Forms.Label();
            spaceRow1 = new System.Windows.Forms.FlowLayoutPanel();
            _ckUseBoundingBox = new System.Windows.Forms.CheckBox();
            _ckRawBoundingBox = new System.Windows.Forms.CheckBox();
            spaceLabelRelation = new System.Windows.Forms.Label();
            spaceRow2 = new System.Windows.Forms.FlowLayoutPanel();
            _ckBoundingDisjoint = new System.Windows.Forms.CheckBox();
            _ckBoundingTouch = new System.Windows.Forms.CheckBox();
            _ckBoundingEqual = new System.Windows.Forms.CheckBox();
            _ckBoundingContain = new System.Windows.Forms.CheckBox();
            _ckBoundingWithin = new System.Windows.Forms.CheckBox();
            _ckBoundingOverlap = new System.Windows.Forms.CheckBox();
            spaceLabelBox = new System.Windows.Forms.Label();
            spaceBoxRow = new System.Windows.Forms.FlowLayoutPanel();
            _cmbSpaceBox = new System.Windows.Forms.ComboBox();
            spaceLabelMin = new System.Windows.Forms.Label();
            spaceMinRow = new System.Windows.Forms.FlowLayoutPanel();
            _spinMinX = new System.Windows.Forms.NumericUpDown();
            _spinMinY = new System.Windows.Forms.NumericUpDown();
            _spinMinZ = new System.Windows.Forms.NumericUpDown();
            spaceLabelMax = new System.Windows.Forms.Label();
            spaceMaxRow = new System.Windows.Forms.FlowLayoutPanel();
            _spinMaxX = new System.Windows.Forms.NumericUpDown();
            _spinMaxY = new System.Windows.Forms.NumericUpDown();
            _spinMaxZ = new System.Windows.Forms.NumericUpDown();
            spaceLabelCommand = new System.Windows.Forms.Label();
            spaceCommandRow = new System.Windows.Forms.FlowLayoutPanel();
            _btnSetSceneBoundingBox = new System.Windows.Forms.Button();
            _btnSelectBoundingBox = new System.Windows.Forms.Button();
            _pnlResult = new System.Windows.Forms.Panel();
            _lvResult = new System.Windows.Forms.ListView();
            _colResultName = new System.Windows.Forms.ColumnHeader();
            _colResultType = new System.Windows.Forms.ColumnHeader();
            resultCommandPanel = new System.Windows.Forms.Panel();
            searchSetCommandPanel = new System.Windows.Forms.FlowLayoutPanel();
            resultRightCommandPanel = new System.Windows.Forms.FlowLayoutPanel();
            _btnSelectAll = new System.Windows.Forms.Button();
            _btnUnselect = new System.Windows.Forms.Button();
            resultHeaderPanel = new System.Windows.Forms.Panel();
            _progressQuery = new System.Windows.Forms.ProgressBar();
            _labelStatus = new System.Windows.Forms.Label();
            _pnlResultOptions = new System.Windows.Forms.Panel();
            resultOptionLayout = new System.Windows.Forms.TableLayoutPanel();
            resultLabelOptions = new System.Windows.Forms.Label();
            resultRow1 = new System.Windows.Forms.FlowLayoutPanel();
            _ckXray = new System.Windows.Forms.CheckBox();
            _ckFlyToObject = new System.Windows.Forms.CheckBox();
            _ckSelectObject = new System.Windows.Forms.CheckBox();
            _ckKeepStatus = new System.Windows.Forms.CheckBox();
            _ckTopMost = new System.Windows.Forms.CheckBox();
            resultLabelHighlightColor = new System.Windows.Forms.Label();
            resultRow2 = new System.Windows.Forms.FlowLayoutPanel();
            _rbHighlightSelection = new System.Windows.Forms.RadioButton();
            _rbHighlightOriginal = new System.Windows.Forms.RadioButton();
            resultLabelSelectionObjectType = new System.Windows.Forms.Label();
            resultRow3 = new System.Windows.Forms.FlowLayoutPanel();
            _rbSelectionAll = new System.Windows.Forms.RadioButton();
            _rbSelectionOpaque = new System.Windows.Forms.RadioButton();
            _lblSection = new System.Windows.Forms.Label();
            sectionRow = new System.Windows.Forms.FlowLayoutPanel();
            _rbSectionNone = new System.Windows.Forms.RadioButton();
            _rbSectionBox = new System.Windows.Forms.RadioButton();
            _rbSectionInBox = new System.Windows.Forms.RadioButton();
            _lblMargine = new System.Windows.Forms.Label();
            textBoxMargine = new System.Windows.Forms.TextBox();
            _lblResultSection = new System.Windows.Forms.Label();
            _cmbHighlightColorMode = new System.Windows.Forms.ComboBox();
            _cmbSelectionObjectType = new System.Windows.Forms.ComboBox();
            _pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_splitRoot)).BeginInit();
            _splitRoot.Panel1.SuspendLayout();
            _splitRoot.Panel2.SuspendLayout();
            _splitRoot.SuspendLayout();
            _tabSearchOptions.SuspendLayout();
            _tabNode.SuspendLayout();
            nodeLayout.SuspendLayout();
            nodeRow1.SuspendLayout();
            nodeRow2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_spinNodeLevel)).BeginInit();
            nodeRow3.SuspendLayout();
            _tabAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_dgvAttributes)).BeginInit();
            attrCommandRow.SuspendLayout();
            _tabSpace.SuspendLayout();
            spaceLayout.SuspendLayout();
            spaceRow1.SuspendLayout();
            spaceRow2.SuspendLayout();
            spaceBoxRow.SuspendLayout();
            spaceMinRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_spinMinX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_spinMinY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_spinMinZ)).BeginInit();
            spaceMaxRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_spinMaxX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_spinMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_spinMaxZ)).BeginInit();
            spaceCommandRow.SuspendLayout();
            _pnlResult.SuspendLayout();
            resultCommandPanel.SuspendLayout();
            resultHeaderPanel.SuspendLayout();
            _pnlResultOptions.SuspendLayout();
            resultOptionLayout.SuspendLayout();
            resultRow1.SuspendLayout();
            resultRow2.SuspendLayout();
            resultRow3.SuspendLayout();
            sectionRow.SuspendLayout();
            SuspendLayout();
            // _pnlHeader
            _pnlHeader.Controls.Add(_btnClear);
            _pnlHeader.Controls.Add(_btnSearch);
            _pnlHeader.Controls.Add(_ckNodeNameCase);
            _pnlHeader.Controls.Add(_cmbNodeNameLogical);
            _pnlHeader.Controls.Add(_cmbNodeNameMode);
            _pnlHeader.Controls.Add(_txtNodeName);
            _pnlHeader.Controls.Add(_labelName);
            _pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            _pnlHeader.Location = new System.Drawing.Point(0, 0);
            _pnlHeader.Name = "_pnlHeader";
            _pnlHeader.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            _pnlHeader.Size = new System.Drawing.Size(560, 42);
            _pnlHeader.TabIndex = 2;
            // 
            // _btnClear
            // 
            _btnClear.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _btnClear.Location = new System.Drawing.Point(812, 8);
            _btnClear.Name = "_btnClear";
            _btnClear.Size = new System.Drawing.Size(55, 23);
            _btnClear.TabIndex = 5;
            _btnClear.Text = "초기화";
            // 
            // _btnSearch
            // 
            _btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _btnSearch.Location = new System.Drawing.Point(808, 8);
            _btnSearch.Name = "_btnSearch";
            _btnSearch.Size = new System.Drawing.Size(60, 23);
            _btnSearch.TabIndex = 4;
            _btnSearch.Text = "검색";
            // 
            // _btnSaveSet
            // 
            _btnSaveSet.AutoSize = true;
            _btnSaveSet.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _btnSaveSet.Name = "_btnSaveSet";
            _btnSaveSet.Size = new System.Drawing.Size(75, 23);
            _btnSaveSet.TabIndex = 6;
            _btnSaveSet.Text = "조건 저장";
            // 
            // _btnSearchSets
            // 
            _btnSearchSets.AutoSize = true;
            _btnSearchSets.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _btnSearchSets.Name = "_btnSearchSets";
            _btnSearchSets.Size = new System.Drawing.Size(90, 23);
            _btnSearchSets.TabIndex = 7;
            _btnSearchSets.Text = "저장된 검색";
            // 
            // _ckNodeNameCase
            // 
            _ckNodeNameCase.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _ckNodeNameCase.AutoSize = true;
            _ckNodeNameCase.Location = new System.Drawing.Point(754, 12);
            _ckNodeNameCase.Name = "_ckNodeNameCase";
            _ckNodeNameCase.Size = new System.Drawing.Size(72, 16);
            _ckNodeNameCase.TabIndex = 3;
            _ckNodeNameCase.Text = "대소문자";
            // 
            // _cmbNodeNameLogical
            // 
            _cmbNodeNameLogical.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _cmbNodeNameLogical.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbNodeNameLogical.Location = new System.Drawing.Point(661, 10);
            _cmbNodeNameLogical.Name = "_cmbNodeNameLogical";
            _cmbNodeNameLogical.Size = new System.Drawing.Size(55, 20);
            _cmbNodeNameLogical.TabIndex = 2;
            // 
            // _cmbNodeNameMode
            // 
            _cmbNodeNameMode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _cmbNodeNameMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbNodeNameMode.Location = new System.Drawing.Point(565, 10);
            _cmbNodeNameMode.Name = "_cmbNodeNameMode";
            _cmbNodeNameMode.Size = new System.Drawing.Size(90, 20);
            _cmbNodeNameMode.TabIndex = 1;
            // 
            // _txtNodeName
            // 
            _txtNodeName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            _txtNodeName.Location = new System.Drawing.Point(42, 16);
            _txtNodeName.Name = "_txtNodeName";
            _txtNodeName.Size = new System.Drawing.Size(508, 21);
            _txtNodeName.TabIndex = 0;
            // 
            // _labelName
            // 
            _labelName.AutoSize = true;
            _labelName.Location = new System.Drawing.Point(6, 20);
            _labelName.Name = "_labelName";
            _labelName.Size = new System.Drawing.Size(29, 12);
            _labelName.TabIndex = 6;
            _labelName.Text = "이름";
            // 
            // _conditionChipPanel
            // 
            _conditionChipPanel.AutoScroll = true;
            _conditionChipPanel.AutoSize = true;
            _conditionChipPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _conditionChipPanel.Dock = System.Windows.Forms.DockStyle.Top;
            _conditionChipPanel.Location = new System.Drawing.Point(0, 42);
            _conditionChipPanel.MaximumSize = new System.Drawing.Size(0, 68);
            _conditionChipPanel.MinimumSize = new System.Drawing.Size(0, 32);
            _conditionChipPanel.Name = "_conditionChipPanel";
            _conditionChipPanel.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            _conditionChipPanel.Size = new System.Drawing.Size(560, 32);
            _conditionChipPanel.TabIndex = 1;
            // 
            // _splitRoot
            // 
            _splitRoot.Dock = System.Windows.Forms.DockStyle.Fill;
            _splitRoot.Location = new System.Drawing.Point(0, 74);
            _splitRoot.Name = "_splitRoot";
            _splitRoot.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitRoot.Panel1
            // 
            _splitRoot.Panel1.Controls.Add(_tabSearchOptions);
            _splitRoot.Panel1MinSize = 100;
            // 
            // _splitRoot.Panel2
            // 
            _splitRoot.Panel2.Controls.Add(_pnlResult);
            _splitRoot.Panel2MinSize = 150;
            _splitRoot.Size = new System.Drawing.Size(560, 932);
            _splitRoot.SplitterDistance = 230;
            _splitRoot.TabIndex = 0;
            // 
            // _tabSearchOptions
            // 
            _tabSearchOptions.Controls.Add(_tabNode);
            _tabSearchOptions.Controls.Add(_tabAttributes);
            _tabSearchOptions.Controls.Add(_tabSpace);
            _tabSearchOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            _tabSearchOptions.Location = new System.Drawing.Point(0, 0);
            _tabSearchOptions.Name = "_tabSearchOptions";
            _tabSearchOptions.SelectedIndex = 0;
            _tabSearchOptions.Size = new System.Drawing.Size(560, 230);
            _tabSearchOptions.TabIndex = 0;
            // 
            // _tabNode
            // 
            _tabNode.Controls.Add(nodeLayout);
            _tabNode.Location = new System.Drawing.Point(4, 22);
            _tabNode.Name = "_tabNode";
            _tabNode.Size = new System.Drawing.Size(552, 204);
            _tabNode.TabIndex = 0;
            _tabNode.Text = "노드";
            // 
            // nodeLayout
            // 
            nodeLayout.ColumnCount = 2;
            nodeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            nodeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            nodeLayout.Controls.Add(nodeLabelType, 0, 0);
            nodeLayout.Controls.Add(nodeRow1, 1, 0);
            nodeLayout.Controls.Add(nodeLabelSelection, 0, 1);
            nodeLayout.Controls.Add(nodeRow2, 1, 1);
            nodeLayout.Controls.Add(nodeLabelState, 0, 2);
            nodeLayout.Controls.Add(nodeRow3, 1, 2);
            nodeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            nodeLayout.Location = new System.Drawing.Point(0, 0);
            nodeLayout.Name = "nodeLayout";
            nodeLayout.RowCount = 3;
            nodeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            nodeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            nodeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            nodeLayout.Size = new System.Drawing.Size(552, 204);
            nodeLayout.TabIndex = 0;
            // 
            // nodeLabelType
            // 
            nodeLabelType.Dock = System.Windows.Forms.DockStyle.Fill;
            nodeLabelType.Location = new System.Drawing.Point(3, 0);
            nodeLabelType.Name = "nodeLabelType";
            nodeLabelType.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            nodeLabelType.Size = new System.Drawing.Size(66, 34);
            nodeLabelType.TabIndex = 0;
            nodeLabelType.Text = "타입";
            nodeLabelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nodeRow1
            // 
            nodeRow1.Controls.Add(_ckTypeAssembly);
            nodeRow1.Controls.Add(_ckTypePart);
            nodeRow1.Controls.Add(_ckTypeBody);
            nodeRow1.Controls.Add(_ckTypeBodySet);
            nodeRow1.Controls.Add(_ckTypeFace);
            nodeRow1.Dock = System.Windows.Forms.DockStyle.Fill;
            nodeRow1.Location = new System.Drawing.Point(72, 0);
            nodeRow1.Margin = new System.Windows.Forms.Padding(0);
            nodeRow1.Name = "nodeRow1";
            nodeRow1.Padding = new System.Windows.Forms.Padding(4, 9, 0, 0);
            nodeRow1.Size = new System.Drawing.Size(480, 34);
            nodeRow1.TabIndex = 1;
            // 
            // _ckTypeAssembly
            // 
            _ckTypeAssembly.AutoSize = true;
            _ckTypeAssembly.Checked = true;
            _ckTypeAssembly.CheckState = System.Windows.Forms.CheckState.Checked;
            _ckTypeAssembly.Location = new System.Drawing.Point(4, 9);
            _ckTypeAssembly.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckTypeAssembly.Name = "_ckTypeAssembly";
            _ckTypeAssembly.Size = new System.Drawing.Size(81, 16);
            _ckTypeAssembly.TabIndex = 0;
            _ckTypeAssembly.Text = "Assembly";
            // 
            // _ckTypePart
            // 
            _ckTypePart.AutoSize = true;
            _ckTypePart.Checked = true;
            _ckTypePart.CheckState = System.Windows.Forms.CheckState.Checked;
            _ckTypePart.Location = new System.Drawing.Point(95, 9);
            _ckTypePart.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckTypePart.Name = "_ckTypePart";
            _ckTypePart.Size = new System.Drawing.Size(46, 16);
            _ckTypePart.TabIndex = 1;
            _ckTypePart.Text = "Part";
            // 
            // _ckTypeBody
            // 
            _ckTypeBody.AutoSize = true;
            _ckTypeBody.Location = new System.Drawing.Point(151, 9);
            _ckTypeBody.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckTypeBody.Name = "_ckTypeBody";
            _ckTypeBody.Size = new System.Drawing.Size(53, 16);
            _ckTypeBody.TabIndex = 2;
            _ckTypeBody.Text = "Body";
            // 
            // _ckTypeBodySet
            // 
            _ckTypeBodySet.AutoSize = true;
            _ckTypeBodySet.Location = new System.Drawing.Point(214, 9);
            _ckTypeBodySet.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckTypeBodySet.Name = "_ckTypeBodySet";
            _ckTypeBodySet.Size = new System.Drawing.Size(71, 16);
            _ckTypeBodySet.TabIndex = 3;
            _ckTypeBodySet.Text = "BodySet";
            // 
            // _ckTypeFace
            // 
            _ckTypeFace.AutoSize = true;
            _ckTypeFace.Location = new System.Drawing.Point(295, 9);
            _ckTypeFace.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckTypeFace.Name = "_ckTypeFace";
            _ckTypeFace.Size = new System.Drawing.Size(52, 16);
            _ckTypeFace.TabIndex = 4;
            _ckTypeFace.Text = "Face";
            // 
            // nodeLabelSelection
            // 
            nodeLabelSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            nodeLabelSelection.Location = new System.Drawing.Point(3, 34);
            nodeLabelSelection.Name = "nodeLabelSelection";
            nodeLabelSelection.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            nodeLabelSelection.Size = new System.Drawing.Size(66, 34);
            nodeLabelSelection.TabIndex = 2;
            nodeLabelSelection.Text = "선택";
            nodeLabelSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nodeRow2
            // 
            nodeRow2.Controls.Add(_ckSelDeselected);
            nodeRow2.Controls.Add(_ckSelDirect);
            nodeRow2.Controls.Add(_ckSelIndirect);
            nodeRow2.Controls.Add(_ckSelLocked);
            nodeRow2.Controls.Add(_ckNodeLevel);
            nodeRow2.Controls.Add(_spinNodeLevel);
            nodeRow2.Dock = System.Windows.Forms.DockStyle.Fill;
            nodeRow2.Location = new System.Drawing.Point(72, 34);
            nodeRow2.Margin = new System.Windows.Forms.Padding(0);
            nodeRow2.Name = "nodeRow2";
            nodeRow2.Padding = new System.Windows.Forms.Padding(4, 9, 0, 0);
            nodeRow2.Size = new System.Drawing.Size(480, 34);
            nodeRow2.TabIndex = 3;
            // 
            // _ckSelDeselected
            // 
            _ckSelDeselected.AutoSize = true;
            _ckSelDeselected.Location = new System.Drawing.Point(4, 9);
            _ckSelDeselected.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckSelDeselected.Name = "_ckSelDeselected";
            _ckSelDeselected.Size = new System.Drawing.Size(60, 16);
            _ckSelDeselected.TabIndex = 0;
            _ckSelDeselected.Text = "미선택";
            // 
            // _ckSelDirect
            // 
            _ckSelDirect.AutoSize = true;
            _ckSelDirect.Location = new System.Drawing.Point(74, 9);
            _ckSelDirect.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckSelDirect.Name = "_ckSelDirect";
            _ckSelDirect.Size = new System.Drawing.Size(48, 16);
            _ckSelDirect.TabIndex = 1;
            _ckSelDirect.Text = "직접";
            // 
            // _ckSelIndirect
            // 
            _ckSelIndirect.AutoSize = true;
            _ckSelIndirect.Location = new System.Drawing.Point(132, 9);
            _ckSelIndirect.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckSelIndirect.Name = "_ckSelIndirect";
            _ckSelIndirect.Size = new System.Drawing.Size(48, 16);
            _ckSelIndirect.TabIndex = 2;
            _ckSelIndirect.Text = "간접";
            // 
            // _ckSelLocked
            // 
            _ckSelLocked.AutoSize = true;
            _ckSelLocked.Location = new System.Drawing.Point(190, 9);
            _ckSelLocked.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckSelLocked.Name = "_ckSelLocked";
            _ckSelLocked.Size = new System.Drawing.Size(48, 16);
            _ckSelLocked.TabIndex = 3;
            _ckSelLocked.Text = "잠금";
            // 
            // _ckNodeLevel
            // 
            _ckNodeLevel.AutoSize = true;
            _ckNodeLevel.Location = new System.Drawing.Point(268, 9);
            _ckNodeLevel.Margin = new System.Windows.Forms.Padding(20, 0, 6, 0);
            _ckNodeLevel.Name = "_ckNodeLevel";
            _ckNodeLevel.Size = new System.Drawing.Size(100, 16);
            _ckNodeLevel.TabIndex = 4;
            _ckNodeLevel.Text = "노드레벨 사용";
            // 
            // _spinNodeLevel
            // 
            _spinNodeLevel.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            _spinNodeLevel.Location = new System.Drawing.Point(374, 9);
            _spinNodeLevel.Margin = new System.Windows.Forms.Padding(0);
            _spinNodeLevel.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            _spinNodeLevel.Name = "_spinNodeLevel";
            _spinNodeLevel.Size = new System.Drawing.Size(60, 21);
            _spinNodeLevel.TabIndex = 5;
            // 
            // nodeLabelState
            // 
            nodeLabelState.Dock = System.Windows.Forms.DockStyle.Fill;
            nodeLabelState.Location = new System.Drawing.Point(3, 68);
            nodeLabelState.Name = "nodeLabelState";
            nodeLabelState.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            nodeLabelState.Size = new System.Drawing.Size(66, 136);
            nodeLabelState.TabIndex = 4;
            nodeLabelState.Text = "상태";
            nodeLabelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nodeRow3
            // 
            nodeRow3.Controls.Add(_cmbVisible);
            nodeRow3.Controls.Add(_cmbLeaf);
            nodeRow3.Controls.Add(_cmbHasAttributes);
            nodeRow3.Controls.Add(_cmbOverrideIgnored);
            nodeRow3.Dock = System.Windows.Forms.DockStyle.Fill;
            nodeRow3.Location = new System.Drawing.Point(72, 68);
            nodeRow3.Margin = new System.Windows.Forms.Padding(0);
            nodeRow3.Name = "nodeRow3";
            nodeRow3.Padding = new System.Windows.Forms.Padding(4, 7, 0, 0);
            nodeRow3.Size = new System.Drawing.Size(480, 136);
            nodeRow3.TabIndex = 5;
            // 
            // _cmbVisible
            // 
            _cmbVisible.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _cmbVisible.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbVisible.Location = new System.Drawing.Point(4, 7);
            _cmbVisible.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _cmbVisible.Name = "_cmbVisible";
            _cmbVisible.Size = new System.Drawing.Size(132, 20);
            _cmbVisible.TabIndex = 0;
            // 
            // _cmbLeaf
            // 
            _cmbLeaf.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _cmbLeaf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbLeaf.Location = new System.Drawing.Point(125, 7);
            _cmbLeaf.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _cmbLeaf.Name = "_cmbLeaf";
            _cmbLeaf.Size = new System.Drawing.Size(95, 20);
            _cmbLeaf.TabIndex = 1;
            // 
            // _cmbHasAttributes
            // 
            _cmbHasAttributes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _cmbHasAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbHasAttributes.Location = new System.Drawing.Point(226, 7);
            _cmbHasAttributes.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _cmbHasAttributes.Name = "_cmbHasAttributes";
            _cmbHasAttributes.Size = new System.Drawing.Size(100, 20);
            _cmbHasAttributes.TabIndex = 2;
            // 
            // _cmbOverrideIgnored
            // 
            _cmbOverrideIgnored.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _cmbOverrideIgnored.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbOverrideIgnored.Location = new System.Drawing.Point(332, 7);
            _cmbOverrideIgnored.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _cmbOverrideIgnored.Name = "_cmbOverrideIgnored";
            _cmbOverrideIgnored.Size = new System.Drawing.Size(120, 20);
            _cmbOverrideIgnored.TabIndex = 3;
            // 
            // _tabAttributes
            // 
            _tabAttributes.Controls.Add(_dgvAttributes);
            _tabAttributes.Controls.Add(attrCommandRow);
            _tabAttributes.Location = new System.Drawing.Point(4, 22);
            _tabAttributes.Name = "_tabAttributes";
            _tabAttributes.Size = new System.Drawing.Size(552, 204);
            _tabAttributes.TabIndex = 1;
            _tabAttributes.Text = "속성";
            // 
            // _dgvAttributes
            // 
            _dgvAttributes.AllowUserToAddRows = false;
            _dgvAttributes.AllowUserToDeleteRows = false;
            _dgvAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            _dgvAttributes.Location = new System.Drawing.Point(0, 34);
            _dgvAttributes.MultiSelect = false;
            _dgvAttributes.Name = "_dgvAttributes";
            _dgvAttributes.RowHeadersVisible = false;
            _dgvAttributes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            _dgvAttributes.Size = new System.Drawing.Size(552, 170);
            _dgvAttributes.TabIndex = 1;
            // 
            // attrCommandRow
            // 
            attrCommandRow.Controls.Add(attrLabelCondition);
            attrCommandRow.Controls.Add(_cmbAttributeLogical);
            attrCommandRow.Controls.Add(_btnAddAttr);
            attrCommandRow.Controls.Add(_btnRemoveAttr);
            attrCommandRow.Controls.Add(_ckShowAdvanced);
            attrCommandRow.Dock = System.Windows.Forms.DockStyle.Top;
            attrCommandRow.Location = new System.Drawing.Point(0, 0);
            attrCommandRow.Name = "attrCommandRow";
            attrCommandRow.Padding = new System.Windows.Forms.Padding(2, 4, 2, 0);
            attrCommandRow.Size = new System.Drawing.Size(552, 34);
            attrCommandRow.TabIndex = 0;
            // 
            // attrLabelCondition
            // 
            attrLabelCondition.AutoSize = true;
            attrLabelCondition.Location = new System.Drawing.Point(2, 7);
            attrLabelCondition.Margin = new System.Windows.Forms.Padding(0, 3, 4, 0);
            attrLabelCondition.Name = "attrLabelCondition";
            attrLabelCondition.Size = new System.Drawing.Size(29, 12);
            attrLabelCondition.TabIndex = 0;
            attrLabelCondition.Text = "조건";
            // 
            // _cmbAttributeLogical
            // 
            _cmbAttributeLogical.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbAttributeLogical.Location = new System.Drawing.Point(35, 4);
            _cmbAttributeLogical.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            _cmbAttributeLogical.Name = "_cmbAttributeLogical";
            _cmbAttributeLogical.Size = new System.Drawing.Size(55, 20);
            _cmbAttributeLogical.TabIndex = 1;
            // 
            // _btnAddAttr
            // 
            _btnAddAttr.AutoSize = true;
            _btnAddAttr.Location = new System.Drawing.Point(98, 4);
            _btnAddAttr.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _btnAddAttr.Name = "_btnAddAttr";
            _btnAddAttr.Size = new System.Drawing.Size(55, 23);
            _btnAddAttr.TabIndex = 2;
            _btnAddAttr.Text = "추가";
            // 
            // _btnRemoveAttr
            // 
            _btnRemoveAttr.AutoSize = true;
            _btnRemoveAttr.Location = new System.Drawing.Point(157, 4);
            _btnRemoveAttr.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            _btnRemoveAttr.Name = "_btnRemoveAttr";
            _btnRemoveAttr.Size = new System.Drawing.Size(55, 23);
            _btnRemoveAttr.TabIndex = 3;
            _btnRemoveAttr.Text = "삭제";
            // 
            // _ckShowAdvanced
            // 
            _ckShowAdvanced.AutoSize = true;
            _ckShowAdvanced.Location = new System.Drawing.Point(220, 8);
            _ckShowAdvanced.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            _ckShowAdvanced.Name = "_ckShowAdvanced";
            _ckShowAdvanced.Size = new System.Drawing.Size(60, 16);
            _ckShowAdvanced.TabIndex = 4;
            _ckShowAdvanced.Text = "고급열";
            // 
            // _tabSpace
            // 
            _tabSpace.Controls.Add(spaceLayout);
            _tabSpace.Location = new System.Drawing.Point(4, 22);
            _tabSpace.Name = "_tabSpace";
            _tabSpace.Size = new System.Drawing.Size(552, 204);
            _tabSpace.TabIndex = 2;
            _tabSpace.Text = "공간";
            // 
            // spaceLayout
            // 
            spaceLayout.ColumnCount = 2;
            spaceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            spaceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            spaceLayout.Controls.Add(spaceLabelArea, 0, 0);
            spaceLayout.Controls.Add(spaceRow1, 1, 0);
            spaceLayout.Controls.Add(spaceLabelRelation, 0, 1);
            spaceLayout.Controls.Add(spaceRow2, 1, 1);
            spaceLayout.Controls.Add(spaceLabelBox, 0, 2);
            spaceLayout.Controls.Add(spaceBoxRow, 1, 2);
            spaceLayout.Controls.Add(spaceLabelMin, 0, 3);
            spaceLayout.Controls.Add(spaceMinRow, 1, 3);
            spaceLayout.Controls.Add(spaceLabelMax, 0, 4);
            spaceLayout.Controls.Add(spaceMaxRow, 1, 4);
            spaceLayout.Controls.Add(spaceLabelCommand, 0, 5);
            spaceLayout.Controls.Add(spaceCommandRow, 1, 5);
            spaceLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceLayout.Location = new System.Drawing.Point(0, 0);
            spaceLayout.Name = "spaceLayout";
            spaceLayout.RowCount = 7;
            spaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            spaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            spaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            spaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            spaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            spaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            spaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            spaceLayout.Size = new System.Drawing.Size(552, 204);
            spaceLayout.TabIndex = 0;
            // 
            // spaceLabelArea
            // 
            spaceLabelArea.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceLabelArea.Location = new System.Drawing.Point(3, 0);
            spaceLabelArea.Name = "spaceLabelArea";
            spaceLabelArea.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            spaceLabelArea.Size = new System.Drawing.Size(66, 34);
            spaceLabelArea.TabIndex = 0;
            spaceLabelArea.Text = "영역";
            spaceLabelArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spaceRow1
            // 
            spaceRow1.Controls.Add(_ckUseBoundingBox);
            spaceRow1.Controls.Add(_ckRawBoundingBox);
            spaceRow1.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceRow1.Location = new System.Drawing.Point(75, 3);
            spaceRow1.Name = "spaceRow1";
            spaceRow1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            spaceRow1.Size = new System.Drawing.Size(474, 28);
            spaceRow1.TabIndex = 1;
            // 
            // _ckUseBoundingBox
            // 
            _ckUseBoundingBox.AutoSize = true;
            _ckUseBoundingBox.Location = new System.Drawing.Point(0, 6);
            _ckUseBoundingBox.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckUseBoundingBox.Name = "_ckUseBoundingBox";
            _ckUseBoundingBox.Size = new System.Drawing.Size(76, 16);
            _ckUseBoundingBox.TabIndex = 0;
            _ckUseBoundingBox.Text = "영역 조건";
            // 
            // _ckRawBoundingBox
            // 
            _ckRawBoundingBox.AutoSize = true;
            _ckRawBoundingBox.Location = new System.Drawing.Point(86, 6);
            _ckRawBoundingBox.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            _ckRawBoundingBox.Name = "_ckRawBoundingBox";
            _ckRawBoundingBox.Size = new System.Drawing.Size(128, 16);
            _ckRawBoundingBox.TabIndex = 1;
            _ckRawBoundingBox.Text = "Raw BoundingBox";
            // 
            // spaceLabelRelation
            // 
            spaceLabelRelation.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceLabelRelation.Location = new System.Drawing.Point(3, 34);
            spaceLabelRelation.Name = "spaceLabelRelation";
            spaceLabelRelation.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            spaceLabelRelation.Size = new System.Drawing.Size(66, 34);
            spaceLabelRelation.TabIndex = 2;
            spaceLabelRelation.Text = "관계";
            spaceLabelRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spaceRow2
            // 
            spaceRow2.Controls.Add(_ckBoundingDisjoint);
            spaceRow2.Controls.Add(_ckBoundingTouch);
            spaceRow2.Controls.Add(_ckBoundingEqual);
            spaceRow2.Controls.Add(_ckBoundingContain);
            spaceRow2.Controls.Add(_ckBoundingWithin);
            spaceRow2.Controls.Add(_ckBoundingOverlap);
            spaceRow2.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceRow2.Location = new System.Drawing.Point(75, 37);
            spaceRow2.Name = "spaceRow2";
            spaceRow2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            spaceRow2.Size = new System.Drawing.Size(474, 28);
            spaceRow2.TabIndex = 3;
            // 
            // _ckBoundingDisjoint
            // 
            _ckBoundingDisjoint.AutoSize = true;
            _ckBoundingDisjoint.Location = new System.Drawing.Point(0, 6);
            _ckBoundingDisjoint.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _ckBoundingDisjoint.Name = "_ckBoundingDisjoint";
            _ckBoundingDisjoint.Size = new System.Drawing.Size(48, 16);
            _ckBoundingDisjoint.TabIndex = 0;
            _ckBoundingDisjoint.Text = "분리";
            // 
            // _ckBoundingTouch
            // 
            _ckBoundingTouch.AutoSize = true;
            _ckBoundingTouch.Location = new System.Drawing.Point(54, 6);
            _ckBoundingTouch.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _ckBoundingTouch.Name = "_ckBoundingTouch";
            _ckBoundingTouch.Size = new System.Drawing.Size(48, 16);
            _ckBoundingTouch.TabIndex = 1;
            _ckBoundingTouch.Text = "접촉";
            // 
            // _ckBoundingEqual
            // 
            _ckBoundingEqual.AutoSize = true;
            _ckBoundingEqual.Location = new System.Drawing.Point(108, 6);
            _ckBoundingEqual.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _ckBoundingEqual.Name = "_ckBoundingEqual";
            _ckBoundingEqual.Size = new System.Drawing.Size(48, 16);
            _ckBoundingEqual.TabIndex = 2;
            _ckBoundingEqual.Text = "일치";
            // 
            // _ckBoundingContain
            // 
            _ckBoundingContain.AutoSize = true;
            _ckBoundingContain.Location = new System.Drawing.Point(162, 6);
            _ckBoundingContain.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _ckBoundingContain.Name = "_ckBoundingContain";
            _ckBoundingContain.Size = new System.Drawing.Size(48, 16);
            _ckBoundingContain.TabIndex = 3;
            _ckBoundingContain.Text = "포함";
            // 
            // _ckBoundingWithin
            // 
            _ckBoundingWithin.AutoSize = true;
            _ckBoundingWithin.Checked = true;
            _ckBoundingWithin.CheckState = System.Windows.Forms.CheckState.Checked;
            _ckBoundingWithin.Location = new System.Drawing.Point(216, 6);
            _ckBoundingWithin.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _ckBoundingWithin.Name = "_ckBoundingWithin";
            _ckBoundingWithin.Size = new System.Drawing.Size(48, 16);
            _ckBoundingWithin.TabIndex = 4;
            _ckBoundingWithin.Text = "소속";
            // 
            // _ckBoundingOverlap
            // 
            _ckBoundingOverlap.AutoSize = true;
            _ckBoundingOverlap.Checked = true;
            _ckBoundingOverlap.CheckState = System.Windows.Forms.CheckState.Checked;
            _ckBoundingOverlap.Location = new System.Drawing.Point(270, 6);
            _ckBoundingOverlap.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _ckBoundingOverlap.Name = "_ckBoundingOverlap";
            _ckBoundingOverlap.Size = new System.Drawing.Size(48, 16);
            _ckBoundingOverlap.TabIndex = 5;
            _ckBoundingOverlap.Text = "겹침";
            // 
            // spaceLabelBox
            // 
            spaceLabelBox.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceLabelBox.Location = new System.Drawing.Point(3, 68);
            spaceLabelBox.Name = "spaceLabelBox";
            spaceLabelBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            spaceLabelBox.Size = new System.Drawing.Size(66, 34);
            spaceLabelBox.TabIndex = 10;
            spaceLabelBox.Text = "박스";
            spaceLabelBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spaceBoxRow
            // 
            spaceBoxRow.Controls.Add(_cmbSpaceBox);
            spaceBoxRow.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceBoxRow.Location = new System.Drawing.Point(75, 71);
            spaceBoxRow.Name = "spaceBoxRow";
            spaceBoxRow.Padding = new System.Windows.Forms.Padding(4);
            spaceBoxRow.Size = new System.Drawing.Size(474, 28);
            spaceBoxRow.TabIndex = 11;
            // 
            // _cmbSpaceBox
            // 
            _cmbSpaceBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbSpaceBox.Location = new System.Drawing.Point(4, 4);
            _cmbSpaceBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _cmbSpaceBox.Name = "_cmbSpaceBox";
            _cmbSpaceBox.Size = new System.Drawing.Size(278, 20);
            _cmbSpaceBox.TabIndex = 0;
            // 
            // spaceLabelMin
            // 
            spaceLabelMin.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceLabelMin.Location = new System.Drawing.Point(3, 102);
            spaceLabelMin.Name = "spaceLabelMin";
            spaceLabelMin.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            spaceLabelMin.Size = new System.Drawing.Size(66, 34);
            spaceLabelMin.TabIndex = 4;
            spaceLabelMin.Text = "Min";
            spaceLabelMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spaceMinRow
            // 
            spaceMinRow.Controls.Add(_spinMinX);
            spaceMinRow.Controls.Add(_spinMinY);
            spaceMinRow.Controls.Add(_spinMinZ);
            spaceMinRow.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceMinRow.Location = new System.Drawing.Point(75, 105);
            spaceMinRow.Name = "spaceMinRow";
            spaceMinRow.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            spaceMinRow.Size = new System.Drawing.Size(474, 28);
            spaceMinRow.TabIndex = 5;
            // 
            // _spinMinX
            // 
            _spinMinX.DecimalPlaces = 3;
            _spinMinX.Location = new System.Drawing.Point(0, 3);
            _spinMinX.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _spinMinX.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            _spinMinX.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            _spinMinX.Name = "_spinMinX";
            _spinMinX.Size = new System.Drawing.Size(90, 21);
            _spinMinX.TabIndex = 0;
            // 
            // _spinMinY
            // 
            _spinMinY.DecimalPlaces = 3;
            _spinMinY.Location = new System.Drawing.Point(94, 3);
            _spinMinY.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _spinMinY.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            _spinMinY.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            _spinMinY.Name = "_spinMinY";
            _spinMinY.Size = new System.Drawing.Size(90, 21);
            _spinMinY.TabIndex = 1;
            // 
            // _spinMinZ
            // 
            _spinMinZ.DecimalPlaces = 3;
            _spinMinZ.Location = new System.Drawing.Point(188, 3);
            _spinMinZ.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _spinMinZ.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            _spinMinZ.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            _spinMinZ.Name = "_spinMinZ";
            _spinMinZ.Size = new System.Drawing.Size(90, 21);
            _spinMinZ.TabIndex = 2;
            // 
            // spaceLabelMax
            // 
            spaceLabelMax.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceLabelMax.Location = new System.Drawing.Point(3, 136);
            spaceLabelMax.Name = "spaceLabelMax";
            spaceLabelMax.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            spaceLabelMax.Size = new System.Drawing.Size(66, 34);
            spaceLabelMax.TabIndex = 6;
            spaceLabelMax.Text = "Max";
            spaceLabelMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spaceMaxRow
            // 
            spaceMaxRow.Controls.Add(_spinMaxX);
            spaceMaxRow.Controls.Add(_spinMaxY);
            spaceMaxRow.Controls.Add(_spinMaxZ);
            spaceMaxRow.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceMaxRow.Location = new System.Drawing.Point(75, 139);
            spaceMaxRow.Name = "spaceMaxRow";
            spaceMaxRow.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            spaceMaxRow.Size = new System.Drawing.Size(474, 28);
            spaceMaxRow.TabIndex = 7;
            // 
            // _spinMaxX
            // 
            _spinMaxX.DecimalPlaces = 3;
            _spinMaxX.Location = new System.Drawing.Point(0, 3);
            _spinMaxX.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _spinMaxX.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            _spinMaxX.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            _spinMaxX.Name = "_spinMaxX";
            _spinMaxX.Size = new System.Drawing.Size(90, 21);
            _spinMaxX.TabIndex = 0;
            // 
            // _spinMaxY
            // 
            _spinMaxY.DecimalPlaces = 3;
            _spinMaxY.Location = new System.Drawing.Point(94, 3);
            _spinMaxY.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _spinMaxY.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            _spinMaxY.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            _spinMaxY.Name = "_spinMaxY";
            _spinMaxY.Size = new System.Drawing.Size(90, 21);
            _spinMaxY.TabIndex = 1;
            // 
            // _spinMaxZ
            // 
            _spinMaxZ.DecimalPlaces = 3;
            _spinMaxZ.Location = new System.Drawing.Point(188, 3);
            _spinMaxZ.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _spinMaxZ.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            _spinMaxZ.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            _spinMaxZ.Name = "_spinMaxZ";
            _spinMaxZ.Size = new System.Drawing.Size(90, 21);
            _spinMaxZ.TabIndex = 2;
            // 
            // spaceLabelCommand
            // 
            spaceLabelCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceLabelCommand.Location = new System.Drawing.Point(3, 170);
            spaceLabelCommand.Name = "spaceLabelCommand";
            spaceLabelCommand.Size = new System.Drawing.Size(66, 34);
            spaceLabelCommand.TabIndex = 8;
            // 
            // spaceCommandRow
            // 
            spaceCommandRow.Controls.Add(_btnSetSceneBoundingBox);
            spaceCommandRow.Controls.Add(_btnSelectBoundingBox);
            spaceCommandRow.Dock = System.Windows.Forms.DockStyle.Fill;
            spaceCommandRow.Location = new System.Drawing.Point(75, 173);
            spaceCommandRow.Name = "spaceCommandRow";
            spaceCommandRow.Size = new System.Drawing.Size(474, 28);
            spaceCommandRow.TabIndex = 9;
            // 
            // _btnSetSceneBoundingBox
            // 
            _btnSetSceneBoundingBox.AutoSize = true;
            _btnSetSceneBoundingBox.Location = new System.Drawing.Point(0, 0);
            _btnSetSceneBoundingBox.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _btnSetSceneBoundingBox.Name = "_btnSetSceneBoundingBox";
            _btnSetSceneBoundingBox.Size = new System.Drawing.Size(90, 23);
            _btnSetSceneBoundingBox.TabIndex = 0;
            _btnSetSceneBoundingBox.Text = "Model BBox";
            // 
            // _btnSelectBoundingBox
            // 
            _btnSelectBoundingBox.AutoSize = true;
            _btnSelectBoundingBox.Location = new System.Drawing.Point(96, 0);
            _btnSelectBoundingBox.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            _btnSelectBoundingBox.Name = "_btnSelectBoundingBox";
            _btnSelectBoundingBox.Size = new System.Drawing.Size(100, 23);
            _btnSelectBoundingBox.TabIndex = 1;
            _btnSelectBoundingBox.Text = "3D 영역 선택";
            // 
            // _pnlResult
            // 
            _pnlResult.Controls.Add(_lvResult);
            _pnlResult.Controls.Add(resultCommandPanel);
            _pnlResult.Controls.Add(resultHeaderPanel);
            _pnlResult.Controls.Add(_pnlResultOptions);
            _pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            _pnlResult.Location = new System.Drawing.Point(0, 0);
            _pnlResult.Name = "_pnlResult";
            _pnlResult.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            _pnlResult.Size = new System.Drawing.Size(560, 698);
            _pnlResult.TabIndex = 0;
            // 
            // _lvResult
            // 
            _lvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { _colResultName, _colResultType });
            _lvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            _lvResult.FullRowSelect = true;
            _lvResult.GridLines = true;
            _lvResult.HideSelection = false;
            _lvResult.Location = new System.Drawing.Point(0, 191);
            _lvResult.Name = "_lvResult";
            _lvResult.Size = new System.Drawing.Size(560, 475);
            _lvResult.TabIndex = 0;
            _lvResult.UseCompatibleStateImageBehavior = false;
            _lvResult.View = System.Windows.Forms.View.Details;
            _lvResult.VirtualMode = true;
            // 
            // _colResultName
            // 
            _colResultName.Text = "이름";
            _colResultName.Width = 435;
            // 
            // _colResultType
            // 
            _colResultType.Text = "유형";
            _colResultType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            _colResultType.Width = 100;
            // 
            // resultCommandPanel
            // 
            resultCommandPanel.Controls.Add(searchSetCommandPanel);
            resultCommandPanel.Controls.Add(resultRightCommandPanel);
            resultCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            resultCommandPanel.Location = new System.Drawing.Point(0, 666);
            resultCommandPanel.Name = "resultCommandPanel";
            resultCommandPanel.Size = new System.Drawing.Size(560, 32);
            resultCommandPanel.TabIndex = 1;
            // 
            // searchSetCommandPanel
            // 
            searchSetCommandPanel.AutoSize = true;
            searchSetCommandPanel.Controls.Add(_btnSaveSet);
            searchSetCommandPanel.Controls.Add(_btnSearchSets);
            searchSetCommandPanel.Dock = System.Windows.Forms.DockStyle.Left;
            searchSetCommandPanel.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            searchSetCommandPanel.Name = "searchSetCommandPanel";
            searchSetCommandPanel.Padding = new System.Windows.Forms.Padding(6, 4, 0, 4);
            searchSetCommandPanel.WrapContents = false;
            // 
            // resultRightCommandPanel
            // 
            resultRightCommandPanel.Controls.Add(_btnSelectAll);
            resultRightCommandPanel.Controls.Add(_btnUnselect);
            resultRightCommandPanel.Dock = System.Windows.Forms.DockStyle.Right;
            resultRightCommandPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            resultRightCommandPanel.Name = "resultRightCommandPanel";
            resultRightCommandPanel.Padding = new System.Windows.Forms.Padding(0, 4, 6, 4);
            resultRightCommandPanel.Size = new System.Drawing.Size(280, 32);
            resultRightCommandPanel.WrapContents = false;
            // 
            // _btnSelectAll
            // 
            _btnSelectAll.Location = new System.Drawing.Point(444, 4);
            _btnSelectAll.Margin = new System.Windows.Forms.Padding(0);
            _btnSelectAll.Name = "_btnSelectAll";
            _btnSelectAll.Size = new System.Drawing.Size(110, 23);
            _btnSelectAll.TabIndex = 0;
            _btnSelectAll.Text = "결과 전체 선택";
            // 
            // _btnUnselect
            // 
            _btnUnselect.Location = new System.Drawing.Point(344, 4);
            _btnUnselect.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            _btnUnselect.Name = "_btnUnselect";
            _btnUnselect.Size = new System.Drawing.Size(100, 23);
            _btnUnselect.TabIndex = 1;
            _btnUnselect.Text = "선택 초기화";
            // 
            // resultHeaderPanel
            // 
            resultHeaderPanel.Controls.Add(_progressQuery);
            resultHeaderPanel.Controls.Add(_labelStatus);
            resultHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            resultHeaderPanel.Location = new System.Drawing.Point(0, 165);
            resultHeaderPanel.Name = "resultHeaderPanel";
            resultHeaderPanel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            resultHeaderPanel.Size = new System.Drawing.Size(560, 26);
            resultHeaderPanel.TabIndex = 2;
            // 
            // _progressQuery
            // 
            _progressQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            _progressQuery.Location = new System.Drawing.Point(43, 2);
            _progressQuery.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _progressQuery.Name = "_progressQuery";
            _progressQuery.Size = new System.Drawing.Size(517, 22);
            _progressQuery.TabIndex = 0;
            // 
            // _labelStatus
            // 
            _labelStatus.AutoSize = true;
            _labelStatus.Dock = System.Windows.Forms.DockStyle.Left;
            _labelStatus.Location = new System.Drawing.Point(0, 2);
            _labelStatus.Name = "_labelStatus";
            _labelStatus.Padding = new System.Windows.Forms.Padding(6, 4, 8, 0);
            _labelStatus.Size = new System.Drawing.Size(43, 16);
            _labelStatus.TabIndex = 1;
            _labelStatus.Text = "준비";
            // 
            // _pnlResultOptions
            // 
            _pnlResultOptions.Controls.Add(resultOptionLayout);
            _pnlResultOptions.Controls.Add(_lblResultSection);
            _pnlResultOptions.Dock = System.Windows.Forms.DockStyle.Top;
            _pnlResultOptions.Location = new System.Drawing.Point(0, 1);
            _pnlResultOptions.Name = "_pnlResultOptions";
            _pnlResultOptions.Padding = new System.Windows.Forms.Padding(0, 22, 0, 0);
            _pnlResultOptions.Size = new System.Drawing.Size(560, 164);
            _pnlResultOptions.TabIndex = 3;
            // 
            // resultOptionLayout
            // 
            resultOptionLayout.BackColor = System.Drawing.SystemColors.Control;
            resultOptionLayout.ColumnCount = 2;
            resultOptionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            resultOptionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            resultOptionLayout.Controls.Add(resultLabelOptions, 0, 0);
            resultOptionLayout.Controls.Add(resultRow1, 1, 0);
            resultOptionLayout.Controls.Add(resultLabelHighlightColor, 0, 1);
            resultOptionLayout.Controls.Add(resultRow2, 1, 1);
            resultOptionLayout.Controls.Add(resultLabelSelectionObjectType, 0, 2);
            resultOptionLayout.Controls.Add(resultRow3, 1, 2);
            resultOptionLayout.Controls.Add(_lblSection, 0, 3);
            resultOptionLayout.Controls.Add(sectionRow, 1, 3);
            resultOptionLayout.Dock = System.Windows.Forms.DockStyle.Top;
            resultOptionLayout.Location = new System.Drawing.Point(0, 22);
            resultOptionLayout.Name = "resultOptionLayout";
            resultOptionLayout.RowCount = 4;
            resultOptionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            resultOptionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            resultOptionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            resultOptionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            resultOptionLayout.Size = new System.Drawing.Size(560, 136);
            resultOptionLayout.TabIndex = 0;
            // 
            // resultLabelOptions
            // 
            resultLabelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            resultLabelOptions.Location = new System.Drawing.Point(3, 0);
            resultLabelOptions.Name = "resultLabelOptions";
            resultLabelOptions.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            resultLabelOptions.Size = new System.Drawing.Size(74, 34);
            resultLabelOptions.TabIndex = 0;
            resultLabelOptions.Text = "옵션";
            resultLabelOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // resultRow1
            // 
            resultRow1.Controls.Add(_ckXray);
            resultRow1.Controls.Add(_ckFlyToObject);
            resultRow1.Controls.Add(_ckSelectObject);
            resultRow1.Controls.Add(_ckKeepStatus);
            resultRow1.Controls.Add(_ckTopMost);
            resultRow1.Dock = System.Windows.Forms.DockStyle.Fill;
            resultRow1.Location = new System.Drawing.Point(80, 0);
            resultRow1.Margin = new System.Windows.Forms.Padding(0);
            resultRow1.Name = "resultRow1";
            resultRow1.Padding = new System.Windows.Forms.Padding(4, 7, 0, 0);
            resultRow1.Size = new System.Drawing.Size(480, 34);
            resultRow1.TabIndex = 1;
            // 
            // _ckXray
            // 
            _ckXray.AutoSize = true;
            _ckXray.Checked = true;
            _ckXray.CheckState = System.Windows.Forms.CheckState.Checked;
            _ckXray.Location = new System.Drawing.Point(4, 9);
            _ckXray.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _ckXray.Name = "_ckXray";
            _ckXray.Size = new System.Drawing.Size(78, 16);
            _ckXray.TabIndex = 0;
            _ckXray.Text = "Xray 모드";
            // 
            // _ckFlyToObject
            // 
            _ckFlyToObject.AutoSize = true;
            _ckFlyToObject.Checked = true;
            _ckFlyToObject.CheckState = System.Windows.Forms.CheckState.Checked;
            _ckFlyToObject.Location = new System.Drawing.Point(94, 9);
            _ckFlyToObject.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _ckFlyToObject.Name = "_ckFlyToObject";
            _ckFlyToObject.Size = new System.Drawing.Size(88, 16);
            _ckFlyToObject.TabIndex = 1;
            _ckFlyToObject.Text = "개체로 비행";
            // 
            // _ckSelectObject
            // 
            _ckSelectObject.AutoSize = true;
            _ckSelectObject.Checked = true;
            _ckSelectObject.CheckState = System.Windows.Forms.CheckState.Checked;
            _ckSelectObject.Location = new System.Drawing.Point(194, 9);
            _ckSelectObject.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _ckSelectObject.Name = "_ckSelectObject";
            _ckSelectObject.Size = new System.Drawing.Size(76, 16);
            _ckSelectObject.TabIndex = 2;
            _ckSelectObject.Text = "개체 선택";
            // 
            // _ckKeepStatus
            // 
            _ckKeepStatus.AutoSize = true;
            _ckKeepStatus.Location = new System.Drawing.Point(282, 9);
            _ckKeepStatus.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _ckKeepStatus.Name = "_ckKeepStatus";
            _ckKeepStatus.Size = new System.Drawing.Size(76, 16);
            _ckKeepStatus.TabIndex = 3;
            _ckKeepStatus.Text = "상태 유지";
            // 
            // _ckTopMost
            // 
            _ckTopMost.AutoSize = true;
            _ckTopMost.Checked = true;
            _ckTopMost.CheckState = System.Windows.Forms.CheckState.Checked;
            _ckTopMost.Location = new System.Drawing.Point(370, 9);
            _ckTopMost.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _ckTopMost.Name = "_ckTopMost";
            _ckTopMost.Size = new System.Drawing.Size(88, 16);
            _ckTopMost.TabIndex = 4;
            _ckTopMost.Text = "최상위 표시";
            // 
            // resultLabelHighlightColor
            // 
            resultLabelHighlightColor.Dock = System.Windows.Forms.DockStyle.Fill;
            resultLabelHighlightColor.Location = new System.Drawing.Point(3, 34);
            resultLabelHighlightColor.Name = "resultLabelHighlightColor";
            resultLabelHighlightColor.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            resultLabelHighlightColor.Size = new System.Drawing.Size(74, 34);
            resultLabelHighlightColor.TabIndex = 2;
            resultLabelHighlightColor.Text = "강조 색상";
            resultLabelHighlightColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // resultRow2
            // 
            resultRow2.Controls.Add(_rbHighlightSelection);
            resultRow2.Controls.Add(_rbHighlightOriginal);
            resultRow2.Dock = System.Windows.Forms.DockStyle.Fill;
            resultRow2.Location = new System.Drawing.Point(80, 34);
            resultRow2.Margin = new System.Windows.Forms.Padding(0);
            resultRow2.Name = "resultRow2";
            resultRow2.Padding = new System.Windows.Forms.Padding(4, 7, 0, 0);
            resultRow2.Size = new System.Drawing.Size(480, 34);
            resultRow2.TabIndex = 3;
            // 
            // _rbHighlightSelection
            // 
            _rbHighlightSelection.AutoSize = true;
            _rbHighlightSelection.Location = new System.Drawing.Point(4, 9);
            _rbHighlightSelection.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _rbHighlightSelection.Name = "_rbHighlightSelection";
            _rbHighlightSelection.Size = new System.Drawing.Size(71, 16);
            _rbHighlightSelection.TabIndex = 0;
            _rbHighlightSelection.Text = "선택색상";
            _rbHighlightSelection.UseVisualStyleBackColor = true;
            // 
            // _rbHighlightOriginal
            // 
            _rbHighlightOriginal.AutoSize = true;
            _rbHighlightOriginal.Location = new System.Drawing.Point(87, 9);
            _rbHighlightOriginal.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _rbHighlightOriginal.Name = "_rbHighlightOriginal";
            _rbHighlightOriginal.Size = new System.Drawing.Size(71, 16);
            _rbHighlightOriginal.TabIndex = 1;
            _rbHighlightOriginal.Text = "원본색상";
            _rbHighlightOriginal.UseVisualStyleBackColor = true;
            // 
            // resultLabelSelectionObjectType
            // 
            resultLabelSelectionObjectType.Dock = System.Windows.Forms.DockStyle.Fill;
            resultLabelSelectionObjectType.Location = new System.Drawing.Point(3, 68);
            resultLabelSelectionObjectType.Name = "resultLabelSelectionObjectType";
            resultLabelSelectionObjectType.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            resultLabelSelectionObjectType.Size = new System.Drawing.Size(74, 34);
            resultLabelSelectionObjectType.TabIndex = 4;
            resultLabelSelectionObjectType.Text = "선택 가능";
            resultLabelSelectionObjectType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // resultRow3
            // 
            resultRow3.Controls.Add(_rbSelectionAll);
            resultRow3.Controls.Add(_rbSelectionOpaque);
            resultRow3.Dock = System.Windows.Forms.DockStyle.Fill;
            resultRow3.Location = new System.Drawing.Point(80, 68);
            resultRow3.Margin = new System.Windows.Forms.Padding(0);
            resultRow3.Name = "resultRow3";
            resultRow3.Padding = new System.Windows.Forms.Padding(4, 7, 0, 0);
            resultRow3.Size = new System.Drawing.Size(480, 34);
            resultRow3.TabIndex = 5;
            // 
            // _rbSelectionAll
            // 
            _rbSelectionAll.AutoSize = true;
            _rbSelectionAll.Location = new System.Drawing.Point(4, 9);
            _rbSelectionAll.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _rbSelectionAll.Name = "_rbSelectionAll";
            _rbSelectionAll.Size = new System.Drawing.Size(47, 16);
            _rbSelectionAll.TabIndex = 0;
            _rbSelectionAll.Text = "전체";
            _rbSelectionAll.UseVisualStyleBackColor = true;
            // 
            // _rbSelectionOpaque
            // 
            _rbSelectionOpaque.AutoSize = true;
            _rbSelectionOpaque.Location = new System.Drawing.Point(63, 9);
            _rbSelectionOpaque.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _rbSelectionOpaque.Name = "_rbSelectionOpaque";
            _rbSelectionOpaque.Size = new System.Drawing.Size(99, 16);
            _rbSelectionOpaque.TabIndex = 1;
            _rbSelectionOpaque.Text = "불투명한 개체";
            _rbSelectionOpaque.UseVisualStyleBackColor = true;
            // 
            // _lblSection
            // 
            _lblSection.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblSection.Location = new System.Drawing.Point(3, 102);
            _lblSection.Name = "_lblSection";
            _lblSection.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            _lblSection.Size = new System.Drawing.Size(74, 34);
            _lblSection.TabIndex = 6;
            _lblSection.Text = "단면";
            _lblSection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sectionRow
            // 
            sectionRow.Controls.Add(_rbSectionNone);
            sectionRow.Controls.Add(_rbSectionBox);
            sectionRow.Controls.Add(_rbSectionInBox);
            sectionRow.Controls.Add(_lblMargine);
            sectionRow.Controls.Add(textBoxMargine);
            sectionRow.Dock = System.Windows.Forms.DockStyle.Fill;
            sectionRow.Location = new System.Drawing.Point(80, 102);
            sectionRow.Margin = new System.Windows.Forms.Padding(0);
            sectionRow.Name = "sectionRow";
            sectionRow.Padding = new System.Windows.Forms.Padding(4, 7, 0, 0);
            sectionRow.Size = new System.Drawing.Size(480, 34);
            sectionRow.TabIndex = 7;
            // 
            // _rbSectionNone
            // 
            _rbSectionNone.AutoSize = true;
            _rbSectionNone.Checked = true;
            _rbSectionNone.Location = new System.Drawing.Point(4, 9);
            _rbSectionNone.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _rbSectionNone.Name = "_rbSectionNone";
            _rbSectionNone.Size = new System.Drawing.Size(47, 16);
            _rbSectionNone.TabIndex = 0;
            _rbSectionNone.TabStop = true;
            _rbSectionNone.Text = "없음";
            _rbSectionNone.UseVisualStyleBackColor = true;
            // 
            // _rbSectionBox
            // 
            _rbSectionBox.AutoSize = true;
            _rbSectionBox.Location = new System.Drawing.Point(63, 9);
            _rbSectionBox.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _rbSectionBox.Name = "_rbSectionBox";
            _rbSectionBox.Size = new System.Drawing.Size(75, 16);
            _rbSectionBox.TabIndex = 1;
            _rbSectionBox.Text = "단면 상자";
            _rbSectionBox.UseVisualStyleBackColor = true;
            // 
            // _rbSectionInBox
            // 
            _rbSectionInBox.AutoSize = true;
            _rbSectionInBox.Location = new System.Drawing.Point(150, 9);
            _rbSectionInBox.Margin = new System.Windows.Forms.Padding(0, 2, 12, 0);
            _rbSectionInBox.Name = "_rbSectionInBox";
            _rbSectionInBox.Size = new System.Drawing.Size(87, 16);
            _rbSectionInBox.TabIndex = 2;
            _rbSectionInBox.Text = "인박스 단면";
            _rbSectionInBox.UseVisualStyleBackColor = true;
            // 
            // _lblMargine
            // 
            _lblMargine.AutoSize = true;
            _lblMargine.Location = new System.Drawing.Point(257, 11);
            _lblMargine.Margin = new System.Windows.Forms.Padding(8, 4, 4, 0);
            _lblMargine.Name = "_lblMargine";
            _lblMargine.Size = new System.Drawing.Size(41, 12);
            _lblMargine.TabIndex = 1;
            _lblMargine.Text = "오프셋";
            // 
            // textBoxMargine
            // 
            textBoxMargine.Location = new System.Drawing.Point(302, 7);
            textBoxMargine.Margin = new System.Windows.Forms.Padding(0);
            textBoxMargine.Name = "textBoxMargine";
            textBoxMargine.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            textBoxMargine.Size = new System.Drawing.Size(70, 21);
            textBoxMargine.TabIndex = 0;
            textBoxMargine.Text = "1000";
            // 
            // _lblResultSection
            // 
            _lblResultSection.AutoSize = true;
            _lblResultSection.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
            _lblResultSection.Location = new System.Drawing.Point(7, 6);
            _lblResultSection.Name = "_lblResultSection";
            _lblResultSection.Size = new System.Drawing.Size(31, 12);
            _lblResultSection.TabIndex = 2;
            _lblResultSection.Text = "결과";
            // 
            // _cmbHighlightColorMode
            // 
            _cmbHighlightColorMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbHighlightColorMode.Location = new System.Drawing.Point(0, 0);
            _cmbHighlightColorMode.Name = "_cmbHighlightColorMode";
            _cmbHighlightColorMode.Size = new System.Drawing.Size(121, 20);
            _cmbHighlightColorMode.TabIndex = 3;
            _cmbHighlightColorMode.Visible = false;
            // 
            // _cmbSelectionObjectType
            // 
            _cmbSelectionObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbSelectionObjectType.Location = new System.Drawing.Point(0, 0);
            _cmbSelectionObjectType.Name = "_cmbSelectionObjectType";
            _cmbSelectionObjectType.Size = new System.Drawing.Size(121, 20);
            _cmbSelectionObjectType.TabIndex = 5;
            _cmbSelectionObjectType.Visible = false;
            // 
            // SearchNodeDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(560, 1006);
            Controls.Add(_splitRoot);
            Controls.Add(_conditionChipPanel);
            Controls.Add(_pnlHeader);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MaximizeBox = false;
            MinimumSize = new System.Drawing.Size(576, 700);
            Name = "SearchNodeDialog";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "검색";
            _pnlHeader.ResumeLayout(false);
            _pnlHeader.PerformLayout();
            _splitRoot.Panel1.ResumeLayout(false);
            _splitRoot.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_splitRoot)).EndInit();
            _splitRoot.ResumeLayout(false);
            _tabSearchOptions.ResumeLayout(false);
            _tabNode.ResumeLayout(false);
            nodeLayout.ResumeLayout(false);
            nodeRow1.ResumeLayout(false);
            nodeRow1.PerformLayout();
            nodeRow2.ResumeLayout(false);
            nodeRow2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_spinNodeLevel)).EndInit();
            nodeRow3.ResumeLayout(false);
            _tabAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_dgvAttributes)).EndInit();
            attrCommandRow.ResumeLayout(false);
            attrCommandRow.PerformLayout();
            _tabSpace.ResumeLayout(false);
            spaceLayout.ResumeLayout(false);
            spaceRow1.ResumeLayout(false);
            spaceRow1.PerformLayout();
            spaceRow2.ResumeLayout(false);
            spaceRow2.PerformLayout();
            spaceBoxRow.ResumeLayout(false);
            spaceMinRow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_spinMinX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_spinMinY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_spinMinZ)).EndInit();
            spaceMaxRow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_spinMaxX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_spinMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_spinMaxZ)).EndInit();
            spaceCommandRow.ResumeLayout(false);
            spaceCommandRow.PerformLayout();
            _pnlResult.ResumeLayout(false);
            resultCommandPanel.ResumeLayout(false);
            resultHeaderPanel.ResumeLayout(false);
            resultHeaderPanel.PerformLayout();
            _pnlResultOptions.ResumeLayout(false);
            _pnlResultOptions.PerformLayout();
            resultOptionLayout.ResumeLayout(false);
            resultRow1.ResumeLayout(false);
            resultRow1.PerformLayout();
            resultRow2.ResumeLayout(false);
            resultRow2.PerformLayout();
            resultRow3.ResumeLayout(false);
            resultRow3.PerformLayout();
            sectionRow.ResumeLayout(false);
            sectionRow.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Panel _pnlHeader;
        private System.Windows.Forms.Button _btnClear;
        private System.Windows.Forms.Button _btnSearch;
        private System.Windows.Forms.Button _btnSaveSet;
        private System.Windows.Forms.Button _btnSearchSets;
        private System.Windows.Forms.CheckBox _ckNodeNameCase;
        private System.Windows.Forms.ComboBox _cmbNodeNameLogical;
        private System.Windows.Forms.ComboBox _cmbNodeNameMode;
        private System.Windows.Forms.TextBox _txtNodeName;
        private System.Windows.Forms.Label _labelName;
        private System.Windows.Forms.FlowLayoutPanel _conditionChipPanel;
        private System.Windows.Forms.SplitContainer _splitRoot;
        private GalviTec.NET.Controls.ThemedTabControl _tabSearchOptions;
        private System.Windows.Forms.TabPage _tabNode;
        private System.Windows.Forms.TableLayoutPanel nodeLayout;
        private System.Windows.Forms.Label nodeLabelType;
        private System.Windows.Forms.FlowLayoutPanel nodeRow1;
        private System.Windows.Forms.CheckBox _ckTypeAssembly;
        private System.Windows.Forms.CheckBox _ckTypePart;
        private System.Windows.Forms.CheckBox _ckTypeBody;
        private System.Windows.Forms.CheckBox _ckTypeBodySet;
        private System.Windows.Forms.CheckBox _ckTypeFace;
        private System.Windows.Forms.Label nodeLabelSelection;
        private System.Windows.Forms.FlowLayoutPanel nodeRow2;
        private System.Windows.Forms.CheckBox _ckSelDeselected;
        private System.Windows.Forms.CheckBox _ckSelDirect;
        private System.Windows.Forms.CheckBox _ckSelIndirect;
        private System.Windows.Forms.CheckBox _ckSelLocked;
        private System.Windows.Forms.CheckBox _ckNodeLevel;
        private System.Windows.Forms.NumericUpDown _spinNodeLevel;
        private System.Windows.Forms.Label nodeLabelState;
        private System.Windows.Forms.FlowLayoutPanel nodeRow3;
        private System.Windows.Forms.ComboBox _cmbVisible;
        private System.Windows.Forms.ComboBox _cmbLeaf;
        private System.Windows.Forms.ComboBox _cmbHasAttributes;
        private System.Windows.Forms.ComboBox _cmbOverrideIgnored;
        private System.Windows.Forms.TabPage _tabAttributes;
        private System.Windows.Forms.DataGridView _dgvAttributes;
        private System.Windows.Forms.FlowLayoutPanel attrCommandRow;
        private System.Windows.Forms.Label attrLabelCondition;
        private System.Windows.Forms.ComboBox _cmbAttributeLogical;
        private System.Windows.Forms.Button _btnAddAttr;
        private System.Windows.Forms.Button _btnRemoveAttr;
        private System.Windows.Forms.CheckBox _ckShowAdvanced;
        private System.Windows.Forms.TabPage _tabSpace;
        private System.Windows.Forms.TableLayoutPanel spaceLayout;
        private System.Windows.Forms.Label spaceLabelArea;
        private System.Windows.Forms.FlowLayoutPanel spaceRow1;
        private System.Windows.Forms.CheckBox _ckUseBoundingBox;
        private System.Windows.Forms.CheckBox _ckRawBoundingBox;
        private System.Windows.Forms.Label spaceLabelRelation;
        private System.Windows.Forms.FlowLayoutPanel spaceRow2;
        private System.Windows.Forms.CheckBox _ckBoundingDisjoint;
        private System.Windows.Forms.CheckBox _ckBoundingTouch;
        private System.Windows.Forms.CheckBox _ckBoundingEqual;
        private System.Windows.Forms.CheckBox _ckBoundingContain;
        private System.Windows.Forms.CheckBox _ckBoundingWithin;
        private System.Windows.Forms.CheckBox _ckBoundingOverlap;
        private System.Windows.Forms.Label spaceLabelBox;
        private System.Windows.Forms.FlowLayoutPanel spaceBoxRow;
        private System.Windows.Forms.ComboBox _cmbSpaceBox;
        private System.Windows.Forms.Label spaceLabelMin;
        private System.Windows.Forms.FlowLayoutPanel spaceMinRow;
        private System.Windows.Forms.NumericUpDown _spinMinX;
        private System.Windows.Forms.NumericUpDown _spinMinY;
        private System.Windows.Forms.NumericUpDown _spinMinZ;
        private System.Windows.Forms.Label spaceLabelMax;
        private System.Windows.Forms.FlowLayoutPanel spaceMaxRow;
        private System.Windows.Forms.NumericUpDown _spinMaxX;
        private System.Windows.Forms.NumericUpDown _spinMaxY;
        private System.Windows.Forms.NumericUpDown _spinMaxZ;
        private System.Windows.Forms.Label spaceLabelCommand;
        private System.Windows.Forms.FlowLayoutPanel spaceCommandRow;
        private System.Windows.Forms.Button _btnSetSceneBoundingBox;
        private System.Windows.Forms.Button _btnSelectBoundingBox;
        private System.Windows.Forms.Panel _pnlResult;
        private System.Windows.Forms.ListView _lvResult;
        private System.Windows.Forms.ColumnHeader _colResultName;
        private System.Windows.Forms.ColumnHeader _colResultType;
        private System.Windows.Forms.Panel resultCommandPanel;
        private System.Windows.Forms.FlowLayoutPanel searchSetCommandPanel;
        private System.Windows.Forms.FlowLayoutPanel resultRightCommandPanel;
        private System.Windows.Forms.Button _btnSelectAll;
        private System.Windows.Forms.Button _btnUnselect;
        private System.Windows.Forms.Panel resultHeaderPanel;
        private System.Windows.Forms.ProgressBar _progressQuery;
        private System.Windows.Forms.Label _labelStatus;
        private System.Windows.Forms.Panel _pnlResultOptions;
        private System.Windows.Forms.TableLayoutPanel resultOptionLayout;
        private System.Windows.Forms.Label resultLabelOptions;
        private System.Windows.Forms.FlowLayoutPanel resultRow1;
        private System.Windows.Forms.CheckBox _ckXray;
        private System.Windows.Forms.CheckBox _ckFlyToObject;
        private System.Windows.Forms.CheckBox _ckSelectObject;
        private System.Windows.Forms.CheckBox _ckKeepStatus;
        private System.Windows.Forms.CheckBox _ckTopMost;
        private System.Windows.Forms.Label resultLabelHighlightColor;
        private System.Windows.Forms.FlowLayoutPanel resultRow2;
        private System.Windows.Forms.RadioButton _rbHighlightSelection;
        private System.Windows.Forms.RadioButton _rbHighlightOriginal;
        private System.Windows.Forms.Label resultLabelSelectionObjectType;
        private System.Windows.Forms.FlowLayoutPanel resultRow3;
        private System.Windows.Forms.RadioButton _rbSelectionAll;
        private System.Windows.Forms.RadioButton _rbSelectionOpaque;
        private System.Windows.Forms.Label _lblSection;
        private System.Windows.Forms.FlowLayoutPanel sectionRow;
        private System.Windows.Forms.RadioButton _rbSectionNone;
        private System.Windows.Forms.RadioButton _rbSectionBox;
        private System.Windows.Forms.RadioButton _rbSectionInBox;
        private System.Windows.Forms.Label _lblMargine;
        private System.Windows.Forms.TextBox textBoxMargine;
        private System.Windows.Forms.Label _lblResultSection;
        private System.Windows.Forms.ComboBox _cmbHighlightColorMode;
        private System.Windows.Forms.ComboBox _cmbSelectionObjectType;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _colAttrIsActive;
        private System.Windows.Forms.DataGridViewComboBoxColumn _colAttrCategory;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _colAttrIsCatCase;
        private System.Windows.Forms.DataGridViewComboBoxColumn _colAttrName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _colAttrIsNameCase;
        private System.Windows.Forms.DataGridViewComboBoxColumn _colAttrOperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colAttrValue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _colAttrIsValCase;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _colAttrIsValueRegex;

        private bool _processSelectedRowsScheduled;
    }
}
