/*
 * Checks how the MemorySegments device property is read as segments through automation and shown
 * on a property grid page. Each entry is a name, a hex start and a hex size separated by colons,
 * and entries are joined by semicolons.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common.Resources;
using torneTec.PlatformObjects.Controls;
using torneTec.PlatformObjects.ME;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class MemorySegmentsTests
    {
        [Fact]
        public void Segments_ReadThroughAutomationFollowTheDevice()
        {
            XGridDevice device;
            IPmRapidProPlatform automation = Host.CreatePlatform(out device);
            Assert.Equal(0, automation.MemorySegments.Count);
            // Two entries give two segments, and index 1 is CODE, starting at 0x80010000 with size
            // 0x40000.
            device.SetProperty("MemorySegments", "CAL:0x80000000:0x10000;CODE:0x80010000:0x40000");

            IPmMemorySegments segments = automation.MemorySegments;

            Assert.Equal(2, segments.Count);
            PmMemorySegment code = (PmMemorySegment)segments.Item(1);
            Assert.Equal("CODE", code.Name);
            Assert.Equal(0x80010000u, code.StartAddress);
            Assert.Equal(0x40000u, code.Size);
            // The collection read earlier must now report one segment, so it follows the device
            // rather than keeping the earlier entries.
            device.SetProperty("MemorySegments", "DATA:0x1000:0x20");
            Assert.Equal("DATA", ((PmMemorySegment)automation.MemorySegments.Item(0)).Name);
            Assert.Equal(1, segments.Count);
        }

        [Fact]
        public void Segments_MalformedEntryFailsTheRead()
        {
            XGridDevice device;
            IPmRapidProPlatform automation = Host.CreatePlatform(out device);

            // Each entry is broken in one way: the size field is missing, the start is not hex, or
            // the size 0x1FFFFFFFF does not fit in 32 bits. Each must fail with the read-error
            // COMException.
            foreach (string malformed in new[] { "CAL:0x80000000", "CAL:zz:0x10", "CAL:0x1:0x1FFFFFFFF" })
            {
                device.SetProperty("MemorySegments", malformed);
                COMException failure = Assert.Throws<COMException>(() => automation.MemorySegments);
                Assert.Equal(CommonResources.IDS_EXCEPT_PROP_READ_ERROR, failure.Message);
            }
        }

        [Fact]
        public void PropertyGridPage41028_ListsTheSegments()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            device.SetProperty("MemorySegments", "CAL:0x80000000:0x10000");

            // PropertyGrid page 41028 must be a single MemorySegmentsControl whose list view shows
            // one row per segment with hex texts, while page 1 gives no pages.
            object[] pages = platform.ProvideWizardPages(WizardPurpose.PropertyGrid, 41028);

            MemorySegmentsControl control = Assert.IsType<MemorySegmentsControl>(Assert.Single(pages));
            ListViewItem row = Assert.Single(control.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>());
            Assert.Equal(new[] { "CAL", "0x80000000", "0x10000" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Empty(platform.ProvideWizardPages(WizardPurpose.PropertyGrid, 1));
        }
    }
}
