// Replacement for the maker's automation type library (torneTec.PlatformManagement.Automation),
// which cannot be had: the interfaces and enums that the platform object implements and uses.
using System;

namespace torneTec.PlatformManagement.Automation
{
    /// <summary>Automation interface of the RapidPro platform.</summary>
    public interface IPmRapidProPlatform
    {
        /// <summary>Interface through which the RapidPro is reached.</summary>
        IPmMeInterfaceSelection InterfaceSelection { get; }
        /// <summary>General settings of the platform.</summary>
        IPmRapidProGeneralSettings GeneralSettings { get; }
        /// <summary>Full path of the ECU image.</summary>
        string ECUImageFullPath { get; }
        /// <summary>Name of the platform.</summary>
        string Name { get; }
        /// <summary>Display name of the platform.</summary>
        string DisplayName { get; }
        /// <summary>Unique name of the platform.</summary>
        string UniqueName { get; }
        /// <summary>True while a device can be assigned.</summary>
        bool IsAssignable { get; }
        /// <summary>Connection state.</summary>
        ConnectionState ConnectionState { get; }
        /// <summary>Capabilities of the platform.</summary>
        Capabilities Capabilities { get; }
        /// <summary>Type of the platform.</summary>
        PlatformType Type { get; }
        /// <summary>Online calibration state.</summary>
        PlatformCalibrationState CalibrationState { get; }
        /// <summary>Online calibration state last asked for.</summary>
        PlatformProposedCalibrationState ProposedCalibrationState { get; }
        /// <summary>Plug state.</summary>
        PlugState PlugState { get; }
        /// <summary>Measurement state.</summary>
        MeasurementState MeasurementState { get; }
        /// <summary>Memory segments of the ECU.</summary>
        IPmMemorySegments MemorySegments { get; }
        /// <summary>Hardware state of the RapidPro.</summary>
        RapidProState RapidProState { get; }
        /// <summary>EPK of the RapidPro.</summary>
        string EPK_RapidPro { get; }
        /// <summary>Topology ID of the solution.</summary>
        string TopologyIdentifier { get; }
        /// <summary>ID of the solution routing.</summary>
        string RoutingIdentifier { get; }
        /// <summary>State of the solution routing.</summary>
        RapidProRoutingState RoutingState { get; }
        /// <summary>EPK of the image.</summary>
        string EPK_Image { get; }
        /// <summary>EPK of the A2L file.</summary>
        string EPK_A2L { get; }
        /// <summary>Variable descriptions.</summary>
        object VariableDescriptions { get; }
        /// <summary>Active variable description.</summary>
        object ActiveVariableDescription { get; }
        /// <summary>True when a measurement can start.</summary>
        bool CanStartMeasurement();
        /// <summary>True when a measurement can stop.</summary>
        bool CanStopMeasurement();
        /// <summary>Starts a measurement.</summary>
        void StartMeasurement();
        /// <summary>Stops a measurement.</summary>
        void StopMeasurement();
        /// <summary>Connects the platform.</summary>
        void Connect();
        /// <summary>Disconnects the platform.</summary>
        void Disconnect();
        /// <summary>True when an online calibration can start.</summary>
        bool CanStartOnlineCalibration();
        /// <summary>True when an online calibration can stop.</summary>
        bool CanStopOnlineCalibration();
        /// <summary>Starts an online calibration.</summary>
        void StartOnlineCalibration();
        /// <summary>Stops an online calibration.</summary>
        void StopOnlineCalibration();
    }

    /// <summary>Automation interface of the general settings.</summary>
    public interface IPmRapidProGeneralSettings
    {
        /// <summary>Confirm an automatic page switch.</summary>
        bool ConfirmAutomaticPageSwitch { get; set; }
        /// <summary>Verify the page consistency.</summary>
        bool VerifyPageConsistency { get; set; }
        /// <summary>Page active after connecting.</summary>
        InitialPageType InitialPage { get; set; }
        /// <summary>Cross read.</summary>
        bool CrossRead { get; set; }
        /// <summary>Behaviour when the online calibration starts.</summary>
        OnlineCalibrationBehavior StartOnlineCalibrationBehavior { get; set; }
        /// <summary>Behaviour when the online calibration resumes.</summary>
        OnlineCalibrationBehavior ResumeOnlineCalibrationBehavior { get; set; }
        /// <summary>Behaviour of the automatic reconnect.</summary>
        AutomaticReconnectBehavior AutomaticReconnectBehavior { get; set; }
        /// <summary>Display status information.</summary>
        bool DisplayStatusInformation { get; set; }
        /// <summary>True when the start behaviour is supported.</summary>
        bool SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior behavior);
        /// <summary>True when the resume behaviour is supported.</summary>
        bool SupportsResumeOnlineCalibrationBehavior(OnlineCalibrationBehavior behavior);
    }

    /// <summary>Automation interface of the memory segments collection.</summary>
    public interface IPmMemorySegments
    {
        /// <summary>Number of segments.</summary>
        int Count { get; }
        /// <summary>Segment at Index.</summary>
        object Item(int Index);
    }

    /// <summary>Automation interface of the interface selection.</summary>
    public interface IPmMeInterfaceSelection
    {
        /// <summary>Names of the available interfaces.</summary>
        string[] AvailableInterfaces { get; }
        /// <summary>Name of the selected interface.</summary>
        string SelectedInterface { get; set; }
    }

    /// <summary>Hardware state of the RapidPro.</summary>
    public enum RapidProState
    {
        /// <summary>Initialised.</summary>
        RP_RPROSTATE_INITIALIZED = 0,
        /// <summary>No linkage error.</summary>
        RP_RPROSTATE_NOLINKAGEERROR = 1,
        /// <summary>Hardware fault.</summary>
        STATE_HWCO_FAULT = 2
    }

    /// <summary>State of the solution routing.</summary>
    public enum RapidProRoutingState
    {
        /// <summary>Unknown.</summary>
        RP_RPROSTATE_UNKNOWN = 0,
        /// <summary>OK.</summary>
        RP_RPROSTATE_OK = 1,
        /// <summary>Valid.</summary>
        VALID = 2
    }

    /// <summary>Connection state.</summary>
    public enum ConnectionState
    {
        /// <summary>Disconnected.</summary>
        CONNECTION_STATE_DISCONNECTED = 0,
        /// <summary>Connected.</summary>
        CONNECTION_STATE_CONNECTED = 1
    }

    /// <summary>Plug state.</summary>
    public enum PlugState
    {
        /// <summary>Unplugged.</summary>
        PLUG_STATE_UNPLUGGED = 0,
        /// <summary>Plugged.</summary>
        PLUG_STATE_PLUGGED = 1
    }

    /// <summary>Measurement state.</summary>
    public enum MeasurementState
    {
        /// <summary>Inactive.</summary>
        MEASUREMENT_STATE_INACTIVE = 0,
        /// <summary>Running.</summary>
        MEASUREMENT_STATE_RUNNING = 1
    }

    /// <summary>Online calibration state.</summary>
    public enum PlatformCalibrationState
    {
        /// <summary>Inactive.</summary>
        CALIBRATION_STATE_INACTIVE = 0,
        /// <summary>Active.</summary>
        CALIBRATION_STATE_ACTIVE = 1
    }

    /// <summary>Online calibration state asked for.</summary>
    public enum PlatformProposedCalibrationState
    {
        /// <summary>Inactive.</summary>
        PROPOSED_CALIBRATION_STATE_INACTIVE = 0,
        /// <summary>Active.</summary>
        PROPOSED_CALIBRATION_STATE_ACTIVE = 1
    }

    /// <summary>Capabilities of a platform.</summary>
    [Flags]
    public enum Capabilities
    {
        /// <summary>None.</summary>
        CAPABILITIES_NONE = 0,
        /// <summary>Measurement.</summary>
        CAPABILITIES_MEASUREMENT = 1,
        /// <summary>Online calibration.</summary>
        CAPABILITIES_CALIBRATION = 2
    }

    /// <summary>Type of a platform.</summary>
    public enum PlatformType
    {
        /// <summary>RapidPro.</summary>
        RapidPro
    }

    /// <summary>Behaviour of the automatic reconnect.</summary>
    public enum AutomaticReconnectBehavior
    {
        /// <summary>No automatic reconnect.</summary>
        AUTOMATIC_RECONNECT_BEHAVIOR_NONE = 0
    }

    /// <summary>Page active after connecting.</summary>
    public enum InitialPageType
    {
        /// <summary>Working page.</summary>
        INITIAL_PAGE_WORKING_PAGE = 0
    }

    /// <summary>Behaviour of the online calibration.</summary>
    public enum OnlineCalibrationBehavior
    {
        /// <summary>Keep the working page.</summary>
        ONLINE_CALIBRATION_BEHAVIOR_WORKING_PAGE = 0
    }
}
