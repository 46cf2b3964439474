/*
 * Checks interface selection, where the device's Interfaces property is a semicolon-separated list
 * that the automation selection and the import wizard page expose as separate names. Only a listed
 * name may be selected, and the selection is dropped when the device stops offering it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.ME;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class InterfaceSelectionTests
    {
        [Fact]
        public void Interfaces_ReadAndSelectedThroughAutomation()
        {
            XGridDevice device;
            IPmRapidProPlatform automation = Host.CreatePlatform(out device);
            device.SetProperty("Interfaces", "ETH1;ETH2");

            IPmMeInterfaceSelection selection = automation.InterfaceSelection;
            selection.SelectedInterface = "ETH2";

            Assert.Equal(new[] { "ETH1", "ETH2" }, selection.AvailableInterfaces);
            Assert.Equal("ETH2", automation.InterfaceSelection.SelectedInterface);
            // ETH9 is not in the list, so the write throws ArgumentException and ETH2 stays
            // selected.
            Assert.Throws<ArgumentException>(() => selection.SelectedInterface = "ETH9");
            Assert.Equal("ETH2", selection.SelectedInterface);
        }

        [Fact]
        public void ImportWizard_FirstPageListsInterfacesAndSelectsTheChoice()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            device.SetProperty("Interfaces", "ETH1;ETH2");

            // Import with index 0 must give exactly one page, and picking the list box row at
            // index 1 selects ETH2 in the same selection the automation interface reads.
            object[] pages = platform.ProvideWizardPages(WizardPurpose.Import, 0);

            DSMEInterfaceSelectionWizardPage page = Assert.IsType<DSMEInterfaceSelectionWizardPage>(Assert.Single(pages));
            ListBox list = page.Controls.OfType<ListBox>().Single();
            Assert.Equal(new[] { "ETH1", "ETH2" }, list.Items.Cast<string>());
            list.SelectedIndex = 1;
            Assert.Equal("ETH2", ((IPmRapidProPlatform)platform).InterfaceSelection.SelectedInterface);
        }

        [Fact]
        public void Selection_ClearedWhenTheDeviceNoLongerOffersIt()
        {
            XGridDevice device;
            IPmRapidProPlatform automation = Host.CreatePlatform(out device);
            device.SetProperty("Interfaces", "ETH1;ETH2");
            automation.InterfaceSelection.SelectedInterface = "ETH1";

            // The new list holds only ETH2, so the selected ETH1 is cleared to null.
            device.SetProperty("Interfaces", "ETH2");

            Assert.Null(automation.InterfaceSelection.SelectedInterface);
        }
    }
}
