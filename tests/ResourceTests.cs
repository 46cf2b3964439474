/*
 * Reads the browsable property descriptors of a platform built by Host.CreatePlatform, then checks
 * their display names, descriptions and categories, and which properties are shown or hidden.
 */
using System.ComponentModel;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void PropertyGrid_ShowsResourceTextsOfTheBrowsableProperties()
        {
            XGridDevice device;
            // Filtering on BrowsableAttribute.Yes leaves out any property marked as not browsable.
            // The device from the out parameter is not used.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Host.CreatePlatform(out device), new[] { BrowsableAttribute.Yes });

            PropertyDescriptor state = properties["RapidProStateForPropertyGrid"];
            Assert.Equal("RapidPro State", state.DisplayName);
            Assert.Equal("The hardware state of the RapidPro unit connected to the platform.", state.Description);
            Assert.Equal("Common", state.Category);
            Assert.Equal("Interface Selection", properties["InterfaceSelectionForPropertyGrid"].Category);
            Assert.Equal("General Settings", properties["GeneralSettings"].Category);
            Assert.NotNull(properties["TypeInternal"]);
            // A property missing from the filtered set makes the indexer return null.
            Assert.Null(properties["RapidProState"]);
            Assert.Null(properties["EPK_ECU"]);
        }
    }
}
