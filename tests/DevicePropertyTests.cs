/*
 * Sets device properties with XGridDevice.SetProperty and checks how the platform reads them:
 * through the automation interface, as coloured LED values for the property grid, and as
 * PropertyChanged notifications. A value the device does not hold makes the read fail with the
 * read-error COMException. Identifiers can be read through automation only after Connect.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common.Resources;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class DevicePropertyTests
    {
        [Fact]
        public void RapidProState_ReadThroughAutomationAndShownAsLed()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);

            device.SetProperty("RapidProState", (int)RapidProState.RP_RPROSTATE_INITIALIZED);
            Assert.Equal(RapidProState.RP_RPROSTATE_INITIALIZED, ((IPmRapidProPlatform)platform).RapidProState);
            // INITIALIZED shows gray, NOLINKAGEERROR green and a fault state red, and GetString
            // gives the enum member name for the LED at index 0.
            Assert.Equal(Color.Gray, platform.RapidProStateForPropertyGrid.GetColor(0));
            Assert.Equal("RP_RPROSTATE_INITIALIZED", platform.RapidProStateForPropertyGrid.GetString(0));
            device.SetProperty("RapidProState", (int)RapidProState.RP_RPROSTATE_NOLINKAGEERROR);
            Assert.Equal(Color.Green, platform.RapidProStateForPropertyGrid.GetColor(0));
            device.SetProperty("RapidProState", (int)RapidProState.STATE_HWCO_FAULT);
            Assert.Equal(Color.Red, platform.RapidProStateForPropertyGrid.GetColor(0));
            // 99 is cast straight into the property, and the LED must then show red with no text.
            device.SetProperty("RapidProState", 99);
            Assert.Equal(Color.Red, platform.RapidProStateForPropertyGrid.GetColor(0));
            Assert.Null(platform.RapidProStateForPropertyGrid.GetString(0));
        }

        [Fact]
        public void RapidProState_MissingDevicePropertyFailsTheRead()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);

            // The device holds no RapidProState yet, and both the automation read and the grid
            // property must fail in the same way.
            COMException automationFailure = Assert.Throws<COMException>(() => ((IPmRapidProPlatform)platform).RapidProState);
            COMException gridFailure = Assert.Throws<COMException>(() => platform.RapidProStateForPropertyGrid);

            Assert.Equal(CommonResources.IDS_EXCEPT_PROP_READ_ERROR, automationFailure.Message);
            Assert.Equal(CommonResources.IDS_EXCEPT_PROP_READ_ERROR, gridFailure.Message);
        }

        [Fact]
        public void TopologyAndRoutingIds_ReadOnlyWhenConnected()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            IPmRapidProPlatform automation = platform;
            device.SetProperty("TopologyID", "TOPO-7");

            // Before Connect, the grid properties show the default text, while the automation
            // reads are refused with the not-available message even though TopologyID is already
            // set.
            Assert.Equal(CommonResources.IDS_DEFAULT_VALUE, platform.TopologyIdentifier);
            Assert.Equal(CommonResources.IDS_DEFAULT_VALUE, platform.RoutingIdentifier);
            COMException notAvailable = Assert.Throws<COMException>(() => automation.TopologyIdentifier);
            Assert.Equal(CommonResources.IDS_EXCEPTION_PROPERTY_NOT_AVAILABLE, notAvailable.Message);
            Assert.Throws<COMException>(() => automation.RoutingIdentifier);

            automation.Connect();

            Assert.Equal("TOPO-7", automation.TopologyIdentifier);
            // Once connected, a missing RoutingID is a read error rather than not available, and
            // setting it makes the same read succeed.
            COMException readError = Assert.Throws<COMException>(() => automation.RoutingIdentifier);
            Assert.Equal(CommonResources.IDS_EXCEPT_PROP_READ_ERROR, readError.Message);
            device.SetProperty("RoutingID", "ROUTE-3");
            Assert.Equal("ROUTE-3", automation.RoutingIdentifier);
        }

        [Fact]
        public void RoutingState_ShownAsLed()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);

            // RoutingValid drives the routing LED: UNKNOWN shows gray, OK green with the member
            // name as text, and VALID red.
            device.SetProperty("RoutingValid", (int)RapidProRoutingState.RP_RPROSTATE_UNKNOWN);
            Assert.Equal(Color.Gray, platform.RoutingStateForPropertyGrid.GetColor(0));
            device.SetProperty("RoutingValid", (int)RapidProRoutingState.RP_RPROSTATE_OK);
            Assert.Equal(RapidProRoutingState.RP_RPROSTATE_OK, ((IPmRapidProPlatform)platform).RoutingState);
            Assert.Equal(Color.Green, platform.RoutingStateForPropertyGrid.GetColor(0));
            Assert.Equal("RP_RPROSTATE_OK", platform.RoutingStateForPropertyGrid.GetString(0));
            device.SetProperty("RoutingValid", (int)RapidProRoutingState.VALID);
            Assert.Equal(Color.Red, platform.RoutingStateForPropertyGrid.GetColor(0));
        }

        [Fact]
        public void DeviceChanges_RefreshOnlyTheMappedGridProperty()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            List<string> refreshed = new List<string>();
            // Each notification must come from the platform itself, and the names are kept in
            // arrival order to check both which ones fired and how many.
            platform.PropertyChanged += (sender, e) =>
            {
                Assert.Same(platform, sender);
                refreshed.Add(e.PropertyName);
            };

            // A TopologyID change must raise nothing, while a RapidProState change raises exactly
            // one notification, for RapidProStateForPropertyGrid.
            device.SetProperty("TopologyID", "TOPO-7");
            Assert.Empty(refreshed);
            device.SetProperty("RapidProState", 1);
            Assert.Equal(new[] { "RapidProStateForPropertyGrid" }, refreshed);

            refreshed.Clear();
            // SetProperties reports all three names in one OnMultipleDevicePropertiesChanged call,
            // and only RapidProState among them may lead to a notification, just once.
            device.SetProperties(new Dictionary<string, object> { { "RoutingID", "ROUTE-3" }, { "RapidProState", 0 }, { "RoutingValid", 1 } });
            Assert.Equal(new[] { "RapidProStateForPropertyGrid" }, refreshed);
        }
    }
}
