/*
 * Checks that automation calls on a platform built by StaHost behave as if made on its UI thread.
 * The connect event must be raised on StaHost.UiThread, and a failed read must still reach the
 * caller as a COMException with the read-error message. A general settings write made through the
 * automation interface must also be visible through the platform's own settings.
 */
using System.Runtime.InteropServices;
using System.Threading;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common.Resources;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class AutomationThreadTests
    {
        [Fact]
        public void AutomationCallsFromSecondThread_RunOnUiThreadAndRethrowReadFailure()
        {
            XGridDevice device;
            RapidProPlatform platform = StaHost.CreatePlatform(out device);
            IPmRapidProPlatform automation = platform;
            Thread eventThread = null;
            // The handler records the thread that raises the event so the assertion below can
            // compare it.
            platform.PlatformConnected += (sender, e) => eventThread = Thread.CurrentThread;
            device.SetProperty("RapidProState", (int)RapidProState.RP_RPROSTATE_NOLINKAGEERROR);

            automation.Connect();

            Assert.Same(StaHost.UiThread, eventThread);
            Assert.Equal(RapidProState.RP_RPROSTATE_NOLINKAGEERROR, automation.RapidProState);
            // No RoutingValid property was set on the device, so this read fails, and its
            // exception type and message must arrive intact.
            COMException failure = Assert.Throws<COMException>(() => automation.RoutingState);
            Assert.Equal(CommonResources.IDS_EXCEPT_PROP_READ_ERROR, failure.Message);
        }

        [Fact]
        public void GeneralSettingsWriteFromSecondThread_IsReadBack()
        {
            XGridDevice device;
            RapidProPlatform platform = StaHost.CreatePlatform(out device);
            IPmRapidProGeneralSettings settings = ((IPmRapidProPlatform)platform).GeneralSettings;

            settings.CrossRead = true;

            Assert.True(settings.CrossRead);
            Assert.True(platform.GeneralSettings.CrossRead);
        }
    }
}
