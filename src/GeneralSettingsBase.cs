/*
 * Holds one platform's general settings as plain values, with defaults set on the fields, and
 * refuses a start or resume calibration behaviour the platform cannot support. The constructor
 * keeps the platform, which is read only when a calibration behaviour is checked.
 * SupportsOnlineCalibrationBehavior accepts a value only if it is a named member of
 * OnlineCalibrationBehavior and the platform's Capabilities include calibration. The two checked
 * setters call RequireSupported before storing, so a refused value leaves the previous one in
 * place. Every property is virtual and marked Browsable(false), so a property grid showing this
 * object lists none of them.
 */
using System;
using System.ComponentModel;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common.Resources;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// General settings of a platform
    /// </summary>
    public class GeneralSettingsBase
    {
        #region object variables
        /// <summary>
        /// Only the support checks read this; the constructor does not check for null, so a null
        /// platform fails first when a calibration behaviour is set or checked.
        /// </summary>
        private DeviceExtensionBase m_Platform;
        private AutomaticReconnectBehavior m_AutomaticReconnectBehavior = AutomaticReconnectBehavior.AUTOMATIC_RECONNECT_BEHAVIOR_NONE;
        private bool m_ConfirmAutomaticPageSwitch = true;
        private bool m_CrossRead = false;
        private bool m_DisplayStatusInformation = true;
        private InitialPageType m_InitialPage = InitialPageType.INITIAL_PAGE_WORKING_PAGE;
        /// <summary>
        /// These defaults are never checked against the platform, so a platform without calibration
        /// still reports the working page for both behaviours.
        /// </summary>
        private OnlineCalibrationBehavior m_ResumeOnlineCalibrationBehavior = OnlineCalibrationBehavior.ONLINE_CALIBRATION_BEHAVIOR_WORKING_PAGE;
        private OnlineCalibrationBehavior m_StartOnlineCalibrationBehavior = OnlineCalibrationBehavior.ONLINE_CALIBRATION_BEHAVIOR_WORKING_PAGE;
        private bool m_VerifyPageConsistency = true;
        #endregion

        /// <summary>Initialises the settings of a platform.</summary>
        /// <param name="Platform">The platform.</param>
        public GeneralSettingsBase(DeviceExtensionBase Platform)
        {
            m_Platform = Platform;
        }

        #region Settings
        /// <summary>
        /// Behaviour of the automatic reconnect
        /// </summary>
        [Browsable(false)]
        public virtual AutomaticReconnectBehavior AutomaticReconnectBehavior
        {
            get
            {
                return m_AutomaticReconnectBehavior;
            }
            set
            {
                m_AutomaticReconnectBehavior = value;
            }
        }

        /// <summary>
        /// Confirm an automatic page switch
        /// </summary>
        [Browsable(false)]
        public virtual bool ConfirmAutomaticPageSwitch
        {
            get
            {
                return m_ConfirmAutomaticPageSwitch;
            }
            set
            {
                m_ConfirmAutomaticPageSwitch = value;
            }
        }

        /// <summary>
        /// Cross read
        /// </summary>
        [Browsable(false)]
        public virtual bool CrossRead
        {
            get
            {
                return m_CrossRead;
            }
            set
            {
                m_CrossRead = value;
            }
        }

        /// <summary>
        /// Display status information
        /// </summary>
        [Browsable(false)]
        public virtual bool DisplayStatusInformation
        {
            get
            {
                return m_DisplayStatusInformation;
            }
            set
            {
                m_DisplayStatusInformation = value;
            }
        }

        /// <summary>
        /// Page active after connecting
        /// </summary>
        [Browsable(false)]
        public virtual InitialPageType InitialPage
        {
            get
            {
                return m_InitialPage;
            }
            set
            {
                m_InitialPage = value;
            }
        }

        /// <summary>
        /// Behaviour when the online calibration resumes; an unsupported value is refused
        /// </summary>
        [Browsable(false)]
        public virtual OnlineCalibrationBehavior ResumeOnlineCalibrationBehavior
        {
            get
            {
                return m_ResumeOnlineCalibrationBehavior;
            }
            set
            {
                // The check runs before the store, so a refused value throws and leaves the old
                // behaviour; on a platform without calibration every value, even the default, is
                // refused.
                RequireSupported(SupportsResumeOnlineCalibrationBehavior(value));
                m_ResumeOnlineCalibrationBehavior = value;
            }
        }

        /// <summary>
        /// Behaviour when the online calibration starts; an unsupported value is refused
        /// </summary>
        [Browsable(false)]
        public virtual OnlineCalibrationBehavior StartOnlineCalibrationBehavior
        {
            get
            {
                return m_StartOnlineCalibrationBehavior;
            }
            set
            {
                // A number cast to OnlineCalibrationBehavior that names no member fails
                // Enum.IsDefined and is refused even on a platform that calibrates.
                RequireSupported(SupportsStartOnlineCalibrationBehavior(value));
                m_StartOnlineCalibrationBehavior = value;
            }
        }

        /// <summary>
        /// Verify the page consistency
        /// </summary>
        [Browsable(false)]
        public virtual bool VerifyPageConsistency
        {
            get
            {
                return m_VerifyPageConsistency;
            }
            set
            {
                m_VerifyPageConsistency = value;
            }
        }
        #endregion

        #region Supported behaviours
        /// <summary>
        /// True for a defined behaviour when the platform can calibrate online
        /// </summary>
        public bool SupportsStartOnlineCalibrationBehavior(OnlineCalibrationBehavior Behavior)
        {
            // Start and resume share one rule, so they accept the same values.
            return SupportsOnlineCalibrationBehavior(Behavior);
        }

        /// <summary>
        /// True for a defined behaviour when the platform can calibrate online
        /// </summary>
        public bool SupportsResumeOnlineCalibrationBehavior(OnlineCalibrationBehavior Behavior)
        {
            return SupportsOnlineCalibrationBehavior(Behavior);
        }

        private bool SupportsOnlineCalibrationBehavior(OnlineCalibrationBehavior Behavior)
        {
            // Capabilities tests whether the platform's class implements IPlatformCalibration, so
            // the answer depends on the class, not on connection or calibration state.
            return Enum.IsDefined(typeof(OnlineCalibrationBehavior), Behavior)
                && (m_Platform.Capabilities & Capabilities.CAPABILITIES_CALIBRATION) != 0;
        }

        private static void RequireSupported(bool Supported)
        {
            if (!Supported)
            {
                // Set through reflection, as the example host does, this exception arrives wrapped
                // in TargetInvocationException.
                throw new ArgumentException(CommonResources.IDS_EXCEPTION_VALUE_NOT_SUPPORTED);
            }
        }
        #endregion
    }
}
