using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Numerics;

namespace GalviTec.NET.Rendering
{
	/// <summary>
	/// 강조 영역 아웃라인 오버레이 — 박스 에지 또는 주어진 선분 쌍을 펄스(밝기 점멸)로 그린다.
	///  - 각 항목은 바깥 글로우(굵고 어두운 선) 위에 본 에지를 한 겹 더 그린다.
	///  - AlwaysOnTop 이면 glDepthRange(0,0)으로 항상 최상단에 그림.
	/// VBO/셰이더 없이 고정파이프라인 GL_LINES 즉시모드로 그린다.
	/// 스레드 안전: 큐 스레드에서 Add/Remove/Clear 하면 _Lock 으로 스냅샷을 뜬 뒤 GL 스레드에서 그림.
	/// </summary>
	internal sealed class PulseOutlineLayer : IExternalRenderingLayer
	{
		// ───────── 자료구조 ─────────
		private sealed class OutlineItem
		{
			public uint Id;
			public float MinX, MinY, MinZ, MaxX, MaxY, MaxZ;
			public float ColR, ColG, ColB;
			public int PeriodMs;			// 한 사이클(ms) — 0 이면 그리지 않음
			public float LineWidth;
			public bool AlwaysOnTop;
			public long PhaseMs;            // 펄스 위상(caller 전달, -1이면 id 기반)
			public string Group;			// 그룹 정리용
			public Vector3[] Edges;		// null 이면 box 에지, 있으면 선분 에지(짝수 점, 연속 쌍 = 선분)
		}

		private struct Snap
		{
			public float MinX, MinY, MinZ, MaxX, MaxY, MaxZ;
			public float ColR, ColG, ColB;
			public int PeriodMs;
			public float LineWidth;
			public bool AlwaysOnTop;
			public long PhaseMs;
			public Vector3[] Edges;
		}

		private readonly object _Lock = new object();
		private readonly List<OutlineItem> _Outlines = new List<OutlineItem>();
		private uint _NextId = 1;
		private readonly Stopwatch _Clock = Stopwatch.StartNew();

		internal const int MaxOutlines = 256; // 등록 가능한 아웃라인 상한
		internal const int MaxEdgePoints = 16384; // 에지 경로 방어 상한(정점 수) — 초과 시 앞쪽부터 사용

		public string Key => "pulse-outline";
		public bool Enabled { get; set; } = false;

		// ───────── API ─────────
		public uint AddOutline(float minX, float minY, float minZ,
			float maxX, float maxY, float maxZ,
			float r, float g, float b, int periodMs, float lineWidth, bool alwaysOnTop,
			string group, long phaseMs = -1L)
		{
			lock (_Lock)
			{
				if (_Outlines.Count >= MaxOutlines)
					return 0;
				OutlineItem item = new OutlineItem();
				item.Id = _NextId++;
				uint phaseBase = phaseMs >= 0 ? (uint)(phaseMs % 100003) + 1u : item.Id;
				if (periodMs > 0)
					periodMs = (int)(periodMs * (0.88f + 0.24f * Hash01(phaseBase * 29u)));
				item.MinX = minX;
				item.MinY = minY;
				item.MinZ = minZ;
				item.MaxX = maxX;
				item.MaxY = maxY;
				item.MaxZ = maxZ;
				item.ColR = r;
				item.ColG = g;
				item.ColB = b;
				item.PeriodMs = periodMs;
				item.LineWidth = lineWidth;
				item.AlwaysOnTop = alwaysOnTop;
				// Phase is taken modulo the jittered period. The default id × 137 spreads items
				// apart, e.g. id 3 with 1000 ms gives 411.
				item.PhaseMs = periodMs > 0 ? (phaseMs >= 0 ? (phaseMs % periodMs) : (item.Id * 137u % (uint)periodMs)) : 0;
				item.Group = group;
				_Outlines.Add(item);
				return item.Id;
			}
		}

		/// <summary>선분 쌍(연속 두 점 = 선분) 아웃라인 등록 — group 은 그룹 정리용</summary>
		public uint AddEdges(Vector3[] points, float r, float g, float b, int periodMs,
			float lineWidth, bool alwaysOnTop, string group, long phaseMs = -1L)
		{
			if (points == null)
				return 0;
			// An odd count drops the last point. MaxEdgePoints is even, so truncation keeps pairs
			// whole, using the front of the array.
			int n = points.Length / 2 * 2;
			if (n < 2)
				return 0;
			if (n > MaxEdgePoints)
				n = MaxEdgePoints;
			// Copies the points so later changes by the caller do not show. The bounds cover only
			// the kept points. This work is done before taking the lock to keep the lock short.
			Vector3[] edges = new Vector3[n];
			float mnX = float.MaxValue, mnY = float.MaxValue, mnZ = float.MaxValue;
			float mxX = float.MinValue, mxY = float.MinValue, mxZ = float.MinValue;
			for (int i = 0; i < n; i++)
			{
				Vector3 p = points[i];
				edges[i] = new Vector3(p.X, p.Y, p.Z);
				if (p.X < mnX) mnX = p.X; if (p.X > mxX) mxX = p.X;
				if (p.Y < mnY) mnY = p.Y; if (p.Y > mxY) mxY = p.Y;
				if (p.Z < mnZ) mnZ = p.Z; if (p.Z > mxZ) mxZ = p.Z;
			}
			lock (_Lock)
			{
				if (_Outlines.Count >= MaxOutlines)
					return 0;
				OutlineItem item = new OutlineItem();
				item.Id = _NextId++;
				uint phaseBase = phaseMs >= 0 ? (uint)(phaseMs % 100003) + 1u : item.Id;
				if (periodMs > 0)
					periodMs = (int)(periodMs * (0.88f + 0.24f * Hash01(phaseBase * 29u)));
				item.MinX = mnX; item.MinY = mnY; item.MinZ = mnZ;
				item.MaxX = mxX; item.MaxY = mxY; item.MaxZ = mxZ;
				item.ColR = r; item.ColG = g; item.ColB = b;
				item.PeriodMs = periodMs;
				item.LineWidth = lineWidth;
				item.AlwaysOnTop = alwaysOnTop;
				item.PhaseMs = periodMs > 0 ? (phaseMs >= 0 ? (phaseMs % periodMs) : (item.Id * 137u % (uint)periodMs)) : 0;
				item.Group = group;
				item.Edges = edges;
				_Outlines.Add(item);
				return item.Id;
			}
		}

		public bool RemoveOutline(uint id)
		{
			lock (_Lock)
			{
				for (int i = 0; i < _Outlines.Count; i++)
				{
					if (_Outlines[i].Id == id)
					{
						_Outlines.RemoveAt(i);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>전체 아웃라인 제거(group 지정 시 해당 그룹만) — 제거된 개수 반환.</summary>
		public int ClearOutlines(string group)
		{
			int removed = 0;
			lock (_Lock)
			{
				for (int i = _Outlines.Count - 1; i >= 0; i--)
				{
					if (group == null || string.Equals(_Outlines[i].Group, group, StringComparison.Ordinal))
					{
						_Outlines.RemoveAt(i);
						removed++;
					}
				}
			}
			return removed;
		}

		public int OutlineCount { get { lock (_Lock) return _Outlines.Count; } }

		/// <summary>강조 영역 전체 AABB.</summary>
		public void GetRegionSnapshot(out float minX, out float minY, out float minZ,
			out float maxX, out float maxY, out float maxZ, out bool any)
		{
			minX = minY = minZ = maxX = maxY = maxZ = 0f; any = false;
			lock (_Lock)
			{
				for (int i = 0; i < _Outlines.Count; i++)
				{
					OutlineItem o = _Outlines[i];
					if (!any)
					{
						minX = o.MinX; minY = o.MinY; minZ = o.MinZ;
						maxX = o.MaxX; maxY = o.MaxY; maxZ = o.MaxZ; any = true;
					}
					else
					{
						if (o.MinX < minX) minX = o.MinX; if (o.MinY < minY) minY = o.MinY; if (o.MinZ < minZ) minZ = o.MinZ;
						if (o.MaxX > maxX) maxX = o.MaxX; if (o.MaxY > maxY) maxY = o.MaxY; if (o.MaxZ > maxZ) maxZ = o.MaxZ;
					}
				}
			}
		}

		// ───────── OnDraw (GL 스레드) ─────────
		public void OnDraw(ExternalRenderingContext context)
		{
			try
			{
				Snap[] snaps;
				lock (_Lock)
				{
					snaps = new Snap[_Outlines.Count];
					for (int i = 0; i < _Outlines.Count; i++)
					{
						OutlineItem o = _Outlines[i];
						snaps[i].MinX = o.MinX; snaps[i].MinY = o.MinY; snaps[i].MinZ = o.MinZ;
						snaps[i].MaxX = o.MaxX; snaps[i].MaxY = o.MaxY; snaps[i].MaxZ = o.MaxZ;
						snaps[i].ColR = o.ColR; snaps[i].ColG = o.ColG; snaps[i].ColB = o.ColB;
						snaps[i].PeriodMs = o.PeriodMs;
						snaps[i].LineWidth = o.LineWidth;
						snaps[i].AlwaysOnTop = o.AlwaysOnTop;
						snaps[i].PhaseMs = o.PhaseMs;
						// Edges is shared, and this class never writes to it after AddEdges.
						snaps[i].Edges = o.Edges;
					}
				}
				if (snaps.Length == 0)
					return; // 그릴 것 없음 — GL 상태를 건드리지 않음

				long msNow = _Clock.ElapsedMilliseconds;
				float renderScale = context.RenderScale > 0f ? context.RenderScale : 1f;
				GLNativeMethods.glEnable(GLNativeMethods.GL_DEPTH_TEST);
				GLNativeMethods.glDepthFunc(GLNativeMethods.GL_LEQUAL);
				GLNativeMethods.glDepthMask(1); // GL_TRUE
				GLNativeMethods.glDisable(GLNativeMethods.GL_BLEND);

				for (int i = 0; i < snaps.Length; i++)
				{
					Snap s = snaps[i];
					// Items with no period still count toward MaxOutlines and the region box.
					if (s.PeriodMs <= 0)
						continue; // 주기 없는 항목은 그리지 않음
					float phase = (float)((msNow + s.PhaseMs) % s.PeriodMs) / s.PeriodMs;
					// Alpha runs from 0.35 to 1.0: phase 0 gives 0.675, 0.25 gives 1.0, 0.75 gives
					// 0.35. Blending is off and the value scales RGB, so it dims the colour rather
					// than adding transparency.
					float alpha = 0.35f + 0.65f * (0.5f + 0.5f * (float)Math.Sin(2.0 * Math.PI * phase));

					// Same depth-range rule as the path layer. It must be reset after both passes.
					if (s.AlwaysOnTop)
						GLNativeMethods.glDepthRange(0.0, 0.0);

					// 1) 바깥 글로우 — 더 낮은 강도로 먼저
					GLNativeMethods.glLineWidth(Math.Min(s.LineWidth * 2.2f, 10f) * renderScale);
					// The glow uses 0.35 × alpha, 0.12 to 0.35, at 2.2× width capped at 10 before
					// render scale. It is drawn first so the main edge, at equal depth under
					// GL_LEQUAL, overwrites it.
					if (s.Edges != null)
						DrawGivenEdges(s, alpha * 0.35f);
					else
						DrawBoxEdges(s, alpha * 0.35f);

					// 2) 본 에지 — 글로우 위에 한 겹 더 얹어 가시성 확보
					GLNativeMethods.glLineWidth(s.LineWidth * renderScale);
					if (s.Edges != null)
						DrawGivenEdges(s, alpha);
					else
						DrawBoxEdges(s, alpha);

					if (s.AlwaysOnTop)
						GLNativeMethods.glDepthRange(0.0, 1.0);
				}
				GLNativeMethods.glLineWidth(1f);
			}
			catch (Exception)
			{
				// GL 스레드 예외는 삼킨다
			}
		}

		private static void DrawBoxEdges(Snap s, float scale)
		{
			GLNativeMethods.glColor4f(s.ColR * scale, s.ColG * scale, s.ColB * scale, 1f);
			GLNativeMethods.glBegin(GLNativeMethods.GL_LINES);
			// x-y 면 4변 (z=Min)
			Edge(s.MinX, s.MinY, s.MinZ, s.MaxX, s.MinY, s.MinZ);
			Edge(s.MaxX, s.MinY, s.MinZ, s.MaxX, s.MaxY, s.MinZ);
			Edge(s.MaxX, s.MaxY, s.MinZ, s.MinX, s.MaxY, s.MinZ);
			Edge(s.MinX, s.MaxY, s.MinZ, s.MinX, s.MinY, s.MinZ);
			// x-y 면 4변 (z=Max)
			Edge(s.MinX, s.MinY, s.MaxZ, s.MaxX, s.MinY, s.MaxZ);
			Edge(s.MaxX, s.MinY, s.MaxZ, s.MaxX, s.MaxY, s.MaxZ);
			Edge(s.MaxX, s.MaxY, s.MaxZ, s.MinX, s.MaxY, s.MaxZ);
			Edge(s.MinX, s.MaxY, s.MaxZ, s.MinX, s.MinY, s.MaxZ);
			// z 방향 기둥 4개
			Edge(s.MinX, s.MinY, s.MinZ, s.MinX, s.MinY, s.MaxZ);
			Edge(s.MaxX, s.MinY, s.MinZ, s.MaxX, s.MinY, s.MaxZ);
			Edge(s.MaxX, s.MaxY, s.MinZ, s.MaxX, s.MaxY, s.MaxZ);
			Edge(s.MinX, s.MaxY, s.MinZ, s.MinX, s.MaxY, s.MaxZ);
			GLNativeMethods.glEnd();
		}

		private static void DrawGivenEdges(Snap s, float scale)
		{
			GLNativeMethods.glColor4f(s.ColR * scale, s.ColG * scale, s.ColB * scale, 1f);
			GLNativeMethods.glBegin(GLNativeMethods.GL_LINES);
			for (int i = 0; i + 1 < s.Edges.Length; i += 2)
			{
				Vector3 a = s.Edges[i], b = s.Edges[i + 1];
				Edge(a.X, a.Y, a.Z, b.X, b.Y, b.Z);
			}
			GLNativeMethods.glEnd();
		}

		private static void Edge(float x1, float y1, float z1, float x2, float y2, float z2)
		{
			GLNativeMethods.glVertex3f(x1, y1, z1);
			GLNativeMethods.glVertex3f(x2, y2, z2);
		}

		/// <summary>0~1 의 결정적 해시 — n(동일 입력 = 동일 결과)을 32비트 해시로 섞어 만든다.</summary>
		private static float Hash01(uint n)
		{
			n = n ^ 61u ^ (n >> 16);
			n *= 9u;
			n ^= n >> 4;
			n *= 0x27d4eb2du;
			n ^= n >> 15;
			// Low 16 bits over 65535 gives a value from 0 to 1 inclusive.
			return (n & 0xFFFFu) / 65535f;
		}
	}
}
