/*
 * Runs registered cleanup handlers when the application domain unloads or the process exits. The
 * static constructor builds one instance, which subscribes itself to both events. AddHandler
 * pushes handlers onto that instance, which is itself a Stack, and SingletonDomainUnload invokes
 * them newest first. Both paths hold the same shared lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using System.Threading;

namespace CrtImplementationDetails
{
    internal class ModuleUninitializer : Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer;

        private static object @lock;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // Monitor.Enter sets this only once the lock is actually held, so the finally block
            // releases the lock only if it was taken.
            bool flag = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref flag);
                // Prepares the handler ahead of time so it can run inside the constrained region
                // at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            CrtImplementationDetails.ModuleUninitializer.@lock = new object();
            CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer = new CrtImplementationDetails.ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler eventHandler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += eventHandler;
            AppDomain.CurrentDomain.ProcessExit += eventHandler;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            bool flag = false;
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref flag);
                // Stack enumeration yields the last pushed handler first, and the stack is not
                // emptied afterwards. If a handler throws, the remaining handlers are skipped and
                // the lock is still released.
                IEnumerator enumerator = this.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ((EventHandler)enumerator.Current).Invoke(source, arguments);
                }
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }
}
