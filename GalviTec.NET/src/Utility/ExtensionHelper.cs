/*
 * Extension helpers that run an action on a control's UI thread, either waiting for it or queuing
 * it, plus a one-shot timer delay and a BackgroundWorker wrapper that runs work off the UI thread
 * and then a completion callback.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.ComponentModel;

namespace GalviTec.NET.Utility
{
    internal static class ExtensionHelper
    {
        internal static void SHInvoke(this Control ctrl, Action act)
        {
            try
            {
                // Invoke blocks the caller until the UI thread has run act; exceptions from either
                // path, including those thrown by act, are swallowed by the empty catch.
                if (ctrl.InvokeRequired)
                {
                    ctrl.Invoke(new MethodInvoker(() =>
                    {
                        act();
                    }));
                }
                else
                {
                    act();
                }
            }
            catch (Exception)
            {
            }
        }

        internal static void SHBeginInvoke(this Control ctrl, Action act)
        {
            try
            {
                if (ctrl.InvokeRequired)
                {
                    // BeginInvoke only queues act and returns, so the catch covers only the
                    // posting; an exception thrown by act is raised later on the UI thread.
                    ctrl.BeginInvoke(new MethodInvoker(() =>
                    {
                        act();
                    }));
                }
                else
                {
                    act();
                }
            }
            catch (Exception)
            {
            }
        }

        internal static Task Delay(float milliseconds)
        {
            var tcs = new TaskCompletionSource<bool>();
            var timer = new System.Timers.Timer();
            timer.Elapsed += (obj, args) =>
            {
                tcs.TrySetResult(true);
            };
            // Timers.Timer rejects an interval of zero or less with ArgumentException, and with
            // AutoReset false it fires once, completing the task after roughly that many
            // milliseconds.
            timer.Interval = milliseconds;
            timer.AutoReset = false;
            timer.Start();
            return tcs.Task;
        }


        internal static void SHBgWorker(this Control ctrl, Action act, Action completed = null)
        {
            var bg = new BackgroundWorker();
            // act runs on a thread-pool thread; RunWorkerCompleted is raised through the
            // synchronization context that was current at RunWorkerAsync, and completed still runs
            // if act throws, because the exception only goes into e.Error.
            bg.DoWork += (sender, e) =>
            {
                act();
            };
            if (completed != null)
            {
                bg.RunWorkerCompleted += (sender, e)=>
                {
                    completed();
                };
            }
            bg.RunWorkerAsync();
        }
    }
}
