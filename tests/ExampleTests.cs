/*
 * Runs the built example program under mono as a child process, feeds it a script of commands on
 * standard input, and compares every output line with the expected transcript.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class ExampleTests
    {
        [Fact]
        public void Example_AnswersCommandsFromStandardInput()
        {
            // The example is looked up next to the test assembly, so it must be copied to the test
            // output directory.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ExampleTests).Assembly.Location), "RapidProExample.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process example = Process.Start(start))
            {
                example.StandardInput.Write("device TopologyID=TOPO 7\nConnect\ndevice RapidProState=1\nRapidProState\nTopologyIdentifier\n"
                    + "StartMeasurement\nGeneralSettings.CrossRead=true\ndevice Interfaces=ETH1;ETH2\nInterfaceSelection.AvailableInterfaces\n"
                    + "InterfaceSelection.SelectedInterface=ETH9\npages Import 0\n");
                // Closing input gives the example end of input after the last command, and reading
                // all output before waiting keeps a full output pipe from blocking the child.
                example.StandardInput.Close();
                string output = example.StandardOutput.ReadToEnd();
                Assert.True(example.WaitForExit(30000));

                Assert.Equal(0, example.ExitCode);
                // Device lines print nothing themselves, the RapidProState change appears as a
                // changed line, and the ETH9 selection fails with the refused-value message.
                Assert.Equal(new[]
                {
                    "event PlatformPlugged",
                    "event PlatformConnected",
                    "Connect = done",
                    "changed RapidProStateForPropertyGrid",
                    "RapidProState = RP_RPROSTATE_NOLINKAGEERROR",
                    "TopologyIdentifier = TOPO 7",
                    "event PlatformMeasurementStarting",
                    "event PlatformMeasurementStarted",
                    "StartMeasurement = done",
                    "GeneralSettings.CrossRead = True",
                    "InterfaceSelection.AvailableInterfaces = ETH1, ETH2",
                    "InterfaceSelection.SelectedInterface failed: The value is not supported.",
                    "pages Import 0 = torneTec.PlatformObjects.ME.DSMEInterfaceSelectionWizardPage"
                }, output.TrimEnd().Split('\n'));
            }
        }
    }
}
