// Replacement for the maker's platform management interface definitions
// (torneTec.InterfaceDefinitions.PlatformManagement), which cannot be had.
using System;

namespace torneTec.InterfaceDefinitions.PlatformManagement
{
    /// <summary>Online calibration of a platform.</summary>
    public interface IPlatformCalibration
    {
        /// <summary>True when an online calibration can start.</summary>
        bool CanStartOnlineCalibration();
        /// <summary>True when an online calibration can stop.</summary>
        bool CanStopOnlineCalibration();
        /// <summary>Starts an online calibration.</summary>
        void StartOnlineCalibration();
        /// <summary>Stops an online calibration.</summary>
        void StopOnlineCalibration();
    }

    /// <summary>Measurement of a platform.</summary>
    public interface IPlatformMeasurement
    {
        /// <summary>True when a measurement can start.</summary>
        bool CanStartMeasurement();
        /// <summary>True when a measurement can stop.</summary>
        bool CanStopMeasurement();
        /// <summary>Starts a measurement.</summary>
        void StartMeasurement();
        /// <summary>Stops a measurement.</summary>
        void StopMeasurement();
    }

    /// <summary>Connection events of a platform.</summary>
    public interface IConnectionEvents
    {
        /// <summary>Connected.</summary>
        event EventHandler<EventArgs> PlatformConnected;
        /// <summary>Disconnected.</summary>
        event EventHandler<EventArgs> PlatformDisconnected;
        /// <summary>Plugged.</summary>
        event EventHandler<EventArgs> PlatformPlugged;
        /// <summary>Unplugged.</summary>
        event EventHandler<EventArgs> PlatformUnplugged;
    }

    /// <summary>Online calibration events of a platform.</summary>
    public interface ICalibrationEvents
    {
        /// <summary>Started.</summary>
        event EventHandler<EventArgs> PlatformOnlineCalibrationStarted;
        /// <summary>Starting.</summary>
        event EventHandler<EventArgs> PlatformOnlineCalibrationStarting;
        /// <summary>Starting failed.</summary>
        event EventHandler<EventArgs> PlatformOnlineCalibrationStartingFailed;
        /// <summary>Stopped.</summary>
        event EventHandler<EventArgs> PlatformOnlineCalibrationStopped;
    }

    /// <summary>Measurement events of a platform.</summary>
    public interface IMeasurementEvents
    {
        /// <summary>Data lost.</summary>
        event EventHandler<EventArgs> PlatformMeasurementDataLost;
        /// <summary>Started.</summary>
        event EventHandler<EventArgs> PlatformMeasurementStarted;
        /// <summary>Starting.</summary>
        event EventHandler<EventArgs> PlatformMeasurementStarting;
        /// <summary>Starting failed.</summary>
        event EventHandler<EventArgs> PlatformMeasurementStartingFailed;
        /// <summary>Stopped.</summary>
        event EventHandler<EventArgs> PlatformMeasurementStopped;
    }

    /// <summary>Purpose for which wizard pages are asked.</summary>
    public enum WizardPurpose
    {
        /// <summary>Import wizard.</summary>
        Import,
        /// <summary>Property grid page.</summary>
        PropertyGrid
    }

    /// <summary>Kinds of pages a platform provides.</summary>
    [Flags]
    public enum SupportedPages
    {
        /// <summary>Wizard pages.</summary>
        Wizard = 1,
        /// <summary>Property grid pages.</summary>
        PropertyGrid = 2
    }

    /// <summary>Names the kinds of pages a platform provides.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class WizardPagesAttribute : Attribute
    {
        /// <summary>Creates the attribute.</summary>
        public WizardPagesAttribute(SupportedPages Pages)
        {
            this.Pages = Pages;
        }

        /// <summary>Kinds of pages provided.</summary>
        public SupportedPages Pages { get; private set; }
    }
}
