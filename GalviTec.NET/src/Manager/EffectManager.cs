/*
 * Public effect API. For each effect family there are Add, Remove, group Clear and count members
 * that check input, clamp options into fixed ranges and then drive the shared layer, region,
 * expiry and ledger helpers. A typical Add checks that the core and file are usable, clamps each
 * option and adds the layer on first use. It then adds the item and gets its id, republishes the
 * region and animating state, registers any requested expiry, re-evaluates the timer and records
 * the item in the ledger, which raises the Added event. Removes and group clears reverse this and
 * raise Removed, while a dialog-driven flow lets the user pick points in the view to place
 * effects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Rendering;

namespace GalviTec.NET.Manager
{
    using Node = GalviTec.NET.Data.Node;
    /// <summary>특수 효과 관리자 (v1.5.26.906 — 용접 불꽃, .912 — 마커, .915 — 텍스트 라벨, .934 — 가스 구름).</summary>
    public partial class EffectManager : ManagerBase
    {
        // ===== public API =====

        /// <summary>효과가 추가되면 발생한다.</summary>
        public event EventManager.EffectAddedEventHandler OnEffectAddedEvent;

        /// <summary>효과가 제거되면 발생한다.</summary>
        public event EventManager.EffectRemovedEventHandler OnEffectRemovedEvent;

        /// <summary>지정한 좌표에 용접 불꽃 이미터를 추가한다. model 미개방 시 0.</summary>
        public uint AddWeldingSpark(Vector3D position)
        {
            // Returns 0 for every failed precondition and when the layer refuses the emitter, so a
            // non-zero id means the emitter was added.
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (position == null) return 0;

            EnsureLayer();

            var v = position.ToVector3();
            uint id = _Spark.AddEmitter(v);
            if (id == 0) return 0;

            _EmitterPositions.Add(v);
            _EmitterIds.Add(id);
            // The floor is looked up again on each add while bouncing is on. The new emitter's own
            // Z is only the last fallback, so with an environment floor or a model every emitter
            // gets the same value. NaN turns the floor off.
            _Spark.FloorZ = _WeldingSparkBounce ? ResolveFloorZ(position, float.NaN) : float.NaN;
            _Spark.Enabled = true;

            // The region is rebuilt after FloorZ is set, because ApplyRegion reads FloorZ to
            // stretch the box downward.
            ApplyRegion();
            Host?.SetAnimating(RegionKey, true);
            Host?.Invalidate();
            // Sparks carry no group, no summary text and no expiry.
            LedgerAdd(EffectType.WeldingSpark, id, null, position, "", false);
            return id;
        }

        /// <summary>특정 이미터를 제거한다. 잔여 0개가 되면 자동으로 layer 비활성.</summary>
        public bool RemoveWeldingSpark(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            // The layer decides whether the id exists. The parallel mirror lists are then trimmed
            // at the same index.
            if (!_Spark.RemoveEmitter(id)) return false;

            int idx = _EmitterIds.IndexOf(id);
            if (idx >= 0)
            {
                _EmitterIds.RemoveAt(idx);
                _EmitterPositions.RemoveAt(idx);
            }

            // When the last emitter is gone, the region and its animation are removed here,
            // because ApplyRegion returns early on an empty list.
            if (_EmitterPositions.Count == 0)
            {
                _Spark.Enabled = false;
                Host?.RemoveRegion(RegionKey);
                Host?.SetAnimating(RegionKey, false);
            }
            else ApplyRegion();

            Host?.Invalidate();
            FireEffectRemovedSingle(EffectType.WeldingSpark, id);
            return true;
        }

        /// <summary>모든 용접 불꽃 이미터를 제거한다.</summary>
        public void ClearWeldingSparks()
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            // Clears the layer, the mirror lists and the host state, then reports every spark in
            // the ledger as Cleared.
            _Spark.ClearEmitters();
            _Spark.Enabled = false;
            _EmitterPositions.Clear();
            _EmitterIds.Clear();
            Host?.RemoveRegion(RegionKey);
            Host?.SetAnimating(RegionKey, false);
            Host?.Invalidate();
            FireEffectRemovedGroup(EffectType.WeldingSpark, null);
        }

        /// <summary>활성 용접 불꽃 이미터 개수.</summary>
        public int WeldingSparkCount
        {
            get
            {
                if (VIZCore == null) return 0;
                // Counted from the mirror list, not asked of the layer.
                return _EmitterPositions.Count;
            }
        }

        /// <summary>용접 불꽃 이미터 용량.</summary>
        public int WeldingSparkCapacity
        {
            get
            {
                if (VIZCore == null) return 0;
                return _Spark.EmitterCapacity;
            }
            set
            {
                // Passed straight to the layer; any range rule for the capacity belongs to the
                // layer.
                if (VIZCore == null) return;
                _Spark.EmitterCapacity = value;
            }
        }

        /// <summary>
        /// 바닥에 닿으면 튕길지 여부(기본 true). false면 튕기지 않는다.
        /// </summary>
        public bool WeldingSparkBounce
        {
            get
            {
                if (VIZCore == null) return false;
                return _WeldingSparkBounce;
            }
            set
            {
                if (VIZCore == null) return;
                if (IsCoreReleased) return;
                _WeldingSparkBounce = value;
                // One FloorZ serves all emitters. Turning bounce off stores NaN; turning it on
                // with emitters present looks it up once using the first emitter, and with no
                // emitters the next add sets it.
                if (!value)
                {
                    _Spark.FloorZ = float.NaN;
                }
                else if (_EmitterPositions.Count > 0)
                {
                    // 바닥면을 다시 재서 캐시한다 — 켜는 시점에 이미 떠 있는 이미터도 튕기는 기준을 따르도록.
                    // 루프마다 AABB를 재지 않고 여기서 한 번만 잰다.
                    var p = _EmitterPositions[0];
                    _Spark.FloorZ = ResolveFloorZ(new Vector3D(p.X, p.Y, p.Z), float.NaN);
                }
                // The region is rebuilt either way: it shrinks when the floor is dropped and grows
                // down to the floor when bouncing is restored.
                ApplyRegion();
                Host?.Invalidate();
            }
        }

        // ========== 마커 (v1.5.26.912) ==========

        /// <summary>지정한 좌표에 마커를 추가한다. 3D에는 항상 보이고, 선택적으로 화면 밖을 가리키는 방향 화살표를 출력한다.</summary>
        public uint AddMarker(Vector3D position, MarkerIcon icon) => AddMarker(position, icon, null);

        /// <summary>지정한 좌표에 옵션과 함께 마커를 추가한다.</summary>
        public uint AddMarker(Vector3D position, MarkerIcon icon, MarkerOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (position == null) return 0;

            // Size is kept within 8 to 256 px, default 48. A blink of 0 means no blinking, and any
            // positive value under 50 becomes 50, so 20 ms blinks at 50 ms. Negative expire and
            // fade distances become 0.
            int size = options == null ? 48 : options.SizePx;
            if (size < 8) size = 8;
            if (size > 256) size = 256;
            int bakeSize = ResolveBakeSize(size);
            int blink = options == null ? 0 : options.BlinkIntervalMs;
            if (blink < 0) blink = 0; else if (blink > 0 && blink < 50) blink = 50;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            // Without options the marker is always on top; with options, AlwaysOnTop is used as
            // set.
            bool alwaysOnTop = options == null || options.AlwaysOnTop;
            float fadeStart = options == null ? 0f : options.FadeStartMm;
            if (fadeStart < 0) fadeStart = 0;
            float fadeEnd = options == null ? 0f : options.FadeEndMm;
            if (fadeEnd < 0) fadeEnd = 0;
            bool offscreen = options != null && options.ShowOffscreenIndicator;
            Color oc = options == null ? Color.FromArgb(255, 96, 32) : options.OffscreenIndicatorColor;

            EnsureMarkerLayer();

            // Colours reach the layer as 0 to 1 floats, each byte divided by 255, for example 255
            // to 1.0.
            var id = _Marker.AddMarker(
                position.ToVector3(), icon, options?.Label, options?.CustomImage,
                size, bakeSize, blink, expire, alwaysOnTop, fadeStart, fadeEnd,
                offscreen, oc.R / 255f, oc.G / 255f, oc.B / 255f, options?.Group);
            if (id == 0) return 0;

            ApplyMarkerRegion();
            UpdateMarkerState();
            // Re-evaluated after the add, so a marker with ExpireMs starts the sweep timer.
            UpdateTtlTimer();
            // The summary is the label when one is set, otherwise the icon's enum name.
            string lbl = string.IsNullOrEmpty(options?.Label) ? icon.ToString() : options.Label;
            LedgerAdd(EffectType.Marker, id, options?.Group, position, lbl, expire > 0);
            return id;
        }

        /// <summary>지정한 마커 1개를 제거한다.</summary>
        public bool RemoveMarker(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _Marker.RemoveMarker(id);
            // Region, state and ledger are touched only when the layer actually removed the id.
            if (ok) { ApplyMarkerRegion(); UpdateMarkerState(); FireEffectRemovedSingle(EffectType.Marker, id); }

            return ok;
        }

        /// <summary>모든 마커를 제거한다.</summary>
        public void ClearMarkers() => ClearMarkers(null);

        /// <summary>같은 group에 속한 마커만 제거한다.</summary>
        public void ClearMarkers(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            // A null group clears every marker, and the ledger is filtered by the same group rule.
            _Marker.ClearMarkers(group);
            ApplyMarkerRegion();
            UpdateMarkerState();
            FireEffectRemovedGroup(EffectType.Marker, group);
        }

        /// <summary>모든 마커를 표시/숨김 전환한다.</summary>
        public void SetMarkerVisible(bool visible)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            // Visibility touches neither region nor ledger: hidden markers still count and keep
            // their ids. Only the layer state and its blinking animation are recomputed.
            _Marker.SetVisible(null, visible);
            UpdateMarkerState();
        }

        /// <summary>같은 group에 속한 마커만 표시/숨김 전환한다.</summary>
        public void SetMarkerVisible(string group, bool visible)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Marker.SetVisible(group, visible);
            UpdateMarkerState();
        }

        /// <summary>활성 마커 개수.</summary>
        public int MarkerCount
        {
            get { if (VIZCore == null) return 0; return _Marker.MarkerCount; }
        }


        // ========== 텍스트 라벨 (v1.5.26.915 — 마커 인프라를 별도 레이어로 재사용) ==========

        /// <summary>지정한 좌표에 텍스트 라벨을 옵션 없이 추가(흰 글씨 / 짙은 회색 바탕 / 24px / 영구 / 항상 최상단)한다.</summary>
        public uint AddTextLabel(Vector3D position, string text) => AddTextLabel(position, text, null);

        /// <summary>지정한 좌표에 옵션과 함께 텍스트 라벨을 추가한다. 라벨은 빌보드 비트맵(텍스트 포함)으로 렌더된다.</summary>
        public uint AddTextLabel(Vector3D position, string text, TextLabelOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (position == null) return 0;
            // Null, empty or whitespace-only text is refused before any layer work.
            if (string.IsNullOrWhiteSpace(text)) return 0;

            // Size is kept within 8 to 128 px, default 24. Blink, expire and fade follow the
            // marker rules.
            int size = options == null ? 24 : options.SizePx;
            if (size < 8) size = 8;
            if (size > 128) size = 128;
            int bakeSize = ResolveBakeSize(size);
            int blink = options == null ? 0 : options.BlinkIntervalMs;
            if (blink < 0) blink = 0; else if (blink > 0 && blink < 50) blink = 50;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            bool alwaysOnTop = options == null || options.AlwaysOnTop;
            Color textColor = options == null ? Color.White : options.TextColor;
            // Without options the label draws white text on a dark background.
            Color backColor = options == null ? Color.FromArgb(45, 45, 48) : options.BackColor;
            float fadeStart = options == null ? 0f : options.FadeStartMm;
            if (fadeStart < 0) fadeStart = 0;
            float fadeEnd = options == null ? 0f : options.FadeEndMm;
            if (fadeEnd < 0) fadeEnd = 0;
            bool offscreen = options != null && options.ShowOffscreenIndicator;
            Color oc = options == null ? Color.FromArgb(255, 96, 32) : options.OffscreenIndicatorColor;

            EnsureLabelLayer();

            uint id = _Label.AddTextMarker(position.ToVector3(), text, textColor, backColor, size, bakeSize,
                blink, expire, alwaysOnTop, fadeStart, fadeEnd, offscreen,
                oc.R / 255f, oc.G / 255f, oc.B / 255f, options?.Group);
            if (id == 0) return 0;

            ApplyLabelRegion();
            UpdateLabelState();
            UpdateTtlTimer();
            // The text itself becomes the ledger summary.
            LedgerAdd(EffectType.TextLabel, id, options?.Group, position, text, expire > 0);
            return id;
        }

        /// <summary>지정한 텍스트 라벨 1개를 제거한다.</summary>
        public bool RemoveTextLabel(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _Label.RemoveMarker(id);
            if (ok) { ApplyLabelRegion(); UpdateLabelState(); FireEffectRemovedSingle(EffectType.TextLabel, id); }

            return ok;
        }

        /// <summary>모든 텍스트 라벨을 제거한다.</summary>
        public void ClearTextLabels() => ClearTextLabels(null);

        /// <summary>같은 group에 속한 텍스트 라벨만 제거한다.</summary>
        public void ClearTextLabels(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Label.ClearMarkers(group);
            ApplyLabelRegion();
            UpdateLabelState();
            FireEffectRemovedGroup(EffectType.TextLabel, group);
        }

        /// <summary>모든 텍스트 라벨을 표시/숨김 전환한다.</summary>
        public void SetTextLabelVisible(bool visible)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Label.SetVisible(null, visible);
            UpdateLabelState();
        }

        /// <summary>같은 group에 속한 텍스트 라벨만 표시/숨김 전환한다.</summary>
        public void SetTextLabelVisible(string group, bool visible)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Label.SetVisible(group, visible);
            UpdateLabelState();
        }

        /// <summary>활성 텍스트 라벨 개수.</summary>
        public int TextLabelCount
        {
            get { if (VIZCore == null) return 0; return _Label.MarkerCount; }
        }


        // ========== 가스 구름 (v1.5.26.934 — 용접 불꽃 인프라 복제, 빌보드 + 팽창/페이드) ==========

        /// <summary>지정한 좌표에 가스 구름을 옵션 없이 추가(최소 300 / 최대 1500 / 4000ms / 회색 / 0.35 / 영구), 고유 ID를 반환한다.</summary>
        public uint AddGasCloud(Vector3D position) => AddGasCloud(position, null);

        /// <summary>지정한 좌표에 옵션과 함께 가스 구름을 추가한다. 옵션 필드는 범위로 클램프된다: 최소 반경 >= 1 mm, 최대 반경 >= 최소 반경, 주기 >= 200 ms, 불투명도 0.05~1.0, 만료 >= 0.</summary>
        public uint AddGasCloud(Vector3D position, GasCloudOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (position == null) return 0;

            // Example: MinRadius 0.5 with MaxRadius 0.2 become 1 and 1, PeriodMs 100 becomes 200,
            // and Opacity 1.4 becomes 1.
            float minR = options == null ? 300f : options.MinRadius;
            if (minR < 1f) minR = 1f;
            float maxR = options == null ? 1500f : options.MaxRadius;
            if (maxR < minR) maxR = minR;
            int period = options == null ? 4000 : options.PeriodMs;
            if (period < 200) period = 200;
            float opacity = options == null ? 0.35f : options.Opacity;
            if (opacity < 0.05f) opacity = 0.05f;
            if (opacity > 1f) opacity = 1f;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            // Only R, G and B are passed on. Transparency comes from the clamped Opacity, not from
            // the colour's alpha.
            Color c = options == null ? Color.FromArgb(150, 152, 158) : options.Color;

            EnsureGasLayer();

            uint id = _GasCloud.AddCloud(new System.Numerics.Vector3(position.X, position.Y, position.Z), minR, maxR, period,
                c.R / 255f, c.G / 255f, c.B / 255f, opacity, options?.Group);
            if (id == 0) return 0;

            ApplyGasRegion();
            UpdateGasState();
            // Registered in the shared list, not in the layer, and only after the layer returned a
            // non-zero id.
            RegisterExpiry(EffectKind.GasCloud, id, options?.Group, expire);
            UpdateTtlTimer();
            LedgerAdd(EffectType.GasCloud, id, options?.Group, position, "", expire > 0);
            return id;
        }

        /// <summary>지정한 가스 구름 1개를 제거한다.</summary>
        public bool RemoveGasCloud(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _GasCloud.RemoveCloud(id);
            // The expiry entry goes with the cloud, so a later sweep cannot try to remove it
            // again.
            if (ok) { PurgeExpiry(EffectKind.GasCloud, id); ApplyGasRegion(); UpdateGasState(); FireEffectRemovedSingle(EffectType.GasCloud, id); }

            return ok;
        }

        /// <summary>모든 가스 구름을 제거한다.</summary>
        public void ClearGasClouds() => ClearGasClouds(null);

        /// <summary>동일 group에 속한 가스 구름만 제거한다.</summary>
        public void ClearGasClouds(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _GasCloud.ClearClouds(group);
            // The group purge uses the same null-means-all rule as the layer clear, which keeps
            // registry and layer in step.
            PurgeExpiries(EffectKind.GasCloud, group);
            ApplyGasRegion();
            UpdateGasState();
            FireEffectRemovedGroup(EffectType.GasCloud, group);
        }

        /// <summary>활성 가스 구름 개수.</summary>
        public int GasCloudCount
        {
            get { if (VIZCore == null) return 0; return _GasCloud.CloudCount; }
        }


        // ========== 증기 (v1.5.26.958 — 가스 구름 인프라 복제, 원기둥 표현) ==========

        /// <summary>지정한 좌표에 증기를 옵션 없이 추가(높이 2500 / 시작 반경 200 / 끝 반경 900 / 5000ms / 회색 / 0.3 / 영구), 고유 ID를 반환한다.</summary>
        public uint AddVapor(Vector3D source) => AddVapor(source, null);

        /// <summary>지정한 좌표에 옵션과 함께 증기를 추가한다. 옵션 필드는 범위로 클램프된다: 높이 >= 100, 시작 반경 >= 10, 끝 반경 >= 시작 반경, 주기 >= 500 ms, 불투명도 0.05~1.0, 만료 >= 0.</summary>
        public uint AddVapor(Vector3D source, VaporOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (source == null) return 0;

            // Example: Height 50, StartRadius 300 and EndRadius 100 become 100, 300 and 300.
            float height = options == null ? 2500f : options.Height;
            if (height < 100f) height = 100f;
            float startRadius = options == null ? 200f : options.StartRadius;
            if (startRadius < 10f) startRadius = 10f;
            float endRadius = options == null ? 900f : options.EndRadius;
            if (endRadius < startRadius) endRadius = startRadius;
            int period = options == null ? 5000 : options.PeriodMs;
            if (period < 500) period = 500;
            float opacity = options == null ? 0.3f : options.Opacity;
            if (opacity < 0.05f) opacity = 0.05f;
            if (opacity > 1f) opacity = 1f;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? Color.FromArgb(185, 186, 190) : options.Color;

            EnsureVaporLayer();

            uint id = _Vapor.AddVapor(source.ToVector3(), height, startRadius, endRadius, period,
                c.R / 255f, c.G / 255f, c.B / 255f, opacity, options?.Group);
            if (id == 0) return 0;

            ApplyVaporRegion();
            UpdateVaporState();
            RegisterExpiry(EffectKind.Vapor, id, options?.Group, expire);
            UpdateTtlTimer();
            LedgerAdd(EffectType.Vapor, id, options?.Group, source, "", expire > 0);
            return id;
        }

        /// <summary>지정한 증기 1개를 제거한다.</summary>
        public bool RemoveVapor(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _Vapor.RemoveVapor(id);
            // Same removal path as gas clouds: purge the expiry, rebuild the region and state,
            // then report the removal.
            if (ok) { PurgeExpiry(EffectKind.Vapor, id); ApplyVaporRegion(); UpdateVaporState(); FireEffectRemovedSingle(EffectType.Vapor, id); }

            return ok;
        }

        /// <summary>모든 증기를 제거한다.</summary>
        public void ClearVapors() => ClearVapors(null);

        /// <summary>동일 group에 속한 증기만 제거한다.</summary>
        public void ClearVapors(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Vapor.ClearVapors(group);
            PurgeExpiries(EffectKind.Vapor, group);
            ApplyVaporRegion();
            UpdateVaporState();
            FireEffectRemovedGroup(EffectType.Vapor, group);
        }

        /// <summary>활성 증기 개수.</summary>
        public int VaporCount
        {
            get { if (VIZCore == null) return 0; return _Vapor.VaporCount; }
        }


        // ========== 펄스 외곽선 (v1.5.26.954 — 마커 인프라 복제, 화면 공간 선분) ==========

        /// <summary>지정한 박스에 펄스 외곽선을 옵션 없이 추가(1000ms / 2px / 빨강 / 영구), 고유 ID를 반환한다.</summary>
        public uint AddPulseOutline(BoundBox3D box) => AddPulseOutline(box, null);

        /// <summary>지정한 박스에 옵션과 함께 펄스 외곽선을 추가한다. 옵션 필드는 범위로 클램프된다: 주기 >= 200 ms, 선 굵기 1~8 px, 만료 >= 0.</summary>
        public uint AddPulseOutline(BoundBox3D box, PulseOutlineOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (box == null) return 0;

            // Corners are reordered on each axis, so MinX 500 with MaxX -200 gives -200 to 500.
            float mnX = Math.Min(box.MinX, box.MaxX);
            float mnY = Math.Min(box.MinY, box.MaxY);
            float mnZ = Math.Min(box.MinZ, box.MaxZ);
            float mxX = Math.Max(box.MinX, box.MaxX);
            float mxY = Math.Max(box.MinY, box.MaxY);
            float mxZ = Math.Max(box.MinZ, box.MaxZ);

            int period = options == null ? 1000 : options.PeriodMs;
            if (period < 200) period = 200;
            float width = options == null ? 2f : options.LineWidth;
            if (width < 1f) width = 1f;
            if (width > 8f) width = 8f;
            // Unlike markers, an outline is not on top when options are null.
            bool alwaysOnTop = options != null && options.AlwaysOnTop;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? Color.FromArgb(211, 47, 47) : options.Color;

            EnsurePulseLayer();

            // _PulseOutlinePhaseOverrideMs is -1 except during a dialog batch, when it holds one
            // shared phase for every chunk.
            uint id = _Pulse.AddOutline(mnX, mnY, mnZ, mxX, mxY, mxZ,
                c.R / 255f, c.G / 255f, c.B / 255f, period, width, alwaysOnTop, options?.Group,
                _PulseOutlinePhaseOverrideMs);
            if (id == 0) return 0;

            ApplyPulseRegion();
            UpdatePulseState();
            RegisterExpiry(EffectKind.PulseOutline, id, options?.Group, expire);
            UpdateTtlTimer();
            // The ledger position is the box centre; an X range of -200 to 500 gives 150.
            Vector3D anchor = new Vector3D((mnX + mxX) * 0.5f, (mnY + mxY) * 0.5f, (mnZ + mxZ) * 0.5f);
            LedgerAdd(EffectType.PulseOutline, id, options?.Group, anchor, "", expire > 0);
            return id;
        }

        /// <summary>임의의 모서리 선분 묶음을 펄스 외곽선으로 추가한다. edgePoints는 2개의 끝점이 한 선분을 이루는 평평한 목록이다. 선택 노드의 윤곽선 묶음을 넘길 때 쓴다.</summary>
        public uint AddPulseOutline(List<Vector3D> edgePoints) => AddPulseOutline(edgePoints, null);

        /// <summary>옵션과 함께 모서리 선분 묶음을 펄스 외곽선으로 추가한다. 주기 >= 200 ms, 선 굵기 1~8 px, 만료 >= 0으로 클램프된다.</summary>
        public uint AddPulseOutline(List<Vector3D> edgePoints, PulseOutlineOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (edgePoints == null) return 0;
            // At least two points are needed for a segment.
            if (edgePoints.Count < 2) return 0;
            // null 원소가 포함되면 이 API에서 넘기는 유일한 필수 인수가 잘못된 것이므로 거부한다.
            for (int i = 0; i < edgePoints.Count; i++)
            {
                if (edgePoints[i] == null) return 0;
            }

            int period = options == null ? 1000 : options.PeriodMs;
            if (period < 200) period = 200;
            float width = options == null ? 2f : options.LineWidth;
            if (width < 1f) width = 1f;
            if (width > 8f) width = 8f;
            bool alwaysOnTop = options != null && options.AlwaysOnTop;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? Color.FromArgb(211, 47, 47) : options.Color;

            EnsurePulseLayer();

            // Points are converted in order, so each consecutive pair stays one segment.
            var pts = new Vector3[edgePoints.Count];
            for (int i = 0; i < edgePoints.Count; i++) pts[i] = edgePoints[i].ToVector3();
            uint id = _Pulse.AddEdges(pts, c.R / 255f, c.G / 255f, c.B / 255f, period, width, alwaysOnTop, options?.Group,
                _PulseOutlinePhaseOverrideMs);
            if (id == 0) return 0;

            ApplyPulseRegion();
            UpdatePulseState();
            RegisterExpiry(EffectKind.PulseOutline, id, options?.Group, expire);
            UpdateTtlTimer();
            // The ledger position is the first endpoint.
            LedgerAdd(EffectType.PulseOutline, id, options?.Group, edgePoints[0], "", expire > 0);
            return id;
        }

        /// <summary>지정한 펄스 외곽선 1개를 제거한다.</summary>
        public bool RemovePulseOutline(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _Pulse.RemoveOutline(id);
            // Same removal path whether the outline came from a box or from edge points.
            if (ok) { PurgeExpiry(EffectKind.PulseOutline, id); ApplyPulseRegion(); UpdatePulseState(); FireEffectRemovedSingle(EffectType.PulseOutline, id); }

            return ok;
        }

        /// <summary>모든 펄스 외곽선을 제거한다.</summary>
        public void ClearPulseOutlines() => ClearPulseOutlines(null);

        /// <summary>동일 group에 속한 펄스 외곽선만 제거한다.</summary>
        public void ClearPulseOutlines(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Pulse.ClearOutlines(group);
            // Purges the expiries for the same group rule the layer clear used.
            PurgeExpiries(EffectKind.PulseOutline, group);
            ApplyPulseRegion();
            UpdatePulseState();
            FireEffectRemovedGroup(EffectType.PulseOutline, group);
        }

        /// <summary>활성 펄스 외곽선 개수.</summary>
        public int PulseOutlineCount
        {
            get { if (VIZCore == null) return 0; return _Pulse.OutlineCount; }
        }


        // ========== 펄스 구 (v1.5.26.984 — 가스 구름 인프라 복제, 월드 공간 3D 구체 와이어프레임) ==========

        /// <summary>지정한 좌표에 펄스 구를 옵션 없이 추가하고 고유 ID를 반환한다(기본: 최소 300/최대 1500/2000ms/금색/0.35/영구).</summary>
        public uint AddPulseSphere(Vector3D position) => AddPulseSphere(position, null);

        /// <summary>지정한 좌표에 옵션을 적용해 펄스 구를 추가한다. 스칼라 값은 범위로 클램프된다 — 최솟값 반경은 최소 1 mm, 최댓값 반경은 최솟값 이상, 주기는 최소 200 ms, 불투명도는 0.05~1.0, 만료는 0 이상.</summary>
        public uint AddPulseSphere(Vector3D position, PulseSphereOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (position == null) return 0;

            // Same clamps as gas clouds, with a default period of 2000 ms.
            float minR = options == null ? 300f : options.MinRadius;
            if (minR < 1f) minR = 1f;
            float maxR = options == null ? 1500f : options.MaxRadius;
            if (maxR < minR) maxR = minR;
            int period = options == null ? 2000 : options.PeriodMs;
            if (period < 200) period = 200;
            float opacity = options == null ? 0.35f : options.Opacity;
            if (opacity < 0.05f) opacity = 0.05f;
            if (opacity > 1f) opacity = 1f;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? Color.FromArgb(255, 200, 60) : options.Color;

            EnsurePulseSphereLayer();

            uint id = _PulseSphere.AddSphere(position.ToVector3(), minR, maxR, period,
                c.R / 255f, c.G / 255f, c.B / 255f, opacity, options?.Group);
            if (id == 0) return 0;

            ApplyPulseSphereRegion();
            UpdatePulseSphereState();
            RegisterExpiry(EffectKind.PulseSphere, id, options?.Group, expire);
            UpdateTtlTimer();
            LedgerAdd(EffectType.PulseSphere, id, options?.Group, position, "", expire > 0);
            return id;
        }

        /// <summary>지정한 펄스 구를 제거한다.</summary>
        public bool RemovePulseSphere(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _PulseSphere.RemoveSphere(id);
            // Same removal path as the other timed families.
            if (ok) { PurgeExpiry(EffectKind.PulseSphere, id); ApplyPulseSphereRegion(); UpdatePulseSphereState(); FireEffectRemovedSingle(EffectType.PulseSphere, id); }

            return ok;
        }

        /// <summary>모든 펄스 구를 제거한다.</summary>
        public void ClearPulseSpheres() => ClearPulseSpheres(null);

        /// <summary>동일한 group에 속한 펄스 구만 제거한다.</summary>
        public void ClearPulseSpheres(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _PulseSphere.ClearSpheres(group);
            PurgeExpiries(EffectKind.PulseSphere, group);
            ApplyPulseSphereRegion();
            UpdatePulseSphereState();
            FireEffectRemovedGroup(EffectType.PulseSphere, group);
        }

        /// <summary>현재 펄스 구 개수.</summary>
        public int PulseSphereCount
        {
            get { if (VIZCore == null) return 0; return _PulseSphere.SphereCount; }
        }


        // ========== 치수선 (v1.5.26.987 — 선/라벨 인프라 복제, 고정 간격 평행 화살표 + 치수) ==========

        /// <summary>지정한 두 점 사이에 치수선을 옵션 없이 추가하고 고유 ID를 반환한다(기본: 노란색/2px/항상 최상단/0 decimals/"mm"/20px/흰 글씨/배경 #2D2D30/시작+끝 중간 배치/영구).</summary>
        public uint AddDimensionLine(Vector3D start, Vector3D end) => AddDimensionLine(start, end, null);

        /// <summary>지정한 두 점 사이에 치수선을 옵션을 적용해 추가한다. 스칼라 값은 범위로 클램프된다 — 선 굵기 1~8 px, 글자 크기 8~128 px, decimals 0~3, 텍스트 위치 0~1, 만료 >= 0. 두 점이 완전히 같아서 길이가 0이면 아무것도 하지 않는다.</summary>
        public uint AddDimensionLine(Vector3D start, Vector3D end, DimensionLineOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (start == null) return 0;
            if (end == null) return 0;

            float dx = end.X - start.X;
            float dy = end.Y - start.Y;
            float dz = end.Z - start.Z;
            // Example: (0, 0, 0) to (300, 400, 0) has length 500.
            float length = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (length < 0.001f) return 0; // 같은 점 — 그을 방향이 없다

            float lineWidth = options == null ? 2f : options.LineWidth;
            if (lineWidth < 1f) lineWidth = 1f;
            if (lineWidth > 8f) lineWidth = 8f;
            int textSize = options == null ? 20 : options.TextSizePx;
            if (textSize < 8) textSize = 8;
            if (textSize > 128) textSize = 128;
            // Text size is kept within 8 to 128 px and decimals within 0 to 3; both are used below
            // for the label bitmap.
            int bakeSize = ResolveBakeSize(textSize);
            int decimals = options == null ? 0 : options.Decimals;
            if (decimals < 0) decimals = 0;
            if (decimals > 3) decimals = 3;
            // showText and alwaysOnTop both default to true when options are null.
            bool showText = options == null || options.ShowText;
            bool alwaysOnTop = options == null || options.AlwaysOnTop;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color lineCol = options == null ? Color.FromArgb(255, 214, 0) : options.Color;
            Color textCol = options == null ? Color.White : options.TextColor;
            Color textBack = options == null ? Color.FromArgb(45, 45, 48) : options.TextBackColor;

            EnsureDimensionLayer();

            uint id = _Dimension.AddLine(start.X, start.Y, start.Z, end.X, end.Y, end.Z,
                lineCol.R / 255f, lineCol.G / 255f, lineCol.B / 255f, lineWidth, alwaysOnTop, options?.Group);
            if (id == 0) return 0;

            if (showText)
            {
                // Without options the unit is mm; with options, a null UnitText gives an empty
                // unit and TrimEnd drops the trailing space. Example: length 1234.567 with 1
                // decimal gives "1234.6 mm", or "1234.6" with no unit.
                string unit = (options == null) ? "mm" : (options.UnitText ?? "");
                string text = (length.ToString("F" + decimals.ToString()) + " " + unit).TrimEnd();
                // TextPosition 0 puts the label at the start and 1 at the end. Example: 0.25 on a
                // line from X 0 to X 400 places it at X 100.
                float tp = options == null ? 0.5f : options.TextPosition;
                if (tp < 0f) tp = 0f;
                if (tp > 1f) tp = 1f;
                var mid = new Vector3D(start.X + dx * tp, start.Y + dy * tp, start.Z + dz * tp);
                // The label gets no blink, expiry, fade or off-screen indicator of its own; it
                // lives only as long as its line.
                uint tid = _DimText.AddTextMarker(mid.ToVector3(), text, textCol, textBack, textSize, bakeSize,
                    0, 0, alwaysOnTop, 0f, 0f, false, 0f, 0f, 0f, options?.Group);
                // A map entry is written only for a created label.
                if (tid != 0) _DimTextIds[id] = new KeyValuePair<uint, string>(tid, options?.Group);
            }

            ApplyDimensionRegion();
            UpdateDimensionState();
            // Only the line enters the expiry list. When it falls due, the sweep goes through
            // RemoveDimensionLine, which takes the label away too.
            RegisterExpiry(EffectKind.DimensionLine, id, options?.Group, expire);
            UpdateTtlTimer();
            // The summary is the endpoints rounded to whole units, for example "0,0,0 →
            // 300,400,0".
            string anchorText = start.X.ToString("F0") + "," + start.Y.ToString("F0") + "," + start.Z.ToString("F0")
                + " → " + end.X.ToString("F0") + "," + end.Y.ToString("F0") + "," + end.Z.ToString("F0");
            LedgerAdd(EffectType.DimensionLine, id, options?.Group, start, anchorText, expire > 0);
            return id;
        }

        /// <summary>지정한 치수선 1개를 제거한다(딸린 텍스트 라벨이 있으면 함께 제거).</summary>
        public bool RemoveDimensionLine(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _Dimension.RemoveLine(id);
            if (ok)
            {
                PurgeExpiry(EffectKind.DimensionLine, id);
                KeyValuePair<uint, string> tinfo;
                if (_DimTextIds.TryGetValue(id, out tinfo))
                {
                    // The label goes with its line, and then the map entry is dropped.
                    _DimText.RemoveMarker(tinfo.Key);
                    _DimTextIds.Remove(id);
                }
                ApplyDimensionRegion();
                UpdateDimensionState();
                FireEffectRemovedSingle(EffectType.DimensionLine, id);
            }

            return ok;
        }

        /// <summary>모든 치수선을 제거한다(딸린 텍스트 라벨 포함).</summary>
        public void ClearDimensionLines() => ClearDimensionLines(null);

        /// <summary>동일한 group에 속한 치수선만 제거한다(딸린 텍스트 라벨 포함).</summary>
        public void ClearDimensionLines(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Dimension.ClearLines(group);
            // Labels were added with their line's group, so the label layer is cleared by the same
            // group.
            _DimText.ClearMarkers(group);
            PurgeExpiries(EffectKind.DimensionLine, group);
            // 레이어 group 기준으로 치수선 id도 정리(원장 하나가 아니라 치수선 전용 맵이므로 단순 열거).
            var removeKeys = new List<uint>();
            foreach (var kv in _DimTextIds)
            {
                // Map entries are matched on the group stored beside each label id.
                if (group != null && !String.Equals(kv.Value.Value, group, StringComparison.Ordinal)) continue;
                removeKeys.Add(kv.Key);
            }
            for (int i = 0; i < removeKeys.Count; i++) _DimTextIds.Remove(removeKeys[i]);
            ApplyDimensionRegion();
            UpdateDimensionState();
            FireEffectRemovedGroup(EffectType.DimensionLine, group);
        }

        /// <summary>현재 치수선 개수.</summary>
        public int DimensionLineCount
        {
            get { if (VIZCore == null) return 0; return _Dimension.LineCount; }
        }


        // ========== 따라가는 선 (v1.5.26.990 — 3D 폴리라인을 따라 움직이는 펄스 선, M02-27) ==========

        /// <summary>지정한 좌표 열에 따라가는 선을 옵션 없이 추가하고 고유 ID를 반환한다. 좌표가 2개 미만이면 0을 반환한다(기본: 시안/3px/500mm/800mm/s/화살표 자동/항상 최상단/영구).</summary>
        public uint AddPathLine(List<Vector3D> points) => AddPathLine(points, null);

        /// <summary>지정한 좌표 열에 옵션을 적용해 따라가는 선을 추가한다. 스칼라 값은 범위로 클램프된다 — 선 굵기 1~8 px, 패턴 길이 >= 10 mm, 간격 비율 0~0.9, 만료 >= 0(속도는 음수 허용: 방향). 유효한 점이 2개 미만이면 아무것도 하지 않는다.</summary>
        public uint AddPathLine(List<Vector3D> points, PathLineOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (points == null || points.Count < 2) return 0;

            // null 원소 생략 후 2개 미만이 되면 항등(길이 0) 경로가 되므로 치수선과 동일하게 0을 반환한다.
            var arr = new List<Vector3>();
            for (int i = 0; i < points.Count; i++)
            {
                // Example: [A, null, B] keeps A and B and succeeds, while [A, null] keeps one
                // point and returns 0.
                if (points[i] == null) continue;
                arr.Add(points[i].ToVector3());
            }
            if (arr.Count < 2) return 0;

            float lineWidth = options == null ? 3f : options.LineWidth;
            if (lineWidth < 1f) lineWidth = 1f;
            if (lineWidth > 8f) lineWidth = 8f;
            float patternLength = options == null ? 500f : options.PatternLengthMm;
            if (patternLength < 10f) patternLength = 10f;
            float gapRatio = options == null ? 0.5f : options.GapRatio;
            if (gapRatio < 0f) gapRatio = 0f;
            if (gapRatio > 0.9f) gapRatio = 0.9f;
            // Speed is not clamped; negative values are passed through as given.
            float speed = options == null ? 800f : options.SpeedMmPerSec;
            bool showArrow = options == null || options.ShowArrow;
            // An arrow size of 0 is what reaches the layer when none is set.
            float arrowSize = options == null ? 0f : options.ArrowSizeMm;
            if (arrowSize < 0) arrowSize = 0;
            bool alwaysOnTop = options == null || options.AlwaysOnTop;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? Color.FromArgb(0, 200, 255) : options.Color;

            EnsurePathLineLayer();

            uint id = _PathLine.AddPath(arr.ToArray(), c.R / 255f, c.G / 255f, c.B / 255f, lineWidth,
                patternLength, gapRatio, speed, showArrow, arrowSize, alwaysOnTop, options?.Group);
            if (id == 0) return 0;

            ApplyPathLineRegion();
            UpdatePathLineState();
            RegisterExpiry(EffectKind.PathLine, id, options?.Group, expire);
            UpdateTtlTimer();
            // The ledger position is the first non-null point.
            var anchor = new Vector3D(arr[0].X, arr[0].Y, arr[0].Z);
            LedgerAdd(EffectType.PathLine, id, options?.Group, anchor, "", expire > 0);
            return id;
        }

        /// <summary>지정한 따라가는 선 1개를 제거한다.</summary>
        public bool RemovePathLine(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _PathLine.RemovePath(id);
            if (ok) { PurgeExpiry(EffectKind.PathLine, id); ApplyPathLineRegion(); UpdatePathLineState(); FireEffectRemovedSingle(EffectType.PathLine, id); }

            return ok;
        }

        /// <summary>모든 따라가는 선을 제거한다.</summary>
        public void ClearPathLines() => ClearPathLines(null);

        /// <summary>동일 group에 속한 따라가는 선만 제거한다.</summary>
        public void ClearPathLines(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _PathLine.ClearPaths(group);
            PurgeExpiries(EffectKind.PathLine, group);
            ApplyPathLineRegion();
            UpdatePathLineState();
            FireEffectRemovedGroup(EffectType.PathLine, group);
        }

        /// <summary>활성 따라가는 선 개수.</summary>
        public int PathLineCount
        {
            get { if (VIZCore == null) return 0; return _PathLine.PathCount; }
        }


        // ========== 파티클 (v1.5.26.1036 — 단일 지점 입자 이미터, 다중화 OFF) ==========

        /// <summary>지정 지점에 프리셋이 지정한 속도 방향으로 입자를 내보내는 이미터를 추가하고 고유 ID를 반환한다. 파라미터는 ParticleOptions(preset)과 동일한 기본값을 사용한다.</summary>
        public uint AddParticleEmitter(Vector3D position, ParticlePreset preset)
        {
            // The preset name is held in a field around the nested call so the ledger summary
            // names the preset. The finally clears it, so later calls fall back to Custom.
            _ParticlePresetName = preset.ToString();
            try { return AddParticleEmitter(position, new ParticleOptions(preset)); }
            finally { _ParticlePresetName = null; }
        }

        /// <summary>지정 좌표에 옵션을 적용해 파티클 이미터를 추가한다. 스칼라 값은 범위로 클램프된다 — 생성 속도 1~2000개/초, 수명 >= 0.05초(최댓값이 최솟값보다 작으면 최솟값으로 맞춘다), 입자 크기 10~20000 mm, 꼬리 유지 시간 0.005~0.2초, 선 굵기 1~8 px, 만료 >= 0.</summary>
        public uint AddParticleEmitter(Vector3D position, ParticleOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (position == null) return 0;
            // Null options become a default ParticleOptions, whose values are then clamped like
            // any others.
            if (options == null) options = new ParticleOptions();

            // Rate stays within 1 to 2000 per second. Lifetimes are at least 0.05 s, and speeds at
            // least 0, with each max raised to its min. Example: LifetimeMinSec 1.0 with
            // LifetimeMaxSec 0.5 both end at 1.0.
            int rate = options.RatePerSec;
            if (rate < 1) rate = 1;
            if (rate > 2000) rate = 2000;
            float lifeMin = options.LifetimeMinSec;
            if (lifeMin < 0.05f) lifeMin = 0.05f;
            float lifeMax = options.LifetimeMaxSec;
            if (lifeMax < 0.05f) lifeMax = 0.05f;
            if (lifeMax < lifeMin) lifeMax = lifeMin;
            float speedMin = options.SpeedMinMmPerSec;
            if (speedMin < 0f) speedMin = 0f;
            float speedMax = options.SpeedMaxMmPerSec;
            if (speedMax < 0f) speedMax = 0f;
            if (speedMax < speedMin) speedMax = speedMin;
            float dirX = 0f, dirY = 0f, dirZ = 1f; // 방향 미지정이면 +Z 기본
            // Direction components are passed as given; only a null Direction falls back to +Z.
            if (options.Direction != null)
            {
                dirX = options.Direction.X;
                dirY = options.Direction.Y;
                dirZ = options.Direction.Z;
            }
            float coneAngle = options.ConeAngleDeg;
            if (coneAngle < 0f) coneAngle = 0f;
            if (coneAngle > 180f) coneAngle = 180f;
            // Gravity is passed as given, of any sign. Drag stays within 0 to 0.95 and the cone
            // angle within 0 to 180 degrees.
            float gravity = options.GravityMmPerSec2;
            float drag = options.DragPerSec;
            if (drag < 0f) drag = 0f;
            if (drag > 0.95f) drag = 0.95f;
            float particleSize = options.ParticleSizeMm;
            if (particleSize < 10f) particleSize = 10f;
            if (particleSize > 20000f) particleSize = 20000f;
            float streak = options.StreakSeconds;
            if (streak < 0.005f) streak = 0.005f;
            if (streak > 0.2f) streak = 0.2f;
            float lineWidth = options.LineWidth;
            if (lineWidth < 1f) lineWidth = 1f;
            if (lineWidth > 8f) lineWidth = 8f;
            int expire = options.ExpireMs;
            if (expire < 0) expire = 0;
            Color sc = options.StartColor;
            Color ec = options.EndColor;

            EnsureParticleLayer();

            uint id = _Particle.AddEmitter(position.ToVector3(), options.Shape, rate, lifeMin, lifeMax,
                speedMin, speedMax, dirX, dirY, dirZ, coneAngle, gravity, drag,
                sc.R / 255f, sc.G / 255f, sc.B / 255f, ec.R / 255f, ec.G / 255f, ec.B / 255f,
                particleSize, streak, lineWidth, options.Group);
            if (id == 0) return 0;

            ApplyParticleRegion();
            UpdateParticleState();
            RegisterExpiry(EffectKind.ParticleEmitter, id, options.Group, expire);
            UpdateTtlTimer();
            LedgerAdd(EffectType.ParticleEmitter, id, options.Group, position,
                _ParticlePresetName ?? "Custom", expire > 0);
            return id;
        }

        /// <summary>지정한 파티클 이미터 1개를 제거한다.</summary>
        public bool RemoveParticleEmitter(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _Particle.RemoveEmitter(id);
            if (ok) { PurgeExpiry(EffectKind.ParticleEmitter, id); ApplyParticleRegion(); UpdateParticleState(); FireEffectRemovedSingle(EffectType.ParticleEmitter, id); }

            return ok;
        }

        /// <summary>모든 파티클 이미터를 제거한다.</summary>
        public void ClearParticleEmitters() => ClearParticleEmitters(null);

        /// <summary>동일한 group에 속한 파티클 이미터만 제거한다.</summary>
        public void ClearParticleEmitters(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Particle.ClearEmitters(group);
            PurgeExpiries(EffectKind.ParticleEmitter, group);
            ApplyParticleRegion();
            UpdateParticleState();
            FireEffectRemovedGroup(EffectType.ParticleEmitter, group);
        }

        /// <summary>활성 파티클 이미터 개수.</summary>
        public int ParticleEmitterCount
        {
            get { if (VIZCore == null) return 0; return _Particle.EmitterCount; }
        }


        // ========== 스피너 (v1.5.26.999 — 앵커에 고정된 2D 원형 로딩 스피너, 마커 인프라 복제) ==========

        /// <summary>지정한 좌표에 스피너를 옵션 없이 추가하고 고유 ID를 반환한다.</summary>
        public uint AddSpinner(Vector3D anchor) => AddSpinner(anchor, null);

        /// <summary>지정한 좌표에 옵션을 적용해 스피너를 추가한다. 스칼라 값은 범위로 클램프된다.</summary>
        public uint AddSpinner(Vector3D anchor, SpinnerOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (anchor == null) return 0;

            // Size stays within 16 to 256 px (default 40), thickness within 1 to 32 px (default
            // 5), and speed within -8 to 8 (default 1.2).
            int size = options == null ? 40 : options.SizePx;
            if (size < 16) size = 16;
            if (size > 256) size = 256;
            int thick = options == null ? 5 : options.ThicknessPx;
            if (thick < 1) thick = 1;
            if (thick > 32) thick = 32;
            bool track = options == null || options.ShowTrack;
            // Progress is only capped at 1; the default -1 and any lower value reach the layer
            // unchanged.
            float progress = options == null ? -1f : options.Progress;
            if (progress > 1f) progress = 1f;
            float speed = options == null ? 1.2f : options.SpeedRps;
            if (speed > 8f) speed = 8f;
            if (speed < -8f) speed = -8f;
            bool alwaysOnTop = options == null || options.AlwaysOnTop;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? Color.FromArgb(0, 200, 255) : options.Color;
            Color tc = options == null ? Color.FromArgb(64, 64, 72) : options.TrackColor;

            EnsureSpinnerLayer();

            uint id = _Spinner.AddSpinner(anchor.ToVector3(), size, thick,
                c.R / 255f, c.G / 255f, c.B / 255f,
                tc.R / 255f, tc.G / 255f, tc.B / 255f,
                track, progress, speed, alwaysOnTop, options?.Group);
            if (id == 0) return 0;

            ApplySpinnerRegion();
            UpdateSpinnerState();
            RegisterExpiry(EffectKind.Spinner, id, options?.Group, expire);
            UpdateTtlTimer();
            LedgerAdd(EffectType.Spinner, id, options?.Group, anchor, "", expire > 0);
            return id;
        }

        /// <summary>지정한 스피너 1개를 제거한다.</summary>
        public bool RemoveSpinner(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _Spinner.RemoveSpinner(id);
            if (ok) { PurgeExpiry(EffectKind.Spinner, id); ApplySpinnerRegion(); UpdateSpinnerState(); FireEffectRemovedSingle(EffectType.Spinner, id); }

            return ok;
        }

        /// <summary>지정한 스피너의 진행률을 설정한다.</summary>
        public bool SetSpinnerProgress(uint id, float progress)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            if (progress > 1f) progress = 1f;
            // A progress change moves neither the anchor nor the ledger, so only the state is
            // refreshed.
            bool ok = _Spinner.SetProgress(id, progress);
            if (ok) UpdateSpinnerState();
            return ok;
        }

        /// <summary>모든 스피너를 제거한다.</summary>
        public void ClearSpinners() => ClearSpinners(null);

        /// <summary>동일 group에 속한 스피너만 제거한다.</summary>
        public void ClearSpinners(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _Spinner.ClearSpinners(group);
            PurgeExpiries(EffectKind.Spinner, group);
            ApplySpinnerRegion();
            UpdateSpinnerState();
            FireEffectRemovedGroup(EffectType.Spinner, group);
        }

        /// <summary>활성 스피너 개수.</summary>
        public int SpinnerCount
        {
            get { if (VIZCore == null) return 0; return _Spinner.Count; }
        }


        // ========== 그라운드 링 (v1.5.26.1000 — 바닥에 깔리는 3D 파동 링) ==========

        /// <summary>지정한 좌표에 그라운드 링을 옵션 없이 추가하고 고유 ID를 반환한다.</summary>
        public uint AddGroundRing(Vector3D anchor) => AddGroundRing(anchor, null);

        /// <summary>지정한 좌표에 옵션을 적용해 그라운드 링을 추가한다. 스칼라 값은 범위로 클램프된다.</summary>
        public uint AddGroundRing(Vector3D anchor, GroundRingOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (anchor == null) return 0;

            // Radius stays within 100 to 100000, ripples within 0 to 4, and the period at 200 ms
            // or more.
            float radius = options == null ? 1500f : options.RadiusMm;
            if (radius < 100f) radius = 100f;
            if (radius > 100000f) radius = 100000f;
            float width = options == null ? 3f : options.LineWidth;
            if (width < 1f) width = 1f;
            if (width > 8f) width = 8f;
            int ripple = options == null ? 2 : options.RippleCount;
            if (ripple < 0) ripple = 0;
            if (ripple > 4) ripple = 4;
            int period = options == null ? 2000 : options.PeriodMs;
            if (period < 200) period = 200;
            bool stem = options == null || options.ShowStem;
            bool alwaysOnTop = options == null || options.AlwaysOnTop;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? Color.FromArgb(0, 200, 255) : options.Color;

            // 바닥 높이: 명시값 > 환경(EnvironmentManager.FloorHeight)의 알려진 값 > MinZ.
            float floor = ResolveFloorZ(anchor, options == null ? float.NaN : options.FloorZ);

            EnsureGroundRingLayer();

            // The floor is resolved once here and stored with the ring, so a FloorZ of NaN in the
            // options means the environment or model decides at add time.
            uint id = _GroundRing.AddRing(anchor.ToVector3(), floor, radius, width,
                c.R / 255f, c.G / 255f, c.B / 255f, ripple, period, stem, alwaysOnTop, options?.Group);
            if (id == 0) return 0;

            ApplyGroundRingRegion();
            UpdateGroundRingState();
            RegisterExpiry(EffectKind.GroundRing, id, options?.Group, expire);
            UpdateTtlTimer();
            LedgerAdd(EffectType.GroundRing, id, options?.Group, anchor, "", expire > 0);
            return id;
        }

        /// <summary>지정한 그라운드 링 1개를 제거한다.</summary>
        public bool RemoveGroundRing(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _GroundRing.RemoveRing(id);
            if (ok) { PurgeExpiry(EffectKind.GroundRing, id); ApplyGroundRingRegion(); UpdateGroundRingState(); FireEffectRemovedSingle(EffectType.GroundRing, id); }

            return ok;
        }

        /// <summary>모든 그라운드 링을 제거한다.</summary>
        public void ClearGroundRings() => ClearGroundRings(null);

        /// <summary>동일 group에 속한 그라운드 링만 제거한다.</summary>
        public void ClearGroundRings(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _GroundRing.ClearRings(group);
            PurgeExpiries(EffectKind.GroundRing, group);
            ApplyGroundRingRegion();
            UpdateGroundRingState();
            FireEffectRemovedGroup(EffectType.GroundRing, group);
        }

        /// <summary>활성 그라운드 링 개수.</summary>
        public int GroundRingCount
        {
            get { if (VIZCore == null) return 0; return _GroundRing.Count; }
        }


        // ========== 좌표·색 데이터 집합(원시 XYZ/RGB 점군·선) (v1.5.26.1004 — 단일 항목 원자 교체) ==========

        /// <summary>지정한 원시 XYZ 점군(길이 = 3 x 점 개수)을 기본 옵션으로 추가하고 고유 ID를 반환한다.</summary>
        public uint AddPointCloud(float[] xyz, float[] rgb) => AddPointCloud(xyz, rgb, null);

        /// <summary>지정한 원시 XYZ/RGB 점군(XYZ 길이 = 3 x 점 개수, RGB 길이 = XYZ와 같거나 null)을 옵션과 함께 추가하고 고유 ID를 반환한다. 잘못된 입력(길이 규칙 위반·점 수 0)이나 파일 미개방이면 0. 옵션 필드는 범위로 클램프된다: PointSizeMm 1~100000, Opacity 0.05~1.0, 만료 >= 0.</summary>
        public uint AddPointCloud(float[] xyz, float[] rgb, DataSetOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            if (!IsDataSetInputValid(xyz, rgb, null, 1)) return 0; // 잘못된 입력(점 수 0/길이 불일치)은 쓰지 않는다

            // Point size stays within 1 to 100000 (default 60) and opacity within 0.05 to 1.
            // Without options the cloud is not on top.
            float pointSize = options == null ? 60f : options.PointSizeMm;
            if (pointSize < 1f) pointSize = 1f;
            if (pointSize > 100000f) pointSize = 100000f;
            float opacity = options == null ? 1.0f : options.Opacity;
            if (opacity < 0.05f) opacity = 0.05f;
            if (opacity > 1f) opacity = 1f;
            bool alwaysOnTop = options != null && options.AlwaysOnTop;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? System.Drawing.Color.FromArgb(0, 200, 255) : options.Color;

            EnsureDataSetLayer();

            // The model-based extent limit is computed on each add, so it reflects the model open
            // at that moment.
            uint id = _DataSet.AddPoints(xyz, rgb, c.R / 255f, c.G / 255f, c.B / 255f,
                pointSize, opacity, alwaysOnTop, options?.Group, ResolveDataSetMaxExtent());
            if (id == 0) return 0;

            ApplyDataSetRegion();
            UpdateDataSetState();
            RegisterExpiry(EffectKind.DataSet, id, options?.Group, expire);
            UpdateTtlTimer();
            // The ledger position is the first point. Example: xyz {1, 2, 3, 4, 5, 6} gives (1, 2,
            // 3) and the summary "Points: 2".
            var anchor = new Vector3D(xyz[0], xyz[1], xyz[2]);
            LedgerAdd(EffectType.DataSet, id, options?.Group, anchor, "Points: " + (xyz.Length / 3).ToString(), expire > 0);
            return id;
        }

        /// <summary>좌표 목록과 선택적 색 목록(개수는 좌표와 같음)을 XYZ/RGB 점군으로 변환해 옵션과 함께 추가하고 고유 ID를 반환한다. 실패 시 0.</summary>
        public uint AddPointCloud(System.Collections.Generic.List<GalviTec.NET.Data.Vector3D> positions,
            System.Collections.Generic.List<System.Drawing.Color> colors, DataSetOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            // This overload checks no file state itself; the array overload it calls does that
            // check.
            if (positions == null || positions.Count == 0) return 0;
            if (colors != null && colors.Count != positions.Count) return 0; // 좌표·색 개수 불일치: 쓰지 않는다

            float[] xyz = new float[positions.Count * 3];
            for (int i = 0; i < positions.Count; i++)
            {
                var p = positions[i];
                // One null position rejects the whole call before any colour work.
                if (p == null) return 0; // null 좌표는 쓰지 않는다
                xyz[i * 3] = p.X;
                xyz[i * 3 + 1] = p.Y;
                xyz[i * 3 + 2] = p.Z;
            }
            float[] rgb = null;
            if (colors != null)
            {
                rgb = new float[colors.Count * 3];
                for (int i = 0; i < colors.Count; i++)
                {
                    // Colours become 0 to 1 floats per channel, and alpha is dropped.
                    rgb[i * 3] = colors[i].R / 255f;
                    rgb[i * 3 + 1] = colors[i].G / 255f;
                    rgb[i * 3 + 2] = colors[i].B / 255f;
                }
            }
            // Length and point-count checks happen in the array overload.
            return AddPointCloud(xyz, rgb, options);
        }

        /// <summary>지정한 원시 XYZ 정점 열·polyline 크기·RGB로 선 묶음을 기본 옵션으로 추가하고 고유 ID를 반환한다.</summary>
        public uint AddLineSet(float[] xyz, int[] polylineSizes, float[] rgb) => AddLineSet(xyz, polylineSizes, rgb, null);

        /// <summary>지정한 원시 XYZ 선 데이터를 옵션과 함께 추가하고 고유 ID를 반환한다. 선은 PointSizeMm을 쓰지 않고 LineWidth[1~8]/Opacity/AlwaysOnTop/만료 옵션을 쓴다. 잘못된 입력이나 파일 미개방이면 0.</summary>
        public uint AddLineSet(float[] xyz, int[] polylineSizes, float[] rgb, DataSetOptions options)
        {
            if (VIZCore == null) return 0;
            if (IsCoreReleased) return 0;
            if (!IsFileOpenedSafe()) return 0;
            // minPoints of 2 means a line set needs at least one segment.
            if (!IsDataSetInputValid(xyz, rgb, polylineSizes, 2)) return 0;

            // Line width stays within 1 to 8, default 1.5.
            float width = options == null ? 1.5f : options.LineWidth;
            if (width < 1f) width = 1f;
            if (width > 8f) width = 8f;
            float opacity = options == null ? 1.0f : options.Opacity;
            if (opacity < 0.05f) opacity = 0.05f;
            if (opacity > 1f) opacity = 1f;
            bool alwaysOnTop = options != null && options.AlwaysOnTop;
            int expire = options == null ? 0 : options.ExpireMs;
            if (expire < 0) expire = 0;
            Color c = options == null ? System.Drawing.Color.FromArgb(0, 200, 255) : options.Color;

            EnsureDataSetLayer();

            uint id = _DataSet.AddLines(xyz, polylineSizes, rgb, c.R / 255f, c.G / 255f, c.B / 255f,
                width, opacity, alwaysOnTop, options?.Group, ResolveDataSetMaxExtent());
            if (id == 0) return 0;

            ApplyDataSetRegion();
            UpdateDataSetState();
            RegisterExpiry(EffectKind.DataSet, id, options?.Group, expire);
            UpdateTtlTimer();
            // Without sizes the points are read as pairs: 12 floats are 4 points and 2 lines. With
            // sizes {3, 2} the summary counts 2 polylines.
            int segs = polylineSizes == null ? xyz.Length / 6 : polylineSizes.Length;
            var anchor = new Vector3D(xyz[0], xyz[1], xyz[2]);
            LedgerAdd(EffectType.DataSet, id, options?.Group, anchor, "Lines: " + segs.ToString(), expire > 0);
            return id;
        }

        /// <summary>기존 점군 항목을 제거·재추가 없이 교체한다. 입력이 잘못되었거나 id에 해당하는 활성 항목이 없으면 false.</summary>
        public bool UpdatePointCloud(uint id, float[] xyz, float[] rgb)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            if (!IsDataSetInputValid(xyz, rgb, null, 1)) return false;
            // No file-open check and no change to the expiry. The layer returns false for an
            // unknown id, and nothing else changes.
            if (!_DataSet.UpdatePoints(id, xyz, rgb, ResolveDataSetMaxExtent())) return false;

            ApplyDataSetRegion();
            UpdateDataSetState();
            // The ledger is updated in place, and no event fires for a replacement.
            LedgerUpdateSummary(EffectType.DataSet, id, "Points: " + (xyz.Length / 3).ToString());
            return true;
        }

        /// <summary>기존 선 데이터셋 항목을 제거·재추가 없이 교체한다. 입력이 잘못되었거나 id에 해당하는 활성 항목이 없으면 false.</summary>
        public bool UpdateLineSet(uint id, float[] xyz, int[] polylineSizes, float[] rgb)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            if (!IsDataSetInputValid(xyz, rgb, polylineSizes, 2)) return false;
            if (!_DataSet.UpdateLines(id, xyz, polylineSizes, rgb, ResolveDataSetMaxExtent())) return false;

            // Same steps as UpdatePointCloud; the summary counts lines the way AddLineSet does.
            ApplyDataSetRegion();
            UpdateDataSetState();
            int segs = polylineSizes == null ? xyz.Length / 6 : polylineSizes.Length;
            LedgerUpdateSummary(EffectType.DataSet, id, "Lines: " + segs.ToString());
            return true;
        }

        /// <summary>지정한 좌표·색 데이터 집합(포인트 클라우드/라인셋) 1개를 제거한다.</summary>
        public bool RemoveDataSet(uint id)
        {
            if (VIZCore == null) return false;
            if (IsCoreReleased) return false;
            bool ok = _DataSet.RemoveItem(id);
            if (ok) { PurgeExpiry(EffectKind.DataSet, id); ApplyDataSetRegion(); UpdateDataSetState(); FireEffectRemovedSingle(EffectType.DataSet, id); }

            return ok;
        }

        /// <summary>모든 좌표·색 데이터 집합(포인트 클라우드/라인셋)을 제거한다.</summary>
        public void ClearDataSets() => ClearDataSets(null);

        /// <summary>동일 group에 속한 좌표·색 데이터 집합(포인트 클라우드/라인셋)만 제거한다.</summary>
        public void ClearDataSets(string group)
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            _DataSet.ClearItems(group);
            PurgeExpiries(EffectKind.DataSet, group);
            ApplyDataSetRegion();
            UpdateDataSetState();
            FireEffectRemovedGroup(EffectType.DataSet, group);
        }

        /// <summary>현재 좌표·색 데이터 집합(포인트 클라우드/라인셋) 개수.</summary>
        public int DataSetCount
        {
            get { if (VIZCore == null) return 0; return _DataSet.Count; }
        }

        /// <summary>현재 좌표·색 데이터 집합 전체 정점 수.</summary>
        public int DataSetVertexCount
        {
            get { if (VIZCore == null) return 0; return _DataSet.VertexCount; }
        }

        /// <summary>좌표·색 데이터 집합 버퍼 용량(정점 수).</summary>
        public int DataSetVertexCapacity
        {
            get { if (VIZCore == null) return 0; return _DataSet.VertexCapacity; }
        }


        // ========== 사양서 8.15 효과 일괄 관리 ==========

        /// <summary>현재 효과 용량 스냅샷 객체.</summary>
        public EffectCapacity Capacity
        {
            // Not guarded by VIZCore; it returns the one instance the manager holds.
            get { return _Capacity; }
        }

        /// <summary>현재 활성 효과 총 개수.</summary>
        public int EffectCount
        {
            get
            {
                if (VIZCore == null) return 0;
                int total = 0;
                // Counts ledger entries across every type, welding sparks included.
                foreach (var kv in _Ledger) total += kv.Value.Count;
                return total;
            }
        }

        /// <summary>모든 유형의 활성 효과 항목 리스트를 반환한다. 항목은 스냅샷으로, 이 시점 이후의 변경은 반영되지 않는다.</summary>
        public List<EffectItem> GetEffects()
        {
            // Builds a fresh list on each call, so later adds and removals do not change a list
            // already returned.
            var result = new List<EffectItem>();
            if (VIZCore == null) return result;
            foreach (var typeKv in _Ledger)
            {
                foreach (var kv in typeKv.Value) result.Add(kv.Value);
            }
            return result;
        }

        /// <summary>지정 유형의 활성 효과 항목 리스트를 반환한다.</summary>
        public List<EffectItem> GetEffects(EffectType type)
        {
            var result = new List<EffectItem>();
            if (VIZCore == null) return result;
            Dictionary<uint, EffectItem> dict;
            if (!_Ledger.TryGetValue(type, out dict)) return result;
            foreach (var kv in dict) result.Add(kv.Value);
            return result;
        }

        /// <summary>지정 group의 활성 효과 항목 리스트를 반환한다(group이 null이면 전체).</summary>
        public List<EffectItem> GetEffects(string group)
        {
            var result = new List<EffectItem>();
            if (VIZCore == null) return result;
            foreach (var typeKv in _Ledger)
            {
                foreach (var kv in typeKv.Value)
                {
                    // A null group returns everything; otherwise each item's group must match
                    // under ordinal comparison.
                    if (group == null || String.Equals(kv.Value.Group, group, StringComparison.Ordinal)) result.Add(kv.Value);
                }
            }
            return result;
        }


        // ========== 대화상자 기반 배치 ==========

        /// <summary>옵션 대화상자를 띄운 뒤 화면에서 지점(또는 선택 노드)을 골라 지정 유형의 효과를 배치한다.</summary>
        internal async void IStartPickEffect(EffectType type)
        {
            // Because this is async void, the caller cannot await it. Any exception in the flow is
            // caught and ignored below, and the dialog is disposed only after every pick has
            // finished.
            if (VIZCore == null || VIZCtrl == null) return;
            if (IsCoreReleased) return;
            if (!IsFileOpenedSafe()) return;

            // NodeChunk limits the nodes in one edge extraction. EdgeChunk limits the points in
            // one AddPulseOutline call and is even, so every chunk starts on a segment boundary.
            const int NodeChunk = 4000;
            const int EdgeChunk = 16384;

            var dialog = new EffectOptionsDialog(type);
            try
            {
                // Closing the options dialog with anything but OK ends the flow before any
                // picking.
                if (dialog.ShowDialog(VIZCtrl) != DialogResult.OK) return;

                if (type == EffectType.PulseOutline)
                {
                    string title = LanguageManager.GetString("CON0474", "특수 효과");
                    // The outline works on the current selection instead of a picked point.
                    List<Node> selected = VIZCtrl.Object3D.FromFilter(Object3dFilter.SELECTED_TOP);
                    if (selected == null || selected.Count == 0)
                    {
                        MessageBox.Show(VIZCtrl, LanguageManager.GetString("T02159", "외곽선을 표시할 노드를 선택한 뒤 실행해 주세요."),
                            title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    List<Node> meshNodes = OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(selected, int.MaxValue, "PulseOutline");
                    if (meshNodes.Count == 0)
                    {
                        MessageBox.Show(VIZCtrl, LanguageManager.GetString("T02159", "외곽선을 표시할 노드를 선택한 뒤 실행해 주세요."),
                            title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // Selections of 10000 mesh nodes or more need a Yes before the work starts.
                    if (meshNodes.Count >= 10000)
                    {
                        string ask = string.Format(LanguageManager.GetString("T02163", "선택한 범위에 노드가 {0:N0}개 있습니다.\r\n외곽선 계산에 시간이 걸릴 수 있습니다. 계속하시겠습니까?"), meshNodes.Count);
                        if (MessageBox.Show(VIZCtrl, ask, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                    }

                    PulseOutlineOptions outlineOptions = dialog.BuildPulseOutlineOptions();
                    int skippedNodes = 0;
                    int truncatedBatches = 0;
                    int failedChunks = 0;
                    var batch = new List<Node>(NodeChunk);
                    Cursor oldCursor = VIZCtrl.Cursor;
                    VIZCtrl.Cursor = Cursors.WaitCursor;
                    // 한 번에 추가하는 모든 묶음이 같은 위상으로 깜박이도록 고정한다.
                    _PulseOutlinePhaseOverrideMs = System.Environment.TickCount & int.MaxValue;
                    // TickCount masked with int.MaxValue is never negative, so the shared phase
                    // can never equal the -1 that means no override. The finally block puts -1
                    // back and restores the cursor even if extraction throws.
                    try
                    {
                        // Example: 9000 mesh nodes are processed in batches of 4000, 4000 and
                        // 1000.
                        for (int from = 0; from < meshNodes.Count; from += NodeChunk)
                        {
                            batch.Clear();
                            int to = Math.Min(from + NodeChunk, meshNodes.Count);
                            for (int i = from; i < to; i++) batch.Add(meshNodes[i]);

                            int skipped;
                            bool truncated;
                            // Skipped-node and truncation counts are summed over all batches for
                            // the report below.
                            List<Vector3D> edges = OBJECT3D_GEOMETRY_PROPERTY_GetFeatureEdges(batch, 200000, 40f, out skipped, out truncated);
                            skippedNodes += skipped;
                            if (truncated) truncatedBatches++;

                            if (edges != null && edges.Count >= 2)
                            {
                                // Example: 40000 edge points become calls of 16384, 16384 and 7232
                                // points. A call that returns 0 counts as one failed chunk.
                                for (int p = 0; p + 1 < edges.Count; p += EdgeChunk)
                                {
                                    int count = Math.Min(EdgeChunk, edges.Count - p);
                                    if (AddPulseOutline(edges.GetRange(p, count), outlineOptions) == 0) failedChunks++;
                                }
                            }
                        }
                    }
                    finally
                    {
                        _PulseOutlinePhaseOverrideMs = -1;
                        VIZCtrl.Cursor = oldCursor;
                    }

                    // The report appears only when something was left out.
                    if (skippedNodes > 0 || truncatedBatches > 0 || failedChunks > 0)
                    {
                        string report = string.Format(LanguageManager.GetString("T02164", "펄스 외곽선 일부가 생략되었습니다.\r\n\r\n- 너무 세밀해 건너뛴 노드: {0}개\r\n- 모서리가 상한에 잘린 묶음: {1}곳\r\n- 표시 한도 초과로 못 그린 구간: {2}곳\r\n\r\n생략된 부분은 해당 노드만 따로 선택해 다시 실행하면 표시될 수 있습니다."),
                            skippedNodes, truncatedBatches, failedChunks);
                        MessageBox.Show(VIZCtrl, report, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return;
                }

                if (type == EffectType.DimensionLine)
                {
                    // Takes two picks; cancelling either one places nothing.
                    Vector3D start = await EFFECT_PickPoint(type);
                    if (start == null) return;
                    Vector3D end = await EFFECT_PickPoint(type);
                    if (end == null) return;
                    AddDimensionLine(start, end, dialog.BuildDimensionLineOptions());
                    return;
                }

                if (type == EffectType.PathLine)
                {
                    var points = new List<Vector3D>();
                    // Keeps picking until a pick is cancelled; fewer than two points place
                    // nothing.
                    while (true)
                    {
                        Vector3D picked = await EFFECT_PickPoint(type);
                        if (picked == null) break;
                        points.Add(picked);
                    }
                    if (points.Count >= 2) AddPathLine(points, dialog.BuildPathLineOptions());
                    return;
                }

                // Every other type takes one point and is handed to EFFECT_Place.
                Vector3D position = await EFFECT_PickPoint(type);
                if (position == null) return;
                EFFECT_Place(type, position, dialog);
            }
            catch (Exception)
            {
                // 배치 중 오류는 무시한다.
            }
            finally
            {
                dialog.Dispose();
            }
        }

        /// <summary>모든 유형의 효과를 제거한다.</summary>
        internal void IClearAll()
        {
            if (VIZCore == null) return;
            if (IsCoreReleased) return;
            // Each public Clear raises its own Cleared event, so a full clear raises one event per
            // type that had items.
            ClearWeldingSparks();
            ClearMarkers();
            ClearTextLabels();
            ClearGasClouds();
            ClearVapors();
            ClearPulseOutlines();
            ClearPulseSpheres();
            ClearDimensionLines();
            ClearPathLines();
            ClearParticleEmitters();
            ClearSpinners();
            ClearGroundRings();
            ClearDataSets();
        }

        // 면 스냅으로 배치 지점을 하나 고른다. 취소하면 null.
        private async Task<Vector3D> EFFECT_PickPoint(EffectType type)
        {
            OsnapController osnap = VIZCtrl.GeometryUtility.Osnap();
            if (osnap == null) return null;

            // Only plane snapping is left on.
            osnap.PlaneSnap = true;
            osnap.CircleSnap = false;
            osnap.CylinderSnap = false;
            osnap.LineSnap = false;
            osnap.EdgeEndpointSnap = false;
            osnap.EdgeMidpointSnap = false;
            osnap.CircleCenterSnap = false;
            osnap.CommandText = string.Format(LanguageManager.GetString("T02144", "{0}을(를) 배치할 지점을 선택하십시오."), EFFECT_TypeName(type));

            OsnapResult result = await osnap.GetResultAsync();
            // A null result or a result Type of 0 counts as a cancel.
            if (result == null || result.Type == 0) return null;
            return result.Position;
        }

        // 고른 지점에 대화상자 옵션으로 단일 지점 효과를 배치한다.
        private void EFFECT_Place(EffectType type, Vector3D position, EffectOptionsDialog dialog)
        {
            // Types without a case here, such as welding spark or data set, place nothing.
            switch (type)
            {
                case EffectType.Marker:
                    AddMarker(position, dialog.SelectedMarkerIcon, dialog.BuildMarkerOptions());
                    break;
                case EffectType.TextLabel:
                    AddTextLabel(position, dialog.EnteredText ?? "Label", dialog.BuildTextLabelOptions());
                    break;
                case EffectType.GasCloud:
                    AddGasCloud(position, dialog.BuildGasCloudOptions());
                    break;
                case EffectType.Vapor:
                    AddVapor(position, dialog.BuildVaporOptions());
                    break;
                case EffectType.ParticleEmitter:
                    EFFECT_PlaceParticle(position, dialog);
                    break;
                case EffectType.PulseSphere:
                    AddPulseSphere(position, dialog.BuildPulseSphereOptions());
                    break;
                case EffectType.Spinner:
                    AddSpinner(position, dialog.BuildSpinnerOptions());
                    break;
                case EffectType.GroundRing:
                    AddGroundRing(position, dialog.BuildGroundRingOptions());
                    break;
                default:
                    break;
            }
        }

        private void EFFECT_PlaceParticle(Vector3D position, EffectOptionsDialog dialog)
        {
            // Same preset-name pattern as the preset overload, so an emitter placed from the
            // dialog gets the preset name in its summary.
            _ParticlePresetName = dialog.SelectedParticlePreset.ToString();
            try { AddParticleEmitter(position, dialog.BuildParticleOptions()); }
            finally { _ParticlePresetName = null; }
        }

        /// <summary>효과 유형의 표시 이름.</summary>
        internal static string EFFECT_TypeName(EffectType type)
        {
            // Returns the localized name with the listed fallback text; any other type shows its
            // enum name.
            switch (type)
            {
                case EffectType.Marker: return LanguageManager.GetString("CON0475", "마커");
                case EffectType.TextLabel: return LanguageManager.GetString("CON0476", "텍스트 라벨");
                case EffectType.WeldingSpark: return LanguageManager.GetString("T02142", "용접 불꽃");
                case EffectType.GasCloud: return LanguageManager.GetString("CON0478", "가스 구름");
                case EffectType.Vapor: return LanguageManager.GetString("CON0479", "증기");
                case EffectType.PulseSphere: return LanguageManager.GetString("CON0482", "펄스 구");
                case EffectType.PulseOutline: return LanguageManager.GetString("CON0483", "펄스 외곽선");
                case EffectType.DimensionLine: return LanguageManager.GetString("CON0486", "치수선");
                case EffectType.PathLine: return LanguageManager.GetString("CON0487", "경로선");
                case EffectType.ParticleEmitter: return LanguageManager.GetString("CON0480", "파티클");
                case EffectType.Spinner: return LanguageManager.GetString("CON0485", "스피너");
                case EffectType.GroundRing: return LanguageManager.GetString("CON0484", "그라운드 링");
                case EffectType.DataSet: return LanguageManager.GetString("T02143", "좌표·색 데이터");
                default: return type.ToString();
            }
        }
    }
}
