/*
 * Shared plumbing behind the public effect API. Each effect family has its own render layer, added
 * to the external rendering host on first use, and a padded world-space region that the host is
 * told about, with an animating flag that is on only while something in that family moves. Effects
 * expire in two ways: the marker and label layers expire their own items, and every other timed
 * effect goes into one expiry list that a 250 ms WinForms timer sweeps. A ledger keyed by effect
 * type and id mirrors what is live, so add and remove events can carry item details. The reason on
 * a single removal comes from a field that the sweep sets to Expired while it runs. When the model
 * closes, every family is torn down in one pass and reported in at most one ModelClosed event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Rendering;

namespace GalviTec.NET.Manager
{
    public partial class EffectManager : ManagerBase
    {
        /// <summary>
        /// Owning control. The view, model, environment and external host are all reached through
        /// its CoreCtrl, and every such path is null-checked because the core may already be gone.
        /// </summary>
        internal GalviTecControl VIZCtrl;
        /// <summary>
        /// Welding spark layer. Its emitter ids and positions are mirrored in _EmitterIds and
        /// _EmitterPositions, so the spark region can be rebuilt without asking the layer for
        /// anchors.
        /// </summary>
        private readonly WeldingSparkLayer _Spark = new WeldingSparkLayer();
        private const string RegionKey = "welding-spark";
        /// <summary>
        /// Padding in world units added on every side of the spark region. Any stretch down to the
        /// floor is applied first, and this padding is added on top of it.
        /// </summary>
        private const float SparkPadding = 2500f;
        private readonly MarkerLayer _Marker = new MarkerLayer();
        private readonly MarkerLayer _Label = new MarkerLayer("text-label"); // 텍스트 라벨 — 빌보드 비트맵 마커 레이어 재사용(.915)
        private const string MarkerRegionKey = "billboard-marker";
        /// <summary>
        /// Marker and label boxes come from bare anchor points with no size term from the layer, so
        /// this fixed padding is the only margin they get.
        /// </summary>
        private const float MarkerRegionPadding = 1000f;
        private const string LabelRegionKey = "text-label";
        private const float LabelRegionPadding = 1000f;
        private readonly GasCloudLayer _GasCloud = new GasCloudLayer(); // 가스 구름 — 용접 불꽃 복제 패턴(.934)
        private const string GasRegionKey = "gas-cloud";
        /// <summary>
        /// Added to the largest cloud radius that the layer reports, so this value is never the
        /// whole margin.
        /// </summary>
        private const float GasRegionPadding = 500f;
        private readonly VaporLayer _Vapor = new VaporLayer(); // 증기 — 가스 구름 인프라 복제, 원기둥 표현(.958)
        private const string VaporRegionKey = "vapor-plume";
        private const float VaporRegionPadding = 500f;
        private readonly PulseOutlineLayer _Pulse = new PulseOutlineLayer(); // 펄스 외곽선 — 마커 인프라 복제, 화면 공간 선분(.954)
        private const string PulseRegionKey = "pulse-outline";
        private const float PulseRegionPadding = 500f;
        private readonly PulseSphereLayer _PulseSphere = new PulseSphereLayer(); // 펄스 구 — 가스 구름 인프라 복제, 월드 공간 3D 구체 와이어프레임(.984)
        private const string PulseSphereRegionKey = "pulse-sphere";
        private const float PulseSphereRegionPadding = 500f;
        private readonly DimensionLineLayer _Dimension = new DimensionLineLayer(); // 치수선 — M02-21, 펄스 구/펄스 외곽선 인프라 복제(월드 3D AB 평행 화살표, .987)
        private readonly MarkerLayer _DimText = new MarkerLayer("dimension-text"); // 치수선 라벨 — 빌보드 비트맵 마커 레이어 재사용(텍스트 라벨 패턴 복제)
        /// <summary>
        /// Clearing by group and removing a single line both use this map to find the attached
        /// label. An entry exists only when the label layer actually returned a label id.
        /// </summary>
        private readonly Dictionary<uint, KeyValuePair<uint, string>> _DimTextIds = new Dictionary<uint, KeyValuePair<uint, string>>(); // 치수선 ID → (라벨 ID, group)
        private const string DimensionRegionKey = "dimension-line";
        private const float DimensionRegionPadding = 500f;
        private const string DimensionTextLayerKey = "dimension-text";
        private readonly PathLineLayer _PathLine = new PathLineLayer(); // 따라가는 선 — M02-27, 치수선 인프라 복제(월드 3D 폴리라인 위 패턴 선분, .990)
        private const string PathLineRegionKey = "path-line";
        private const float PathLineRegionPadding = 500f;
        private readonly ParticleLayer _Particle = new ParticleLayer(); // 파티클 — M02-01, 단일 지점 입자 이미터(.1036)
        private const string ParticleRegionKey = "particle";
        private const float ParticleRegionPadding = 500f;
        private readonly SpinnerLayer _Spinner = new SpinnerLayer(); // 스피너 — M02-26, 2D 원형 로딩 스피너 오버레이 레이어(.999)
        private const string SpinnerRegionKey = "spinner";
        private const float SpinnerRegionPadding = 500f;
        private readonly GroundRingLayer _GroundRing = new GroundRingLayer(); // 그라운드 링 — M02-2b, 바닥에 깔리는 3D 파동 링 레이어(.1000)
        private const string GroundRingRegionKey = "ground-ring";
        private const float GroundRingRegionPadding = 500f;
        private readonly DataSetLayer _DataSet = new DataSetLayer(); // 좌표·색 데이터 집합 — M02-2d(점군)/M02-2e(라인셋), 단일 항목 원자 교체(.1004)
        private const string DataSetRegionKey = "data-set";
        private const float DataSetRegionPadding = 500f;
        /// <summary>
        /// One flag per layer, set only after the host accepted AddLayer. A call made while the
        /// host is null leaves its flag false, so the next Ensure call tries again, and no layer is
        /// added twice.
        /// </summary>
        private bool _LayerRegistered;
        private bool _MarkerLayerRegistered;
        private bool _LabelLayerRegistered;
        private bool _GasLayerRegistered;
        private bool _VaporLayerRegistered;
        private bool _PulseLayerRegistered;
        private bool _PulseSphereLayerRegistered;
        private bool _DimensionLayerRegistered;
        private bool _DimTextLayerRegistered;
        private bool _PathLineLayerRegistered;
        private bool _ParticleLayerRegistered;
        private bool _SpinnerLayerRegistered;
        private bool _GroundRingLayerRegistered;
        private bool _DataSetLayerRegistered;
        /// <summary>
        /// Created on first need by UpdateTtlTimer and afterwards only enabled or disabled, never
        /// replaced.
        /// </summary>
        private Timer _TtlTimer;
        /// <summary>
        /// Started at construction and never reset. Every ExpireAtMs is a deadline on this clock,
        /// so changes to the wall clock do not move expiry times.
        /// </summary>
        private readonly Stopwatch _ExpiryClock = Stopwatch.StartNew();
        /// <summary>
        /// Reused output buffers for the RemoveExpired calls of the marker and label layers. Each
        /// is cleared before it is filled.
        /// </summary>
        private readonly List<uint> _ExpiredMarkerIds = new List<uint>();
        private readonly List<uint> _ExpiredLabelIds = new List<uint>();
        // 펄스 외곽선 위상 고정값 — 한 번에 여러 묶음을 추가할 때 같은 위상으로 깜박이게 한다. -1이면 레이어 기본 위상을 쓴다.
        private long _PulseOutlinePhaseOverrideMs = -1;

        // 효과 원장: 유형별 활성 효과 항목을 Add/Remove/Clear 시점에 갱신한다.
        private readonly Dictionary<EffectType, Dictionary<uint, EffectItem>> _Ledger = new Dictionary<EffectType, Dictionary<uint, EffectItem>>();
        /// <summary>
        /// Pending deadlines for the kinds in EffectKind. Entries are appended in registration
        /// order and are not sorted by deadline, so the sweep scans the whole list.
        /// </summary>
        private readonly List<ExpiryEntry> _Expiries = new List<ExpiryEntry>();
        /// <summary>
        /// Example: with 100 entries due at once, one tick removes 64 of them. The timer stays
        /// enabled because the list is not empty, and it removes the other 36 about 250 ms later.
        /// </summary>
        private const int MaxExpiryRemovalsPerTick = 64; // 틱당 만료 처리 상한 — 대량 만료가 UI 스레드를 독점하지 않도록
        /// <summary>
        /// Guards SweepExpired against re-entry. It is cleared in a finally block, so an exception
        /// cannot leave sweeping blocked for good.
        /// </summary>
        private bool _Sweeping;
        /// <summary>
        /// Read by FireEffectRemovedSingle. SweepExpired sets it to Expired around its batch of
        /// removals and sets it back to Api afterwards.
        /// </summary>
        private EffectRemovalReason _CurrentRemovalReason;

        // 용접 불꽃 이미터 좌표와 ID(같은 순서로 유지).
        private readonly List<Vector3> _EmitterPositions = new List<Vector3>();
        /// <summary>
        /// Index-aligned with _EmitterPositions: the same index in both lists is one emitter. Any
        /// removal must take the same index out of both lists.
        /// </summary>
        private readonly List<uint> _EmitterIds = new List<uint>();
        /// <summary>
        /// Read by AddParticleEmitter for the ledger summary. When it is null, the summary becomes
        /// Custom.
        /// </summary>
        private string _ParticlePresetName; // 파티클 프리셋 원장용 이름 — 프리셋 경로에서만 잠시 설정된다
        private bool _WeldingSparkBounce = true; // 바닥 튕김 on/off
        /// <summary>
        /// Returned as-is by the Capacity property.
        /// </summary>
        private readonly EffectCapacity _Capacity = new EffectCapacity();

        /// <summary>특수 효과 관리자를 생성한다.</summary>
        internal EffectManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            // The subscription lasts as long as the manager. A closed model drops every effect and
            // expiry entry, and the handler returns early if the core is already released.
            ctrl.CoreCtrl.Model.OnIModelClosedEvent += (s, e) => IClearEffectsOnModelClosed();
        }

        private ExternalRenderingHost Host
        {
            // Null whenever the control, core or view is missing. Every caller checks for null
            // before it uses the host.
            get { return VIZCtrl?.CoreCtrl?.View?.GetExternalHost(); }
        }

        private bool IsCoreReleased
        {
            // True when no control was given or the control reports its core disposed. Public
            // methods return early on it before they touch any layer.
            get { return VIZCtrl == null || VIZCtrl.IsCoreDisposed; }
        }

        /// <summary>
        /// Adds the spark layer to the host once. If the host is not ready yet, nothing is recorded
        /// and a later call retries.
        /// </summary>
        private void EnsureLayer()
        {
            if (_LayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_Spark);
            _LayerRegistered = true;
        }

        /// <summary>
        /// Publishes one axis-aligned box around all spark emitters. With no emitters it returns
        /// without removing the region, so callers that drop the last emitter remove RegionKey
        /// themselves.
        /// </summary>
        private void ApplyRegion()
        {
            var host = Host;
            if (host == null) return;
            if (_EmitterPositions.Count == 0) return;

            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < _EmitterPositions.Count; i++)
            {
                Vector3 p = _EmitterPositions[i];
                if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
                if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
                if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
            }

            // 바닥 평면까지 튕길 수 있으므로 FloorZ를 영역에 포함시킨다.
            float floorZ = _Spark.FloorZ;
            // NaN means bouncing is off, and then the box is not stretched. Example: emitters at Z
            // 1000 and 1200 with FloorZ 0 give mnZ 0, so after padding the box spans Z -2500 to
            // 3700.
            if (!float.IsNaN(floorZ) && floorZ < mnZ) mnZ = floorZ;

            host.SetRegion(RegionKey, new BoundingBox3(mnX - SparkPadding, mnY - SparkPadding, mnZ - SparkPadding,
                mxX + SparkPadding, mxY + SparkPadding, mxZ + SparkPadding));
        }

        private void EnsureMarkerLayer()
        {
            if (_MarkerLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_Marker);
            _MarkerLayerRegistered = true;
        }

        /// <summary>
        /// Rebuilds the marker region from a snapshot of the anchors. An empty layer removes the
        /// region rather than leaving a stale box with the host.
        /// </summary>
        private void ApplyMarkerRegion()
        {
            var host = Host;
            if (host == null) return;
            var anchors = _Marker.GetAnchorsSnapshot();
            if (anchors.Count == 0)
            {
                host.RemoveRegion(MarkerRegionKey);
                return;
            }

            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < anchors.Count; i++)
            {
                Vector3 p = anchors[i];
                if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
                if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
                if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
            }

            host.SetRegion(MarkerRegionKey, new BoundingBox3(mnX - MarkerRegionPadding, mnY - MarkerRegionPadding, mnZ - MarkerRegionPadding,
                mxX + MarkerRegionPadding, mxY + MarkerRegionPadding, mxZ + MarkerRegionPadding));
        }

        /// <summary>
        /// The layer stays enabled only while markers exist. The host animates the region only
        /// while some visible marker blinks; static markers need just the one repaint requested
        /// here.
        /// </summary>
        private void UpdateMarkerState()
        {
            _Marker.Enabled = (_Marker.MarkerCount > 0);
            var host = Host;
            host?.SetAnimating(MarkerRegionKey, _Marker.HasBlinkingVisible);
            RequestInvalidate();
        }

        private void EnsureLabelLayer()
        {
            if (_LabelLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_Label);
            _LabelLayerRegistered = true;
        }

        /// <summary>
        /// Same steps as the marker region, on the label layer and its own region key.
        /// </summary>
        private void ApplyLabelRegion()
        {
            var host = Host;
            if (host == null) return;
            var anchors = _Label.GetAnchorsSnapshot();
            if (anchors.Count == 0)
            {
                host.RemoveRegion(LabelRegionKey);
                return;
            }

            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < anchors.Count; i++)
            {
                Vector3 p = anchors[i];
                if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
                if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
                if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
            }

            host.SetRegion(LabelRegionKey, new BoundingBox3(mnX - LabelRegionPadding, mnY - LabelRegionPadding, mnZ - LabelRegionPadding,
                mxX + LabelRegionPadding, mxY + LabelRegionPadding, mxZ + LabelRegionPadding));
        }

        /// <summary>
        /// Mirrors UpdateMarkerState for the label layer and label region.
        /// </summary>
        private void UpdateLabelState()
        {
            _Label.Enabled = (_Label.MarkerCount > 0);
            var host = Host;
            host?.SetAnimating(LabelRegionKey, _Label.HasBlinkingVisible);
            RequestInvalidate();
        }

        // 만료 일괄 처리 중에는 화면 갱신 요청을 억제한다.
        private int _InvalidateSuppress;
        /// <summary>
        /// Uses a counter rather than a flag so nested suppression stays balanced. While it is
        /// above zero, the Update*State calls made during an expiry batch skip their repaints, and
        /// SweepExpired issues a single Invalidate afterwards.
        /// </summary>
        private void RequestInvalidate()
        {
            if (_InvalidateSuppress > 0) return;
            var host = Host;
            host?.Invalidate();
        }

        // ---- 만료 레지스트리(시간 제한 효과 공용) ----
        private enum EffectKind
        {
            /// <summary>
            /// Kinds handled by the shared expiry list. Markers and text labels are not here
            /// because their layers expire their own items, and welding sparks take no expiry.
            /// </summary>
            GasCloud,
            Vapor,
            PulseSphere,
            PulseOutline,
            DimensionLine,
            PathLine,
            ParticleEmitter,
            Spinner,
            GroundRing,
            DataSet,
        }

        /// <summary>
        /// Group is stored so that a group clear can purge the matching entries. ExpireAtMs is an
        /// absolute deadline on _ExpiryClock.
        /// </summary>
        private struct ExpiryEntry
        {
            public EffectKind Kind;
            public uint Id;
            public string Group;
            public long ExpireAtMs;
        }

        private void RegisterExpiry(EffectKind kind, uint id, string group, int expireMs)
        {
            // A zero id from a failed add, or a duration of zero or less, registers nothing, so
            // permanent effects never enter the list. Example: added at clock 10000 with expireMs
            // 3000, the entry is due at 13000 and goes at the first tick on or after that, up to
            // one timer interval late.
            if (id == 0 || expireMs <= 0) return;
            _Expiries.Add(new ExpiryEntry
            {
                Kind = kind,
                Id = id,
                Group = group,
                ExpireAtMs = _ExpiryClock.ElapsedMilliseconds + expireMs,
            });
        }

        private void PurgeExpiry(EffectKind kind, uint id)
        {
            // Walks backwards so that RemoveAt does not shift entries not yet visited. Every
            // matching entry is removed, not only the first one.
            for (int i = _Expiries.Count - 1; i >= 0; i--)
            {
                if (_Expiries[i].Kind == kind && _Expiries[i].Id == id) _Expiries.RemoveAt(i);
            }
        }

        private void PurgeExpiries(EffectKind kind, string group)
        {
            for (int i = _Expiries.Count - 1; i >= 0; i--)
            {
                if (_Expiries[i].Kind != kind) continue;
                // A null group purges every entry of the kind. Otherwise groups must match exactly
                // under ordinal comparison, and an entry with a null group never matches a
                // non-null group.
                if (group != null && !String.Equals(_Expiries[i].Group, group, StringComparison.Ordinal)) continue;
                _Expiries.RemoveAt(i);
            }
        }

        // ---- Effect API(.1014, M02-15): 원장 헬퍼 ----

        private void LedgerAdd(EffectType type, uint id, string group, Vector3D position, string summary, bool hasExpiry)
        {
            Dictionary<uint, EffectItem> dict;
            // The per-type dictionary is created on first use. An existing id is overwritten, and
            // the Added event fires with a one-item list.
            if (!_Ledger.TryGetValue(type, out dict))
            {
                dict = new Dictionary<uint, EffectItem>();
                _Ledger[type] = dict;
            }
            var item = new EffectItem(type, id, group, position, summary, hasExpiry);
            dict[id] = item;
            var added = new List<EffectItem> { item };
            FireEffectAdded(added);
        }

        private EffectItem LedgerRemove(EffectType type, uint id)
        {
            Dictionary<uint, EffectItem> dict;
            // Returns null when the type or id is unknown. Callers use that null to skip raising a
            // removal event.
            if (!_Ledger.TryGetValue(type, out dict)) return null;
            EffectItem item;
            if (!dict.TryGetValue(id, out item)) return null;
            dict.Remove(id);
            return item;
        }

        // 교체(UpdatePointCloud/UpdateLineSet) 후 원장 항목의 요약만 갱신한다.
        private void LedgerUpdateSummary(EffectType type, uint id, string summary)
        {
            Dictionary<uint, EffectItem> dict;
            if (!_Ledger.TryGetValue(type, out dict)) return;
            EffectItem item;
            if (!dict.TryGetValue(id, out item)) return;
            // Changes the stored item in place and raises no event. Nothing happens when the id is
            // not in the ledger.
            item.Summary = summary;
        }

        private List<EffectItem> LedgerRemoveGroup(EffectType type, string group)
        {
            var removed = new List<EffectItem>();
            Dictionary<uint, EffectItem> dict;
            if (!_Ledger.TryGetValue(type, out dict)) return removed;
            // Matches are collected first and removed afterwards, because a Dictionary cannot be
            // changed while it is being enumerated. A null group takes every item of the type.
            foreach (var kv in dict)
            {
                if (group != null && !String.Equals(kv.Value.Group, group, StringComparison.Ordinal)) continue;
                removed.Add(kv.Value);
            }
            for (int i = 0; i < removed.Count; i++) dict.Remove(removed[i].ID);
            return removed;
        }

        private void FireEffectAdded(List<EffectItem> items)
        {
            // No event is raised for an empty list, so clearing an empty group stays silent.
            if (items == null || items.Count == 0) return;
            OnEffectAddedEvent?.Invoke(this, new EventManager.EffectAddedEventArgs(items));
        }

        private void FireEffectRemoved(List<EffectItem> items, EffectRemovalReason reason)
        {
            if (items == null || items.Count == 0) return;
            OnEffectRemovedEvent?.Invoke(this, new EventManager.EffectRemovedEventArgs(items, reason));
        }

        /// <summary>
        /// The removal reason comes from _CurrentRemovalReason, which holds Expired only while the
        /// sweep is removing due entries.
        /// </summary>
        private void FireEffectRemovedSingle(EffectType type, uint id)
        {
            var item = LedgerRemove(type, id);
            if (item == null) return;
            var removed = new List<EffectItem> { item };
            FireEffectRemoved(removed, _CurrentRemovalReason);
        }

        private void FireEffectRemovedGroup(EffectType type, string group)
        {
            // Group clears always report Cleared, whatever _CurrentRemovalReason holds.
            FireEffectRemoved(LedgerRemoveGroup(type, group), EffectRemovalReason.Cleared);
        }

        private void RemoveByKind(EffectKind kind, uint id)
        {
            // Dispatches to the public Remove methods, so expiry removals take the same region,
            // state and event path as API removals. The PurgeExpiry calls inside them find
            // nothing, because the sweep has already taken the entry out.
            switch (kind)
            {
                case EffectKind.GasCloud: RemoveGasCloud(id); break;
                case EffectKind.Vapor: RemoveVapor(id); break;
                case EffectKind.PulseSphere: RemovePulseSphere(id); break;
                case EffectKind.PulseOutline: RemovePulseOutline(id); break;
                case EffectKind.DimensionLine: RemoveDimensionLine(id); break;
                case EffectKind.PathLine: RemovePathLine(id); break;
                case EffectKind.ParticleEmitter: RemoveParticleEmitter(id); break;
                case EffectKind.Spinner: RemoveSpinner(id); break;
                case EffectKind.GroundRing: RemoveGroundRing(id); break;
                case EffectKind.DataSet: RemoveDataSet(id); break;
            }
        }

        private void UpdateTtlTimer()
        {
            // The timer runs while either self-expiring layer holds a timed item or the shared
            // list has entries. When nothing can expire it is disabled, not disposed.
            if (_Marker.HasExpiring || _Label.HasExpiring || _Expiries.Count > 0)
            {
                if (_TtlTimer == null)
                {
                    _TtlTimer = new Timer();
                    _TtlTimer.Interval = 250;
                    // A WinForms timer raises Tick on the thread that runs its message loop, which
                    // is where the layer and ledger calls are made.
                    _TtlTimer.Tick += (s, e) => SweepExpired();
                }
                _TtlTimer.Enabled = true;
            }
            else if (_TtlTimer != null)
            {
                _TtlTimer.Enabled = false;
            }
        }

        private void SweepExpired()
        {
            // A tick that arrives while a sweep is still running is dropped, and the next tick
            // catches up.
            if (_Sweeping) return;
            _Sweeping = true;
            try
            {
            // Once the core is gone, the timer is stopped and no layer is touched.
            if (IsCoreReleased)
            {
                if (_TtlTimer != null) _TtlTimer.Enabled = false;
                return;
            }

            // 마커/라벨은 레이어 자체 만료 API를 쓴다
            _ExpiredMarkerIds.Clear();
            // RemoveExpired fills the buffer with the removed ids and returns how many there were.
            // An id that is not in the ledger is simply left out of the event.
            if (_Marker.RemoveExpired(_ExpiredMarkerIds) > 0)
            {
                ApplyMarkerRegion();
                UpdateMarkerState();
                var expired = new List<EffectItem>();
                for (int i = 0; i < _ExpiredMarkerIds.Count; i++)
                {
                    var info = LedgerRemove(EffectType.Marker, _ExpiredMarkerIds[i]);
                    if (info != null) expired.Add(info);
                }
                FireEffectRemoved(expired, EffectRemovalReason.Expired);
            }
            _ExpiredLabelIds.Clear();
            if (_Label.RemoveExpired(_ExpiredLabelIds) > 0)
            {
                ApplyLabelRegion();
                UpdateLabelState();
                var expired = new List<EffectItem>();
                for (int i = 0; i < _ExpiredLabelIds.Count; i++)
                {
                    var info = LedgerRemove(EffectType.TextLabel, _ExpiredLabelIds[i]);
                    if (info != null) expired.Add(info);
                }
                FireEffectRemoved(expired, EffectRemovalReason.Expired);
            }

            // 나머지 시간 제한 효과는 단일 레지스트리로 처리한다(틱당 상한까지)
            long now = _ExpiryClock.ElapsedMilliseconds;
            List<ExpiryEntry> due = null;
            int budget = MaxExpiryRemovalsPerTick;
            // Scans from the end so that RemoveAt is safe. When more entries are due than the
            // budget allows, the most recently registered ones go first and the rest wait for the
            // next tick.
            for (int i = _Expiries.Count - 1; i >= 0 && budget > 0; i--)
            {
                if (_Expiries[i].ExpireAtMs <= now)
                {
                    if (due == null) due = new List<ExpiryEntry>();
                    due.Add(_Expiries[i]);
                    // The entry leaves the list before its effect is removed, so the purge inside
                    // the Remove call cannot disturb this loop.
                    _Expiries.RemoveAt(i);
                    budget--;
                }
            }

            if (due != null)
            {
                // Repaints are suppressed while each Remove runs its state update, and the reason
                // is set so that each removal event reports Expired. The finally block restores
                // both even if a removal throws.
                _InvalidateSuppress++;
                _CurrentRemovalReason = EffectRemovalReason.Expired;
                try
                {
                    for (int i = 0; i < due.Count; i++) RemoveByKind(due[i].Kind, due[i].Id);
                }
                finally
                {
                    _CurrentRemovalReason = EffectRemovalReason.Api;
                    _InvalidateSuppress--;
                }
                // One repaint for the whole batch.
                var host = Host;
                host?.Invalidate();
            }

            // Re-evaluated last, so the timer stops once the list and both self-expiring layers
            // are empty.
            UpdateTtlTimer();
            }
            finally { _Sweeping = false; }
        }

        // ---- 가스 구름(.934) ----
        private void EnsureGasLayer()
        {
            if (_GasLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_GasCloud);
            _GasLayerRegistered = true;
        }

        private void ApplyGasRegion()
        {
            var host = Host;
            if (host == null) return;
            var anchors = new List<System.Numerics.Vector3>();
            float maxR;
            _GasCloud.GetRegionSnapshot(anchors, out maxR);
            if (anchors.Count == 0)
            {
                host.RemoveRegion(GasRegionKey);
                return;
            }
            // The padding grows with the largest radius. Example: anchors at X 0 and 2000 with
            // maxR 1500 give pad 2000, so the X range is -2000 to 4000.
            float pad = maxR + GasRegionPadding;
            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < anchors.Count; i++)
            {
                var p = anchors[i];
                if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
                if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
                if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
            }
            host.SetRegion(GasRegionKey, new BoundingBox3(mnX - pad, mnY - pad, mnZ - pad,
                mxX + pad, mxY + pad, mxZ + pad));
        }

        private void UpdateGasState()
        {
            int count = _GasCloud.CloudCount;
            _GasCloud.Enabled = (count > 0);
            var host = Host;
            host?.SetAnimating(GasRegionKey, count > 0);
            RequestInvalidate();
        }

        // ---- 증기(.958 — 가스 구름 인프라 복제, 원기둥 표현) ----
        private void EnsureVaporLayer()
        {
            if (_VaporLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_Vapor);
            _VaporLayerRegistered = true;
        }

        private void ApplyVaporRegion()
        {
            var host = Host;
            if (host == null) return;
            var anchors = new List<Vector3>();
            float maxR, maxH;
            _Vapor.GetRegionSnapshot(anchors, out maxR, out maxH);
            if (anchors.Count == 0)
            {
                host.RemoveRegion(VaporRegionKey);
                return;
            }
            float pad = maxR + VaporRegionPadding;
            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < anchors.Count; i++)
            {
                Vector3 p = anchors[i];
                if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
                if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
                if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
            }
            // Only the top is raised by the tallest height. Example: one anchor at Z 1000, with
            // maxR 900 and maxH 2500 from the layer, gives pad 1400 and a Z range of -400 to 4900.
            host.SetRegion(VaporRegionKey, new BoundingBox3(mnX - pad, mnY - pad, mnZ - pad,
                mxX + pad, mxY + pad, mxZ + maxH + pad));
        }

        private void UpdateVaporState()
        {
            int count = _Vapor.VaporCount;
            _Vapor.Enabled = (count > 0);
            var host = Host;
            host?.SetAnimating(VaporRegionKey, count > 0);
            RequestInvalidate();
        }

        // ---- 펄스 외곽선(.954) ----
        private void EnsurePulseLayer()
        {
            if (_PulseLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_Pulse);
            _PulseLayerRegistered = true;
        }

        private void ApplyPulseRegion()
        {
            var host = Host;
            if (host == null) return;
            float mnX, mnY, mnZ, mxX, mxY, mxZ;
            bool hasAny;
            // The layer supplies the box directly, with hasAny false when it holds nothing.
            _Pulse.GetRegionSnapshot(out mnX, out mnY, out mnZ, out mxX, out mxY, out mxZ, out hasAny);
            if (!hasAny)
            {
                host.RemoveRegion(PulseRegionKey);
                return;
            }
            host.SetRegion(PulseRegionKey, new BoundingBox3(mnX - PulseRegionPadding, mnY - PulseRegionPadding, mnZ - PulseRegionPadding,
                mxX + PulseRegionPadding, mxY + PulseRegionPadding, mxZ + PulseRegionPadding));
        }

        /// <summary>
        /// Animation is tied to the count alone; visibility is not consulted here.
        /// </summary>
        private void UpdatePulseState()
        {
            int count = _Pulse.OutlineCount;
            _Pulse.Enabled = (count > 0);
            var host = Host;
            host?.SetAnimating(PulseRegionKey, count > 0);
            RequestInvalidate();
        }

        // ---- 펄스 구(.984 — 가스 구름 인프라 복제, 월드 공간 3D 구체 와이어프레임) ----
        private void EnsurePulseSphereLayer()
        {
            if (_PulseSphereLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_PulseSphere);
            _PulseSphereLayerRegistered = true;
        }

        /// <summary>
        /// Builds the same box as the gas cloud region: the anchor extent plus the largest radius
        /// plus fixed padding.
        /// </summary>
        private void ApplyPulseSphereRegion()
        {
            var host = Host;
            if (host == null) return;
            var anchors = new List<Vector3>();
            float maxR;
            _PulseSphere.GetRegionSnapshot(anchors, out maxR);
            if (anchors.Count == 0)
            {
                host.RemoveRegion(PulseSphereRegionKey);
                return;
            }
            float pad = maxR + PulseSphereRegionPadding;
            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < anchors.Count; i++)
            {
                Vector3 p = anchors[i];
                if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
                if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
                if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
            }
            host.SetRegion(PulseSphereRegionKey, new BoundingBox3(mnX - pad, mnY - pad, mnZ - pad,
                mxX + pad, mxY + pad, mxZ + pad));
        }

        private void UpdatePulseSphereState()
        {
            int count = _PulseSphere.SphereCount;
            _PulseSphere.Enabled = (count > 0);
            var host = Host;
            host?.SetAnimating(PulseSphereRegionKey, count > 0);
            RequestInvalidate();
        }

        // ---- 치수선(.987 — 선/라벨 인프라 복제, 고정 간격 평행 화살표 + 치수) ----
        private void EnsureDimensionLayer()
        {
            // Adds the line layer and its label layer independently. If only one of them was added
            // earlier, the other is added on a later call.
            var host = Host;
            if (host == null) return;
            if (!_DimensionLayerRegistered) { host.AddLayer(_Dimension); _DimensionLayerRegistered = true; }
            if (!_DimTextLayerRegistered) { host.AddLayer(_DimText); _DimTextLayerRegistered = true; }
        }

        private void ApplyDimensionRegion()
        {
            var host = Host;
            if (host == null) return;
            float mnX, mnY, mnZ, mxX, mxY, mxZ;
            bool hasAny;
            _Dimension.GetRegionSnapshot(out mnX, out mnY, out mnZ, out mxX, out mxY, out mxZ, out hasAny);
            if (!hasAny)
            {
                host.RemoveRegion(DimensionRegionKey);
                return;
            }
            host.SetRegion(DimensionRegionKey, new BoundingBox3(mnX - DimensionRegionPadding, mnY - DimensionRegionPadding, mnZ - DimensionRegionPadding,
                mxX + DimensionRegionPadding, mxY + DimensionRegionPadding, mxZ + DimensionRegionPadding));
        }

        /// <summary>
        /// The line and label layers are each enabled by their own count.
        /// </summary>
        private void UpdateDimensionState()
        {
            int count = _Dimension.LineCount;
            _Dimension.Enabled = (count > 0);
            _DimText.Enabled = (_DimText.MarkerCount > 0);
            RequestInvalidate();
        }

        // ---- 따라가는 선(.990 — 치수선 인프라 복제, 월드 3D 폴리라인 위 고정 간격 패턴 선분, 루프 반복) ----
        private void EnsurePathLineLayer()
        {
            if (_PathLineLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_PathLine);
            _PathLineLayerRegistered = true;
        }

        private void ApplyPathLineRegion()
        {
            var host = Host;
            if (host == null) return;
            float mnX, mnY, mnZ, mxX, mxY, mxZ;
            bool hasAny;
            _PathLine.GetRegionSnapshot(out mnX, out mnY, out mnZ, out mxX, out mxY, out mxZ, out hasAny);
            if (!hasAny)
            {
                host.RemoveRegion(PathLineRegionKey);
                return;
            }
            host.SetRegion(PathLineRegionKey, new BoundingBox3(mnX - PathLineRegionPadding, mnY - PathLineRegionPadding, mnZ - PathLineRegionPadding,
                mxX + PathLineRegionPadding, mxY + PathLineRegionPadding, mxZ + PathLineRegionPadding));
        }

        private void UpdatePathLineState()
        {
            int count = _PathLine.PathCount;
            _PathLine.Enabled = (count > 0);
            var host = Host;
            // Animates only while HasMoving is true, so paths that do not move are drawn without
            // continuous frames.
            host?.SetAnimating(PathLineRegionKey, _PathLine.HasMoving);
            RequestInvalidate();
        }

        // ---- 파티클(.1036 — 단일 지점 입자 이미터) ----
        private void EnsureParticleLayer()
        {
            if (_ParticleLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_Particle);
            _ParticleLayerRegistered = true;
        }

        private void ApplyParticleRegion()
        {
            var host = Host;
            if (host == null) return;
            var anchors = new List<Vector3>();
            float pad;
            _Particle.GetRegionSnapshot(anchors, out pad);
            if (anchors.Count == 0)
            {
                host.RemoveRegion(ParticleRegionKey);
                return;
            }
            // mx here is the total margin on every side: the pad from the layer plus the fixed
            // padding.
            float mx = pad + ParticleRegionPadding;
            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < anchors.Count; i++)
            {
                Vector3 p = anchors[i];
                if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
                if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
                if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
            }
            host.SetRegion(ParticleRegionKey, new BoundingBox3(mnX - mx, mnY - mx, mnZ - mx,
                mxX + mx, mxY + mx, mxZ + mx));
        }

        private void UpdateParticleState()
        {
            int count = _Particle.EmitterCount;
            _Particle.Enabled = (count > 0);
            var host = Host;
            host?.SetAnimating(ParticleRegionKey, count > 0);
            RequestInvalidate();
        }

        // ---- 스피너(.999 — 마커 인프라 복제, 앵커에 고정된 2D 원형 로딩 스피너 오버레이) ----

        private void EnsureSpinnerLayer()
        {
            if (_SpinnerLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_Spinner);
            _SpinnerLayerRegistered = true;
        }

        private void ApplySpinnerRegion()
        {
            var host = Host;
            if (host == null) return;
            var anchors = _Spinner.GetAnchorsSnapshot();
            if (anchors.Count == 0)
            {
                host.RemoveRegion(SpinnerRegionKey);
                return;
            }

            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < anchors.Count; i++)
            {
                Vector3 p = anchors[i];
                if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
                if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
                if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
            }
            host.SetRegion(SpinnerRegionKey, new BoundingBox3(mnX - SpinnerRegionPadding, mnY - SpinnerRegionPadding, mnZ - SpinnerRegionPadding,
                mxX + SpinnerRegionPadding, mxY + SpinnerRegionPadding, mxZ + SpinnerRegionPadding));
        }

        /// <summary>
        /// Enabled by count. Animating is on only while HasAnimating is true.
        /// </summary>
        private void UpdateSpinnerState()
        {
            _Spinner.Enabled = (_Spinner.Count > 0);
            var host = Host;
            host?.SetAnimating(SpinnerRegionKey, _Spinner != null && _Spinner.HasAnimating);
            RequestInvalidate();
        }

        // ---- 그라운드 링(.1000 — 바닥에 깔리는 3D 파동 링) ----

        private void EnsureGroundRingLayer()
        {
            if (_GroundRingLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_GroundRing);
            _GroundRingLayerRegistered = true;
        }

        private void ApplyGroundRingRegion()
        {
            var host = Host;
            if (host == null) return;
            var anchors = _GroundRing.GetRegionSnapshot();
            if (anchors.Count == 0)
            {
                host.RemoveRegion(GroundRingRegionKey);
                return;
            }

            // 반경만큼 X/Y를 넓히고, floorZ와 anchorZ를 모두 포함해 영역을 잡는다.
            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            for (int i = 0; i < anchors.Count; i++)
            {
                // Example: anchor (0, 0, 3000), radius 1500 and floor 0 give X and Y from -1500 to
                // 1500 and Z from 0 to 3000, before 500 padding is added on every side.
                GroundRingLayer.RingRegion r = anchors[i];
                if (r.AnchorX - r.RadiusMm < mnX) mnX = r.AnchorX - r.RadiusMm;
                if (r.AnchorX + r.RadiusMm > mxX) mxX = r.AnchorX + r.RadiusMm;
                if (r.AnchorY - r.RadiusMm < mnY) mnY = r.AnchorY - r.RadiusMm;
                if (r.AnchorY + r.RadiusMm > mxY) mxY = r.AnchorY + r.RadiusMm;
                float lo = Math.Min(r.FloorZ, r.AnchorZ);
                float hi = Math.Max(r.FloorZ, r.AnchorZ);
                if (lo < mnZ) mnZ = lo;
                if (hi > mxZ) mxZ = hi;
            }
            host.SetRegion(GroundRingRegionKey, new BoundingBox3(mnX - GroundRingRegionPadding, mnY - GroundRingRegionPadding, mnZ - GroundRingRegionPadding,
                mxX + GroundRingRegionPadding, mxY + GroundRingRegionPadding, mxZ + GroundRingRegionPadding));
        }

        private void UpdateGroundRingState()
        {
            _GroundRing.Enabled = (_GroundRing.Count > 0);
            var host = Host;
            host?.SetAnimating(GroundRingRegionKey, _GroundRing != null && _GroundRing.HasAnimating);
            RequestInvalidate();
        }

        // ---- 좌표·색 데이터 집합(.1004 — 단일 항목 원자 교체) ----
        private void EnsureDataSetLayer()
        {
            if (_DataSetLayerRegistered) return;
            var host = Host;
            if (host == null) return;
            host.AddLayer(_DataSet);
            _DataSetLayerRegistered = true;
        }

        private void ApplyDataSetRegion()
        {
            var host = Host;
            if (host == null) return;
            var boxes = _DataSet.GetRegionSnapshot();
            if (boxes.Count == 0)
            {
                host.RemoveRegion(DataSetRegionKey);
                return;
            }

            float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
            float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
            // The largest point size widens the box. Example: items with point sizes 60 and 200
            // give pad 700 around the union of their boxes.
            float maxPointSize = 0f;
            for (int i = 0; i < boxes.Count; i++)
            {
                DataSetLayer.DataSetRegion b = boxes[i];
                if (b.MinX < mnX) mnX = b.MinX; if (b.MaxX > mxX) mxX = b.MaxX;
                if (b.MinY < mnY) mnY = b.MinY; if (b.MaxY > mxY) mxY = b.MaxY;
                if (b.MinZ < mnZ) mnZ = b.MinZ; if (b.MaxZ > mxZ) mxZ = b.MaxZ;
                if (b.PointSizeMm > maxPointSize) maxPointSize = b.PointSizeMm;
            }
            float pad = maxPointSize + DataSetRegionPadding;
            host.SetRegion(DataSetRegionKey, new BoundingBox3(mnX - pad, mnY - pad, mnZ - pad,
                mxX + pad, mxY + pad, mxZ + pad));
        }

        /// <summary>
        /// No animating flag is set for data sets; they redraw on the invalidate requested here.
        /// </summary>
        private void UpdateDataSetState()
        {
            _DataSet.Enabled = (_DataSet.Count > 0);
            RequestInvalidate();
        }

        // 점 크기 상한: 모델 바운드박스 대각선 × 100. 알 수 없으면 상한 없음(float.MaxValue).
        private float ResolveDataSetMaxExtent()
        {
            var model = VIZCtrl?.CoreCtrl?.Model;
            if (model == null) return float.MaxValue;
            var bbox = model.BoundBox;
            if (bbox == null) return float.MaxValue;
            // Example: a 3000 x 4000 x 0 bound box gives a diagonal of 5000 and a limit of 500000.
            // A zero-size box, a missing box or no model gives float.MaxValue.
            double lx = bbox.LengthX, ly = bbox.LengthY, lz = bbox.LengthZ;
            double diag = Math.Sqrt(lx * lx + ly * ly + lz * lz);
            if (diag <= 0d) return float.MaxValue;
            return (float)(diag * 100d);
        }

        // 입력 검사 — null/길이 불일치/점 수 미달/polyline 크기 무효(2 미만·합계 불일치)를 막는다.
        private static bool IsDataSetInputValid(float[] xyz, float[] rgb, int[] polylineSizes, int minPoints)
        {
            // minPoints is 1 for point clouds and 2 for line sets. Example: 12 floats make 4
            // points; sizes {2, 2} pass, {3, 1} fail on the 1, and {2, 3} fail because they sum to
            // 5. An empty sizes array fails, and null sizes skip the size check.
            if (xyz == null) return false;
            if (xyz.Length % 3 != 0) return false;
            int pointCount = xyz.Length / 3;
            if (pointCount < minPoints) return false;
            if (rgb != null)
            {
                if (rgb.Length != xyz.Length) return false;
            }
            if (polylineSizes != null)
            {
                if (polylineSizes.Length == 0) return false;
                int sum = 0;
                for (int i = 0; i < polylineSizes.Length; i++)
                {
                    if (polylineSizes[i] < 2) return false;
                    sum += polylineSizes[i];
                }
                if (sum != pointCount) return false; // polyline 크기 합계 = 점 수
            }
            return true;
        }

        // 바닥 높이: 명시값 > 환경의 바닥 높이 > 모델 MinZ > 앵커 Z.
        private float ResolveFloorZ(Vector3D anchor, float floorZ)
        {
            // NaN means "not given" at each level. Example: with no explicit value, an environment
            // FloorHeight of NaN and a model MinZ of -50, the result is -50. With no model or
            // bound box, the floor falls back to the anchor's own Z.
            if (!float.IsNaN(floorZ)) return floorZ;
            var env = VIZCtrl?.CoreCtrl?.View?.Environment;
            if (env != null && !float.IsNaN(env.FloorHeight)) return env.FloorHeight;
            var model = VIZCtrl?.CoreCtrl?.Model;
            if (model == null) return anchor.Z;
            var bbox = model.BoundBox;
            if (bbox == null) return anchor.Z;
            return bbox.MinZ;
        }

        // 렌더 배율을 반영해 아이콘/텍스트를 구울 크기를 고른다.
        private int ResolveBakeSize(int sizePx)
        {
            // Example: 48 px at RenderScale 1.5 asks PickBakeSize for 72. A scale of zero or
            // below, or no view, counts as 1.
            float scale = 1f;
            var view = VIZCtrl?.CoreCtrl?.View;
            if (view != null && view.RenderScale > 0f) scale = view.RenderScale;
            return MarkerIconBaker.PickBakeSize(sizePx * scale);
        }

        // 모델이 닫히면 모든 효과와 만료 예약을 비우고 ModelClosed 사유로 알린다.
        internal void IClearEffectsOnModelClosed()
        {
            // Works on the layers directly instead of through the public Clear methods, so no
            // per-type Cleared events fire. The whole ledger is reported at the end in a single
            // ModelClosed event.
            if (IsCoreReleased) return;
            var host = Host;

            _Spark.ClearEmitters();
            _Spark.Enabled = false;
            _EmitterPositions.Clear();
            _EmitterIds.Clear();
            host?.RemoveRegion(RegionKey);
            host?.SetAnimating(RegionKey, false);

            _Marker.ClearMarkers(null);
            _Marker.Enabled = false;
            // Stops the timer and drops every registry entry, so nothing expires against the next
            // model.
            if (_TtlTimer != null) _TtlTimer.Enabled = false;
            _Expiries.Clear();
            host?.RemoveRegion(MarkerRegionKey);
            host?.SetAnimating(MarkerRegionKey, false);

            _Label.ClearMarkers(null);
            _Label.Enabled = false;
            host?.RemoveRegion(LabelRegionKey);
            host?.SetAnimating(LabelRegionKey, false);

            _GasCloud.ClearClouds(null);
            _GasCloud.Enabled = false;
            host?.RemoveRegion(GasRegionKey);
            host?.SetAnimating(GasRegionKey, false);

            _Vapor.ClearVapors(null);
            _Vapor.Enabled = false;
            host?.RemoveRegion(VaporRegionKey);
            host?.SetAnimating(VaporRegionKey, false);

            _Pulse.ClearOutlines(null);
            _Pulse.Enabled = false;
            host?.RemoveRegion(PulseRegionKey);
            host?.SetAnimating(PulseRegionKey, false);

            _PulseSphere.ClearSpheres(null);
            _PulseSphere.Enabled = false;
            host?.RemoveRegion(PulseSphereRegionKey);
            host?.SetAnimating(PulseSphereRegionKey, false);

            _Dimension.ClearLines(null);
            _Dimension.Enabled = false;
            _DimText.ClearMarkers(null);
            _DimText.Enabled = false;
            _DimTextIds.Clear();
            host?.RemoveRegion(DimensionRegionKey);
            host?.SetAnimating(DimensionRegionKey, false);

            _PathLine.ClearPaths(null);
            _PathLine.Enabled = false;
            host?.RemoveRegion(PathLineRegionKey);
            host?.SetAnimating(PathLineRegionKey, false);

            _Particle.ClearEmitters(null);
            _Particle.Enabled = false;
            host?.RemoveRegion(ParticleRegionKey);
            host?.SetAnimating(ParticleRegionKey, false);

            _Spinner.ClearSpinners();
            _Spinner.Enabled = false;
            host?.RemoveRegion(SpinnerRegionKey);
            host?.SetAnimating(SpinnerRegionKey, false);

            _GroundRing.ClearRings();
            _GroundRing.Enabled = false;
            host?.RemoveRegion(GroundRingRegionKey);
            host?.SetAnimating(GroundRingRegionKey, false);

            _DataSet.ClearItems();
            _DataSet.Enabled = false;
            // Buffers are released only here; the public ClearDataSets path keeps them.
            _DataSet.ReleaseBuffers();
            host?.RemoveRegion(DataSetRegionKey);
            host?.SetAnimating(DataSetRegionKey, false);

            // Items are gathered before the ledger is emptied, because the event needs them.
            var removed = new List<EffectItem>();
            foreach (var typeKv in _Ledger)
            {
                foreach (var kv in typeKv.Value) removed.Add(kv.Value);
            }
            _Ledger.Clear();
            FireEffectRemoved(removed, EffectRemovalReason.ModelClosed);
        }
    }
}
