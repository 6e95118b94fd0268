/*
 * Keeps a lock-protected list of markers anchored at 3D points and, on each OnDraw, projects them
 * to normalized device coordinates and draws each as a textured screen-aligned quad, or as a
 * coloured edge triangle when the anchor is off screen. The add methods bake an RGBA bitmap
 * through MarkerIconBaker and share it through a string-keyed cache of reference-counted TexEntry
 * objects. Unreferenced entries are evicted in least-recently-used order once more than
 * MaxTextures exist. GL texture names are created lazily per render context inside OnDraw, and
 * names of evicted entries are queued and deleted only when OnDraw runs on the context that owns
 * them. OnDraw copies marker state under the lock, then makes projection, blink, expiry and
 * distance-fade decisions on the copies, and mip levels are built on the CPU with alpha rescaled
 * so the alpha-tested outline keeps the same pixel coverage at every level.
 */
namespace GalviTec.NET.Rendering
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using GalviTec.NET.Data;

    /// <summary>마커(MarkerIcon/라벨/텍스트)를 3D 앵커 위치에 2D 투영으로 그리는
    /// <see cref="IExternalRenderingLayer"/> 구현체.</summary>
    internal sealed class MarkerLayer : IExternalRenderingLayer
    {
        /// <summary>
        /// Upper bound on live markers; AddMarker and AddTextMarker return 0 instead of adding once
        /// the list holds this many.
        /// </summary>
        internal const int MaxMarkers = 512;

        /// <summary>
        /// Returned by Key and passed as the first argument to every MarkerIconBaker call; the
        /// parameterless constructor sets it to "billboard-marker".
        /// </summary>
        private readonly string _Key;
        /// <summary>
        /// Guards _Markers, _Textures, _BakedKeyIndex, _PendingDeleteTex and each
        /// TexEntry.GlTexByCtx; OnDraw holds it only while copying state or touching a per-context
        /// name, never across projection or drawing.
        /// </summary>
        private readonly object _Lock = new object();
        /// <summary>
        /// Kept in insertion order; RemoveMarker and the group operations scan it linearly.
        /// </summary>
        private readonly List<MarkerItem> _Markers = new List<MarkerItem>();
        /// <summary>
        /// Starts at 1 so that 0 stays free as the failure value returned by the add methods.
        /// </summary>
        private uint _NextId = 1;

        // GL 텍스처 핸들은 렌더 컨텍스트별로 다르므로 TexEntry 가 컨텍스트별 핸들을 보관한다.
        private readonly Dictionary<int, TexEntry> _Textures = new Dictionary<int, TexEntry>();
        /// <summary>
        /// Starts at 1 because ResolveTexture and ResolveTextTexture use 0 to mean the bake failed.
        /// </summary>
        private int _NextTexKey = 1;
        /// <summary>
        /// Pairs of render context and GL texture name taken from evicted entries; a name can only
        /// be deleted while its own context is current, so OnDraw removes just the pairs for the
        /// context it runs on and leaves the rest queued.
        /// </summary>
        private readonly List<KeyValuePair<IntPtr, uint>> _PendingDeleteTex = new List<KeyValuePair<IntPtr, uint>>();
        // 라벨·텍스트 베이크 캐시(LRU 96개로 캡).
        private const int MaxTextures = 96;
        /// <summary>
        /// Monotonic counter stamped into TexEntry.LastUse on creation and on every cache hit; the
        /// smallest stamp among unreferenced entries is the eviction victim.
        /// </summary>
        private long _TexUseTick;
        /// <summary>
        /// Maps a bake description string to its texture key; entries baked from a custom image are
        /// never indexed, so each such marker gets its own texture.
        /// </summary>
        private readonly Dictionary<string, int> _BakedKeyIndex = new Dictionary<string, int>();

        /// <summary>
        /// Time base for ExpireAtMs and the blink phase; both are milliseconds since this layer was
        /// constructed.
        /// </summary>
        private readonly Stopwatch _Clock = Stopwatch.StartNew();

        private IntPtr _LastCtx = IntPtr.Zero;
        private readonly System.Collections.Generic.HashSet<IntPtr> _SeenCtx = new System.Collections.Generic.HashSet<IntPtr>();

        private float _LoggedScale = -1f;

        // GL_ACTIVE_TEXTURE: 현재 활성 텍스처 유닛. 유닛 0 이 아니면 wglGetProcAddress 로 얻은
        // glActiveTexture 로 유닛 0 으로 바꿔 그린 뒤 원래 유닛으로 되돌린다.
        private const uint GL_ACTIVE_TEXTURE = 0x84E0;

        /// <summary>
        /// Looks up extension entry points; ActiveTexture uses it to resolve glActiveTexture or its
        /// ARB variant.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "wglGetProcAddress")]
        private static extern IntPtr GetProcAddress(string name);
        private delegate void ActiveTextureD(uint texture);
        private static ActiveTextureD _ActiveTexture;
        /// <summary>
        /// Set on the first ActiveTexture call whether or not a pointer was found, so a missing
        /// entry point is not looked up again and later calls do nothing.
        /// </summary>
        private static bool _ActiveTextureProbed;
        private const int GL_TEXTURE0_UNIT = 0x84C0;
        private int _LastForeignUnit;

        /// <summary>거리 페이드용 폴리곤 스티플 마스크.
        /// 패턴은 Bayer-4×4 기반 레벨별 마스크(불투명도 1/16 단위).</summary>
        private static readonly byte[][] _StippleMasks = BuildStippleMasks();
        private const uint GL_POLYGON_STIPPLE = 0x0B42;
        private const uint GL_UNPACK_LSB_FIRST = 0x0CF1;
        private const uint GL_TRIANGLES = 0x0004;
        [DllImport("opengl32.dll", EntryPoint = "glPolygonStipple")]
        private static extern void PolygonStipple(byte[] mask);

        /// <summary>
        /// In normalized device coordinates, the offscreen indicator is placed where the larger of
        /// |x| and |y| equals this value, just inside the viewport edge.
        /// </summary>
        private const float EdgeInset = 0.92f;
        /// <summary>
        /// Size factor at zero fade; OnDraw uses FadeMinScale + 0.45 * fade, so the scale runs from
        /// 0.55 at the fade end distance to 1.0 at the fade start distance.
        /// </summary>
        private const float FadeMinScale = 0.55f;
        /// <summary>
        /// Fade value below which the quad is also stippled; at or above it the marker is only
        /// shrunk.
        /// </summary>
        private const float FadeStippleFrom = 0.35f;

        // 레벨별 32×32 스티플 마스크(MSB-first) 생성
        private static byte[][] BuildStippleMasks()
        {
            // Ordered-dither matrix holding each value 0 to 15 once, so a threshold of level
            // selects exactly level of every 16 cells.
            int[][] bayer =
            {
                new[] { 0, 8, 2, 10 },
                new[] { 12, 4, 14, 6 },
                new[] { 3, 11, 1, 9 },
                new[] { 15, 7, 13, 5 },
            };
            // Seventeen slots so the array is indexed by level directly; only 1 to 15 are filled,
            // leaving 0 and 16 null, which OnDraw never uploads because level 0 skips the marker
            // and 16 disables stippling.
            var masks = new byte[17][];
            for (int level = 1; level <= 15; level++)
            {
                // 32 rows of 32 bits packed as 4 bytes per row gives the 128 bytes
                // glPolygonStipple reads.
                var mask = new byte[128];
                for (int y = 0; y < 32; y++)
                {
                    for (int x = 0; x < 32; x++)
                    {
                        // A pixel is drawn when its dither value is below level; for level 8 the
                        // values 0 to 7 pass, so half of each 4×4 tile is drawn. The bit for
                        // column x is 0x80 >> (x & 7), most significant bit first, which OnDraw
                        // matches by setting the LSB-first unpack flag to 0 before uploading the
                        // mask.
                        if (bayer[y & 3][x & 3] < level)
                            mask[(y * 4) + (x >> 3)] |= (byte)(0x80 >> (x & 7));
                    }
                }

                masks[level] = mask;
            }

            return masks;
        }

        // GL_TEXTURE_MIN_FILTER / GL_TEXTURE_LOD_BIAS
        private const int GL_LINEAR_MIPMAP_LINEAR = 0x2703;
        /// <summary>
        /// A bias of -1 is applied below so sampling picks one mip level sharper than the default
        /// choice.
        /// </summary>
        private const uint GL_TEXTURE_LOD_BIAS = 0x8501;
        [DllImport("opengl32.dll", EntryPoint = "glTexParameterf")]
        private static extern void TexParameterf(uint target, uint pname, float param);

        /// <summary>알파 테스트 임계값. 밉 레벨마다 알파를 스케일해 원본 텍스처와
        /// 같은 비율의 픽셀이 임계를 넘도록(커버리지 보존) 한다.</summary>
        private const float AlphaCutoff = 0.5f;

        public string Key => _Key;

        public bool Enabled { get; set; }

        public MarkerLayer() : this("billboard-marker")
        {
        }

        public MarkerLayer(string key)
        {
            _Key = key;
        }

        #region Marker API

        /// <summary>
        /// Bakes or reuses a texture for the icon and label (or the custom image) and stores a new
        /// marker; returns its id, or 0 when MaxMarkers is reached or baking fails. The quad is
        /// drawn sizePx × (texture width / bakeSize) pixels wide before render scale and distance
        /// fade. blinkMs and expireMs of 0 or less disable blinking and expiry; fading applies only
        /// when fadeEndMm &gt; fadeStartMm &gt; 0.
        /// </summary>
        public uint AddMarker(Vector3 anchor,
                              MarkerIcon icon,
                              string label,
                              Image customImage,
                              float sizePx,
                              int bakeSize,
                              int blinkMs,
                              int expireMs,
                              bool alwaysOnTop,
                              float fadeStartMm,
                              float fadeEndMm,
                              bool showOffscreen,
                              float offR,
                              float offG,
                              float offB,
                              string group)
        {
            lock (_Lock)
            {
                if (_Markers.Count >= MaxMarkers)
                    return 0;

                // ResolveTexture runs inside the lock, so baking a new bitmap holds the lock for
                // its duration.
                int texKey = ResolveTexture(icon, label, customImage, bakeSize);
                if (texKey == 0)
                    return 0;

                // The reference is taken before EvictTextures so the entry just resolved is
                // excluded from eviction.
                _Textures[texKey].RefCount++;
                EvictTextures();

                var item = new MarkerItem();
                item.Id = _NextId++;
                item.Anchor = anchor;
                item.TexKey = texKey;
                item.SizePx = sizePx;
                item.BlinkMs = blinkMs;
                // 깜빡임 주기/위상은 Id 기반 결정적 해시로 마커별로 다르게 한다.
                if (item.BlinkMs > 0)
                {
                    // Stretches the period by a factor between 0.88 and 1.12 taken from Hash01 of
                    // the id, so markers added with the same blinkMs drift apart; for blinkMs 500
                    // and a hash of 0.5 the period stays 500.
                    item.BlinkMs = (int)(item.BlinkMs * (0.88f + (0.24f * Hash01(item.Id * 29))));
                    if (item.BlinkMs < 1)
                        item.BlinkMs = 1;

                    // Phase is the id times 137 modulo one full on-off cycle; id 3 with BlinkMs
                    // 500 gives 411 % 1000 = 411 ms.
                    item.BlinkPhaseMs = (int)(((item.Id * 137u) % (uint)(item.BlinkMs * 2)));
                }
                else
                {
                    // Negative input is stored as 0 so OnDraw and HasBlinkingVisible only need to
                    // test BlinkMs > 0.
                    item.BlinkMs = 0;
                    item.BlinkPhaseMs = 0;
                }
                // Absolute deadline on _Clock; 0 means the marker never expires.
                item.ExpireAtMs = expireMs > 0 ? _Clock.ElapsedMilliseconds + expireMs : 0;
                item.Visible = true;
                item.AlwaysOnTop = alwaysOnTop;
                item.FadeStartMm = fadeStartMm;
                item.FadeEndMm = fadeEndMm;
                item.ShowOffscreen = showOffscreen;
                item.OffR = offR;
                item.OffG = offG;
                item.OffB = offB;
                item.Group = group;
                _Markers.Add(item);
                return item.Id;
            }
        }

        /// <summary>
        /// Same as AddMarker, but the texture is text baked from text and the two colours, and the
        /// size is given as screenHeightPx, the on-screen height in pixels before render scale and
        /// fade.
        /// </summary>
        public uint AddTextMarker(Vector3 anchor,
                                  string text,
                                  Color textColor,
                                  Color backColor,
                                  float screenHeightPx,
                                  int bakeSize,
                                  int blinkMs,
                                  int expireMs,
                                  bool alwaysOnTop,
                                  float fadeStartMm,
                                  float fadeEndMm,
                                  bool showOffscreen,
                                  float offR,
                                  float offG,
                                  float offB,
                                  string group)
        {
            lock (_Lock)
            {
                if (_Markers.Count >= MaxMarkers)
                    return 0;

                int texKey = ResolveTextTexture(text, textColor, backColor, bakeSize);
                if (texKey == 0)
                    return 0;

                // 텍스처 높이가 화면에서 screenHeightPx 가 되도록 크기를 환산한다.
                int texH = _Textures[texKey].Height;
                // A zero height would make the size conversion below divide by zero, so the marker
                // is rejected with 0.
                if (texH <= 0)
                    return 0;

                // OnDraw multiplies SizePx by Height / BakeSize, so this factor cancels it: for
                // screenHeightPx 20, BakeSize 64 and a 32-pixel-high bake, sizePx is 40 and the
                // drawn quad is 40 × 32 / 64 = 20 pixels high at scale 1.
                float sizePx = screenHeightPx * _Textures[texKey].BakeSize / texH;

                // Referenced before eviction, as in AddMarker, so the resolved entry cannot be
                // evicted here.
                _Textures[texKey].RefCount++;
                EvictTextures();

                var item = new MarkerItem();
                item.Id = _NextId++;
                item.Anchor = anchor;
                item.TexKey = texKey;
                item.SizePx = sizePx;
                item.BlinkMs = blinkMs;
                // Blink jitter and phase follow the same formulas as in AddMarker.
                if (item.BlinkMs > 0)
                {
                    item.BlinkMs = (int)(item.BlinkMs * (0.88f + (0.24f * Hash01(item.Id * 29))));
                    if (item.BlinkMs < 1)
                        item.BlinkMs = 1;

                    item.BlinkPhaseMs = (int)(((item.Id * 137u) % (uint)(item.BlinkMs * 2)));
                }
                else
                {
                    item.BlinkMs = 0;
                    item.BlinkPhaseMs = 0;
                }
                item.ExpireAtMs = expireMs > 0 ? _Clock.ElapsedMilliseconds + expireMs : 0;
                item.Visible = true;
                item.AlwaysOnTop = alwaysOnTop;
                item.FadeStartMm = fadeStartMm;
                item.FadeEndMm = fadeEndMm;
                item.ShowOffscreen = showOffscreen;
                item.OffR = offR;
                item.OffG = offG;
                item.OffB = offB;
                item.Group = group;
                _Markers.Add(item);
                return item.Id;
            }
        }

        /// <summary>
        /// Removes the first marker with this id and drops its texture reference; the texture stays
        /// cached and is only freed once a later add pushes the cache past MaxTextures. Returns
        /// false when no marker has the id.
        /// </summary>
        public bool RemoveMarker(uint id)
        {
            lock (_Lock)
            {
                for (int i = 0; i < _Markers.Count; i++)
                {
                    if (_Markers[i].Id == id)
                    {
                        ReleaseTexture(_Markers[i].TexKey);
                        _Markers.RemoveAt(i);
                        return true;
                    }
                }
            }

            return false;
        }

        public int ClearMarkers(string group)
        {
            int removed = 0;
            lock (_Lock)
            {
                // Iterating backwards keeps the indices of not-yet-visited markers valid across
                // RemoveAt.
                for (int i = _Markers.Count - 1; i >= 0; i--)
                {
                    // A null group matches every marker; otherwise the comparison is ordinal and
                    // case-sensitive, and markers whose group is null are matched only by a null
                    // argument.
                    if (group == null || string.Equals(_Markers[i].Group, group, StringComparison.Ordinal))
                    {
                        ReleaseTexture(_Markers[i].TexKey);
                        _Markers.RemoveAt(i);
                        removed++;
                    }
                }
            }
            return removed;
        }

        /// <summary>
        /// Removes markers whose deadline has passed without reporting which ones.
        /// </summary>
        public int RemoveExpired()
        {
            return RemoveExpired(null);
        }

        /// <summary>
        /// Removes every marker whose deadline has passed and, when removedIds is given, appends
        /// their ids in reverse list order. OnDraw only hides expired markers, so their slots and
        /// texture references are released only here or by the other remove methods.
        /// </summary>
        public int RemoveExpired(List<uint> removedIds)
        {
            int removed = 0;
            lock (_Lock)
            {
                long now = _Clock.ElapsedMilliseconds;
                for (int i = _Markers.Count - 1; i >= 0; i--)
                {
                    if (_Markers[i].ExpireAtMs > 0 && _Markers[i].ExpireAtMs <= now)
                    {
                        if (removedIds != null)
                            removedIds.Add(_Markers[i].Id);
                        ReleaseTexture(_Markers[i].TexKey);
                        _Markers.RemoveAt(i);
                        removed++;
                    }
                }
            }
            return removed;
        }

        /// <summary>
        /// True while any marker has a deadline, including ones already past but not yet removed by
        /// RemoveExpired.
        /// </summary>
        public bool HasExpiring
        {
            get
            {
                lock (_Lock)
                {
                    for (int i = 0; i < _Markers.Count; i++)
                    {
                        if (_Markers[i].ExpireAtMs > 0)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Only flips the flag; hidden markers keep their slot and texture reference and still
        /// count toward MaxMarkers. Returns the number of matched markers, with null matching all.
        /// </summary>
        public int SetVisible(string group, bool visible)
        {
            int affected = 0;
            lock (_Lock)
            {
                for (int i = 0; i < _Markers.Count; i++)
                {
                    if (group == null || string.Equals(_Markers[i].Group, group, StringComparison.Ordinal))
                    {
                        _Markers[i].Visible = visible;
                        affected++;
                    }
                }
            }
            return affected;
        }

        public int MarkerCount
        {
            get { lock (_Lock) { return _Markers.Count; } }
        }

        /// <summary>
        /// True when at least one visible marker blinks, whether or not it is on screen or already
        /// expired.
        /// </summary>
        public bool HasBlinkingVisible
        {
            get
            {
                lock (_Lock)
                {
                    for (int i = 0; i < _Markers.Count; i++)
                    {
                        if (_Markers[i].BlinkMs > 0 && _Markers[i].Visible)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so the caller may enumerate it while markers
        /// change; hidden and expired markers are included.
        /// </summary>
        public List<Vector3> GetAnchorsSnapshot()
        {
            lock (_Lock)
            {
                var list = new List<Vector3>(_Markers.Count);
                for (int i = 0; i < _Markers.Count; i++)
                    list.Add(_Markers[i].Anchor);
                return list;
            }
        }

        #endregion

        #region Texture Resolution

        /// <summary>
        /// Returns the texture key for an icon and label, reusing a cached bake when the same icon,
        /// label and bakeSize were baked before. A null label concatenates as an empty string, so
        /// it shares the entry of an empty label. Custom images skip the cache and always produce a
        /// fresh entry. A new entry starts with RefCount 0; the caller adds the reference.
        /// </summary>
        private int ResolveTexture(MarkerIcon icon, string label, Image customImage, int bakeSize)
        {
            string key = null;
            if (customImage == null)
            {
                key = icon + "|" + label + "|" + bakeSize;
                if (_BakedKeyIndex.TryGetValue(key, out int existing))
                {
                    TouchTexture(existing);
                    return existing;
                }
            }

            // A null result from the baker makes the method return 0, which the add methods pass
            // on as failure.
            byte[] rgba = MarkerIconBaker.Bake(_Key, icon, label, customImage, bakeSize, out int width, out int height);
            if (rgba == null)
                return 0;

            var entry = new TexEntry();
            entry.Rgba = rgba;
            entry.Width = width;
            entry.Height = height;
            entry.BakeSize = bakeSize;
            // Pre-increment gives the new entry the newest stamp, so it is the last unreferenced
            // candidate for eviction.
            entry.LastUse = ++_TexUseTick;

            int texKey = _NextTexKey++;
            _Textures.Add(texKey, entry);
            if (key != null)
                _BakedKeyIndex[key] = texKey;

            return texKey;
        }

        /// <summary>
        /// Text bakes are keyed by the text, both colours as ARGB integers and bakeSize; the "txt|"
        /// prefix separates them from icon keys, which start with the icon name.
        /// </summary>
        private int ResolveTextTexture(string text, Color textColor, Color backColor, int bakeSize)
        {
            string key = "txt|" + text + "|" + textColor.ToArgb() + "|" + backColor.ToArgb() + "|" + bakeSize;
            if (_BakedKeyIndex.TryGetValue(key, out int existing))
            {
                TouchTexture(existing);
                return existing;
            }

            byte[] rgba = MarkerIconBaker.BakeText(_Key, text, textColor, backColor, bakeSize, out int width, out int height);
            if (rgba == null)
                return 0;

            var entry = new TexEntry();
            entry.Rgba = rgba;
            entry.Width = width;
            entry.Height = height;
            entry.BakeSize = bakeSize;
            entry.LastUse = ++_TexUseTick;

            int texKey = _NextTexKey++;
            _Textures.Add(texKey, entry);
            _BakedKeyIndex[key] = texKey;
            return texKey;
        }

        /// <summary>
        /// Unknown keys are ignored.
        /// </summary>
        private void TouchTexture(int texKey)
        {
            if (_Textures.TryGetValue(texKey, out var entry))
                entry.LastUse = ++_TexUseTick;
        }

        /// <summary>
        /// Only lowers the count and never below 0; an entry that reaches 0 stays cached as an
        /// eviction candidate.
        /// </summary>
        private void ReleaseTexture(int texKey)
        {
            if (_Textures.TryGetValue(texKey, out var entry))
            {
                if (entry.RefCount > 0)
                    entry.RefCount--;
            }
        }

        /// <summary>
        /// Runs after each new reference. While more than MaxTextures entries exist, it removes the
        /// least recently used entry with no references; if every entry is referenced the loop
        /// stops and the cache stays over the cap. Each removal costs one linear scan of the cache.
        /// </summary>
        private void EvictTextures()
        {
            while (_Textures.Count > MaxTextures)
            {
                int victim = 0;
                long oldest = 0;
                bool found = false;
                foreach (var kv in _Textures)
                {
                    if (kv.Value.RefCount > 0)
                        continue;
                    // found makes the first unreferenced entry the initial candidate, so the 0
                    // starting value of oldest never wins a comparison.
                    if (!found || kv.Value.LastUse < oldest)
                    {
                        victim = kv.Key;
                        oldest = kv.Value.LastUse;
                        found = true;
                    }
                }

                if (!found)
                {
                    // 전부 사용 중: 캡 초과를 감수
                    break;
                }

                var entry = _Textures[victim];
                // GL names cannot be deleted here because their contexts need not be current, so
                // every nonzero name, one per context that used the texture, goes to the pending
                // queue for OnDraw.
                foreach (var kv in entry.GlTexByCtx)
                {
                    if (kv.Value != 0)
                        _PendingDeleteTex.Add(kv);
                }
                entry.GlTexByCtx.Clear();
                _Textures.Remove(victim);
                // The cache key must go too, or a later lookup would return a texture key that no
                // longer exists.
                RemoveBakedKey(victim);
            }
        }

        /// <summary>
        /// Reverse lookup by value; a string is only written when it was not found, so each texture
        /// key is stored under at most one string and stopping at the first match is enough.
        /// </summary>
        private void RemoveBakedKey(int texKey)
        {
            string found = null;
            foreach (var kv in _BakedKeyIndex)
            {
                if (kv.Value == texKey)
                {
                    found = kv.Key;
                    break;
                }
            }

            if (found != null)
                _BakedKeyIndex.Remove(found);
        }

        #endregion

        #region IExternalRenderingLayer

        /// <summary>
        /// Draws all markers on the GL context current on the calling thread. Any exception is
        /// caught and discarded, so the method never throws to its caller.
        /// </summary>
        public void OnDraw(ExternalRenderingContext context)
        {
            try
            {
            // One clock reading serves every blink and expiry test of this frame, so all markers
            // are judged at the same instant.
            long now = _Clock.ElapsedMilliseconds;

            // The current context keys both the per-context texture names and the deletion queue
            // below.
            IntPtr curCtx = GLNativeMethods.wglGetCurrentContext();
            if (curCtx != _LastCtx)
            {
                _SeenCtx.Add(curCtx);
                _LastCtx = curCtx;
            }

            if (_LoggedScale != context.RenderScale)
                _LoggedScale = context.RenderScale;

            Snap[] snaps;
            uint[] deleteTex = null;
            // Copies every marker into a Snap value under the lock so projection and GL calls
            // below run without holding it; the TexEntry objects are shared, not copied.
            lock (_Lock)
            {
                snaps = new Snap[_Markers.Count];
                for (int i = 0; i < _Markers.Count; i++)
                {
                    var m = _Markers[i];
                    // A marker whose texture key is missing gets a null Tex and is skipped when
                    // drawing.
                    _Textures.TryGetValue(m.TexKey, out var te);
                    snaps[i].Anchor = m.Anchor;
                    snaps[i].Tex = te;
                    snaps[i].SizePx = m.SizePx;
                    snaps[i].BlinkMs = m.BlinkMs;
                    snaps[i].BlinkPhaseMs = m.BlinkPhaseMs;
                    snaps[i].ExpireAtMs = m.ExpireAtMs;
                    snaps[i].Visible = m.Visible;
                    snaps[i].AlwaysOnTop = m.AlwaysOnTop;
                    snaps[i].FadeStartMm = m.FadeStartMm;
                    snaps[i].FadeEndMm = m.FadeEndMm;
                    snaps[i].ShowOffscreen = m.ShowOffscreen;
                    snaps[i].OffR = m.OffR;
                    snaps[i].OffG = m.OffG;
                    snaps[i].OffB = m.OffB;
                }

                // 삭제 큐: 현재 컨텍스트의 핸들만 비운다.
                if (_PendingDeleteTex.Count > 0)
                {
                    List<uint> dels = null;
                    // Only names created on the current context are taken out; pairs for other
                    // contexts stay queued until OnDraw runs on their context.
                    for (int i = _PendingDeleteTex.Count - 1; i >= 0; i--)
                    {
                        if (_PendingDeleteTex[i].Key == curCtx)
                        {
                            if (dels == null) dels = new List<uint>();
                            dels.Add(_PendingDeleteTex[i].Value);
                            _PendingDeleteTex.RemoveAt(i);
                        }
                    }
                    if (dels != null)
                        deleteTex = dels.ToArray();
                }
            }

            // Deletion runs outside the lock and before the empty check below, so queued names are
            // freed even on frames with no markers.
            if (deleteTex != null)
                GLNativeMethods.glDeleteTextures(deleteTex.Length, deleteTex);

            if (snaps.Length == 0)
                return;

            // 텍스처별 GL 핸들: 현재 렌더 컨텍스트 기준.
            var glTex = new Dictionary<TexEntry, uint>();
            // Unpack state is saved only on the first upload of the frame and restored after the
            // loop.
            bool texStateSaved = false;
            int savedUnpackAlign = 4;
            int savedUnpackRowLength = 0;
            foreach (var s in snaps)
            {
                var t = s.Tex;
                // glTex maps each TexEntry to its GL name for this frame, so a texture shared by
                // several markers is resolved once.
                if (t == null || glTex.ContainsKey(t))
                    continue;

                lock (_Lock)
                {
                    // A cached name for this context is reused only while glIsTexture still
                    // reports it as a texture; otherwise it is dropped and a new one is created
                    // below.
                    if (t.GlTexByCtx.TryGetValue(curCtx, out uint g))
                    {
                        // 캐시된 핸들이 더 이상 유효한 텍스처가 아니면 다시 만든다.
                        if (GLNativeMethods.glIsTexture(g) == 0)
                        {
                            t.GlTexByCtx.Remove(curCtx);
                            g = 0;
                            // fall through → create
                        }
                        else
                        {
                            glTex[t] = g;
                            continue;
                        }
                    }
                }

                // Entries without pixel data cannot be uploaded, and their markers are skipped
                // later.
                if (t.Rgba == null)
                    continue;
                if (!texStateSaved)
                {
                    // 업로드용 픽셀 저장 상태를 보존하고 1바이트 정렬, 행 길이 0 으로 설정.
                    GLNativeMethods.glGetIntegerv(0x0CF5, out savedUnpackAlign);
                    GLNativeMethods.glGetIntegerv(0x0CF2, out savedUnpackRowLength);
                    GLNativeMethods.glPixelStorei(0x0CF5, 1);
                    GLNativeMethods.glPixelStorei(0x0CF2, 0);
                    texStateSaved = true;
                }
                // The new name is bound before setting parameters and uploading, since those calls
                // act on the bound texture.
                var arr = new uint[1];
                GLNativeMethods.glGenTextures(1, arr);
                GLNativeMethods.glBindTexture(0x0DE1, arr[0]);
                // 필터/래핑.
                GLNativeMethods.glTexParameteri(0x0DE1, 0x2801, GL_LINEAR_MIPMAP_LINEAR);
                GLNativeMethods.glTexParameteri(0x0DE1, 0x2800, 0x2601);
                GLNativeMethods.glTexParameteri(0x0DE1, 0x2802, 0x812F);
                GLNativeMethods.glTexParameteri(0x0DE1, 0x2803, 0x812F);
                // Negative level-of-detail bias shifts sampling toward the larger mip levels,
                // keeping small markers sharper.
                TexParameterf(0x0DE1, GL_TEXTURE_LOD_BIAS, -1.0f);

                // Uploads level 0 and every smaller level down to 1×1, which the mipmapped
                // minification filter set above needs for the texture to be complete.
                UploadWithMipmaps(t.Rgba, t.Width, t.Height);

                uint created = arr[0];
                // The name is stored under the lock because EvictTextures clears this dictionary
                // from other callers.
                lock (_Lock)
                {
                    t.GlTexByCtx[curCtx] = created;
                }

                glTex[t] = created;
            }

            if (texStateSaved)
            {
                GLNativeMethods.glPixelStorei(0x0CF5, savedUnpackAlign);
                GLNativeMethods.glPixelStorei(0x0CF2, savedUnpackRowLength);
            }

            // Zero or negative viewport sizes and render scales fall back to 1 so the pixel-to-NDC
            // divisions below stay finite.
            int vw = context.Width > 0 ? context.Width : 1;
            int vh = context.Height > 0 ? context.Height : 1;
            float uiScale = context.RenderScale > 0f ? context.RenderScale : 1f;

            // View is read as a column-major 4×4 array with the translation in elements 12 to 14;
            // the camera position is the negated product of the transposed rotation part with that
            // translation, used only for distance fading.
            float[] view = context.ViewMatrix;
            // 카메라 월드 위치 = -transpose(R) * t
            float eyeX = -((view[0] * view[12]) + (view[1] * view[13]) + (view[2] * view[14]));
            float eyeY = -((view[4] * view[12]) + (view[5] * view[13]) + (view[6] * view[14]));
            float eyeZ = -((view[8] * view[12]) + (view[9] * view[13]) + (view[10] * view[14]));

            var items = new List<DrawItem>(snaps.Length);
            var indicators = new List<Indicator>();
            for (int i = 0; i < snaps.Length; i++)
            {
                var s = snaps[i];
                // Markers with an unresolved texture, hidden, already expired or in the off half
                // of their blink cycle are skipped; with BlinkMs 500 and phase 411, now 100 gives
                // (511 / 500) % 2 = 1, so the marker is off.
                if (s.Tex == null || !glTex.TryGetValue(s.Tex, out uint tex))
                    continue;
                if (!s.Visible)
                    continue;
                if (s.ExpireAtMs > 0 && s.ExpireAtMs <= now)
                    continue;
                if (s.BlinkMs > 0 && (((now + s.BlinkPhaseMs) / s.BlinkMs) % 2) != 0)
                    continue;

                // Clip = projection × view × (x, y, z, 1), both matrices column-major.
                float[] clip = ToClip(context.ProjectionMatrix, context.ViewMatrix, s.Anchor);
                // A w at or below the small threshold means the anchor is at or behind the camera
                // plane, where dividing by w would mirror the point, so NDC is computed only in
                // front.
                bool inFront = clip[3] > 0.0001f;
                float ndcX = 0f;
                float ndcY = 0f;
                float ndcZ = 0f;
                if (inFront)
                {
                    ndcX = clip[0] / clip[3];
                    ndcY = clip[1] / clip[3];
                    ndcZ = clip[2] / clip[3];
                }

                // 뷰 밖 또는 뒤편 → 오프스크린 인디케이터(옵션), 살짝 벗어난 마커는 그대로 그림, 그 외 생략
                bool offscreen = !inFront || Math.Abs(ndcX) > 1f || Math.Abs(ndcY) > 1f;
                // Without an indicator, an anchor in front and at most 1.3 outside in NDC is still
                // drawn, since its quad can reach into the viewport; anything farther or behind is
                // dropped.
                if (offscreen && !s.ShowOffscreen)
                {
                    if (!inFront || Math.Abs(ndcX) > 1.3f || Math.Abs(ndcY) > 1.3f)
                        continue;
                }
                else if (offscreen)
                {
                    // Behind the camera the clip-space x and y are negated to get the screen
                    // direction, because projection through a negative w flips them.
                    float dx = inFront ? ndcX : -clip[0];
                    float dy = inFront ? ndcY : -clip[1];
                    float dLen = (float)Math.Sqrt((double)(dx * dx) + (double)(dy * dy));
                    // An anchor straight ahead or behind along the view axis has no usable
                    // direction and gets no indicator.
                    if (dLen < 0.0001f)
                        continue;
                    dx /= dLen;
                    dy /= dLen;

                    // 뷰포트 가장자리에 고정(EdgeInset): max(|dx|,|dy|)=EdgeInset 되는 스케일.
                    float ex = dx;
                    float ey = dy;
                    // Scales the unit direction so its larger component equals EdgeInset; for
                    // direction (0.6, 0.8) k is 0.92 / 0.8 = 1.15, placing the indicator at (0.69,
                    // 0.92) near the top edge.
                    float k = EdgeInset / Math.Max(Math.Abs(ex), Math.Abs(ey));

                    var ind = new Indicator();
                    ind.X = ex * k;
                    ind.Y = ey * k;
                    ind.DX = dx;
                    ind.DY = dy;
                    // Length is half the marker size clamped to 12–48 pixels, times the render
                    // scale; dividing by the viewport size gives a half-extent in NDC, so the
                    // triangle spans that many pixels along its direction.
                    float sizePx = Math.Min(48f, Math.Max(12f, s.SizePx * 0.5f)) * uiScale;
                    ind.HalfW = sizePx / (float)vw;
                    ind.HalfH = sizePx / (float)vh;
                    ind.R = s.OffR;
                    ind.G = s.OffG;
                    ind.B = s.OffB;
                    indicators.Add(ind);
                    continue;
                }

                // 카메라 거리 페이드: 멀어질수록 축소하고, 임계 아래에서는 스티플로 반투명을 근사한다.
                int stippleLevel = 16;
                float markerScale = 1f;
                // Distance fading is active only when both distances are set with end beyond
                // start; fade falls linearly from 1 at FadeStartMm to 0 at FadeEndMm.
                if (s.FadeEndMm > s.FadeStartMm && s.FadeStartMm > 0f)
                {
                    float vx = s.Anchor.X - eyeX;
                    float vy = s.Anchor.Y - eyeY;
                    float vz = s.Anchor.Z - eyeZ;
                    float dist = (float)Math.Sqrt((double)(vx * vx) + (double)(vy * vy) + (double)(vz * vz));
                    float fade;
                    if (dist <= s.FadeStartMm)
                        fade = 1f;
                    else if (dist >= s.FadeEndMm)
                        fade = 0f;
                    else
                        fade = (s.FadeEndMm - dist) / (s.FadeEndMm - s.FadeStartMm);

                    // For start 1000, end 2000 and distance 1500: fade 0.5, scale 0.55 + 0.45 ×
                    // 0.5 = 0.775, and no stippling since 0.5 is not below 0.35.
                    markerScale = FadeMinScale + (0.45f * fade);
                    if (fade < FadeStippleFrom)
                    {
                        // Level is the share of 16 pixels drawn, curved by the 1.6 power; at fade
                        // 0.175 the ratio 0.5 gives 0.5^1.6 × 16 ≈ 5.3, rounded to 5. Below about
                        // fade 0.04 the level rounds to 0 and the marker is not drawn.
                        stippleLevel = (int)Math.Round(Math.Pow(fade / FadeStippleFrom, 1.6) * 16d);
                        if (stippleLevel <= 0)
                            continue; // 완전 투명이면 그리지 않음

                        if (stippleLevel > 16)
                            stippleLevel = 16;
                    }
                }

                var d = new DrawItem();
                d.Tex = tex;
                d.X = ndcX;
                d.Y = ndcY;
                // Always-on-top markers are drawn at NDC depth -0.999, near the front of the depth
                // range, so scene geometry does not hide them; SortZ keeps the real depth for
                // ordering.
                d.Z = s.AlwaysOnTop ? -0.999f : ndcZ;
                d.SortZ = ndcZ;
                // SizePx is the pixel width of a texture as wide as BakeSize; a 64-wide bake at
                // BakeSize 64, SizePx 32 and scale 1 on an 800-pixel viewport gives HalfW 0.04, a
                // quad 32 pixels wide. A BakeSize of 0 or less is treated as 128.
                float baseSize = s.Tex.BakeSize > 0 ? s.Tex.BakeSize : 128f;
                d.HalfW = s.SizePx * uiScale * markerScale * (s.Tex.Width / baseSize) / (float)vw;
                d.HalfH = s.SizePx * uiScale * markerScale * (s.Tex.Height / baseSize) / (float)vh;
                d.StippleLevel = stippleLevel;
                items.Add(d);
            }

            if (items.Count == 0 && indicators.Count == 0)
                return;

            // Sorted by descending depth so farther markers are drawn first and nearer ones
            // overdraw them.
            items.Sort((a, b) => b.SortZ.CompareTo(a.SortZ));

            // Save active texture unit state (ARB multi-texture extension, not core GL 1.1)
            int savedUnit = GL_TEXTURE0_UNIT;
            // Texturing below applies to the active unit, so a non-zero unit is switched to unit 0
            // for the draw and restored at the end.
            GLNativeMethods.glGetIntegerv(GL_ACTIVE_TEXTURE, out savedUnit);
            if (savedUnit != GL_TEXTURE0_UNIT)
            {
                if (_LastForeignUnit != savedUnit)
                    _LastForeignUnit = savedUnit;

                ActiveTexture(GL_TEXTURE0_UNIT);
            }

            // Both matrix stacks are reset to identity, so the vertex positions below are taken
            // directly as normalized device coordinates.
            GLNativeMethods.glMatrixMode(0x1701);
            GLNativeMethods.glLoadIdentity();
            GLNativeMethods.glMatrixMode(0x1700);
            GLNativeMethods.glLoadIdentity();

            // glDepthMask(1) lets each quad write depth, so later quads in the sorted order are
            // tested against earlier ones as well as the scene.
            GLNativeMethods.glEnable(0x0B71);
            GLNativeMethods.glDepthFunc(0x0203);
            GLNativeMethods.glDepthMask(1);

            GLNativeMethods.glDisable(0x0BE2);
            GLNativeMethods.glEnable(0x0BC0);
            // Texel alpha is compared against AlphaCutoff, the same threshold the mip coverage
            // matching in UploadWithMipmaps uses.
            GLNativeMethods.glAlphaFunc(0x0204, AlphaCutoff);
            GLNativeMethods.glEnable(0x0DE1);
            GLNativeMethods.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);

            // Unpack state for glPolygonStipple is saved at most once, before the first mask
            // upload, and restored after the loop.
            bool polyStateSaved = false;
            int savedUnpackLsbFirst = 0;
            int polyUnpackAlign = 4;
            int polyUnpackRowLength = 0;
            int curStippleLevel = 16;
            for (int i = 0; i < items.Count; i++)
            {
                DrawItem d = items[i];
                // Stipple state changes only when the level differs from the previous item; the
                // tracker starts at 16, meaning no stipple.
                if (d.StippleLevel != curStippleLevel)
                {
                    curStippleLevel = d.StippleLevel;
                    if (curStippleLevel >= 16)
                    {
                        GLNativeMethods.glDisable(GL_POLYGON_STIPPLE);
                    }
                    else
                    {
                        if (!polyStateSaved)
                        {
                            GLNativeMethods.glGetIntegerv(GL_UNPACK_LSB_FIRST, out savedUnpackLsbFirst);
                            GLNativeMethods.glGetIntegerv(0x0CF5, out polyUnpackAlign);
                            GLNativeMethods.glGetIntegerv(0x0CF2, out polyUnpackRowLength);
                            // Mask bytes are packed most significant bit first in 4-byte rows with
                            // no padding, so the unpack state is set to match before
                            // glPolygonStipple reads the mask.
                            GLNativeMethods.glPixelStorei(GL_UNPACK_LSB_FIRST, 0);
                            GLNativeMethods.glPixelStorei(0x0CF5, 1);
                            GLNativeMethods.glPixelStorei(0x0CF2, 0);
                            polyStateSaved = true;
                        }
                        GLNativeMethods.glEnable(GL_POLYGON_STIPPLE);
                        PolygonStipple(_StippleMasks[curStippleLevel]);
                    }
                }
                // The quad is centred horizontally on the anchor and rises from it by twice HalfH,
                // so the anchor lies on the quad's lower edge, where texture row t = 0 is mapped.
                float left = d.X - d.HalfW;
                float right = d.X + d.HalfW;
                float top = d.Y;
                float bottom = d.Y + (d.HalfH * 2f);

                GLNativeMethods.glBindTexture(0x0DE1, d.Tex);
                GLNativeMethods.glBegin(0x0007);
                GLNativeMethods.glTexCoord2f(0f, 0f);
                GLNativeMethods.glVertex3f(left, top, d.Z);
                GLNativeMethods.glTexCoord2f(1f, 0f);
                GLNativeMethods.glVertex3f(right, top, d.Z);
                GLNativeMethods.glTexCoord2f(1f, 1f);
                GLNativeMethods.glVertex3f(right, bottom, d.Z);
                GLNativeMethods.glTexCoord2f(0f, 1f);
                GLNativeMethods.glVertex3f(left, bottom, d.Z);
                GLNativeMethods.glEnd();
            }

            if (polyStateSaved)
            {
                GLNativeMethods.glPixelStorei(GL_UNPACK_LSB_FIRST, savedUnpackLsbFirst);
                GLNativeMethods.glPixelStorei(0x0CF5, polyUnpackAlign);
                GLNativeMethods.glPixelStorei(0x0CF2, polyUnpackRowLength);
            }

            // Binding is cleared and texturing disabled before the untextured indicators.
            GLNativeMethods.glBindTexture(0x0DE1, 0);
            GLNativeMethods.glDisable(0x0DE1);

            // 오프스크린 인디케이터: 화면 가장자리에 마커 방향을 가리키는 삼각형
            if (indicators.Count > 0)
            {
                // Indicators are flat coloured triangles, so stippling and the alpha test are
                // turned off and all of them go into one glBegin/glEnd batch at depth -0.999.
                GLNativeMethods.glDisable(GL_POLYGON_STIPPLE);
                GLNativeMethods.glDisable(0x0BC0);
                GLNativeMethods.glBegin(GL_TRIANGLES);
                for (int i = 0; i < indicators.Count; i++)
                {
                    Indicator ind = indicators[i];
                    // (px, py) is the direction rotated by 90 degrees, used to spread the two base
                    // corners.
                    float px = -ind.DY;
                    float py = ind.DX;
                    GLNativeMethods.glColor4f(ind.R, ind.G, ind.B, 1.0f);
                    // The tip lies one half-extent ahead of the indicator centre along the
                    // direction; the base lies the same distance behind it and 0.7 of the
                    // half-extent to either side, so the triangle points toward the hidden anchor.
                    GLNativeMethods.glVertex3f(ind.X + (ind.DX * ind.HalfW), ind.Y + (ind.DY * ind.HalfH), -0.999f);
                    GLNativeMethods.glVertex3f(
                        (ind.X - (ind.DX * ind.HalfW)) + (px * ind.HalfW * 0.7f),
                        (ind.Y - (ind.DY * ind.HalfH)) + (py * ind.HalfH * 0.7f),
                        -0.999f);
                    GLNativeMethods.glVertex3f(
                        (ind.X - (ind.DX * ind.HalfW)) - (px * ind.HalfW * 0.7f),
                        (ind.Y - (ind.DY * ind.HalfH)) - (py * ind.HalfH * 0.7f),
                        -0.999f);
                }
                GLNativeMethods.glEnd();
                // Colour is reset to white, the value the textured pass set at its start.
                GLNativeMethods.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);
            }
            // Stippling and the alpha test are switched off on every path, after which the active
            // texture unit is restored if it was changed above.
            GLNativeMethods.glDisable(GL_POLYGON_STIPPLE);
            GLNativeMethods.glDisable(0x0BC0);

            // Restore original active texture unit
            if (savedUnit != GL_TEXTURE0_UNIT)
                ActiveTexture(unchecked((uint)savedUnit));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uploads level 0, then halves each dimension (never below 1) until 1×1, box-filtering
        /// each level from the previous one and rescaling its alpha so the share of texels over
        /// AlphaCutoff matches level 0. A 64×16 bake yields six further levels: 32×8, 16×4, 8×2,
        /// 4×1, 2×1 and 1×1. Rows are read tightly packed, relying on the 1-byte unpack alignment
        /// OnDraw sets before uploads.
        /// </summary>
        private static void UploadWithMipmaps(byte[] rgba, int w, int h)
        {
            GLNativeMethods.glTexImage2D(0x0DE1, 0, 0x1908, w, h, 0, 0x1908, 0x1401, rgba);
            // Target coverage is measured once, on level 0 at scale 1.
            double target = Coverage(rgba, 1.0);
            byte[] cur = rgba;
            int cw = w;
            int ch = h;
            int level = 0;
            while (cw > 1 || ch > 1)
            {
                int nw = cw > 1 ? cw / 2 : 1;
                int nh = ch > 1 ? ch / 2 : 1;
                byte[] next = Downsample(cur, cw, ch, nw, nh);
                MatchCoverage(next, target);
                level++;
                GLNativeMethods.glTexImage2D(0x0DE1, level, 0x1908, nw, nh, 0, 0x1908, 0x1401, next);
                cur = next;
                cw = nw;
                ch = nh;
            }
        }

        /// <summary>
        /// Fraction of texels whose alpha, multiplied by scale and taken as 0–1, is above
        /// AlphaCutoff; alpha 100 fails at scale 1 (0.39) but passes at 1.5 (0.59). An empty array
        /// gives 0. The fraction never drops as scale grows, which lets MatchCoverage bisect on it.
        /// </summary>
        private static double Coverage(byte[] rgba, double scale)
        {
            int n = rgba.Length / 4;
            if (n == 0)
                return 0d;
            int over = 0;
            for (int i = 0; i < n; i++)
            {
                if ((rgba[(i * 4) + 3] * scale / 255d) > AlphaCutoff)
                    over++;
            }

            return over / (double)n;
        }

        private static void MatchCoverage(byte[] rgba, double target)
        {
            // A fully transparent level 0 gives target 0, in which case the level is left as
            // averaged.
            if (target <= 0d)
                return;

            // Bisection over scale factors 0.05 to 20; after 16 halvings the bracket is about
            // 0.0003 wide, and the last midpoint is used whether or not it reached the target
            // exactly.
            double lo = 0.05d;
            double hi = 20.0d;
            double scale = 1.0d;
            for (int i = 0; i < 16; i++)
            {
                scale = (lo + hi) * 0.5d;
                if (Coverage(rgba, scale) < target)
                    lo = scale;
                else
                    hi = scale;
            }

            // Applies the chosen scale to every alpha byte in place, clamping at 255; colour
            // channels are unchanged.
            int n = rgba.Length / 4;
            for (int i = 0; i < n; i++)
            {
                double a = rgba[(i * 4) + 3] * scale;
                rgba[(i * 4) + 3] = (byte)(a > 255d ? 255d : a);
            }
        }

        /// <summary>
        /// Each destination texel averages a 2×2 block per channel with truncating integer
        /// division; indices are clamped to the last row or column, so a 1-pixel-high or
        /// 1-pixel-wide source averages the same texels twice.
        /// </summary>
        private static byte[] Downsample(byte[] src, int w, int h, int nw, int nh)
        {
            var dst = new byte[nw * nh * 4];
            for (int dy = 0; dy < nh; dy++)
            {
                int y0 = Math.Min(dy * 2, h - 1);
                int y1 = Math.Min(y0 + 1, h - 1);
                for (int dx = 0; dx < nw; dx++)
                {
                    int x0 = Math.Min(dx * 2, w - 1);
                    int x1 = Math.Min(x0 + 1, w - 1);
                    int i00 = ((y0 * w) + x0) * 4;
                    int i10 = ((y0 * w) + x1) * 4;
                    int i01 = ((y1 * w) + x0) * 4;
                    int i11 = ((y1 * w) + x1) * 4;
                    int o = ((dy * nw) + dx) * 4;
                    for (int c = 0; c < 4; c++)
                        dst[o + c] = (byte)((src[i00 + c] + src[i10 + c] + src[i01 + c] + src[i11 + c]) / 4);
                }
            }
            return dst;
        }

        /// <summary>
        /// Resolves the entry point on the first call and caches it in static fields shared by
        /// every instance; if neither name resolves, this and later calls do nothing.
        /// </summary>
        private static void ActiveTexture(uint unit)
        {
            if (!_ActiveTextureProbed)
            {
                _ActiveTextureProbed = true;
                IntPtr p = GetProcAddress("glActiveTexture");
                if (p == IntPtr.Zero)
                    p = GetProcAddress("glActiveTextureARB");
                if (p != IntPtr.Zero)
                    _ActiveTexture = Marshal.GetDelegateForFunctionPointer(p, typeof(ActiveTextureD)) as ActiveTextureD;
            }

            _ActiveTexture?.Invoke(unit);
        }

        private static float[] ToClip(float[] projection, float[] view, Vector3 p)
        {
            var v = new float[] { p.X, p.Y, p.Z, 1f };
            return Multiply(projection, Multiply(view, v));
        }

        /// <summary>
        /// Multiplies a column-major 4×4 matrix by a 4-vector: element i of the result sums m[i +
        /// 4j] × v[j].
        /// </summary>
        private static float[] Multiply(float[] m, float[] v)
        {
            var r = new float[4];
            for (int i = 0; i < 4; i++)
                r[i] = (m[i + 0] * v[0]) + (m[i + 4] * v[1]) + (m[i + 8] * v[2]) + (m[i + 12] * v[3]);
            return r;
        }

        /// <summary>
        /// Integer bit mixer: xor-shifts and multiplications scatter the input bits, then the low
        /// 16 bits are mapped to 0..1 inclusive. It is deterministic, so a given marker id always
        /// gets the same blink jitter.
        /// </summary>
        private static float Hash01(uint n)
        {
            n = unchecked(n ^ 61u) ^ (n >> 16);
            n *= 9u;
            n ^= n >> 4;
            n *= 0x27d4eb2du;
            n ^= n >> 15;
            return (n & 0xFFFFu) / 65535f;
        }

        /// <summary>
        /// Mutable per-marker state held in _Markers and changed only under _Lock.
        /// </summary>
        private sealed class MarkerItem
        {
            public uint Id;
            public Vector3 Anchor;
            public int TexKey;
            public float SizePx;
            /// <summary>
            /// 0 means steady; otherwise the marker is shown for BlinkMs and hidden for BlinkMs,
            /// offset by BlinkPhaseMs.
            /// </summary>
            public int BlinkMs;
            public int BlinkPhaseMs;
            /// <summary>
            /// 0 means no expiry; otherwise an absolute _Clock time in milliseconds.
            /// </summary>
            public long ExpireAtMs;
            public bool Visible = true;
            public bool AlwaysOnTop;
            public string Group;
            public float FadeStartMm;
            public float FadeEndMm;
            public bool ShowOffscreen;
            public float OffR;
            public float OffG;
            public float OffB;
        }

        /// <summary>
        /// Baked bitmap shared by all markers with the same cache key. Rgba is kept after upload so
        /// the texture can be created again on another context or after its GL name stops being
        /// valid.
        /// </summary>
        private sealed class TexEntry
        {
            public byte[] Rgba;
            public int Width;
            public int Height;
            public int BakeSize;
            /// <summary>
            /// Number of markers using this entry; only entries at 0 can be evicted.
            /// </summary>
            public int RefCount;
            public long LastUse;
            /// <summary>
            /// GL texture name for each context handle that has drawn this entry; EvictTextures
            /// moves all of them to the deletion queue.
            /// </summary>
            public readonly Dictionary<IntPtr, uint> GlTexByCtx = new Dictionary<IntPtr, uint>();
        }

        /// <summary>
        /// Per-frame value copy of a marker, read by OnDraw outside the lock.
        /// </summary>
        private struct Snap
        {
            public Vector3 Anchor;
            public TexEntry Tex;
            public float SizePx;
            public int BlinkMs;
            public int BlinkPhaseMs;
            public long ExpireAtMs;
            public bool Visible;
            public bool AlwaysOnTop;
            public float FadeStartMm;
            public float FadeEndMm;
            public bool ShowOffscreen;
            public float OffR;
            public float OffG;
            public float OffB;
        }

        /// <summary>
        /// One textured quad: X and Y are the anchor in NDC, HalfW and HalfH half-extents in NDC, Z
        /// the depth drawn, SortZ the depth used for ordering, Tex the GL name.
        /// </summary>
        private struct DrawItem
        {
            public uint Tex;
            public float X;
            public float Y;
            public float Z;
            public float SortZ;
            public float HalfW;
            public float HalfH;
            public int StippleLevel;
        }

        /// <summary>
        /// One edge triangle: X and Y are its centre in NDC, DX and DY the unit direction toward
        /// the anchor, HalfW and HalfH its half-length in NDC, and R, G, B its colour.
        /// </summary>
        private struct Indicator
        {
            public float X;
            public float Y;
            public float DX;
            public float DY;
            public float HalfW;
            public float HalfH;
            public float R;
            public float G;
            public float B;
        }

        #endregion
    }
}
