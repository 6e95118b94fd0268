using System;
using System.Threading;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    /// <summary>
    /// Hosts one GalviTecControl on a form, the way example/GalviTecViewer does, on a UI thread of its own,
    /// and runs test code on that thread. The licence source points at a port on this machine where no
    /// server listens, so the licence check stays in force and refuses.
    /// </summary>
    public sealed class ControlHost : IDisposable
    {
        public const string LicensePort = "1";

        private readonly Thread thread;
        private readonly ManualResetEventSlim ready = new ManualResetEventSlim();
        private Form form;
        private Exception startError;

        public GalviTecControl Control { get; private set; }
        public bool Initialized { get; private set; }

        public ControlHost()
        {
            LicenseHelper.SetLicenseServer("127.0.0.1", LicensePort);
            thread = new Thread(Run) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!ready.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("GalviTecControl did not raise InitializedGalviTec.", startError);
            if (startError != null) throw new InvalidOperationException("Start failed", startError);
        }

        private void Run()
        {
            Application.ThreadException += (s, e) => { startError = startError ?? e.Exception; };
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            try
            {
                form = new Form { Width = 1024, Height = 768 };
                Control = new GalviTecControl { Dock = DockStyle.Fill };
                Control.InitializedGalviTec += (s, e) => { Initialized = true; ready.Set(); };
                form.Controls.Add(Control);
                form.Show();
            }
            catch (Exception e)
            {
                startError = e;
                ready.Set();
                return;
            }
            Application.Run(form);
        }

        /// <summary>Runs code on the control's UI thread and returns its result (exceptions come back to the caller).</summary>
        public T Invoke<T>(Func<GalviTecControl, T> action)
        {
            T result = default(T);
            Exception error = null;
            form.Invoke((MethodInvoker)(() =>
            {
                try { result = action(Control); }
                catch (Exception e) { error = e; }
            }));
            if (error != null) throw new AggregateException(error);
            return result;
        }

        public void Invoke(Action<GalviTecControl> action) => Invoke<object>(c => { action(c); return null; });

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
                form.Invoke((MethodInvoker)(() => form.Close()));
            thread.Join(TimeSpan.FromSeconds(10));
        }
    }

    [CollectionDefinition("control")]
    public class ControlCollection : ICollectionFixture<ControlHost> { }
}
