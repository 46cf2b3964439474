/*
 * Checks the platform's life cycle through the automation interface: device assignment, connect
 * and disconnect, measurement and online calibration, events raised directly, and project data.
 * RecordEvents subscribes to every public EventHandler<EventArgs> event by reflection, so each
 * test can compare the exact order of the fired events and catch any extra one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common.Resources;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class PlatformBaseTests
    {
        /// <summary>
        /// Records the names of the platform events in the order they fire.
        /// </summary>
        private static List<string> RecordEvents(RapidProPlatform Platform)
        {
            List<string> fired = new List<string>();
            // Events with other handler types are skipped, and each recorded event must pass the
            // platform itself as sender and EventArgs.Empty as argument.
            foreach (var platformEvent in typeof(RapidProPlatform).GetEvents())
            {
                string name = platformEvent.Name;
                if (platformEvent.EventHandlerType == typeof(EventHandler<EventArgs>))
                {
                    platformEvent.AddEventHandler(Platform, new EventHandler<EventArgs>((sender, e) =>
                    {
                        Assert.Same(Platform, sender);
                        Assert.Same(EventArgs.Empty, e);
                        fired.Add(name);
                    }));
                }
            }
            return fired;
        }

        [Fact]
        public void AssignDevice_AcceptsOnlyTheRapidProDevice()
        {
            RapidProPlatform platform = new RapidProPlatform();
            IPmRapidProPlatform automation = platform;
            List<string> fired = RecordEvents(platform);

            // A foreign device type and the right type on submodule 181 are both refused, neither
            // may change the plug state or raise an event, and Connect with no device fails with
            // the no-device message.
            Assert.Throws<ArgumentException>(() => platform.AssignDevice(new XGridDevice(Guid.NewGuid(), 180)));
            Assert.Throws<ArgumentException>(() => platform.AssignDevice(new XGridDevice(Host.RapidProDeviceGuid, 181)));
            Assert.True(automation.IsAssignable);
            Assert.Equal(PlugState.PLUG_STATE_UNPLUGGED, automation.PlugState);
            COMException noDevice = Assert.Throws<COMException>(() => automation.Connect());
            Assert.Equal(CommonResources.IDS_EXCEPTION_NO_DEVICE, noDevice.Message);

            // The Host.RapidProDeviceGuid type on submodule 180 is accepted, which plugs the
            // platform, ends its assignability and raises PlatformPlugged once.
            platform.AssignDevice(new XGridDevice(Host.RapidProDeviceGuid, 180));

            Assert.False(automation.IsAssignable);
            Assert.Equal(PlugState.PLUG_STATE_PLUGGED, automation.PlugState);
            Assert.Equal(new[] { "PlatformPlugged" }, fired);
        }

        [Fact]
        public void ConnectAndDisconnect_EndRunningJobsWithTheirEvents()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            IPmRapidProPlatform automation = platform;
            List<string> fired = RecordEvents(platform);

            Assert.Equal(ConnectionState.CONNECTION_STATE_DISCONNECTED, automation.ConnectionState);
            automation.Connect();
            Assert.Equal(ConnectionState.CONNECTION_STATE_CONNECTED, automation.ConnectionState);
            automation.StartMeasurement();
            automation.StartOnlineCalibration();
            // Clearing here leaves only the events that Disconnect raises.
            fired.Clear();

            automation.Disconnect();

            // Disconnect must end the running measurement first, then the online calibration, and
            // then report the disconnect, the order XGridDevice.Disconnect follows.
            Assert.Equal(new[] { "PlatformMeasurementStopped", "PlatformOnlineCalibrationStopped", "PlatformDisconnected" }, fired);
            Assert.Equal(ConnectionState.CONNECTION_STATE_DISCONNECTED, automation.ConnectionState);
            Assert.Equal(MeasurementState.MEASUREMENT_STATE_INACTIVE, automation.MeasurementState);
        }

        [Fact]
        public void Measurement_StartsAndStopsInOrderAndIsRefusedWhenNotAllowed()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            IPmRapidProPlatform automation = platform;
            List<string> fired = RecordEvents(platform);

            // Before Connect, a start is not allowed: it throws the operation-not-allowed
            // COMException, raises no event and leaves the measurement inactive.
            Assert.False(automation.CanStartMeasurement());
            COMException refused = Assert.Throws<COMException>(() => automation.StartMeasurement());
            Assert.Equal(CommonResources.IDS_EXCEPTION_OPERATION_NOT_ALLOWED, refused.Message);
            Assert.Empty(fired);
            Assert.Equal(MeasurementState.MEASUREMENT_STATE_INACTIVE, automation.MeasurementState);

            automation.Connect();
            automation.StartMeasurement();
            Assert.Equal(MeasurementState.MEASUREMENT_STATE_RUNNING, automation.MeasurementState);
            Assert.False(automation.CanStartMeasurement());
            Assert.True(automation.CanStopMeasurement());
            automation.StopMeasurement();

            // A start raises Starting and then Started, as XGridDevice.StartMeasurement reports
            // them around setting its measuring flag, and a stop with no running measurement
            // throws.
            Assert.Equal(new[] { "PlatformConnected", "PlatformMeasurementStarting", "PlatformMeasurementStarted", "PlatformMeasurementStopped" }, fired);
            Assert.Throws<COMException>(() => automation.StopMeasurement());
        }

        [Fact]
        public void OnlineCalibration_ProposedStateStaysAfterDisconnectEndedIt()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            IPmRapidProPlatform automation = platform;
            List<string> fired = RecordEvents(platform);
            // Calibration cannot start before Connect either.
            Assert.Throws<COMException>(() => automation.StartOnlineCalibration());

            automation.Connect();
            automation.StartOnlineCalibration();
            Assert.Equal(PlatformCalibrationState.CALIBRATION_STATE_ACTIVE, automation.CalibrationState);
            Assert.False(automation.CanStartOnlineCalibration());
            // Disconnect ends the calibration, but the proposed state stays ACTIVE, and only the
            // explicit StopOnlineCalibration below sets it back to INACTIVE.
            automation.Disconnect();

            Assert.Equal(PlatformCalibrationState.CALIBRATION_STATE_INACTIVE, automation.CalibrationState);
            Assert.Equal(PlatformProposedCalibrationState.PROPOSED_CALIBRATION_STATE_ACTIVE, automation.ProposedCalibrationState);
            Assert.False(automation.CanStopOnlineCalibration());
            Assert.Equal(new[] { "PlatformConnected", "PlatformOnlineCalibrationStarting", "PlatformOnlineCalibrationStarted", "PlatformOnlineCalibrationStopped", "PlatformDisconnected" }, fired);

            automation.Connect();
            automation.StartOnlineCalibration();
            automation.StopOnlineCalibration();
            Assert.Equal(PlatformProposedCalibrationState.PROPOSED_CALIBRATION_STATE_INACTIVE, automation.ProposedCalibrationState);
        }

        [Fact]
        public void EventsTheDeviceCannotRaise_ReachSubscribers()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            // Before RecordEvents subscribes, the raise must still return 0, and afterwards each
            // direct call must reach the recorded handlers in call order.
            Assert.Equal(0, platform.OnPlatformMeasurementDataLost());
            List<string> fired = RecordEvents(platform);

            Assert.Equal(0, platform.OnPlatformMeasurementDataLost());
            Assert.Equal(0, platform.OnPlatformMeasurementStartingFailed());
            Assert.Equal(0, platform.OnPlatformOnlineCalibrationStartingFailed());
            Assert.Equal(0, platform.OnPlatformUnplugged());

            Assert.Equal(new[] { "PlatformMeasurementDataLost", "PlatformMeasurementStartingFailed", "PlatformOnlineCalibrationStartingFailed", "PlatformUnplugged" }, fired);
        }

        [Fact]
        public void ProjectData_GivenByTheHostAndEpkReadFromTheDevice()
        {
            XGridDevice device;
            RapidProPlatform platform = Host.CreatePlatform(out device);
            IPmRapidProPlatform automation = platform;
            // The host sets the variable descriptions and the A2L key and must read them back
            // unchanged, with the active description expected under
            // ActiveVariableDescriptionInternal.
            platform.VariableDescriptions = new[] { "a.a2l", "b.a2l" };
            platform.ActiveVariableDescription = "b.a2l";
            platform.EPK_A2L = "EPK-A2L";

            Assert.Equal(new[] { "a.a2l", "b.a2l" }, (string[])automation.VariableDescriptions);
            Assert.Equal("b.a2l", platform.ActiveVariableDescriptionInternal);
            Assert.Equal("EPK-A2L", automation.EPK_A2L);
            // EPK_RapidPro shows the default text until the device holds an EPK property, and then
            // returns that value.
            Assert.Equal(CommonResources.IDS_DEFAULT_VALUE, automation.EPK_RapidPro);
            device.SetProperty("EPK", "EPK-ECU");
            Assert.Equal("EPK-ECU", automation.EPK_RapidPro);
        }
    }
}
