/*
 * Fills an about dialog whose controls come from the designer part: version, localized captions,
 * an open-source notice list and, when built with a GalviTecControl, its license details. Both
 * constructors chain so that the designer controls exist before any Set method writes to them. The
 * model tab stays empty until the load button queries the scene, sums its nodes and bounding box,
 * and shows the result as a read-only ModelInfo in the property grid. VIZCtrl is the only state
 * shared across methods; while it is null, the license and model features do nothing.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Dialogs
{
    public partial class AboutDialog : Form
    {
        /// <summary>
        /// Set only by the constructor that takes a control; it stays null when the parameterless
        /// constructor is used alone.
        /// </summary>
        internal GalviTecControl VIZCtrl { get; private set; }

        #region Settings Properties Classes
        /// <summary>
        /// A holder of preformatted strings for the property grid, which groups the values by their
        /// Category attribute and shows them read-only.
        /// </summary>
        internal class ModelInfo
        {
            #region BBox
            [Category("BoundingBox")]
            [DisplayName("Min")]
            [ReadOnly(true)]
            public string BBoxMin { get; set; }

            [Category("BoundingBox")]
            [DisplayName("Max")]
            [ReadOnly(true)]
            public string BBoxMax { get; set; }

            [Category("BoundingBox")]
            [DisplayName("Center")]
            [ReadOnly(true)]
            public string BBoxCenter { get; set; }

            [Category("BoundingBox")]
            [DisplayName("Length")]
            [ReadOnly(true)]
            public string BBoxLength { get; set; }
            #endregion


            [Category("Geometry")]
            [DisplayName("Mesh")]
            [ReadOnly(true)]
            public string GeomMesh { get; set; }

            [Category("Node")]
            [DisplayName("Node")]
            [ReadOnly(true)]
            public string NodeCount { get; set; }

            [Category("NodeKind")]
            [DisplayName("Assembly")]
            [ReadOnly(true)]
            public string NodeAssembly { get; set; }

            [Category("NodeKind")]
            [DisplayName("Body")]
            [ReadOnly(true)]
            public string NodeBody { get; set; }

            [Category("NodeKind")]
            [DisplayName("Part")]
            [ReadOnly(true)]
            public string NodePart { get; set; }
        }

        #endregion



        #region Initialize

        internal AboutDialog()
        {
            // Must run first, because each of the following calls writes to controls that it
            // creates.
            this.InitializeComponent();
            SetVersion();
            SetAboutDialog();
            SetOpenSourceNotice();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the license labels are filled only after
        /// VIZCtrl is assigned.
        /// </summary>
        internal AboutDialog(GalviTecControl ctrl) : this()
        {
            VIZCtrl = ctrl;
            SetLicenseInformation();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs at load time, after both constructors have set their texts and values.
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        internal void SetAboutDialog()
        {
            // When no language data is loaded, the designer's default captions stay as they are.
            if (LanguageManager.IsLoaded() == false) return;

            this.Text = LanguageManager.GetString("T0117", "About");
            lbRight.Text = LanguageManager.GetString("T0118", "All rights reserved.");
            label1.Text = LanguageManager.GetString("T0119", "홈페이지");
            label2.Text = LanguageManager.GetString("T0120", "개발 API 사이트");
            label3.Text = LanguageManager.GetString("T0121", "기술 지원");

            tpModel.Text = LanguageManager.GetString("T0122", "모델");
            btnLoadModelInfo.Text = LanguageManager.GetString("T01472", "불러오기");

            tpLicense.Text = LanguageManager.GetString("T01473", "라이선스");
            lbLicMethod.Text = LanguageManager.GetString("T01474", "인증 방식");
            lbLicStatus.Text = LanguageManager.GetString("T01475", "인증 상태");
            lbLicProduct.Text = LanguageManager.GetString("T01476", "제품명");
            lbLicInfo.Text = LanguageManager.GetString("T01477", "인증 정보");
            lbLicAuthTime.Text = LanguageManager.GetString("T01478", "인증 시간");

            tpOpenSource.Text = LanguageManager.GetString("T02046", "오픈소스 라이선스");
            chOssName.Text = LanguageManager.GetString("T02047", "이름");
            chOssVersion.Text = LanguageManager.GetString("T02048", "버전");
            chOssLicense.Text = LanguageManager.GetString("T01473", "라이선스");
            chOssCopyright.Text = LanguageManager.GetString("T02049", "저작권");
        }

        private void SetOpenSourceNotice()
        {
            // BeginUpdate batches redraws while the rows are added; the finally block resumes
            // drawing even if reading the notice items throws.
            lvOss.BeginUpdate();
            try
            {
                lvOss.Items.Clear();

                foreach (var item in OpenSourceNotice.Items)
                {
                    var lvi = new ListViewItem(item.Name);
                    lvi.SubItems.Add(item.Version);
                    lvi.SubItems.Add(item.License);
                    lvi.SubItems.Add(item.Copyright);
                    // The Tag keeps the notice item, so the selection handler can show its full
                    // text later.
                    lvi.Tag = item;
                    lvOss.Items.Add(lvi);
                }
            }
            finally
            {
                lvOss.EndUpdate();
            }

            if (lvOss.Items.Count > 0)
            {
                // Selecting the first row lets lvOss_SelectedIndexChanged fill the license text
                // box, so the tab does not open blank.
                lvOss.Items[0].Selected = true;
            }
        }

        private void lvOss_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none selected, the text box
            // is cleared.
            if (lvOss.SelectedItems.Count == 0)
            {
                txtOssLicense.Text = string.Empty;
                return;
            }

            var item = lvOss.SelectedItems[0].Tag as OpenSourceNotice.Item;
            if (item == null)
            {
                txtOssLicense.Text = string.Empty;
                return;
            }

            txtOssLicense.Text = item.FullText;
            // Puts the caret at the start with nothing selected, so the text box does not open
            // with the whole text highlighted.
            txtOssLicense.Select(0, 0);
        }

        #endregion



        #region Events

        internal void SetLicenseInformation()
        {
            // Only the constructor that takes a control supplies the license data; without it the
            // labels keep "-".
            if (VIZCtrl == null) return;

            Manager.LicenseManager lic = VIZCtrl.License;
            lbLicMethodValue.Text = lic.LicenseMethod.ToString();

            var result = lic.AuthenticationStatus;
            if (result == LicenseResults.SUCCESS)
            {
                lbLicStatusValue.Text = LanguageManager.GetString("T01479", "성공");
            }
            else
            {
                // A failure shows the localized word followed by the enum name in parentheses.
                lbLicStatusValue.Text = String.Format("{0} ({1})", LanguageManager.GetString("T01480", "실패"), result.ToString());
            }
            // Copies the product label's text, so it shows whatever the designer set there.
            lbLicProductValue.Text = lbProduct.Text;

            switch (lic.LicenseMethod)
            {
                case LicenseMethods.FILE:
                    lbLicInfoValue.Text = lic.LicenseFilePath;
                    break;
                case LicenseMethods.SERVER:
                    lbLicInfoValue.Text = String.Format("{0} : {1}", lic.LicenseServerIp, lic.LicenseServerPort);
                    break;
                default:
                    lbLicInfoValue.Text = "-";
                    break;
            }

            // A year of 1800 or earlier is treated as "never authenticated" and shown as "-".
            if (lic.AuthenticationTime.Year <= 1800) lbLicAuthTimeValue.Text = "-";
            else lbLicAuthTimeValue.Text = lic.AuthenticationTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void btnLoadModelInfo_Click(object sender, EventArgs e)
        {
            if (VIZCtrl == null) return;

            var core = VIZCtrl.CoreCtrl.VIZCore;
            if (core == null) return;


            Cursor = Cursors.WaitCursor;
            try
            {
                // Query to the nodes from the Root
                var qr = core.Scene.Query(NodeFilter.Root);
                // An empty root query clears the grid; the finally block still restores the cursor
                // on this early return.
                if (qr.Entities.Count == 0)
                {
                    modelProperty.SelectedObject = null;
                    return;
                }

                // Loads node default property (Bounding Box) for calculate Bounding Box of the model(the nodes)
                if (!core.Scene.IsNodeDefaultPropertiesLoaded(NodeDefaultPropertyType.BoundingBox))
                {
                    // Bounding-box properties are loaded on demand, before GetNodesBoundingBox
                    // below needs them.
                    core.Scene.LoadNodeDefaultProperties(NodeDefaultPropertyType.BoundingBox);
                }

                var mInfo = new ModelInfo();



                #region Model Bounding Box

                // Calculate Bounding Box
                var bbox = qr.GetNodesBoundingBox();
                mInfo.BBoxMin = $"{bbox.Min.X:F2}, {bbox.Min.Y:F2}, {bbox.Min.Z:F2}";
                mInfo.BBoxMax = $"{bbox.Max.X:F2}, {bbox.Max.Y:F2}, {bbox.Max.Z:F2}";
                // Center and length are worked out per axis from min and max; for example, a Min X
                // of -10 and a Max X of 30 give a center of 10.00 and a length of 40.00.
                mInfo.BBoxCenter = $"{((bbox.Min.X + bbox.Max.X) / 2.0f):F2}, {((bbox.Min.Y + bbox.Max.Y) / 2.0f):F2}, {((bbox.Min.Z + bbox.Max.Z) / 2.0f):F2}";
                mInfo.BBoxLength = $"{bbox.Max.X - bbox.Min.X:F2}, {bbox.Max.Y - bbox.Min.Y:F2}, {bbox.Max.Z - bbox.Min.Z:F2}";
                #endregion


                #region Geometry Mesh Count &  Nodes Count

                long gMesh = 0, nCnt = 0;

                foreach (var entity in qr.Entities)
                {
                    // Entities without nodes are skipped; for the rest, only the first node's
                    // descendant totals are added.
                    if (entity.Nodes.Count == 0) continue;

                    var node = entity.Nodes[0];

                    nCnt += node.AllChildrenCount;
                    gMesh += (long)node.AllChildrenTriangleCount;
                }

                // N0 adds group separators and no decimals; for example, 1234567 becomes
                // "1,234,567" in a culture that uses commas.
                mInfo.GeomMesh = gMesh.ToString("N0");
                mInfo.NodeCount = nCnt.ToString("N0");

                #endregion


                #region Node Information

                var nAssembly = (long)0;
                var nBody = (long)0;
                var nPart = (long)0;

                // Unlike the root query, this one visits every node, so each node is counted once
                // by its own type; null nodes and any other types are not counted.
                var allQr = core.Scene.Query(NodeFilter.All);
                foreach (var entity in allQr.Entities)
                {
                    foreach (var node in entity.Nodes)
                    {
                        if (node == null) continue;
                        switch (node.NodeType)
                        {
                            case NodeType.Assembly:
                                nAssembly++;
                                break;
                            case NodeType.Body:
                                nBody++;
                                break;
                            case NodeType.Part:
                                nPart++;
                                break;
                        }
                    }
                }

                mInfo.NodeAssembly = nAssembly.ToString("N0");
                mInfo.NodeBody = nBody.ToString("N0");
                mInfo.NodePart = nPart.ToString("N0");

                #endregion

                modelProperty.SelectedObject = mInfo;
            }
            catch (System.Exception ex)
            {
                // Any failure while querying or counting is shown in a message box rather than
                // closing the dialog; the grid keeps its previous object.
                MessageBox.Show(this, ex.Message, "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion



        #region Methods

        private void SetVersion()
        {
            // The version comes from the assembly that defines GalviTecControl, joined as
            // Major.Minor.Build.Revision.
            Version version = System.Reflection.Assembly.GetAssembly(typeof(GalviTecControl)).GetName().Version;
            var strVersion = string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            lbVersion.Text = string.Format("{0} {1}", LanguageManager.GetString("T0123", "버전"), strVersion);
        }

        private void lbHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the label's own text, so editing that text in the designer also changes the
            // target that opens.
            Process.Start(lbHomepage.Text);
        }

        private void lbSHDC_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(lbSHDC.Text);
        }

        private void lbTechSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The mailto: prefix passes the label's address to the system's default mail handler.
            Process.Start("mailto:" + lbTechSupport.Text);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a plain Escape closes the dialog; Escape with a modifier, and all other keys,
            // go to the base handling. Returning true marks the key as handled.
            if (ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        #endregion
    }
}
