using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Numerics;

namespace GalviTec.NET.Rendering
{
	/// <summary>
	/// 폴리라인 선 경로 오버레이 — 선 경로 진행 표시 전용.
	///  - 정적: GapRatio 가 0 이하이면 실선(GL_LINE_STRIP)으로 그림
	///  - 이동 점선: 호장 방향을 따라 Speed(mm/s)로 흐르는 점선(GL_LINES)
	///  - 화살머리: showArrow — 마지막 유효 세그먼트 방향으로 끝점에 삼각형
	///  - AlwaysOnTop 이면 glDepthRange(0,0)으로 항상 최상단
	/// VBO/셰이더 없이 고정파이프라인 즉시모드로 그린다.
	/// 스레드 안전: 큐 스레드에서 Add/Remove/Clear 하면 _Lock 으로 스냅샷을 뜬 뒤 GL 스레드에서 그림.
	/// 프레임 예산: 프레임당 선분 쌍을 32,000개로 제한하고, 매 프레임 시작 경로를 바꿔(라운드로빈)
	/// 다수의 경로도 번갈아 그려지도록 한다.
	/// </summary>
	internal sealed class PathLineLayer : IExternalRenderingLayer
	{
		// ───────── 자료구조 ─────────
		private sealed class PathItem
		{
			public uint Id;
			public Vector3[] Points;       // 노이즈 제거된 폴리라인 점열
			public float[]   Arc;          // Points[k] 까지의 누적 호장(mm)
			public float     Total;        // 전체 호장(mm)
			public float     ArrowDX, ArrowDY, ArrowDZ; // 화살머리 방향 단위벡터(마지막 유효 세그먼트)
			public bool      HasArrowDir;
			public float     ArrowSize;    // 화살머리 길이(mm)
			public float     ColR, ColG, ColB;
			public float     LineWidth;
			public float     PatternLength; // 점선 주기(mm)
			public float     GapRatio;      // 주기 중 공백 비율(0~1) — 0 = 실선
			public float     Speed;         // 이동 속도(mm/s)
			public bool      ShowArrow;      // 화살머리 표시 여부(경로별)
			public bool      AlwaysOnTop;
			public string    Group;
		}

		private struct Snap { public Vector3[] Points; public float[] Arc; public float Total;
			public float ArrowDX, ArrowDY, ArrowDZ; public bool HasArrowDir; public float ArrowSize;
			public float ColR, ColG, ColB; public float LineWidth;
			public float PatternLength, GapRatio, Speed; public bool ShowArrow; public bool AlwaysOnTop; }

		private readonly object _Lock = new object();
		private readonly List<PathItem> _Paths = new List<PathItem>();
		private uint _NextId = 1;
		private readonly Stopwatch _Clock = Stopwatch.StartNew();

		internal const int MaxPaths = 4096;       // 등록 가능한 경로 상한
		internal const int MaxPointsPerPath = 1024;
		private const int MaxLinePairsPerFrame = 32000; // 프레임당 GL_LINES 쌍 예산(64,000정점)
		private const int MaxDashesPerPath = 512;        // 경로 하나의 점선 개수 상한(넘으면 주기를 늘림)
		private const float ArrowHalfWidthRatio = 0.45f; // 화살머리 밑변 반폭 = Length × 이 값 (약 24°)

		private const uint GL_LINE_STRIP = 3;
		private const uint GL_TRIANGLES = 4;

		public string Key => "path-line";
		public bool Enabled { get; set; } = false;

		// ───────── API ─────────
		public uint AddPath(Vector3[] points, float r, float g, float b, float lineWidth,
			float patternLengthMm, float gapRatio, float speedMmPerSec, bool showArrow, float arrowSizeMm, bool alwaysOnTop, string group)
		{
			if (points == null || points.Length < 2)
				return 0;
			lock (_Lock)
			{
				if (_Paths.Count >= MaxPaths)
					return 0; // 상한(큐잉 없이 즉시 드롭 — 필요 시 호출부에서 ClearPaths 후 재시도)
				int n = Math.Min(points.Length, MaxPointsPerPath);
				// 거의 겹치는 연속 점은 제거
				Vector3[] cleaned = new Vector3[n];
				int m = 0;
				for (int i = 0; i < n; i++)
				{
					if (m > 0)
					{
						float dx = points[i].X - cleaned[m - 1].X, dy = points[i].Y - cleaned[m - 1].Y, dz = points[i].Z - cleaned[m - 1].Z;
						// Compares against the last kept point, not the previous input, so a run
						// of sub-µm steps is dropped until the drift reaches 1 µm. Input past
						// MaxPointsPerPath was already cut off, keeping the front.
						if (Math.Sqrt(dx * dx + dy * dy + dz * dz) < 0.001f) // < 1 µm (단위 mm)
							continue;
					}
					cleaned[m++] = points[i];
				}
				// Returns 0 when fewer than two distinct points remain. Ids start at 1.
				if (m < 2)
					return 0;
				Vector3[] pts = new Vector3[m];
				Array.Copy(cleaned, pts, m);
				float[] arc = new float[m];
				arc[0] = 0f;
				for (int i = 1; i < m; i++)
				{
					float dx = pts[i].X - pts[i - 1].X, dy = pts[i].Y - pts[i - 1].Y, dz = pts[i].Z - pts[i - 1].Z;
					arc[i] = arc[i - 1] + (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
				}
				PathItem p = new PathItem();
				p.Id = _NextId++;
				p.Points = pts;
				p.Arc = arc;
				p.Total = arc[m - 1];
				// 화살머리 방향 — 마지막으로 0 이 아닌 세그먼트
				p.HasArrowDir = false;
				for (int i = m - 1; i >= 1; i--)
				{
					float dx = pts[i].X - pts[i - 1].X, dy = pts[i].Y - pts[i - 1].Y, dz = pts[i].Z - pts[i - 1].Z;
					float len = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
					if (len < 0.001f) // 유효 세그먼트 판정(mm)
						continue;
					p.ArrowDX = dx / len; p.ArrowDY = dy / len; p.ArrowDZ = dz / len;
					p.HasArrowDir = true;
					break;
				}
				p.ArrowSize = arrowSizeMm > 0f ? arrowSizeMm
					: Math.Min(Math.Max(p.Total * 0.06f, 300f), 2000f); // 미지정 시 총 길이의 6%(0.3~2 m 클램프)
				p.ColR = r; p.ColG = g; p.ColB = b;
				p.LineWidth = lineWidth;
				p.PatternLength = patternLengthMm;
				p.GapRatio = gapRatio;
				p.Speed = speedMmPerSec;
				p.ShowArrow = showArrow;
				p.AlwaysOnTop = alwaysOnTop;
				p.Group = group;
				_Paths.Add(p);
				return p.Id;
			}
		}

		public bool RemovePath(uint id)
		{
			lock (_Lock)
			{
				for (int i = 0; i < _Paths.Count; i++)
				{
					if (_Paths[i].Id == id)
					{
						_Paths.RemoveAt(i);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 전체 경로 제거(group 지정 시 해당 그룹만) — 제거된 개수 반환.
		/// </summary>
		public int ClearPaths(string group)
		{
			int removed = 0;
			lock (_Lock)
			{
				// Walks backwards so RemoveAt does not shift unvisited items. A null group clears
				// all. Matching is ordinal, so items with a null group are removed only by a null
				// argument.
				for (int i = _Paths.Count - 1; i >= 0; i--)
				{
					if (group == null || string.Equals(_Paths[i].Group, group, StringComparison.Ordinal))
					{
						_Paths.RemoveAt(i);
						removed++;
					}
				}
			}
			return removed;
		}

		/// <summary>등록된 선 경로 개수.</summary>
		public int PathCount { get { lock (_Lock) return _Paths.Count; } }
		public bool HasMoving { get { lock (_Lock) { for (int i = 0; i < _Paths.Count; i++) if (_Paths[i].Speed != 0f) return true; } return false; } }

		/// <summary>선(경로 점) AABB</summary>
		public void GetRegionSnapshot(out float minX, out float minY, out float minZ,
			out float maxX, out float maxY, out float maxZ, out bool any)
		{
			minX = minY = minZ = maxX = maxY = maxZ = 0f; any = false;
			lock (_Lock)
			{
				for (int i = 0; i < _Paths.Count; i++)
				{
					Vector3[] pts = _Paths[i].Points;
					for (int j = 0; j < pts.Length; j++)
					{
						if (!any) { minX = maxX = pts[j].X; minY = maxY = pts[j].Y; minZ = maxZ = pts[j].Z; any = true; }
						else
						{
							if (pts[j].X < minX) minX = pts[j].X; if (pts[j].X > maxX) maxX = pts[j].X;
							if (pts[j].Y < minY) minY = pts[j].Y; if (pts[j].Y > maxY) maxY = pts[j].Y;
							if (pts[j].Z < minZ) minZ = pts[j].Z; if (pts[j].Z > maxZ) maxZ = pts[j].Z;
						}
					}
				}
			}
		}

		// ───────── OnDraw (GL 스레드) ─────────
		private int _DrawStart = 0; // 프레임 간 라운드로빈 시작 위치(예산으로 잘림 방지)

		public void OnDraw(ExternalRenderingContext context)
		{
			try
			{
				Snap[] snaps;
				lock (_Lock)
				{
					// Copies scalars under the lock. Points and Arc arrays are shared, and this
					// class never writes to them after AddPath.
					snaps = new Snap[_Paths.Count];
					for (int i = 0; i < _Paths.Count; i++)
					{
						PathItem p = _Paths[i];
						snaps[i].Points = p.Points; snaps[i].Arc = p.Arc; snaps[i].Total = p.Total;
						snaps[i].ArrowDX = p.ArrowDX; snaps[i].ArrowDY = p.ArrowDY; snaps[i].ArrowDZ = p.ArrowDZ; snaps[i].HasArrowDir = p.HasArrowDir; snaps[i].ArrowSize = p.ArrowSize;
						snaps[i].ColR = p.ColR; snaps[i].ColG = p.ColG; snaps[i].ColB = p.ColB; snaps[i].LineWidth = p.LineWidth;
						snaps[i].PatternLength = p.PatternLength; snaps[i].GapRatio = p.GapRatio; snaps[i].Speed = p.Speed; snaps[i].ShowArrow = p.ShowArrow;
						snaps[i].AlwaysOnTop = p.AlwaysOnTop;
					}
				}
				if (snaps.Length == 0)
					return;

				float renderScale = context.RenderScale > 0f ? context.RenderScale : 1f;
				GLNativeMethods.glEnable(GLNativeMethods.GL_DEPTH_TEST);
				GLNativeMethods.glDepthFunc(GLNativeMethods.GL_LEQUAL);
				GLNativeMethods.glDepthMask((byte)1);
				GLNativeMethods.glDisable(GLNativeMethods.GL_BLEND);

				// 화살머리 밑변 방향 계산용 — 뷰행렬의 z 성분(시선 방향)
				float rightX = context.ViewMatrix[2], rightY = context.ViewMatrix[6], rightZ = context.ViewMatrix[10];

				long msNow = _Clock.ElapsedMilliseconds;
				int budget = MaxLinePairsPerFrame;
				int skipped = 0;
				// The modulo keeps a stale start valid after removals shrink the list.
				int start = _DrawStart % snaps.Length;
				int done = 0;
				for (int idx = 0; idx < snaps.Length; idx++)
				{
					Snap s = snaps[(start + idx) % snaps.Length];
					// Requiring Total > 0 keeps patternLen positive in the divisions below.
					if (s.Total <= 0f || s.Points.Length < 2)
					{
						done++;
						continue;
					}
					// 정적(GapRatio<=0)은 경로 전체가 남은 예산 안에 들어갈 때만 그린다
					if (s.GapRatio <= 0f && budget < s.Points.Length)
					{
						// Not counted in done, so the start position for the next frame does not
						// pass over this path.
						skipped++;
						continue; // 예산 부족 — 이번 프레임은 건너뜀
					}
					// A dashed path with no budget left emits no dashes but still gets its arrow
					// below.
					if (s.GapRatio > 0f && budget <= 0)
						skipped++; // 예산 소진 — 점선은 나오지 않고 화살머리만 그림
					else
						done++;

					// Depth range (0,0) puts every fragment on the near plane, so with GL_LEQUAL
					// it passes against the scene. The reset at the end of the loop must run for
					// every path, after the arrow.
					if (s.AlwaysOnTop) GLNativeMethods.glDepthRange(0.0, 0.0);
					GLNativeMethods.glLineWidth(s.LineWidth * renderScale);
					GLNativeMethods.glColor4f(s.ColR, s.ColG, s.ColB, 1f);

					if (s.GapRatio <= 0f)
					{
						// 정적 경로 — 끝까지 한 번에 그린다
						GLNativeMethods.glBegin(GL_LINE_STRIP);
						for (int i = 0; i < s.Points.Length; i++)
							GLNativeMethods.glVertex3f(s.Points[i].X, s.Points[i].Y, s.Points[i].Z);
						GLNativeMethods.glEnd();
						// Charges one unit per vertex of the strip.
						budget -= s.Points.Length; // 정점 수만큼 예산 소진
					}
					else
					{
						// 이동 점선
						double patternLen = s.PatternLength;
						// Example for the cap below: a 100,000 mm path with a 50 mm pattern would
						// need 2,000 dashes, so the period grows to 100,000 / 512 ≈ 195 mm. A zero
						// pattern length gives an infinite ratio and lands on the same Total /
						// 512.
						if (patternLen > s.Total) patternLen = s.Total; // 짧은 경로는 전 구간을 한 주기로
						// 극단 방어: 점선 개수 상한을 넘지 않도록 주기 늘림
						if ((double)s.Total / patternLen > MaxDashesPerPath)
							patternLen = (double)s.Total / MaxDashesPerPath;

						double dutyLen = patternLen * (1.0 - s.GapRatio);
						// speed>0: tail→head 이동(호장 증가 방향), speed<0: 역방향
						double offset = (double)(-s.Speed) * (msNow * 0.001);
						// Wraps offset into [0, patternLen). Example: speed 100 mm/s, pattern 50
						// mm, 1.23 s gives -123, then -123 + 3 × 50 = 27, so dash i starts at 50i
						// − 27 mm. As time grows with positive speed, dash starts move toward
						// higher arc length.
						offset -= Math.Floor(offset / patternLen) * patternLen;

						// Shared across all dashes of this path and only moved forward, so the
						// segment search costs about points + dashes per path instead of
						// restarting for each dash.
						int cursor = 0; // 점선이 호장 순서로 나오므로 선분 탐색을 이어서 시작
						GLNativeMethods.glBegin(GLNativeMethods.GL_LINES);
						// Runs from one period before the first dash to one period after the last,
						// so partly visible dashes at both ends are covered. The clipping below
						// trims them to [0, Total]. Stops as soon as the budget is spent.
						for (int i = (int)Math.Floor((0.0 + offset) / patternLen) - 1, last = (int)Math.Floor((s.Total + offset) / patternLen) + 1; i <= last && budget > 0; i++)
						{
							double dStart = (double)i * patternLen - offset;
							double dEnd = dStart + dutyLen;
							if (dEnd <= 0.0 || dStart >= s.Total) continue;
							if (dStart < 0.0) dStart = 0.0;
							if (dEnd > s.Total) dEnd = s.Total;
							EmitSubPath(s.Points, s.Arc, (float)dStart, (float)dEnd, ref cursor, ref budget);
						}
						GLNativeMethods.glEnd();
					}

					// 화살머리: 마지막 점 위치에서 진행 방향으로 얇은 삼각형 — (경로별 showArrow 이면 항상)
					if (s.ShowArrow && s.HasArrowDir)
					{
						// Cross product of the view axis and the arrow direction, so the base
						// spreads across the screen and the triangle faces the viewer. When the
						// arrow points along the view axis, rlen falls under 0.001 and no arrow is
						// drawn.
						float rx = rightY * s.ArrowDZ - rightZ * s.ArrowDY;
						float ry = rightZ * s.ArrowDX - rightX * s.ArrowDZ;
						float rz = rightX * s.ArrowDY - rightY * s.ArrowDX;
						float rlen = (float)Math.Sqrt(rx * rx + ry * ry + rz * rz);
						if (rlen >= 0.001f)
						{
							rx /= rlen; ry /= rlen; rz /= rlen;
							Vector3 tip = s.Points[s.Points.Length - 1];
							float bx = tip.X - s.ArrowDX * s.ArrowSize;
							float by = tip.Y - s.ArrowDY * s.ArrowSize;
							float bz = tip.Z - s.ArrowDZ * s.ArrowSize;
							float half = s.ArrowSize * ArrowHalfWidthRatio;
							GLNativeMethods.glBegin(GL_TRIANGLES);
							GLNativeMethods.glVertex3f(tip.X, tip.Y, tip.Z);
							GLNativeMethods.glVertex3f(bx + rx * half, by + ry * half, bz + rz * half);
							GLNativeMethods.glVertex3f(bx - rx * half, by - ry * half, bz - rz * half);
							GLNativeMethods.glEnd();
						}
					}

					if (s.AlwaysOnTop) GLNativeMethods.glDepthRange(0.0, 1.0);
				}
				// Advances by the number of paths counted as done, so paths cut off by the budget
				// this frame are reached earlier next frame. The modulo keeps the index in range.
				_DrawStart = (start + done) % snaps.Length; // 다음 프레임의 시작 경로
				GLNativeMethods.glLineWidth(1f);
				if (skipped != _LastBudgetSkippedPaths)
				{
					_LastBudgetSkippedPaths = skipped;
				}
			}
			catch (Exception)
			{
				// GL 스레드 예외는 삼킨다
			}
		}

		/// <summary>호장 [a,b] 구간의 폴리라인 부분을 GL_LINES 로 방출. cursor 는 선분 탐색 시작 인덱스, budget 은 잔여 쌍 수.</summary>
		private static void EmitSubPath(Vector3[] pts, float[] arc, float a, float b, ref int cursor, ref int budget)
		{
			int j = cursor;
			// 시작점이 속한 선분으로 전진 (a <= arc[j+1])
			while (j < pts.Length - 1 && arc[j + 1] <= a)
				j++;
			cursor = j;
			// Emits one vertex pair per segment overlapping [a, b], clipped to the dash ends.
			// Zero-length segments are skipped. Stops when budget reaches zero.
			while (j < pts.Length - 1 && arc[j] < b)
			{
				float segLen = arc[j + 1] - arc[j];
				if (segLen > 0f)
				{
					float t0 = (Math.Max(a, arc[j]) - arc[j]) / segLen;
					float t1 = (Math.Min(b, arc[j + 1]) - arc[j]) / segLen;
					if (t1 > t0)
					{
						float dx = pts[j + 1].X - pts[j].X, dy = pts[j + 1].Y - pts[j].Y, dz = pts[j + 1].Z - pts[j].Z;
						GLNativeMethods.glVertex3f(pts[j].X + dx * t0, pts[j].Y + dy * t0, pts[j].Z + dz * t0);
						GLNativeMethods.glVertex3f(pts[j].X + dx * t1, pts[j].Y + dy * t1, pts[j].Z + dz * t1);
						budget--;
						if (budget <= 0) break;
					}
				}
				j++;
			}
		}

		private int _LastBudgetSkippedPaths = -1;
	}
}
