/*
 * Checks the guard on general settings writes and the rules for online calibration behaviour. The
 * guard reads an object array from an AppDomain data slot, and a write is refused with an
 * InvalidOperationException carrying the slot's message only for the shapes these tests treat as
 * forbidding. Each test clears the slot in finally, so later tests in the same domain find no
 * guard.
 */
using System;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using Xunit;

namespace torneTec.PlatformObjects.Tests
{
    public class GeneralSettingsTests
    {
        /// <summary>
        /// Name of the AppDomain data slot that the settings consult before a write.
        /// </summary>
        private const string CONFIGURATION_ALLOWED = "torneTec.PlatformManagement.Automation.ConfigurationAllowed";

        [Fact]
        public void InterfaceWrite_RefusedWhileConfigurationIsNotAllowed()
        {
            XGridDevice device;
            IPmRapidProGeneralSettings settings = ((IPmRapidProPlatform)Host.CreatePlatform(out device)).GeneralSettings;
            try
            {
                // A false flag with a message forbids the write, and the refused value must not be
                // stored, so the setting stays true.
                AppDomain.CurrentDomain.SetData(CONFIGURATION_ALLOWED, new object[] { false, "configuration is running" });

                InvalidOperationException refusal = Assert.Throws<InvalidOperationException>(() => settings.VerifyPageConsistency = false);
                Assert.Equal("configuration is running", refusal.Message);
                Assert.True(settings.VerifyPageConsistency);
            }
            finally
            {
                AppDomain.CurrentDomain.SetData(CONFIGURATION_ALLOWED, null);
            }
        }

        [Fact]
        public void InterfaceWrite_LetThroughBySlotsThatDoNotForbidIt()
        {
            XGridDevice device;
            IPmRapidProGeneralSettings settings = ((IPmRapidProPlatform)Host.CreatePlatform(out device)).GeneralSettings;
            try
            {
                // Each of these shapes lets the write through: false without a message, true with
                // a message, and a three-element array instead of two.
                AppDomain.CurrentDomain.SetData(CONFIGURATION_ALLOWED, new object[] { false, null });
                settings.ConfirmAutomaticPageSwitch = false;
                AppDomain.CurrentDomain.SetData(CONFIGURATION_ALLOWED, new object[] { true, "message" });
                settings.CrossRead = true;
                AppDomain.CurrentDomain.SetData(CONFIGURATION_ALLOWED, new object[] { false, "message", 0 });
                settings.DisplayStatusInformation = false;

                Assert.False(settings.ConfirmAutomaticPageSwitch);
                Assert.True(settings.CrossRead);
                Assert.False(settings.DisplayStatusInformation);
            }
            finally
            {
                AppDomain.CurrentDomain.SetData(CONFIGURATION_ALLOWED, null);
            }
        }

        [Fact]
        public void OnlineCalibrationBehavior_SupportedOnlyWhenDefinedAndUndefinedWriteRefused()
        {
            XGridDevice device;
            IPmRapidProGeneralSettings settings = ((IPmRapidProPlatform)Host.CreatePlatform(out device)).GeneralSettings;
            // The cast value 99 must be unsupported for both start and resume, and writing it must
            // throw ArgumentException and keep WORKING_PAGE.
            OnlineCalibrationBehavior undefined = (OnlineCalibrationBehavior)99;

            Assert.True(settings.SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior.ONLINE_CALIBRATION_BEHAVIOR_WORKING_PAGE));
            Assert.False(settings.SupportsStartOnlineCalibrationBehavior(undefined));
            Assert.False(settings.SupportsResumeOnlineCalibrationBehavior(undefined));
            Assert.Throws<ArgumentException>(() => settings.ResumeOnlineCalibrationBehavior = undefined);
            Assert.Equal(OnlineCalibrationBehavior.ONLINE_CALIBRATION_BEHAVIOR_WORKING_PAGE, settings.ResumeOnlineCalibrationBehavior);
        }

        [Fact]
        public void OnlineCalibrationBehavior_NotSupportedWithoutCalibrationCapability()
        {
            // Settings built directly over MeasurementOnlyPlatform reject even WORKING_PAGE, both
            // in the support query and in the write.
            GeneralSettingsBase settings = new GeneralSettingsBase(new MeasurementOnlyPlatform());

            Assert.False(settings.SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior.ONLINE_CALIBRATION_BEHAVIOR_WORKING_PAGE));
            Assert.Throws<ArgumentException>(() => settings.StartOnlineCalibrationBehavior = OnlineCalibrationBehavior.ONLINE_CALIBRATION_BEHAVIOR_WORKING_PAGE);
        }

        /// <summary>
        /// A platform that measures but does not calibrate.
        /// </summary>
        private class MeasurementOnlyPlatform : DeviceExtensionBase, IPlatformMeasurement
        {
            /// <summary>
            /// Reports the RapidPro type while adding only IPlatformMeasurement, and the overrides
            /// below return fixed values, with change handlers that ignore their input and return
            /// 0.
            /// </summary>
            public override PlatformType ProvidedPlatformType
            {
                get { return PlatformType.RapidPro; }
            }

            protected override Guid GetDeviceGuid()
            {
                return Guid.Empty;
            }

            protected override int GetSubModuleNumber()
            {
                return 0;
            }

            public override int OnSingleDevicePropertyChanged(string DevicePropertyName)
            {
                return 0;
            }

            public override int OnMultipleDevicePropertiesChanged(ref string[] DevicePropertyNames)
            {
                return 0;
            }
        }
    }
}
