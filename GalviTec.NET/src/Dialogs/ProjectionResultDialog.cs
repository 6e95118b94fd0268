/*
 * Shows projection results in a viewer control that fills the form above a bottom status bar, and
 * offers image saving plus, when a GalviTec control is supplied, export and camera moves. The
 * one-argument constructor builds the viewer and status bar. The two-argument constructor chains
 * to it, then wires viewer picks to the main view's camera and enables export. Export hands only
 * items that have a result to ProjectionExportDialog, together with the control's Projection
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// 투영 결과를 뷰어 컨트롤에 표시하고 이미지 저장 및 내보내기를 제공하는 결과 조회 폼.
    /// </summary>
    public partial class ProjectionResultDialog : Form
    {
        private readonly ProjectionViewerControl _viewer;
        private readonly GalviTecControl _ctrl;
        private readonly List<ProjectionItem> _items;

        public ProjectionResultDialog(IList<ProjectionItem> items)
        {
            InitializeComponent();
            // Keeps its own copy, so later changes to the caller's list don't change what export
            // sees; null becomes an empty list. The viewer below still receives the caller's list
            // itself.
            _items = items == null ? new List<ProjectionItem>() : new List<ProjectionItem>(items);

            _viewer = new ProjectionViewerControl()
            {
                Dock = DockStyle.Fill,
            };
            Controls.Add(_viewer);
            // Bringing the Fill-docked viewer to the front makes it lay out after the
            // bottom-docked status panel, so it takes only the space left above that panel.
            _viewer.BringToFront();

            _viewer.SetResults(items);
            // Export stays off here; only the constructor that takes a control turns it on, and
            // only when that control is not null.
            btnExport.Enabled = false;
            lblStatusHint.Text = ProjectionViewerControl.GetHintText();

            TopMost = true;
            ckTopMost.Checked = true;
            // The window starts topmost, and this handler keeps TopMost following the checkbox
            // from here on.
            ckTopMost.CheckedChanged += (s, e) => { TopMost = ckTopMost.Checked; };

            SetProjectionResultDialog();
        }

        internal void SetProjectionResultDialog()
        {
            if (!LanguageManager.IsLoaded())
                return;

            this.Text = LanguageManager.GetString("T01319", "투영 결과 조회");
            btnExport.Text = LanguageManager.GetString("CON0428", "내보내기");
            btnSaveImage.Text = LanguageManager.GetString("T01320", "이미지 저장");
            ckTopMost.Text = LanguageManager.GetString("T01321", "최상위 유지");
        }

        /// <summary>
        /// 컨트롤을 연결하는 생성자. 좌표 선택 시 카메라 이동과 내보내기 버튼을 활성화한다.
        /// </summary>
        public ProjectionResultDialog(IList<ProjectionItem> items, GalviTecControl ctrl, bool gridLayout = false)
            : this(items)
        {
            _ctrl = ctrl;
            _viewer.GridLayoutMode = gridLayout;
            _viewer.PickRequested += OnViewerPickRequested;
            // Detaches the pick handler when the form closes, so viewer picks no longer move the
            // camera afterwards.
            FormClosed += (s, e) => _viewer.PickRequested -= OnViewerPickRequested;
            btnExport.Enabled = _ctrl != null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        /// <summary>
        /// 투영 결과 조회에서 선택된 3D 좌표를 바라보도록 카메라를 이동시킨다.
        /// </summary>
        private void OnViewerPickRequested(object sender, ProjectionViewerControl.PickRequestedEventArgs e)
        {
            if (_ctrl == null)
                return;

            GalviTec.NET.Data.CameraData camera = _ctrl.View.GetCameraData();
            float boundSize = 1f;
            // Example: a model bound box whose MaxLength is 1000 gives boundSize 20 and a camera
            // distance of 500; with no usable bound box the distance is 25.
            if (camera != null && camera.ModelBoundBox != null && camera.ModelBoundBox.MaxLength > 0f)
            {
                boundSize = camera.ModelBoundBox.MaxLength * 0.02f;
            }

            _ctrl.View.MoveCamera(e.X, e.Y, e.Z, boundSize * 25f, false);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (_ctrl == null || _items == null)
                return;

            List<ProjectionItem> valid = new List<ProjectionItem>();
            foreach (var it in _items)
            {
                // Null entries and items without a result are left out; if none remain, the click
                // does nothing and shows no message.
                if (it != null && it.HasResult())
                    valid.Add(it);
            }
            if (valid.Count == 0)
                return;

            using (ProjectionExportDialog dlg = new ProjectionExportDialog(_ctrl.Projection, valid))
            {
                // Shown modally over this form and disposed by the using block once it closes.
                dlg.ShowDialog(this);
            }
        }

        private void btnSaveImage_Click(object sender, EventArgs e)
        {
            using (Bitmap bmp = _viewer.CaptureCanvasBitmap())
            {
                // If the viewer returns no bitmap, nothing is saved and no dialog appears.
                if (bmp == null)
                    return;

                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp";
                    dlg.FileName = "projection_result.png";
                    dlg.Title = "투영 결과 이미지 저장";
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;

                    ImageFormat fmt = ImageFormat.Png;
                    // The format follows the chosen extension, case-insensitive: "a.JPEG" gives
                    // JPEG, ".bmp" gives BMP, and any other extension is written as PNG.
                    string ext = (Path.GetExtension(dlg.FileName) ?? string.Empty).ToLowerInvariant();
                    if (ext == ".jpg" || ext == ".jpeg")
                        fmt = ImageFormat.Jpeg;
                    else if (ext == ".bmp")
                        fmt = ImageFormat.Bmp;

                    try
                    {
                        bmp.Save(dlg.FileName, fmt);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, string.Format("이미지 저장 실패: {0}", ex.Message), "오류",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
