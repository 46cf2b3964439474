// Replacement for the maker's device interface library (torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib),
// which cannot be had: the callbacks through which a device reaches its platform object.
namespace torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib
{
    /// <summary>Device property callbacks of a platform object.</summary>
    public interface IDeviceExtension
    {
        /// <summary>One device property changed.</summary>
        int OnSingleDevicePropertyChanged(string DevicePropertyName);
        /// <summary>Several device properties changed.</summary>
        int OnMultipleDevicePropertiesChanged(ref string[] DevicePropertyNames);
    }

    /// <summary>Connection callbacks of a platform object.</summary>
    public interface IConnectionDeviceEvents
    {
        /// <summary>Connected.</summary>
        int OnPlatformConnected();
        /// <summary>Disconnected.</summary>
        int OnPlatformDisconnected();
        /// <summary>Plugged.</summary>
        int OnPlatformPlugged();
        /// <summary>Unplugged.</summary>
        int OnPlatformUnplugged();
    }

    /// <summary>Online calibration callbacks of a platform object.</summary>
    public interface ICalibrationDeviceEvents
    {
        /// <summary>Started.</summary>
        int OnPlatformOnlineCalibrationStarted();
        /// <summary>Starting.</summary>
        int OnPlatformOnlineCalibrationStarting();
        /// <summary>Starting failed.</summary>
        int OnPlatformOnlineCalibrationStartingFailed();
        /// <summary>Stopped.</summary>
        int OnPlatformOnlineCalibrationStopped();
    }

    /// <summary>Measurement callbacks of a platform object.</summary>
    public interface IMeasurementDeviceEvents
    {
        /// <summary>Data lost.</summary>
        int OnPlatformMeasurementDataLost();
        /// <summary>Started.</summary>
        int OnPlatformMeasurementStarted();
        /// <summary>Starting.</summary>
        int OnPlatformMeasurementStarting();
        /// <summary>Starting failed.</summary>
        int OnPlatformMeasurementStartingFailed();
        /// <summary>Stopped.</summary>
        int OnPlatformMeasurementStopped();
    }
}
