using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Provides management of a Mini-View (viewer) component.
    /// Initializes with a VIZ Core context and manages a dedicated view instance.
    /// </summary>
    public class MiniViewManager : ManagerBase
    {
        #region Members

        internal GalviTecControl VIZCtrl;

        #endregion

        #region MiniViewDlg events

        /// <summary>
        /// When the user closes the dialog, it is cancelled and hidden, so the dialog instance is
        /// kept for the next ShowDialog. The sub view and its control are still destroyed and are
        /// rebuilt by the next Show. For any other close reason the form closes after the view is
        /// released.
        /// </summary>
        internal void MiniViewDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                DestroyMiniViewCore();
                // ShowDialog sets this back to true.
                MiniViewDlg.ShowInTaskbar = false;
                MiniViewDlg.Hide();
            }
            else
            {
                DestroyMiniViewCore();
            }
        }

        private bool _translationLocked;

        /// <summary>
        /// Once the host is disposed, ContainerHost becomes null. A later Show then places the view
        /// in the dialog.
        /// </summary>
        private void ContainerHost_Disposed(object sender, EventArgs e)
        {
            DestroyMiniViewCore();
            if (ContainerHost != null)
            {
                ContainerHost.Disposed -= ContainerHost_Disposed;
                ContainerHost = null;
            }
        }

        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IntPtr Handle { get; set; }
        internal IntPtr Handler { get { return Handle; } }

        internal MiniViewDialog MiniViewDlg { get; set; }

        internal View MiniView { get; private set; }

        internal UserControl ContainerHost { get; private set; }

        internal bool Visible { get { return false; } }

        /// <summary>
        /// Mini-View 카메라 이동 잠금 여부를 설정/조회합니다. (Home 뷰 기준)
        /// true = 이동 잠금, false = 이동 허용
        /// </summary>
        public bool IsTranslationLocked
        {
            // The lock values are kept in fields, so they survive while no sub view exists and are
            // reapplied when Show builds one. The getter reports the camera's own value once a
            // camera exists.
            get
            {
                if (MiniView?.Camera == null)
                    return _translationLocked;
                return MiniView.Camera.IsTranslationLocked;
            }
            set
            {
                _translationLocked = value;
                if (MiniView?.Camera == null) { return; }
                MiniView.Camera.IsTranslationLocked = value;
            }
        }

        /// <summary>
        /// Home 뷰 기준 : Mini-View 카메라 회전 잠금 여부를 설정/조회합니다.
        /// </summary>
        public bool IsRotationLocked
        {
            get
            {
                if (MiniView?.Camera == null)
                    return _rotationLocked;
                return MiniView.Camera.IsRotationLocked;
            }
            set
            {
                _rotationLocked = value;
                if (MiniView?.Camera == null) { return; }
                MiniView.Camera.IsRotationLocked = value;
            }
        }

        /// <summary>
        /// Rotation starts locked. Translation starts unlocked, the bool default.
        /// </summary>
        private bool _rotationLocked = true;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MiniViewManager"/> class,
        /// creating a subview associated with the specified VIZ Core context.
        /// </summary>
        /// <param name="ctrl">VIZ Core Control wrapper containing the core instance to attach the view to.</param>
        public MiniViewManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            MiniViewDlg = new MiniViewDialog();
            MiniViewDlg.FormClosing += MiniViewDlg_FormClosing;
        }



        #endregion

        #region Methods

        internal void SetHandle(IntPtr handle)
        {
            Handle = handle;
        }

        internal ViewControl MiniViewCtrl { get; set; }

        internal void SetViewCtrl(ViewControl ctrl)
        {   
            // Does nothing in container mode, or when a live control already exists.
            if (ContainerHost != null) { return; }      // 컨테이너 모드에서는 무시
            if (MiniViewCtrl != null && !MiniViewCtrl.IsDisposed) { return; }
            EnsureDialog();
            MiniViewCtrl = new ViewControl(VIZCtrl);
            MiniViewCtrl.Dock = DockStyle.Fill;
            MiniViewDlg.Controls.Add(MiniViewCtrl);
        }




        internal void Show(bool visible)
        {
            Control ctrl = Control.FromHandle(Handler);
        }
        internal void Show(bool visible,int width, int height)
        {
        }


        internal void Show(GalviTec.NET.Data.CameraDirection cameraDirection)
        {
            if (VIZCore == null) { return; }

            // MiniView View 	CreateSubView 스타일 (생성 순서는 아무래도 상관 없음)
            if (MiniView == null) { MiniView = VIZCore.ViewManager.CreateSubView(); }

            // Mini-View View UI 생성
            // ContainerHost / Dialog 에 따라 부모가 달라지며,
            // 그로 인한 IsDisposed 검사 결과가 꼬이지 않도록 우선 MiniViewCtrl 생성을 담당합니다.
            if (MiniViewCtrl == null || MiniViewCtrl.IsDisposed)
            {
                MiniViewCtrl = new ViewControl(VIZCtrl);
                MiniViewCtrl.Dock = DockStyle.Fill;

                if (ContainerHost != null)
                {
                    // The control goes to the host when one is attached, otherwise to the dialog.
                    ContainerHost.Controls.Add(MiniViewCtrl);
                }
                else
                {
                    EnsureDialog();
                    MiniViewDlg.Controls.Add(MiniViewCtrl);
                }
            }

            // Mini-View 와 MiniViewCtrl 연결
            MiniViewCtrl.Initialize(MiniView);

            // MiniView 전용 모드 설정 (항상 MiniView 에만 적용)
            MiniView.IsMinimapModeEnabled = true;

            // Home View 의 Fit on Load 결과를 보정/에뮬레이션.
            // 원래는 Mini-View 생성 후 Fit_AllItem(true) 등의 방식으로 사영면을 다시 Fit 해볼 수 있지만,
            // 내부 동작 순서와 사용 모듈에 민감할 수 있어 권장하지 않습니다.
            // 대신, Home View 의 카메라 상태를 참고해 초기 방향을 설정한 뒤,
            // 그 결과 값을 기준으로 Preset View direction 을 적용합니다.
            if (VIZCtrl.View.EnableAutoFit)
            {
                // With auto fit on, the camera is initialized from the preset direction alone.
                // Otherwise it copies the active view's camera state first and then turns to the
                // preset direction.
                MiniView.Camera.Initialize(GetCameraDirection(cameraDirection));
            }
            else
            {
                MiniView.Camera.Initialize();
                MiniView.Camera.State = VIZCore.ViewManager.ActiveView.Camera.State;
                MiniView.Camera.SetCameraDirection(GetCameraDirection(cameraDirection));
            }
            // Mini-View 는 기본적으로 정사영(Orthographic)으로 설정하고
            // 회전 중심(Pivot)을 사용하지 않으며, 잠금 상태는 설정값을 적용합니다.            
            MiniView.Camera.ProjectionType = ProjectionType.Orthographic;
            MiniView.Camera.IsPivotEnabled = false;
            MiniView.Camera.IsRotationLocked = _rotationLocked;
            MiniView.Camera.IsTranslationLocked = _translationLocked;
        }



        /// <summary>
        /// Home 뷰의 카메라 상태를 Mini-View 에 동기화합니다.
        /// </summary>
        public void SyncCamera()
        {
            if (VIZCore == null) { return; }
            if (MiniView?.Camera == null) { return; }

            // Render is locked so no frame is drawn between the state copy and the re-applied
            // settings. The finally block unlocks even if a step throws.
            VIZCore.LockRender();
            try
            {
                MiniView.Camera.State = VIZCore.ViewManager.ActiveView.Camera.State;
                // These are re-applied because the copied state comes from the active view. Each
                // write is skipped when the value already matches.
                if (MiniView.Camera.ProjectionType != ProjectionType.Orthographic)
                    MiniView.Camera.ProjectionType = ProjectionType.Orthographic;
                if (MiniView.Camera.IsPivotEnabled)
                    MiniView.Camera.IsPivotEnabled = false;
                if (MiniView.Camera.IsRotationLocked != _rotationLocked)
                    MiniView.Camera.IsRotationLocked = _rotationLocked;
                if (MiniView.Camera.IsTranslationLocked != _translationLocked)
                    MiniView.Camera.IsTranslationLocked = _translationLocked;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        public void FitToView()
        {
            if (MiniView?.Camera == null) { return; }
            MiniView.Camera.Fit();
        }
        internal void Clear()
        {
            if (VIZCore == null) { return; }
            // Only the handle is reset. The sub view and its control stay alive.
            Handle = IntPtr.Zero;
        }

        /// <summary>
        /// Home 뷰의 Preset direction 값을 Mini-View 와 동일하게 Global/Local 로 일관되게 적용하기 위한 변환 함수입니다.
        /// View preset direction은 Camera.Home의 결괏값으로 Global로 환산될 수 있으므로, 동일하게 Global direction으로 변환해 일관되게 적용합니다.
        /// </summary>
        internal CameraDirection GetCameraDirection(GalviTec.NET.Data.CameraDirection cameraDirection)
        {
            // Any value not listed falls back to Top. For example, Y_PLUS maps to Back and Y_MINUS
            // to Front.
            CameraDirection hc_direction = CameraDirection.Top;
            if (cameraDirection == GalviTec.NET.Data.CameraDirection.ISO_PLUS)
            {
                hc_direction = CameraDirection.ISO;
            }
            else if (cameraDirection == GalviTec.NET.Data.CameraDirection.X_PLUS)
            {
                hc_direction = CameraDirection.Right;
            }
            else if (cameraDirection == GalviTec.NET.Data.CameraDirection.X_MINUS)
            {
                hc_direction = CameraDirection.Left;
            }
            else if (cameraDirection == GalviTec.NET.Data.CameraDirection.Y_PLUS)
            {
                hc_direction = CameraDirection.Back;
            }
            else if (cameraDirection == GalviTec.NET.Data.CameraDirection.Y_MINUS)
            {
                hc_direction = CameraDirection.Front;
            }
            else if (cameraDirection == GalviTec.NET.Data.CameraDirection.Z_PLUS)
            {
                hc_direction = CameraDirection.Top;
            }
            else if (cameraDirection == GalviTec.NET.Data.CameraDirection.Z_MINUS)
            {
                hc_direction = CameraDirection.Bottom;
            }
            return hc_direction;
        }

        /// <summary>
        /// The control is detached and disposed before the sub view is deleted. Both fields are
        /// nulled, so a repeated call does nothing.
        /// </summary>
        private void DestroyMiniViewCore()
        {
            if (MiniViewCtrl != null)
            {
                if (!MiniViewCtrl.IsDisposed)
                {
                    if (MiniViewCtrl.Parent != null)
                        MiniViewCtrl.Parent.Controls.Remove(MiniViewCtrl);
                    MiniViewCtrl.Dispose();
                }
                MiniViewCtrl = null;
            }
            //Mini-View View 제거
            if (MiniView != null)
            {
                // Without a core, the reference is dropped without deleting the sub view.
                if (VIZCore != null)
                    VIZCore.ViewManager.DeleteSubView(MiniView);
                MiniView = null;
            }
        }

        private void DetachContainerHost()
        {
            if (ContainerHost == null)
                return;

            // Unhooked first, so disposing the old host later cannot destroy a mini view that now
            // lives elsewhere.
            ContainerHost.Disposed -= ContainerHost_Disposed;
            DestroyMiniViewCore();
            ContainerHost = null;
        }

        private void EnsureDialog()
        {
            if (MiniViewDlg == null || MiniViewDlg.IsDisposed)
            {
                MiniViewDlg = new MiniViewDialog();
                MiniViewDlg.FormClosing += MiniViewDlg_FormClosing;
            }
        }
        /// <summary>
        /// 외부 UserControl 컨테이너에 미니뷰를 표시합니다.
        /// Dialog를 숨기고 지정된 컨테이너 내부에 MiniViewCtrl을 배치합니다.
        /// </summary>
        /// <param name="ctrl">미니뷰를 표시할 UserControl</param>
        /// <param name="cameraDirection">미니뷰 초기 카메라 방향</param>
        public void SetMiniViewContainer(UserControl ctrl, GalviTec.NET.Data.CameraDirection cameraDirection)
        {
            if (VIZCore == null) { return; }
            if (ctrl == null || ctrl.IsDisposed) { return; }

            if (MiniViewDlg != null)
            {
                // Unhooked first, so this dialog's closing logic no longer runs once the view
                // moves into the container.
                MiniViewDlg.FormClosing -= MiniViewDlg_FormClosing;
                DestroyMiniViewCore();

                if (!MiniViewDlg.IsDisposed)
                {
                    MiniViewDlg.Hide();
                    MiniViewDlg.Dispose();
                }

                MiniViewDlg = null;
            }

            // Any previous host is released before the new one is attached.
            DetachContainerHost();
            ContainerHost = ctrl;
            ContainerHost.Disposed += ContainerHost_Disposed;

            // ContainerHost is set by now, so Show parents the control to the container.
            Show(cameraDirection);
        }


        /// <summary>
        /// 독립 다이얼로그에 미니뷰를 표시합니다.
        /// MiniViewDialog 위에 MiniViewCtrl을 배치하고 지정된 크기로 표시합니다.
        /// </summary>
        /// <param name="width">다이얼로그 너비(px)</param>
        /// <param name="height">다이얼로그 높이(px)</param>
        /// <param name="cameraDirection">미니뷰 초기 카메라 방향</param>
        /// <param name="topMost">다이얼로그를 항상 최상위에 표시할지 여부</param>
        public void ShowDialog(int width, int height, GalviTec.NET.Data.CameraDirection cameraDirection,
            bool topMost = true)
        {
            if (VIZCore == null) { return; }

            // Leaving container mode destroys the embedded view, so Show rebuilds it inside the
            // dialog.
            DetachContainerHost();
            EnsureDialog();

            MiniViewDlg.SetMiniViewDialog();

            MiniViewDlg.ShowInTaskbar = true;
            MiniViewDlg.TopMost = topMost;
            MiniViewDlg.Width = width;
            MiniViewDlg.Height = height;
            // The maximum size equals the requested size, so the user cannot enlarge the dialog
            // beyond it.
            MiniViewDlg.MaximumSize = new System.Drawing.Size(width, height);
            Show(cameraDirection);

            // The form is shown only after the sub view and its camera are set up.
            MiniViewDlg.Show();

        }
        #endregion

    }
}
