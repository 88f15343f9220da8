/*
 * Keeps one process-wide stack of EventHandler delegates and runs them when the AppDomain unloads
 * or the process exits. AddHandler pushes under a lock, and the unload callback walks the stack
 * under the same lock, so the most recently added handler runs first. The single instance, and
 * with it both event subscriptions, is created in the static constructor.
 */
using System.Collections;

namespace ModuleSupport
{

    /// <summary>
    /// Stack with Singleton\Adapter pattern that invokes a collection of delegates when an AppDomain is unloaded
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        #region Singleton -> Stack
        private static object @lock = new object();

        internal static ModuleUninitializer _ModuleUninitializer;

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            System.EventHandler handler = new System.EventHandler(SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(System.EventHandler handler)
        {
            bool lockTaken = false;
            // Sets up a constrained region so the finally block that releases the lock is prepared
            // in advance; passing lockTaken to Monitor.Enter means Exit is called only if the lock
            // was actually acquired.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Threading.Monitor.Enter(@lock, ref lockTaken);
                // Prepares the delegate's code ahead of time so it can be called during unload
                // without further preparation.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(@lock);
            }
        }


        [System.Security.SecurityCritical]
        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        private void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Threading.Monitor.Enter(@lock, ref lockTaken);
                // Enumerating a Stack yields items in pop order without removing them, so the
                // handlers remain on the stack after they run.
                foreach (System.EventHandler code in this)
                {
                    code(source, arguments);
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(@lock);
            }
        }
        #endregion
    }
}
