/*
 * Runs the sight-map analysis for one observer position. It normalizes the options, gets an
 * obstacle solver for the cube within the maximum distance, and casts rays in parallel on a worker
 * thread. The nearest hits become hit points, the misses become unobstructed directions, and the
 * nodes are split into visible ones ranked by hit count and hidden ones. Only one analysis runs at
 * a time, guarded by _IsAnalyzing, and the shared _Cts lets CancelAnalyzeAsync stop it, including
 * from the progress form's Cancel button. Progress goes out in three bands: 20 after obstacles,
 * 20–60 while the solver builds, and 60–100 while rays are cast. Union merges several successful
 * results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility.Observer;
using ObserverItem = GalviTec.NET.Data.ObserverItem;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    public partial class ObserverManager : ManagerBase
    {
        /// <summary>비동기식으로 Observer Sight Map 분석을 수행합니다. (기본 옵션 - 진행바/Cancel 버튼 표시)</summary>
        public Task<SightMapResult> AnalyzeAsync(ObserverOptions options)
        { return AnalyzeAsync(options, null, CancellationToken.None); }

        /// <summary>비동기식으로 Observer Sight Map 분석을 수행합니다. (Progress 지원, CancelToken 사용 불가/Cancel 버튼 표시)</summary>
        public Task<SightMapResult> AnalyzeAsync(ObserverOptions options, IProgress<int> progress)
        { return AnalyzeAsync(options, progress, CancellationToken.None); }

        /// <summary>비동기식으로 Observer Sight Map 분석을 수행합니다. (Progress 지원, CancelToken 지원/Cancel 버튼 표시)</summary>
        public async Task<SightMapResult> AnalyzeAsync(ObserverOptions options, IProgress<int> progress, CancellationToken token)
        {
            var result = new SightMapResult();
            // The checks run in order; each early return sets LastOperationResult without showing
            // the progress form or setting the busy flag.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return result; }
            if (options == null || options.Position == null) { LastOperationResult = OperationResult.InvalidArgument; return result; }
            if (!IsFileOpenedSafe()) { LastOperationResult = OperationResult.ModelNotLoaded; return result; }
            if (_IsAnalyzing) { LastOperationResult = OperationResult.EngineRejected; return result; }

            // Works on a clone so clamping does not change the caller's options; the clone is
            // reported as OptionsUsed.
            var used = options.Clone();
            if (used.MaxDistanceMm <= 0.0) { LastOperationResult = OperationResult.InvalidArgument; return result; }
            if (used.AngularStepDeg < 0.1) used.AngularStepDeg = 0.1;
            if (used.AngularStepDeg > 30.0) used.AngularStepDeg = 30.0;
            if (used.ConeDirection != null && used.ConeDirection.IsZero()) used.ConeDirection = null;
            // No usable cone means a full sphere: the direction is dropped and the angle set to
            // 180, e.g. an angle of 0 or 200 is analyzed in all directions.
            if (used.ConeDirection == null || used.ConeAngleDeg <= 0.0 || used.ConeAngleDeg >= 180.0)
            {
                used.ConeDirection = null;
                used.ConeAngleDeg = 180.0;
            }
            result.OptionsUsed = used;

            _IsAnalyzing = true;
            _IsAnalyzeCanceled = false;
            // Linked so that the caller's token and CancelAnalyzeAsync both cancel the same run.
            _Cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            var ct = _Cts.Token;
            var watch = Stopwatch.StartNew();
            // Progress<T> runs this callback on the context captured here, so the form and the
            // caller's reporter are updated from there rather than from worker threads.
            IProgress<int> relay = new Progress<int>(v =>
            {
                VIZCtrl.InnerUpdateProgressFormValue(v);
                if (progress != null) progress.Report(v);
            });
            VIZCtrl.InnerShowCancelableProgressForm(null, null, CancelAnalyzeAsync);
            try
            {
                var o = used.Position;
                float range = (float)used.MaxDistanceMm;
                // Obstacles are gathered in an axis-aligned cube of side 2 × MaxDistanceMm
                // centered on the position, e.g. 5000 mm gives a 10000 mm cube.
                var box = new BoundBox3D(o.X - range, o.Y - range, o.Z - range, o.X + range, o.Y + range, o.Z + range);
                SightMapSolver solver = OBSERVER_EnsureObstacles(box, used.UseObstacleCache, () => ct.IsCancellationRequested);
                // A null solver is treated as cancellation.
                if (solver == null) throw new OperationCanceledException(ct);
                result.ObstacleTriangleCount = solver.TriangleCount;
                relay.Report(20);

                int rayCount = SightMapSolver.RayCountForStep(used.AngularStepDeg, used.ConeAngleDeg);
                // For fine steps RayCountForStep can exceed the cap; then MAX_RAYS directions are
                // generated and Truncated is set.
                if (rayCount > MAX_RAYS) { rayCount = MAX_RAYS; result.Truncated = true; }
                result.RayCount = rayCount;

                // Without a cone, +Z is passed as the axis together with the 180-degree angle set
                // above.
                double ax = 0, ay = 0, az = 1;
                if (used.ConeDirection != null) { ax = used.ConeDirection.X; ay = used.ConeDirection.Y; az = used.ConeDirection.Z; }
                double[] dirs = SightMapSolver.GenerateDirections(rayCount, ax, ay, az, used.ConeAngleDeg);
                double[] hitT = new double[rayCount];
                int[] hitNode = new int[rayCount];

                // Ray casting runs off the calling thread. dirs holds x, y, z for each ray, and
                // hitT and hitNode receive the hit distance and node index, with -1 for a miss.
                await Task.Run(() => { RunAnalysis(solver, o, used.MaxDistanceMm, dirs, hitT, hitNode, relay, ct); }, ct);

                // Hit counts per node, indexed like _ObserverNodes, which the hitNode values refer
                // to.
                var nodeCountBuf = new int[_ObserverNodes.Count];
                for (int i = 0; i < rayCount; ++i)
                {
                    int k = hitNode[i];
                    if (k >= 0)
                    {
                        ++nodeCountBuf[k];
                        // The hit point is the origin plus direction times distance, e.g. origin
                        // (0,0,0), direction (1,0,0) and t 250 give (250,0,0).
                        result.HitPoints.Add(new Vector3D(o.X + dirs[i * 3] * hitT[i], o.Y + dirs[i * 3 + 1] * hitT[i], o.Z + dirs[i * 3 + 2] * hitT[i]));
                    }
                    else
                    {
                        result.UnobstructedDirections.Add(new Vector3D(dirs[i * 3], dirs[i * 3 + 1], dirs[i * 3 + 2]));
                    }
                }
                result.HitCount = result.HitPoints.Count;

                bool hasCone = (used.ConeDirection != null);
                for (int i = 0; i < nodeCountBuf.Length; ++i)
                {
                    if (nodeCountBuf[i] > 0)
                    {
                        var node = new Node(VIZCore, _ObserverNodes[i]);
                        // Ratio is the node's share of all rays, e.g. 250 hits out of 1000 rays
                        // gives 0.25.
                        result.VisibleNodes.Add(new SightMapNodeHit { Node = node, HitCount = nodeCountBuf[i], Ratio = (double)nodeCountBuf[i] / rayCount });
                    }
                    else if (OBSERVER_IntersectsRange(i, o, used.MaxDistanceMm))
                    {
                        if (!hasCone || OBSERVER_IntersectsCone(i, o, ax, ay, az, used.ConeAngleDeg, used.MaxDistanceMm))
                            result.HiddenNodes.Add(new Node(VIZCore, _ObserverNodes[i]));
                    }
                }
                // Most-hit nodes first.
                result.VisibleNodes.Sort((a, b) => b.HitCount.CompareTo(a.HitCount));

                relay.Report(100);
                result.IsSucceeded = true;
                LastOperationResult = OperationResult.Success;
            }
            catch (OperationCanceledException)
            { _IsAnalyzeCanceled = true; }
            catch (Exception)
            {
                result.IsSucceeded = false;
                LastOperationResult = OperationResult.EngineRejected;
            }
            finally
            {
                watch.Stop();
                result.ElapsedSeconds = watch.Elapsed.TotalSeconds;
                result.IsCanceled = _IsAnalyzeCanceled;
                // A canceled run returns no partial data.
                if (result.IsCanceled)
                {
                    result.IsSucceeded = false;
                    result.HitPoints.Clear();
                    result.UnobstructedDirections.Clear();
                    result.VisibleNodes.Clear();
                    result.HiddenNodes.Clear();
                    if (!_ObserverObstacleValid) OBSERVER_InvalidateObstacles();
                }
                _IsAnalyzing = false;
                _IsAnalyzeCanceled = false;
                // Disposed only after _IsAnalyzing is cleared, so CancelAnalyzeAsync no longer
                // reaches it; a race is still covered by its ObjectDisposedException catch.
                _Cts.Dispose();
                _Cts = null;
                VIZCtrl.InnerCloseProgressForm();
            }
            return result;
        }

        /// <summary>
        /// Runs on the worker: builds the solver if needed, then casts every ray in parallel. Each
        /// iteration writes only its own slot of hitT and hitNode, so those arrays need no locking.
        /// </summary>
        private static void RunAnalysis(SightMapSolver solver, Vector3D o, double maxT, double[] dirs, double[] hitT, int[] hitNode, IProgress<int> progress, CancellationToken ct)
        {
            if (!solver.IsBuilt)
            {
                int lastBuild = -1;
                if (!solver.Build(() => ct.IsCancellationRequested, p =>
                {
                    // The build fraction p, from 0 to 1, maps to 20–60, e.g. p 0.5 gives 40; a
                    // value equal to the last one is not reported again.
                    int v = 20 + (int)(p * 40.0);
                    if (v == lastBuild) return;
                    lastBuild = v;
                    progress.Report(v);
                })) throw new OperationCanceledException(ct);
            }
            progress.Report(60);

            int ray = hitT.Length;
            int done = 0, lastRay = 60;
            var parallel = new ParallelOptions { CancellationToken = ct };
            // With a canceled token, Parallel.For throws OperationCanceledException, which
            // AnalyzeAsync catches.
            Parallel.For(0, ray, parallel, i =>
            {
                if (solver.RayNearest(o.X, o.Y, o.Z, dirs[i * 3], dirs[i * 3 + 1], dirs[i * 3 + 2], maxT, out double t, out int k))
                { hitT[i] = t; hitNode[i] = k; }
                else
                { hitT[i] = 0.0; hitNode[i] = -1; }

                int n = Interlocked.Increment(ref done);
                // Progress is checked every 1024 finished rays and mapped to 60–100, e.g. 5120 of
                // 10240 rays gives 80.
                if ((n & 1023) == 0)
                {
                    int v = 60 + (int)(40L * n / ray);
                    if (v == Volatile.Read(ref lastRay)) return;
                    Volatile.Write(ref lastRay, v);
                    progress.Report(v);
                }
            });
        }

        /// <summary>
        /// Does nothing when no analysis runs. The flag is set before cancelling so the result is
        /// marked canceled; a source that is already disposed is ignored.
        /// </summary>
        public void CancelAnalyzeAsync()
        {
            if (!_IsAnalyzing) return;
            _IsAnalyzeCanceled = true;
            try { _Cts?.Cancel(); }
            catch (ObjectDisposedException) { }
        }

        /// <summary>여러 Observer 의 분석 결과를 합집합으로 묶습니다.
        /// 한 결과만 주어지면 그대로 돌려줍니다.</summary>
        public SightMapResult Union(List<SightMapResult> results)
        {
            var out_values = new SightMapResult();
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return out_values; }
            if (results == null || results.Count == 0) { LastOperationResult = OperationResult.InvalidArgument; return out_values; }
            foreach (var r in results)
            {
                // Any null or failed result rejects the whole set with InvalidArgument.
                if (r == null || !r.IsSucceeded) { LastOperationResult = OperationResult.InvalidArgument; return out_values; }
            }

            LastOperationResult = OperationResult.Success;
            // A single result is returned as the same instance, not merged.
            if (results.Count == 1) return results[0];
            return OBSERVER_BuildUnionResult(results);
        }
    }
}
