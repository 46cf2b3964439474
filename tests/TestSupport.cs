/*
 * Creates RapidProPlatform instances for tests, each with a new XGridDevice assigned to it. Host
 * does this on the calling thread, while StaHost runs the same call on its own STA thread with a
 * message loop, reached through Control.Invoke. Test parallelization is turned off for the whole
 * assembly.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.PlatformObjects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torneTec.PlatformObjects.Tests
{
    /// <summary>
    /// The host's steps: a RapidPro device handed to a new platform.
    /// </summary>
    internal static class Host
    {
        internal static readonly Guid RapidProDeviceGuid = new Guid("6798788B-26B5-4ac3-94C3-9F84DEB6AB1D");

        internal static RapidProPlatform CreatePlatform(out XGridDevice Device)
        {
            Device = new XGridDevice(RapidProDeviceGuid, 180);
            RapidProPlatform platform = new RapidProPlatform();
            platform.AssignDevice(Device);
            return platform;
        }
    }

    /// <summary>
    /// The host's UI thread: an STA thread running Application.Run, on which platforms are created.
    /// </summary>
    internal static class StaHost
    {
        private static readonly Control s_Loop;

        static StaHost()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Control loop = null;
            Thread thread = new Thread(() =>
            {
                loop = new Control();
                // Reading Handle creates the window handle on this thread, so later Invoke calls
                // are routed to this thread's message loop.
                IntPtr handle = loop.Handle;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Blocks the static constructor until the handle exists, so s_Loop is set before any
            // use.
            ready.WaitOne();
            s_Loop = loop;
            UiThread = thread;
        }

        internal static Thread UiThread { get; private set; }

        internal static RapidProPlatform CreatePlatform(out XGridDevice Device)
        {
            XGridDevice device = null;
            // Invoke waits for the delegate to finish on the UI thread. An out parameter cannot be
            // captured in a lambda, so a local is used and copied out afterwards.
            RapidProPlatform platform = (RapidProPlatform)s_Loop.Invoke(new Func<RapidProPlatform>(() => Host.CreatePlatform(out device)));
            Device = device;
            return platform;
        }
    }
}
