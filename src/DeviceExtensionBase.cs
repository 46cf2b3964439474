using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using torneTec.PlatformManagement.Automation;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformObjects.Common.Resources;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// Base of the platform objects that extend an XGrid device
    /// </summary>
    public abstract class DeviceExtensionBase : IDeviceExtension, INotifyPropertyChanged
    {
        private const string DEV_PROP_EPK = "EPK";

        #region object variables
        private XGridDevice m_Device = null;
        private string m_Name = null;
        private PlatformProposedCalibrationState m_ProposedCalibrationState = PlatformProposedCalibrationState.PROPOSED_CALIBRATION_STATE_INACTIVE;
        private string m_ECUImageFullPath = "";
        private string m_EPK_Image = "";
        private string m_EPK_A2L = "";
        private string[] m_VariableDescriptions = new string[0];
        private string m_ActiveVariableDescription = "";
        #endregion

        #region Platform identity
        /// <summary>
        /// Device Guid identifier of the devices the platform accepts
        /// </summary>
        protected abstract Guid GetDeviceGuid();

        /// <summary>
        /// SubModule number of the devices the platform accepts
        /// </summary>
        protected abstract int GetSubModuleNumber();

        /// <summary>
        /// Type of the platform
        /// </summary>
        [Browsable(false)]
        public abstract PlatformType ProvidedPlatformType { get; }

        /// <summary>
        /// Type of the platform
        /// </summary>
        [Browsable(false)]
        public PlatformType Type
        {
            get
            {
                return this.ProvidedPlatformType;
            }
        }

        /// <summary>
        /// Name of the platform type
        /// </summary>
        [Browsable(false)]
        public virtual string TypeInternal
        {
            get
            {
                return this.ProvidedPlatformType.ToString();
            }
        }

        /// <summary>
        /// Name given by the host; the type name until then
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name ?? this.TypeInternal;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Name shown to the user
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.Name;
            }
        }

        /// <summary>
        /// Name of the platform together with the identity of its device
        /// </summary>
        public string UniqueName
        {
            get
            {
                return string.Format("{0}/{1}/{2}", GetDeviceGuid().ToString("B"), GetSubModuleNumber(), this.Name);
            }
        }

        /// <summary>
        /// Measurement and calibration capabilities of the platform
        /// </summary>
        public Capabilities Capabilities
        {
            get
            {
                Capabilities capabilities = Capabilities.CAPABILITIES_NONE;
                if (this is IPlatformMeasurement)
                    capabilities |= Capabilities.CAPABILITIES_MEASUREMENT;
                if (this is IPlatformCalibration)
                    capabilities |= Capabilities.CAPABILITIES_CALIBRATION;
                return capabilities;
            }
        }
        #endregion

        #region Device assignment
        /// <summary>
        /// Hands the platform its device; only a device of the platform's GUID and submodule is accepted.
        /// </summary>
        /// <param name="Device">the device</param>
        public void AssignDevice(XGridDevice Device)
        {
            if (Device.DeviceGuid != GetDeviceGuid() || Device.SubModuleNumber != GetSubModuleNumber())
            {
                throw new ArgumentException(CommonResources.IDS_EXCEPTION_DEVICE_NOT_MATCHING);
            }
            m_Device = Device;
            Device.Plug(this);
        }

        /// <summary>
        /// True until a device is assigned
        /// </summary>
        public bool IsAssignable
        {
            get
            {
                return m_Device == null;
            }
        }

        /// <summary>
        /// Plug state of the device
        /// </summary>
        public PlugState PlugState
        {
            get
            {
                return m_Device != null ? PlugState.PLUG_STATE_PLUGGED : PlugState.PLUG_STATE_UNPLUGGED;
            }
        }

        /// <summary>
        /// Reads a device property
        /// </summary>
        /// <param name="Name">name of the device property</param>
        /// <param name="Value">its value; null on failure</param>
        /// <returns>True on success, false with no device or no such property</returns>
        protected internal bool GetDevicePropertyValue(string Name, out object Value)
        {
            Value = null;
            return m_Device != null && m_Device.GetProperty(Name, out Value);
        }

        /// <summary>
        /// The assigned device
        /// </summary>
        private XGridDevice GetAssignedDevice()
        {
            if (m_Device == null)
            {
                throw new COMException(CommonResources.IDS_EXCEPTION_NO_DEVICE);
            }
            return m_Device;
        }

        /// <summary>
        /// Refuses an operation that is not allowed in the current state
        /// </summary>
        private static void RequireAllowed(bool Allowed)
        {
            if (!Allowed)
            {
                throw new COMException(CommonResources.IDS_EXCEPTION_OPERATION_NOT_ALLOWED);
            }
        }
        #endregion

        #region Connection
        /// <summary>
        /// Connection state of the device
        /// </summary>
        public ConnectionState ConnectionState
        {
            get
            {
                return m_Device != null && m_Device.IsConnected ? ConnectionState.CONNECTION_STATE_CONNECTED : ConnectionState.CONNECTION_STATE_DISCONNECTED;
            }
        }

        /// <summary>
        /// Connects the device
        /// </summary>
        public void Connect()
        {
            GetAssignedDevice().Connect();
        }

        /// <summary>
        /// Disconnects the device; a running measurement and online calibration end first
        /// </summary>
        public void Disconnect()
        {
            GetAssignedDevice().Disconnect();
        }
        #endregion

        #region IPlatformMeasurement members
        /// <summary>
        /// Measurement state of the device
        /// </summary>
        public MeasurementState MeasurementState
        {
            get
            {
                return m_Device != null && m_Device.IsMeasuring ? MeasurementState.MEASUREMENT_STATE_RUNNING : MeasurementState.MEASUREMENT_STATE_INACTIVE;
            }
        }

        /// <summary>
        /// True when connected and not measuring
        /// </summary>
        public bool CanStartMeasurement()
        {
            return ConnectionState.CONNECTION_STATE_CONNECTED == this.ConnectionState && MeasurementState.MEASUREMENT_STATE_INACTIVE == this.MeasurementState;
        }

        /// <summary>
        /// True while measuring
        /// </summary>
        public bool CanStopMeasurement()
        {
            return MeasurementState.MEASUREMENT_STATE_RUNNING == this.MeasurementState;
        }

        /// <summary>
        /// Starts a measurement
        /// </summary>
        public void StartMeasurement()
        {
            RequireAllowed(CanStartMeasurement());
            m_Device.StartMeasurement();
        }

        /// <summary>
        /// Stops the measurement
        /// </summary>
        public void StopMeasurement()
        {
            RequireAllowed(CanStopMeasurement());
            m_Device.StopMeasurement();
        }
        #endregion

        #region IPlatformCalibration members
        /// <summary>
        /// Online calibration state of the device
        /// </summary>
        public PlatformCalibrationState CalibrationState
        {
            get
            {
                return m_Device != null && m_Device.IsCalibrating ? PlatformCalibrationState.CALIBRATION_STATE_ACTIVE : PlatformCalibrationState.CALIBRATION_STATE_INACTIVE;
            }
        }

        /// <summary>
        /// Online calibration state last asked for by Start/StopOnlineCalibration
        /// </summary>
        public PlatformProposedCalibrationState ProposedCalibrationState
        {
            get
            {
                return m_ProposedCalibrationState;
            }
        }

        /// <summary>
        /// True when connected and not calibrating
        /// </summary>
        public bool CanStartOnlineCalibration()
        {
            return ConnectionState.CONNECTION_STATE_CONNECTED == this.ConnectionState && PlatformCalibrationState.CALIBRATION_STATE_INACTIVE == this.CalibrationState;
        }

        /// <summary>
        /// True while calibrating
        /// </summary>
        public bool CanStopOnlineCalibration()
        {
            return PlatformCalibrationState.CALIBRATION_STATE_ACTIVE == this.CalibrationState;
        }

        /// <summary>
        /// Starts an online calibration
        /// </summary>
        public void StartOnlineCalibration()
        {
            RequireAllowed(CanStartOnlineCalibration());
            m_ProposedCalibrationState = PlatformProposedCalibrationState.PROPOSED_CALIBRATION_STATE_ACTIVE;
            m_Device.StartOnlineCalibration();
        }

        /// <summary>
        /// Stops the online calibration
        /// </summary>
        public void StopOnlineCalibration()
        {
            RequireAllowed(CanStopOnlineCalibration());
            m_ProposedCalibrationState = PlatformProposedCalibrationState.PROPOSED_CALIBRATION_STATE_INACTIVE;
            m_Device.StopOnlineCalibration();
        }
        #endregion

        #region Project data
        /// <summary>
        /// Full path of the ECU image
        /// </summary>
        [Browsable(false)]
        public virtual string ECUImageFullPath
        {
            get
            {
                return m_ECUImageFullPath;
            }
            set
            {
                m_ECUImageFullPath = value;
            }
        }

        /// <summary>
        /// EPK of the image
        /// </summary>
        [Browsable(false)]
        public virtual string EPK_Image
        {
            get
            {
                return m_EPK_Image;
            }
            set
            {
                m_EPK_Image = value;
            }
        }

        /// <summary>
        /// EPK of the A2L file
        /// </summary>
        [Browsable(false)]
        public virtual string EPK_A2L
        {
            get
            {
                return m_EPK_A2L;
            }
            set
            {
                m_EPK_A2L = value;
            }
        }

        /// <summary>
        /// EPK read from the device; IDS_DEFAULT_VALUE when it cannot be read
        /// </summary>
        [Browsable(false)]
        public string EPK_ECU
        {
            get
            {
                object value;
                GetDevicePropertyValue(DEV_PROP_EPK, out value);
                return (value as string) ?? CommonResources.IDS_DEFAULT_VALUE;
            }
        }

        /// <summary>
        /// Paths of the variable descriptions
        /// </summary>
        [Browsable(false)]
        public string[] VariableDescriptions
        {
            get
            {
                return m_VariableDescriptions;
            }
            set
            {
                m_VariableDescriptions = value;
            }
        }

        /// <summary>
        /// Path of the active variable description
        /// </summary>
        [Browsable(false)]
        public string ActiveVariableDescription
        {
            get
            {
                return m_ActiveVariableDescription;
            }
            set
            {
                m_ActiveVariableDescription = value;
            }
        }

        /// <summary>
        /// Shows the active variable description
        /// </summary>
        [Browsable(false)]
        public virtual string ActiveVariableDescriptionInternal
        {
            get
            {
                return this.ActiveVariableDescription;
            }
        }
        #endregion

        #region Wizard pages
        /// <summary>
        /// Pages for the host's wizards; the base has none of its own
        /// </summary>
        /// <param name="Purpose">the wizard asking</param>
        /// <param name="CommandID">the command of the wizard</param>
        /// <returns>the pages, never null</returns>
        public virtual object[] ProvideWizardPages(WizardPurpose Purpose, int CommandID)
        {
            return new object[0];
        }
        #endregion

        #region IDeviceExtension members
        /// <summary>
        /// Will be called if a device property has been changed.
        /// </summary>
        public abstract int OnSingleDevicePropertyChanged(string DevicePropertyName);

        /// <summary>
        /// Will be called if multiple device properties have been changed.
        /// </summary>
        public abstract int OnMultipleDevicePropertiesChanged(ref string[] DevicePropertyNames);
        #endregion

        #region INotifyPropertyChanged members
        /// <summary>
        /// Tells the host's grid that a property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the host's grid that PropertyName of Instance changed
        /// </summary>
        /// <param name="Instance">the object whose property changed</param>
        /// <param name="PropertyName">name of the property</param>
        protected void Update(object Instance, string PropertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(Instance, new PropertyChangedEventArgs(PropertyName));
            }
        }
        #endregion

        /// <summary>
        /// Calls each subscriber of Handler with the platform
        /// </summary>
        /// <param name="Handler">the event</param>
        /// <returns>0</returns>
        protected int FireEvent(EventHandler<EventArgs> Handler)
        {
            if (Handler != null)
            {
                Handler(this, EventArgs.Empty);
            }
            return 0;
        }
    }
}
