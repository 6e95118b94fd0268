using System;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Exposes diagnostic view, cache and progressive-rendering settings. When no core exists,
    /// getters return false, -1 or 0. Setters write the value and apply it to the core at once.
    /// </summary>
    public class DebugManager : Interop.ManagerBase
    {
        internal GalviTecControl VIZCtrl = null;

        /// <summary>
        /// VIZCore 로그 타입
        /// </summary>
        public enum LogKind : int
        {
            // 로그 기능 사용 안함.
            DISABLE = 0,

            // 기본 로그.
            BASIC = 1,

            // 상세 로그.
            DETAIL = 2,

            // 추가 정보 로그.
            INFORMATION = 3
        }

        public bool IsDebugInfoEnabled
        {
            get
            {
                if (this.VIZCore == null)
                    return false;
                return this.VIZCore.SettingsManager.View.IsDebugInfoEnabled;
            }

            set
            {
                // Each setter applies the settings immediately, so setting several properties
                // applies the settings once per assignment.
                this.VIZCore.SettingsManager.View.IsDebugInfoEnabled = value;
                Interop.SettingsApplyScope.Apply(this.VIZCore);
            }
        }

        /// <summary>
        /// 캐쉬 사용 여부를 조회/설정 - Get/Set the cache usage
        /// </summary>
        public bool IsCacheEnabled
        {
            get
            {
                if (this.VIZCore == null)
                    return false;
                return this.VIZCore.SettingsManager.Cache.IsCacheEnabled;
            }
            set
            {
                this.VIZCore.SettingsManager.Cache.IsCacheEnabled = value;
                Interop.SettingsApplyScope.Apply(this.VIZCore);
            }
        }

        /// <summary>
        /// 영구 캐쉬의 크기를 조회/설정(mega byte) - Get/Set the permanent cache size(mega byte)
        /// </summary>
        public int PermanentCacheSize
        {
            get
            {
                // -1 is returned as the "no core" value because a real cache size cannot be
                // negative.
                if (this.VIZCore == null)
                    return -1;
                // Bytes are converted to whole megabytes by integer division, which truncates. For
                // example, 268435456 bytes gives 256, and 1.5 MB worth of bytes gives 1.
                return Convert.ToInt32(this.VIZCore.SettingsManager.Cache.PermanentCacheSize / (1024 * 1024));
            }

            set
            {
                // The multiplication is done in float so that large sizes do not overflow int. For
                // example, 4096 MB is 4294967296 bytes, which is beyond int.MaxValue. Values up to
                // 16777216 MB convert to float exactly.
                var bytes = (float)value * 1024 * 1024;

                this.VIZCore.SettingsManager.Cache.PermanentCacheSize = (ulong)bytes;
                Interop.SettingsApplyScope.Apply(this.VIZCore);
            }
        }

        /// <summary>
        /// 임시 캐쉬의 크기를 조회/설정(mega byte) - Get/Set the temporary cache size(mega byte)
        /// </summary>
        public int TemporaryCacheSize
        {
            get
            {
                if (this.VIZCore == null)
                    return -1;
                return Convert.ToInt32(this.VIZCore.SettingsManager.Cache.TemporaryCacheSize / (1024 * 1024));
            }
            set
            {
                // This uses the same megabyte-to-byte conversion as PermanentCacheSize, and the
                // getter truncates back to whole megabytes.
                var bytes = (float)value * 1024 * 1024;

                this.VIZCore.SettingsManager.Cache.TemporaryCacheSize = (ulong)bytes;
                Interop.SettingsApplyScope.Apply(this.VIZCore);
            }
        }

        /// <summary>
        /// control에서 활성화된 렌더링 최대 갯수를 조회/설정 - Get/Set the maximum number of active rendering in control.
        /// </summary>
        public int RenderingLimitInControl
        {
            get
            {
                if (this.VIZCore == null)
                    return -1;
                return this.VIZCore.SettingsManager.View.ProgressiveRenderer.RenderingLimitInControl;
            }

            set
            {
                this.VIZCore.SettingsManager.View.ProgressiveRenderer.RenderingLimitInControl = value;
                Interop.SettingsApplyScope.Apply(this.VIZCore);
            }
        }

        /// <summary>
        /// Progressive Rendering Step에서 활성화된 렌더링 최대 갯수를 조회/설정 - Get/Set the maximum number of active rendering per progresive rendereing step.
        /// </summary>
        public int RenderingLimitPerStep
        {
            get
            {
                if (this.VIZCore == null)
                    return -1;
                return this.VIZCore.SettingsManager.View.ProgressiveRenderer.RenderingLimitPerStep;
            }

            set
            {
                this.VIZCore.SettingsManager.View.ProgressiveRenderer.RenderingLimitPerStep = value;
                Interop.SettingsApplyScope.Apply(this.VIZCore);
            }
        }

        /// <summary>
        /// Progressive Rendering Step에서 랜더링 최대 갯수를 자동으로 계산 사용 여부 Flag를 조회/설정 - Get/Set whether maximum number of active rendering is automatically calculated in progresive rendereing step.
        /// </summary>
        public bool IsAutomaticRenderingLimitEnabled
        {
            get
            {
                if (this.VIZCore == null)
                    return false;
                return this.VIZCore.SettingsManager.View.ProgressiveRenderer.IsAutomaticRenderingLimitEnabled;
            }

            set
            {
                this.VIZCore.SettingsManager.View.ProgressiveRenderer.IsAutomaticRenderingLimitEnabled = value;
                Interop.SettingsApplyScope.Apply(this.VIZCore);
            }
        }

        /// <summary>
        /// GLSL 주 버전 - GLSL major version
        /// </summary>
        public int GlslMajorVersion
        {
            get
            {
                // 0 stands for "no core" because there is no GLSL major or minor version of 0.
                if (this.VIZCore == null)
                    return 0;
                return this.VIZCore.ViewManager.GlslMajorVersion;
            }
        }

        /// <summary>
        /// GLSL 부 버전 - GLSL minor version
        /// </summary>
        public int GlslMinorVersion
        {
            get
            {
                if (this.VIZCore == null)
                    return 0;
                return this.VIZCore.ViewManager.GlslMinorVersion;
            }
        }

        internal DebugManager(GalviTecControl ctrl)
            : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }



        #region RenderLock Debugging - Undocumented

        /// <summary>
        /// 렌더락 상태 조회 (디버깅용, 읽기 전용)
        /// Render lock status (debugging only, read-only)
        /// </summary>
        public Data.RenderLockStatus GetRenderLockStatus()
        {
            // A default status is returned instead of null when there is no core, so callers can
            // always read its fields.
            var status = new Data.RenderLockStatus();
            if (this.VIZCore == null)
                return status;

            // The three counters are copied from one tally snapshot, so they describe the same
            // moment.
            var tally = Interop.VIZCoreBase.GetLockTally(this.VIZCore);
            status.ViewBatchDebt = tally.ViewBatchDebt;
            status.UpdateDebt = tally.UpdateDebt;
            status.CommandLockDepth = tally.CommandLockDepth;
            return status;
        }
        #endregion
    }
}
