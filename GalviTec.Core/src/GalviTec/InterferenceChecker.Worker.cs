using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GalviTec {
    public partial class InterferenceChecker {
        /// <summary>
        /// Runs on the worker thread: every node of group 1 is checked against every node of group
        /// 2 by the engine, progress is reported in percent of the pairs, and the result is stored
        /// in e.Result. A pending cancellation stops the loop and marks e.Cancel.
        /// </summary>
        private unsafe void InterferenceCheckAsyncDoWork(object sender, DoWorkEventArgs e) {
            var worker = (BackgroundWorker)sender;
            var task = (InterferenceCheckTask)e.Argument;

            viz.InterferenceDetectionOptions options;
            options.isClearanceCheckEnabled = (byte)(task.IsClearanceCheckEnabled ? 1 : 0);
            options.clearanceDistance = task.ClearanceDistance;
            options.isProximityCheckEnabled = (byte)(task.IsProximityCheckEnabled ? 1 : 0);
            options.proximityDistance = task.ProximityDistance;
            options.clashDistance = task.ClashDistance;

            var group1 = task.Group1.Where(node => node != null && node.IsValid).ToList();
            var group2 = task.Group2.Where(node => node != null && node.IsValid).ToList();
            var items = new List<InterferenceItem>();
            long pairCount = (long)group1.Count * group2.Count;
            long pairIndex = 0;
            int lastProgress = -1;

            foreach (var node1 in group1) {
                foreach (var node2 in group2) {
                    if (worker.CancellationPending) {
                        e.Cancel = true;
                        return;
                    }
                    pairIndex++;
                    // A node is not checked against itself.
                    if (node1.GetNative() != node2.GetNative()) {
                        viz.InterferenceItem nativeItem;
                        if (m_interferenceManager->CheckPair(node1.GetNative(), node2.GetNative(), &options, &nativeItem)) {
                            items.Add(new InterferenceItem(node1, node2, (InterferenceStatus)nativeItem.status,
                                new Vector3(&nativeItem.position1), new Vector3(&nativeItem.position2),
                                new Vector3(&nativeItem.direction), nativeItem.distance));
                        }
                    }
                    int progress = (int)(pairIndex * 100 / pairCount);
                    if (progress != lastProgress) {
                        lastProgress = progress;
                        worker.ReportProgress(progress);
                    }
                }
            }

            var eventArgs = new InterferenceCheckEventArgs();
            eventArgs.Progress = 100;
            eventArgs.Result = new InterferenceResult(task, ApplyResultMode(items, task.ResultMode));
            e.Result = eventArgs;
        }

        /// <summary>
        /// MinDistance and MaxDistance sort all items by distance, ascending or descending. Group1Base
        /// and Group2Base keep, for each node of that group, only its item with the smallest distance.
        /// </summary>
        private static List<InterferenceItem> ApplyResultMode(List<InterferenceItem> items, InterferenceResultMode mode) {
            switch (mode) {
                case InterferenceResultMode.MaxDistance:
                    return items.OrderByDescending(item => item.Distance).ToList();
                case InterferenceResultMode.Group1Base:
                    return items.GroupBy(item => item.Node1).Select(g => g.OrderBy(item => item.Distance).First()).ToList();
                case InterferenceResultMode.Group2Base:
                    return items.GroupBy(item => item.Node2).Select(g => g.OrderBy(item => item.Distance).First()).ToList();
                default:
                    return items.OrderBy(item => item.Distance).ToList();
            }
        }
    }
}
