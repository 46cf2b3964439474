// Plain stand-in for the RapidPro hardware and its XGrid device layer, which cannot be had here.
// It keeps a property bag and its own connection, measurement and calibration states, and calls
// its platform object back through the device interfaces, as the hardware would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib
{
    /// <summary>
    /// Stand-in for one XGrid device.
    /// </summary>
    public class XGridDevice
    {
        private readonly object m_Lock = new object();
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();
        private IDeviceExtension m_Extension;

        /// <summary>
        /// Creates the device of the given type and submodule.
        /// </summary>
        public XGridDevice(Guid DeviceGuid, int SubModuleNumber)
        {
            this.DeviceGuid = DeviceGuid;
            this.SubModuleNumber = SubModuleNumber;
        }

        /// <summary>Device type identifier.</summary>
        public Guid DeviceGuid { get; private set; }

        /// <summary>Submodule number.</summary>
        public int SubModuleNumber { get; private set; }

        /// <summary>True while connected.</summary>
        public bool IsConnected { get; private set; }

        /// <summary>True while a measurement runs.</summary>
        public bool IsMeasuring { get; private set; }

        /// <summary>True while an online calibration runs.</summary>
        public bool IsCalibrating { get; private set; }

        /// <summary>
        /// Plugs the device into its platform object and reports the plug.
        /// </summary>
        public void Plug(IDeviceExtension Extension)
        {
            m_Extension = Extension;
            ((IConnectionDeviceEvents)Extension).OnPlatformPlugged();
        }

        /// <summary>
        /// Reads a device property; false when there is no such property.
        /// </summary>
        public bool GetProperty(string Name, out object Value)
        {
            Value = null;
            lock (m_Lock)
            {
                return Name != null && m_Properties.TryGetValue(Name, out Value);
            }
        }

        /// <summary>
        /// Sets one device property and reports it.
        /// </summary>
        public void SetProperty(string Name, object Value)
        {
            lock (m_Lock)
            {
                m_Properties[Name] = Value;
            }
            if (m_Extension != null)
            {
                m_Extension.OnSingleDevicePropertyChanged(Name);
            }
        }

        /// <summary>
        /// Sets several device properties together and reports them at once.
        /// </summary>
        public void SetProperties(IDictionary<string, object> Values)
        {
            lock (m_Lock)
            {
                foreach (KeyValuePair<string, object> pair in Values)
                {
                    m_Properties[pair.Key] = pair.Value;
                }
            }
            string[] names = Values.Keys.ToArray();
            if (m_Extension != null)
            {
                m_Extension.OnMultipleDevicePropertiesChanged(ref names);
            }
        }

        /// <summary>Connects and reports it.</summary>
        public void Connect()
        {
            IsConnected = true;
            ((IConnectionDeviceEvents)m_Extension).OnPlatformConnected();
        }

        /// <summary>Ends a running measurement and online calibration, then disconnects and reports it.</summary>
        public void Disconnect()
        {
            if (IsMeasuring)
            {
                StopMeasurement();
            }
            if (IsCalibrating)
            {
                StopOnlineCalibration();
            }
            IsConnected = false;
            ((IConnectionDeviceEvents)m_Extension).OnPlatformDisconnected();
        }

        /// <summary>Starts a measurement and reports it.</summary>
        public void StartMeasurement()
        {
            IMeasurementDeviceEvents events = (IMeasurementDeviceEvents)m_Extension;
            events.OnPlatformMeasurementStarting();
            IsMeasuring = true;
            events.OnPlatformMeasurementStarted();
        }

        /// <summary>Stops the measurement and reports it.</summary>
        public void StopMeasurement()
        {
            IsMeasuring = false;
            ((IMeasurementDeviceEvents)m_Extension).OnPlatformMeasurementStopped();
        }

        /// <summary>Starts an online calibration and reports it.</summary>
        public void StartOnlineCalibration()
        {
            ICalibrationDeviceEvents events = (ICalibrationDeviceEvents)m_Extension;
            events.OnPlatformOnlineCalibrationStarting();
            IsCalibrating = true;
            events.OnPlatformOnlineCalibrationStarted();
        }

        /// <summary>Stops the online calibration and reports it.</summary>
        public void StopOnlineCalibration()
        {
            IsCalibrating = false;
            ((ICalibrationDeviceEvents)m_Extension).OnPlatformOnlineCalibrationStopped();
        }
    }
}
