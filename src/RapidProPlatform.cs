using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using torneTec.Common.Automation;
using torneTec.PlatformManagement.Automation;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using torneTec.PlatformObjects.Controls;
using torneTec.PlatformObjects.Common;
using torneTec.PlatformObjects.Common.Resources;
using torneTec.PlatformObjects.ME;
using torneTec.PlatformObjects.UITypeEditors;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// Platform object for RapidPro
    /// </summary>
    [ComDefaultInterface(typeof(IPmRapidProPlatform))]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    [WizardPagesAttribute(SupportedPages.Wizard | SupportedPages.PropertyGrid)]
    public class RapidProPlatform : DeviceExtensionBase, IPmRapidProPlatform, IPlatformCalibration, IPlatformMeasurement,
        IConnectionEvents, ICalibrationEvents, IMeasurementEvents,
        IConnectionDeviceEvents, ICalibrationDeviceEvents, IMeasurementDeviceEvents
    {
        /// <summary>
        /// ResourceManager namespace
        /// </summary>
        public const string RESOURCES_NAMESPACE = "torneTec.PlatformObjects.ME.Resources.MeResources";

        /// <summary>
        /// ResourceManager assembly
        /// </summary>
        public const string RESOURCES_ASSEMBLY = "torneTec.PlatformBase";

        #region Device extension object variables
        private const string DEV_PROP_HARDWARE_STATE = "RapidProState";
        private const string DEV_PROP_TOPOLOGY_ID = "TopologyID";
        private const string DEV_PROP_ROUTING_ID = "RoutingID";
        private const string DEV_PROP_ROUTING_VALID = "RoutingValid";
        #endregion

        #region IPmRapidProPlatform Members_AutomationAPI
        IPmMeInterfaceSelection IPmRapidProPlatform.InterfaceSelection
        {
            get
            {
                // The explicit interface members in this region share one pattern. When the caller
                // is not on the thread owned by m_STAInvoker, the call is bound back to this same
                // accessor and marshalled to that thread, where InvokeRequired is false and the
                // else branch runs. The method name string must match the explicit interface
                // member exactly, including its namespace-qualified interface prefix. Renaming the
                // interface, its namespace or the member makes Delegate.CreateDelegate throw at
                // run time rather than fail the build.
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<IPmMeInterfaceSelection> function =
                        (STAInvoker.STACallWrapper<IPmMeInterfaceSelection>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<IPmMeInterfaceSelection>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_InterfaceSelection");
                    // Call blocks until the accessor has run on the STA thread and hands back its
                    // result. Any exception thrown there, such as the COMException from a failed
                    // property read, reaches the automation caller through this path.
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    // The AutomationFlag scope marks everything inside as an automation call until
                    // it is disposed. Getters such as TopologyIdentifier read
                    // AutomationFlag.IsAutomated and throw instead of returning display text.
                    // Reading the public property outside this using block would change that
                    // behaviour.
                    using (new AutomationFlag(true))
                    {
                        // This refers to the public class property, not the explicit interface
                        // member, so it does not recurse. Each access calls
                        // UpdateAvailableInterfaces before the shared instance is returned.
                        return this.InterfaceSelection;
                    }
                }
            }

        }
        IPmRapidProGeneralSettings IPmRapidProPlatform.GeneralSettings
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<IPmRapidProGeneralSettings> function =
                        (STAInvoker.STACallWrapper<IPmRapidProGeneralSettings>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<IPmRapidProGeneralSettings>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_GeneralSettings");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // This returns the single settings instance made in the constructor, so
                        // automation clients and the property grid edit the same object.
                        return this.GeneralSettings;
                    }
                }
            }
        }
        string IPmRapidProPlatform.ECUImageFullPath
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_ECUImageFullPath");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.ECUImageFullPath;
                    }
                }
            }
        }
        string IPmRapidProPlatform.Name
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_Name");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // The base member is read directly here because this class does not
                        // re-declare Name. The same holds for the other base.-prefixed reads in
                        // this region.
                        return base.Name;
                    }
                }
            }
        }
        string IPmRapidProPlatform.DisplayName
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_DisplayName");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.DisplayName;
                    }
                }
            }
        }
        string IPmRapidProPlatform.UniqueName
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_UniqueName");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.UniqueName;
                    }
                }
            }
        }
        bool IPmRapidProPlatform.IsAssignable
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<bool> function =
                        (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_IsAssignable");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // This is read from the base class with no override in this class, so
                        // assignability rules are decided entirely there.
                        return base.IsAssignable;
                    }
                }
            }
        }
        ConnectionState IPmRapidProPlatform.ConnectionState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<ConnectionState> function =
                        (STAInvoker.STACallWrapper<ConnectionState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<ConnectionState>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_ConnectionState");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return base.ConnectionState;
                    }
                }
            }
        }
        Capabilities IPmRapidProPlatform.Capabilities
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<Capabilities> function =
                        (STAInvoker.STACallWrapper<Capabilities>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Capabilities>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_Capabilities");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return base.Capabilities;
                    }
                }
            }
        }
        PlatformType IPmRapidProPlatform.Type
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<PlatformType> function =
                        (STAInvoker.STACallWrapper<PlatformType>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<PlatformType>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_Type");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return base.Type;
                    }
                }
            }
        }
        PlatformCalibrationState IPmRapidProPlatform.CalibrationState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<PlatformCalibrationState> function =
                        (STAInvoker.STACallWrapper<PlatformCalibrationState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<PlatformCalibrationState>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_CalibrationState");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // This is read under the automation flag, so any check in the base class
                        // that depends on AutomationFlag.IsAutomated sees the automation path.
                        return this.CalibrationState;
                    }
                }
            }
        }
        PlatformProposedCalibrationState IPmRapidProPlatform.ProposedCalibrationState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<PlatformProposedCalibrationState> function =
                        (STAInvoker.STACallWrapper<PlatformProposedCalibrationState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<PlatformProposedCalibrationState>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_ProposedCalibrationState");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return base.ProposedCalibrationState;
                    }
                }
            }
        }
        PlugState IPmRapidProPlatform.PlugState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<PlugState> function =
                        (STAInvoker.STACallWrapper<PlugState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<PlugState>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_PlugState");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return base.PlugState;
                    }
                }
            }
        }
        MeasurementState IPmRapidProPlatform.MeasurementState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<MeasurementState> function =
                        (STAInvoker.STACallWrapper<MeasurementState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<MeasurementState>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_MeasurementState");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return base.MeasurementState;
                    }
                }
            }
        }
        IPmMemorySegments IPmRapidProPlatform.MemorySegments
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<IPmMemorySegments> function =
                        (STAInvoker.STACallWrapper<IPmMemorySegments>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<IPmMemorySegments>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_MemorySegments");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // The public MemorySegments getter refreshes the collection on every
                        // access. An automation read therefore always sees current segments but
                        // pays for an update each time.
                        return this.MemorySegments;
                    }
                }
            }
        }
        RapidProState IPmRapidProPlatform.RapidProState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<RapidProState> function =
                        (STAInvoker.STACallWrapper<RapidProState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<RapidProState>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_RapidProState");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // The public getter throws a COMException when the hardware state cannot
                        // be read. That exception propagates back through the STA call to the
                        // automation client.
                        return this.RapidProState;
                    }
                }
            }
        }
        string IPmRapidProPlatform.EPK_RapidPro
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_EPK_RapidPro");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // This goes through the public EPK_RapidPro property, which returns the
                        // base EPK_ECU value, not a RapidPro-specific field.
                        return this.EPK_RapidPro;
                    }
                }
            }
        }
        string IPmRapidProPlatform.TopologyIdentifier
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_TopologyIdentifier");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // If the platform is disconnected, this path throws
                        // IDS_EXCEPTION_PROPERTY_NOT_AVAILABLE because the automation flag is set.
                        // The property grid instead shows IDS_DEFAULT_VALUE.
                        return this.TopologyIdentifier;
                    }
                }
            }
        }
        string IPmRapidProPlatform.RoutingIdentifier
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_RoutingIdentifier");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // This has the same disconnected-state rule as TopologyIdentifier:
                        // automation callers get an exception, while the property grid gets
                        // default text.
                        return this.RoutingIdentifier;
                    }
                }
            }
        }
        RapidProRoutingState IPmRapidProPlatform.RoutingState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<RapidProRoutingState> function =
                        (STAInvoker.STACallWrapper<RapidProRoutingState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<RapidProRoutingState>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_RoutingState");
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // RoutingState performs no connection check before reading, unlike the two
                        // identifiers. A read failure surfaces as a COMException.
                        return this.RoutingState;
                    }
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        string IPmRapidProPlatform.EPK_Image
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_EPK_Image");

                    // The string-bound delegate must name get_EPK_Image exactly as the interface
                    // declares it.
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.EPK_Image;
                    }
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        string IPmRapidProPlatform.EPK_A2L
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<string> function =
                        (STAInvoker.STACallWrapper<string>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<string>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_EPK_A2L");

                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.EPK_A2L;
                    }
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        object IPmRapidProPlatform.VariableDescriptions
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<object> function =
                        (STAInvoker.STACallWrapper<object>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<object>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_VariableDescriptions");
                    // The value is typed object for the COM interface. Whatever the class property
                    // returns is passed through unchanged.
                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.VariableDescriptions;
                    }
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        object IPmRapidProPlatform.ActiveVariableDescription
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    //seting the function wrapper
                    STAInvoker.STACallWrapper<object> function =
                        (STAInvoker.STACallWrapper<object>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<object>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.get_ActiveVariableDescription");

                    return m_STAInvoker.Call(function);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return this.ActiveVariableDescription;
                    }
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        /// <returns></returns>
        bool IPmRapidProPlatform.CanStartMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapper<bool> function =
                    (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.CanStartMeasurement");

                // This query is delegated unchanged to the base class. Only thread marshalling and
                // the automation flag are added here.
                return m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    return base.CanStartMeasurement();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        /// <returns></returns>
        bool IPmRapidProPlatform.CanStopMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapper<bool> function =
                    (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.CanStopMeasurement");

                return m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    return base.CanStopMeasurement();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        void IPmRapidProPlatform.StartMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid function =
                    (STAInvoker.STACallWrapperVoid)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.StartMeasurement");

                // The void wrapper still blocks until StartMeasurement has completed on the STA
                // thread.
                m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    base.StartMeasurement();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        void IPmRapidProPlatform.StopMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid function =
                    (STAInvoker.STACallWrapperVoid)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.StopMeasurement");

                m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    base.StopMeasurement();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        void IPmRapidProPlatform.Connect()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid function =
                    (STAInvoker.STACallWrapperVoid)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.Connect");

                m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    // Connect runs inside the automation flag, so code in the base class that
                    // checks IsAutomated treats this as an automation request rather than a UI
                    // action.
                    base.Connect();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        void IPmRapidProPlatform.Disconnect()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid function =
                    (STAInvoker.STACallWrapperVoid)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.Disconnect");

                m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    base.Disconnect();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        bool IPmRapidProPlatform.CanStartOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapper<bool> function =
                    (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.CanStartOnlineCalibration");

                return m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    return base.CanStartOnlineCalibration();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        bool IPmRapidProPlatform.CanStopOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapper<bool> function =
                    (STAInvoker.STACallWrapper<bool>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<bool>), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.CanStopOnlineCalibration");

                return m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    return base.CanStopOnlineCalibration();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        void IPmRapidProPlatform.StartOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid function =
                    (STAInvoker.STACallWrapperVoid)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.StartOnlineCalibration");

                m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    base.StartOnlineCalibration();
                }
            }
        }

        /// <summary>
        /// Is automated via COM way
        /// </summary>
        void IPmRapidProPlatform.StopOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid function =
                    (STAInvoker.STACallWrapperVoid)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid), this, "torneTec.PlatformManagement.Automation.IPmRapidProPlatform.StopOnlineCalibration");

                m_STAInvoker.Call(function);
            }
            else
            {
                using (new AutomationFlag(true))
                {
                    base.StopOnlineCalibration();
                }
            }
        }
        #endregion

        #region object variables
        /// <summary>
        /// Reference on MemorySegments collection that should be accessible from managed code.
        /// </summary>
        private PmMemorySegments m_MemorySegments = null;

        /// <summary>
        /// Reference on general settings
        /// </summary>
        private PmRapidProGeneralSettings m_GeneralSettings = null;

        /// <summary>
        /// Interface selection
        /// </summary>
        private PmMeInterfaceSelection m_InterfaceSelection = null;

        /// <summary>
        /// STAInvoker object variable
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();

        /// <summary>
        /// Common resource manager namespace
        /// </summary>
        public const string COMMON_RESOURCES_NAMESPACE = "torneTec.PlatformObjects.Common.Resources.CommonResources";

        /// <summary>
        /// Common resource manager assembly
        /// </summary>
        public const string COMMON_RESOURCES_ASSEMBLY = "torneTec.PlatformBase";

        /// <summary>
        /// ResourceManager namespace for the property page
        /// </summary>
        public const string GENERAL_SETTINGS_RESOURCES_NAMESPACE = "torneTec.PlatformObjects.Common.Resources.CommonResources";
        /// <summary>
        /// ResourceManager assembly for the property page
        /// </summary>
        public const string GENERAL_SETTINGS_RESOURCES_ASSEMBLY = "torneTec.PlatformBase";
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public RapidProPlatform()
            : base()
        {
            // Each helper receives this instance and is created exactly once. All getters hand out
            // these same instances, so state kept in them persists for the lifetime of the
            // platform object.
            this.m_MemorySegments = new PmMemorySegments(this);
            this.m_GeneralSettings = new PmRapidProGeneralSettings(this);
            this.m_InterfaceSelection = new PmMeInterfaceSelection(this);
        }

        /// <summary>
        /// Get interface selection; Needed to unify the reference
        /// </summary>
        /// <returns>PmMeInterfaceSelection</returns>
        private PmMeInterfaceSelection GetInterfaceSelection()
        {
            // The available interfaces are refreshed on every read, so both the automation and
            // grid properties reflect current interfaces. The returned reference never changes.
            this.m_InterfaceSelection.UpdateAvailableInterfaces();
            return this.m_InterfaceSelection;
        }

        /// <summary>
        /// Device Guid identifier
        /// </summary>
        /// <returns></returns>
        protected override Guid GetDeviceGuid()
        {
            // This fixed GUID identifies the device type. Changing it would stop the platform from
            // matching device entries already registered under it.
            return new Guid("6798788B-26B5-4ac3-94C3-9F84DEB6AB1D");
        }

        /// <summary>
        /// Type of the platform
        /// </summary>
        public override PlatformType ProvidedPlatformType
        {
            get
            {
                return PlatformType.RapidPro;
            }
        }

        /// <summary>
        /// SubModule number
        /// </summary>
        /// <returns></returns>
        protected override int GetSubModuleNumber()
        {
            // This fixed submodule number is returned unconditionally and is not derived from any
            // state.
            return 180;
        }

        /// <summary>
        /// Override Wizard pages
        /// </summary>
        /// <param name="Purpose"></param>
        /// <param name="CommandID"></param>
        /// <returns></returns>
        public override object[] ProvideWizardPages(WizardPurpose Purpose, int CommandID)
        {
            // For the import wizard, the interface selection page is placed in front of the pages
            // supplied by the base class.
            if (Purpose == WizardPurpose.Import)
            {
                // base.ProvideWizardPages must return an array here; a null result would make the
                // Length access throw.
                object[] basePages = base.ProvideWizardPages(Purpose, CommandID);

                // The array is one slot longer than the base pages. For example, 3 base pages give
                // 4 entries: the interface page at index 0 and the base pages at indexes 1 to 3.
                object[] pages = new object[basePages.Length + 1];
                // The page wraps the shared selection, refreshed before the wizard shows it.
                pages[0] = new DSMEInterfaceSelectionWizardPage(this.GetInterfaceSelection());

                for (int i = 1; i < pages.Length; ++i)
                {
                    // Each base page shifts by one position, keeping its original order after the
                    // inserted page.
                    pages[i] = basePages[i - 1];
                }

                return pages;
            }
            else if (WizardPurpose.PropertyGrid == Purpose && CommandID == 41028)
            {
                // For property grid command 41028, only the memory segments page is returned and
                // base pages are not added.
                MemorySegmentsControl memSegWizPage = new MemorySegmentsControl();
                // Passing the MemorySegments property rather than the field refreshes the
                // collection before the control is initialised.
                memSegWizPage.InitData(this.MemorySegments);

                return new object[] { memSegWizPage };
            }

            // All other purposes and command IDs fall through to the base class unchanged.
            return base.ProvideWizardPages(Purpose, CommandID);
        }

        #region IDeviceExtension members

        /// <summary>
        /// Reads the hardware state property. This corresponds to the "RapidProState" device 
        /// property of the XGrid device.
        /// </summary>
        /// <param name="HardwareState">the hardware state of the device</param>
        /// <returns>True on success, false otherwise</returns>
        public bool ReadHardwareState(out RapidProState HardwareState)
        {
            // The device property value arrives boxed. The cast below unboxes it, so it must hold
            // a RapidProState or its exact underlying type, or the cast throws
            // InvalidCastException.
            object hardwareStateValue = null;
            bool success = false;

            // On a failed read, the out value stays STATE_HWCO_FAULT. Callers must check the
            // return value instead of trusting this default.
            HardwareState = RapidProState.STATE_HWCO_FAULT;

            //get the property value
            success = base.GetDevicePropertyValue(DEV_PROP_HARDWARE_STATE, out hardwareStateValue);
            if (success)
            {
                HardwareState = (RapidProState)hardwareStateValue;
            }

            return success;
        }

        /// <summary>
        /// Reads the TopologyIdentifier property. This corresponds to the "TopologyID" device 
        /// property of the XGrid device.
        /// </summary>
        /// <param name="TopologyID">the solution topology ID</param>
        /// <returns>True on success, false otherwise</returns>
        public bool ReadTopologyID(out string TopologyID)
        {
            object topologyIDValue = null;
            bool success = false;

            // On failure the out value is an empty string. A null device value that is read
            // successfully also passes through the cast as null.
            TopologyID = "";

            //get the property value
            success = base.GetDevicePropertyValue(DEV_PROP_TOPOLOGY_ID, out topologyIDValue);
            if (success)
            {
                TopologyID = (string)topologyIDValue;
            }

            return success;
        }

        /// <summary>
        /// Reads the RoutingIdentifier property. This corresponds to the "RoutingID" device 
        /// property of the XGrid device.
        /// </summary>
        /// <param name="RoutingID">the ID of the solution routing</param>
        /// <returns>True on success, false otherwise</returns>
        public bool ReadRoutingID(out string RoutingID)
        {
            object routingIDValue = null;
            bool success = false;

            // The same rule applies here: the out value is an empty string on failure, and a
            // successful read must hold a string or the cast throws.
            RoutingID = "";

            //get the property value
            success = base.GetDevicePropertyValue(DEV_PROP_ROUTING_ID, out routingIDValue);
            if (success)
            {
                RoutingID = (string)routingIDValue;
            }

            return success;
        }

        /// <summary>
        /// Reads the the state of the solution routing. This corresponds to the "RoutingValid"
        /// device property of the XGrid device.
        /// </summary>
        /// <param name="RoutingStateValue">the routing state</param>
        /// <returns>True on success, false otherwise</returns>
        public bool ReadRoutingState(out RapidProRoutingState RoutingStateValue)
        {
            object routingStateValue = null;
            bool success = false;

            // On a failed read this defaults to VALID, which looks like a good state. Only the
            // return value tells success apart from a real VALID.
            RoutingStateValue = RapidProRoutingState.VALID;
            //get the property value
            success = base.GetDevicePropertyValue(DEV_PROP_ROUTING_VALID, out routingStateValue);
            if (success)
            {
                // The boxed value must be a RapidProRoutingState or its exact underlying type for
                // the unboxing cast to succeed.
                RoutingStateValue = (RapidProRoutingState)routingStateValue;
            }

            return success;
        }

        /// <summary>
        /// Updates the X-Grid property with the given name.
        /// </summary>
        /// <param name="InterfacePropertyName">name of the property to update</param>
        public void UpdateXGridProperty(string InterfacePropertyName)
        {
            // The name passed on must be the name of a public property of this class, such as
            // RapidProStateForPropertyGrid, for the grid to find it.
            base.Update(this, InterfacePropertyName);
        }

        /// <summary>
        /// This method converts the platform device property name into platform interface property name.
        /// It returns an empty string if it does not fit.
        /// </summary>
        /// <param name="DevicePropertyName">the name of the device property</param>
        /// <returns>name of the corresponding interface property</returns>
        public string DevicePropertyNameToInterfacePropertyName(string DevicePropertyName)
        {
            string interfacePropertyName = "";

            // Only the hardware state device property is mapped, so only its changes refresh the
            // grid. Topology, routing ID and routing validity changes produce an empty string and
            // no update. The case labels are the DEV_PROP constants, so the strings there must
            // match the device property names exactly.
            switch (DevicePropertyName)
            {
                case DEV_PROP_HARDWARE_STATE:
                    // This must equal the name of the LED property below. Renaming that property
                    // without updating this string silently stops the refresh.
                    interfacePropertyName = "RapidProStateForPropertyGrid";
                    break;
                default:
                    interfacePropertyName = "";
                    break;
            }

            return interfacePropertyName;
        }

        /// <summary>
        /// Will be called if a device property has been changed.
        /// </summary>
        /// <param name="DevicePropertyName">name of the device property</param>
        public override int OnSingleDevicePropertyChanged(string DevicePropertyName)
        {
            // Unknown names, including null, map to an empty string and are ignored.
            string interfacePropertyName = DevicePropertyNameToInterfacePropertyName(DevicePropertyName);

            if ("" != interfacePropertyName)
            {
                UpdateXGridProperty(interfacePropertyName);
            }

            // The method always returns 0, whether or not any update was triggered.
            return 0;
        }

        /// <summary>
        /// Will be called if multiple device properties have been changed.
        /// </summary>
        /// <param name="DevicePropertyNames">names of the device properties</param>
        public override int OnMultipleDevicePropertiesChanged(ref string[] DevicePropertyNames)
        {
            string interfacePropertyName;
            // Each name is mapped independently. A name listed twice triggers two updates, and an
            // empty array does nothing. A null array would throw in the foreach.
            foreach (string devicePropertyName in DevicePropertyNames)
            {
                interfacePropertyName = DevicePropertyNameToInterfacePropertyName(devicePropertyName);

                if ("" != interfacePropertyName)
                {
                    UpdateXGridProperty(interfacePropertyName);
                }
            }

            // The method returns 0 regardless of how many names matched.
            return 0;
        }
        #endregion

        #region IPLatformMECalibration Members

        #region Base Class Properties - to overload the attributes

        /// <summary>
        /// This property displays the current type of the platform.
        /// </summary>
        [Browsable(true)]
        public override string TypeInternal
        {
            get
            {
                // These overrides exist to attach Browsable(true); the values come unchanged from
                // the base class.
                return base.TypeInternal;
            }
        }

        /// <summary>
        /// This property displays the variable description that is actually active for the 
        /// measurement and the tool-chain tools.
        /// </summary>
        [Browsable(true)]
        public override string ActiveVariableDescriptionInternal
        {
            get
            {
                return base.ActiveVariableDescriptionInternal;
            }
        }

        /// <summary>
        ///  Returns the full path of the current ECU image file
        /// </summary>
        [Browsable(true)]
        public override string ECUImageFullPath
        {
            get
            {
                return base.ECUImageFullPath;
            }
        }

        /// <summary>
        /// This property displays the EPK of the current measurement A2L file.
        /// </summary>
        [Browsable(true)]
        public override string EPK_A2L
        {
            get
            {
                return base.EPK_A2L;
            }
        }

        /// <summary>
        /// This property displays the current EPK of the RapidPro platform.
        /// </summary>
        [SortOrder(99300)]
        [HelpID(50429952)]
        [LocalizableDisplayName("IDS_DISPLAY_NAME_Property_EPKRapidPro", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableDescription("IDS_DESCRIPTION_Property_EPKRapidPro", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableCategory("IDS_CATEGORY_COMMON", COMMON_RESOURCES_NAMESPACE, COMMON_RESOURCES_ASSEMBLY, 99000)]
        public string EPK_RapidPro
        {
            get
            {
                // The RapidPro EPK shown in the grid and through automation is the base ECU EPK
                // value.
                return base.EPK_ECU;
            }
        }

        /// <summary>
        /// This property displays the EPK of the Rapidpro image.
        /// </summary>
        [Browsable(true)]
        public override string EPK_Image
        {
            get
            {
                return base.EPK_Image;
            }
        }

        #endregion

        /// <summary>
        /// This property displays the RapidPro state of the RapidPro pod unit connected to the platform.
        /// </summary>
        [Browsable(false)]
        public RapidProState RapidProState
        {
            get
            {
                // This default is never returned, because a failed read throws below.
                RapidProState state = RapidProState.STATE_HWCO_FAULT;

                bool success = this.ReadHardwareState(out state);
                if (!success)
                {
                    // The property never returns a fallback value. Any read failure becomes a
                    // COMException, which also affects the LED grid property built on it.
                    throw new COMException(CommonResources.IDS_EXCEPT_PROP_READ_ERROR);
                }

                return state;
            }
        }

        /// <summary>
        /// This property displays the RapidPro state as LED in the property grid.
        /// </summary>
        [SortOrder(99150)]
        [HelpID(50331649)]
        [OwnerDrawCell(typeof(OwnerDrawLedCell))]
        [LocalizableDisplayName("IDS_DISPLAY_NAME_Property_RapidProState", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableDescription("IDS_DESCRIPTION_Property_RapidProState", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableCategory("IDS_CATEGORY_COMMON", COMMON_RESOURCES_NAMESPACE, COMMON_RESOURCES_ASSEMBLY, 99000)]
        public RapidProStateLED RapidProStateForPropertyGrid
        {
            get
            {
                // A new LED wrapper is built on every read. It throws if the hardware state cannot
                // be read.
                return new RapidProStateLED(this.RapidProState);
            }
        }

        #region IPLMECalibrationProperties members

        /// <summary>
        /// This property returns the topology ID of the RapidPro solution.
        /// </summary>
        [SortOrder(99190)]
        [HelpID(50429953)]
        [LocalizableDisplayName("IDS_DISPLAY_NAME_Property_RapidProTopologyID", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableDescription("IDS_DESCRIPTION_Property_RapidProTopologyID", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableCategory("IDS_CATEGORY_COMMON", COMMON_RESOURCES_NAMESPACE, COMMON_RESOURCES_ASSEMBLY, 99000)]
        public string TopologyIdentifier
        {
            get
            {
                string value = "";

                // if not connected the TDF wont give the right value
                if (ConnectionState.CONNECTION_STATE_DISCONNECTED == this.ConnectionState)
                {
                    // When disconnected, interactive grid readers get IDS_DEFAULT_VALUE, while
                    // automation callers, detected through the AutomationFlag scope, get an
                    // exception. No device read is attempted in either case.
                    if (!AutomationFlag.IsAutomated)
                        value = CommonResources.IDS_DEFAULT_VALUE;
                    else
                        throw new COMException(CommonResources.IDS_EXCEPTION_PROPERTY_NOT_AVAILABLE);
                }
                else
                {
                    // Any state other than disconnected goes to the device. A failed read throws
                    // rather than returning the empty default.
                    bool success = this.ReadTopologyID(out value);
                    if (!success)
                    {
                        throw new COMException(CommonResources.IDS_EXCEPT_PROP_READ_ERROR);
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// This property returns the ID of the RapidPro routing.
        /// </summary>
        [SortOrder(99189)]
        [HelpID(50429954)]
        [LocalizableDisplayName("IDS_DISPLAY_NAME_Property_RapidProRoutingID", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableDescription("IDS_DESCRIPTION_Property_RapidProRoutingID", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableCategory("IDS_CATEGORY_COMMON", COMMON_RESOURCES_NAMESPACE, COMMON_RESOURCES_ASSEMBLY, 99000)]
        public string RoutingIdentifier
        {
            get
            {
                string value = "";

                // if not connected the TDF wont give the right value
                if (ConnectionState.CONNECTION_STATE_DISCONNECTED == this.ConnectionState)
                {
                    // This has the same split as TopologyIdentifier: default text for the grid and
                    // an exception for automation when disconnected.
                    if (!AutomationFlag.IsAutomated)
                        value = CommonResources.IDS_DEFAULT_VALUE;
                    else
                        throw new COMException(CommonResources.IDS_EXCEPTION_PROPERTY_NOT_AVAILABLE);
                }
                else
                {
                    // If connected, a failed routing ID read throws instead of returning an empty
                    // string.
                    bool success = this.ReadRoutingID(out value);
                    if (!success)
                    {
                        throw new COMException(CommonResources.IDS_EXCEPT_PROP_READ_ERROR);
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// This property returns the routing state of the RapidPro solution.
        /// </summary>
        [Browsable(false)]
        public RapidProRoutingState RoutingState
        {
            get
            {
                // Unlike the identifiers, there is no disconnected check here. The read is always
                // attempted, and failure throws rather than returning VALID.
                RapidProRoutingState state = RapidProRoutingState.VALID;

                bool success = this.ReadRoutingState(out state);
                if (!success)
                {
                    throw new COMException(CommonResources.IDS_EXCEPT_PROP_READ_ERROR);
                }

                return state;
            }
        }

        /// <summary>
        /// This property displays the routing state as LED in the property grid.
        /// </summary>
        [SortOrder(99188)]
        [HelpID(50429955)]
        [OwnerDrawCell(typeof(OwnerDrawLedCell))]
        [LocalizableDisplayName("IDS_DISPLAY_NAME_Property_RapidProRoutingState", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableDescription("IDS_DESCRIPTION_Property_RapidProRoutingState", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableCategory("IDS_CATEGORY_COMMON", COMMON_RESOURCES_NAMESPACE, COMMON_RESOURCES_ASSEMBLY, 99000)]
        public RapidProRoutingStateLED RoutingStateForPropertyGrid
        {
            get
            {
                // The routing LED rebuilds on every read and inherits the throwing behaviour of
                // RoutingState.
                return new RapidProRoutingStateLED(this.RoutingState);
            }
        }
        #endregion

        #region IPLMEMeasurementProperties members

        /// <summary>
        /// This property holds a reference to the memory segments collection.
        /// </summary>
        [SortOrder(99100)]
        [HelpID(50429957)]
        [DependencyInvokeBinding("CalibrationState", PlatformCalibrationState.CALIBRATION_STATE_INACTIVE)]
        [LocalizableDisplayName("IDS_DISPLAY_NAME_Property_MemorySegments", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableDescription("IDS_DESCRIPTION_Property_MemorySegments", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableCategory("IDS_CATEGORY_COMMON", COMMON_RESOURCES_NAMESPACE, COMMON_RESOURCES_ASSEMBLY, 99000)]
        [Browsable(true)]
        [Editor(typeof(MemorySegmentsTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public PmMemorySegments MemorySegments
        {
            get
            {
                // before returning the collection update it
                this.m_MemorySegments.UpdateMemorySegmentsCollection();

                // The same collection instance is always returned; only its contents are
                // refreshed.
                return this.m_MemorySegments;
            }
        }

        #endregion

        #region IPlatformMECalibration members
        /// <summary>
        /// Returns the general settings of the platform.
        /// </summary>
        [LocalizableCategory("IDS_CATEGORY_GENERAL_SETTINGS", GENERAL_SETTINGS_RESOURCES_NAMESPACE, GENERAL_SETTINGS_RESOURCES_ASSEMBLY, -10000)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public PmRapidProGeneralSettings GeneralSettings
        {
            get
            {
                // Unlike the other getters, this does no refresh and simply returns the
                // constructor-created instance.
                return this.m_GeneralSettings;
            }
        }
        #endregion

        #region IPlatformMECalibrationProperties members

        /// <summary>
        /// This read only property will be visible in the Automation API (this section) as well as in 
        /// the wizard. The latter is accomplished by the torneTec.PlatformObjects.ME.DSMEInterfaceSelectionWizardPage.
        /// </summary>
        [Browsable(false)]
        public PmMeInterfaceSelection InterfaceSelection
        {
            get
            {
                // Both the automation and grid properties return one shared instance after
                // refreshing its available interfaces.
                return this.GetInterfaceSelection();
            }
        }

        /// <summary>
        /// This read only property is part of the platform property grid but not of the Automation API. 
        /// This property uses the DSMEInterfaceSelectionTypeEditor type editor to render the special 
        /// wizard that is used to modify the inner property values.
        /// </summary>
        [HelpID(50429956)]
        [DependencyInvokeBinding("ConnectionState", ConnectionState.CONNECTION_STATE_DISCONNECTED)]
        [LocalizableDisplayName("IDS_DISPLAY_NAME_Property_RapidProInterfaceSelection", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableDescription("IDS_DESCRIPTION_Property_RapidProInterfaceSelection", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY)]
        [LocalizableCategory("IDS_CATEGORY_RapidProInterfaceSelection", RESOURCES_NAMESPACE, RESOURCES_ASSEMBLY, -1)]
        [Editor(typeof(DSMEInterfaceSelectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public PmMeInterfaceSelection InterfaceSelectionForPropertyGrid
        {
            get
            {
                // Edits made through the grid type editor change the same object that automation
                // clients see.
                return this.GetInterfaceSelection();
            }
        }

        #endregion

        #region IConnectionEvents members

        /// <summary>
        /// This event is fired when the platform has been connected.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformConnected;

        /// <summary>
        /// This event is fired when the platform has been disconnected.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformDisconnected;

        /// <summary>
        /// This event is fired when the platform has been plugged.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformPlugged;

        /// <summary>
        /// This event is fired when the platform has been unplugged.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformUnplugged;
        #endregion

        #region ICalibrationEvents members
        /// <summary>
        /// This event is fired whenever an online calibration was started successfuly.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformOnlineCalibrationStarted;

        /// <summary>
        /// This event is fired whenever an online calibration starting has been initiated on the XGrid.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformOnlineCalibrationStarting;

        /// <summary>
        /// This event is fired whenever an online calibration starting has been failed.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformOnlineCalibrationStartingFailed;

        /// <summary>
        /// This event is fired whenever an online calibration was stopped successfuly.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformOnlineCalibrationStopped;

        #endregion

        #region IMeasurementEvents members
        
        /// <summary>
        /// This event is fired whenever measurement data has been lost.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformMeasurementDataLost;

        /// <summary>
        /// This event is fired whenever a measurement was started successfuly.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformMeasurementStarted;

        /// <summary>
        /// This event is fired whenever an measurement starting has been initiated on the XGrid.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformMeasurementStarting;

        /// <summary>
        /// This event is fired whenever an measurement starting has been failed.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformMeasurementStartingFailed;

        /// <summary>
        /// This event is fired whenever a measurement was stopped successfuly.
        /// </summary>
        public event System.EventHandler<EventArgs> PlatformMeasurementStopped;
        #endregion

        #region FireEvent methods
        /// <summary>
        /// This method can be called to fire the PlatformConnected event.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformConnected()
        {
            // The FireEvent methods return the result of FireEvent from the base class. A null
            // event, meaning no subscribers, is passed straight through to FireEvent.
            return FireEvent(PlatformConnected);
        }

        /// <summary>
        /// This method can be called to fire the PlatformDisconnected event.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformDisconnected()
        {
            return FireEvent(PlatformDisconnected);
        }

        /// <summary>
        /// This method can be called to fire the PlatformPlugged event.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformPlugged()
        {
            return FireEvent(PlatformPlugged);
        }

        /// <summary>
        /// This method can be called to fire the PlatformUnplugged event.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformUnplugged()
        {
            return FireEvent(PlatformUnplugged);
        }

        /// <summary>
        /// This method can be called to fire the PlatformOnlineCalibrationStarted event.
        /// The method informs "the system" that the online calibration has been started.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformOnlineCalibrationStarted()
        {
            return FireEvent(PlatformOnlineCalibrationStarted);
        }

        /// <summary>
        /// This method can be called to fire the PlatformOnlineCalibrationStarting event.
        /// The method informs "the system" that the online calibration has been starting.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformOnlineCalibrationStarting()
        {
            return FireEvent(PlatformOnlineCalibrationStarting);
        }

        /// <summary>
        /// This method can be called to fire the PlatformOnlineCalibrationStartingFailed event.
        /// The method informs "the system" that the online calibration starting has been failed.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformOnlineCalibrationStartingFailed()
        {
            return FireEvent(PlatformOnlineCalibrationStartingFailed);
        }

        /// <summary>
        /// This method can be called to fire the PlatformOnlineCalibrationStopped event.
        /// The method informs "the system" that the online calibration has been stopped.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformOnlineCalibrationStopped()
        {
            return FireEvent(PlatformOnlineCalibrationStopped);
        }

        /// <summary>
        /// This method can be called to fire the PlatformMeasurementDataLost event.
        /// It informs the "system" that measurement data has been lost.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformMeasurementDataLost()
        {
            return FireEvent(PlatformMeasurementDataLost);
        }

        /// <summary>
        /// This method can be called to fire the PlatformMeasurementStarted event.
        /// It informs the "system" that a measurement has been started.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformMeasurementStarted()
        {
            return FireEvent(PlatformMeasurementStarted);
        }

        /// <summary>
        /// This method can be called to fire the PlatformMeasurementStarting event.
        /// It informs the "system" that a measurement configuration has been successfuly 
        /// downloaded, the measurement on the XGrid will start now.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformMeasurementStarting()
        {
            // This event signals that the configuration download succeeded and the device start is
            // beginning. PlatformMeasurementStarted or PlatformMeasurementStartingFailed reports
            // the outcome.
            return FireEvent(PlatformMeasurementStarting);
        }

        /// <summary>
        /// This method can be called to fire the PlatformMeasurementStartingFailed event.
        /// It informs the "system" that a measurement configuration has been successfuly 
        /// downloaded, the measurement on the XGrid starting has been failed.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformMeasurementStartingFailed()
        {
            // This reports a start failure after a successful configuration download, not a
            // download failure.
            return FireEvent(PlatformMeasurementStartingFailed);
        }

        /// <summary>
        /// This method can be called to fire the PlatformMeasurementStopped event.
        /// It informs the "system" that a measurement has been stopped.
        /// </summary>
        /// <returns>int</returns>
        public int OnPlatformMeasurementStopped()
        {
            return FireEvent(PlatformMeasurementStopped);
        }

        #endregion

        #endregion

    }
}
