using System;
using System.Runtime.InteropServices;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common.Resources;

namespace torneTec.PlatformObjects.ME
{
    /// <summary>
    /// Interface through which the RapidPro is reached, chosen from those the device offers in its
    /// property Interfaces ("NAME;NAME;...").
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PmMeInterfaceSelection : IPmMeInterfaceSelection
    {
        private const string DEV_PROP_INTERFACES = "Interfaces";

        private DeviceExtensionBase m_Platform;
        private string[] m_AvailableInterfaces = new string[0];
        private string m_SelectedInterface = null;

        /// <summary>Initialises the selection of a platform.</summary>
        /// <param name="Platform">The platform.</param>
        public PmMeInterfaceSelection(DeviceExtensionBase Platform)
        {
            m_Platform = Platform;
        }

        #region IPmMeInterfaceSelection members
        /// <summary>
        /// Names of the interfaces the device offers
        /// </summary>
        public string[] AvailableInterfaces
        {
            get
            {
                return m_AvailableInterfaces;
            }
        }

        /// <summary>
        /// Name of the selected interface; only an available name is taken
        /// </summary>
        public string SelectedInterface
        {
            get
            {
                return m_SelectedInterface;
            }
            set
            {
                if (Array.IndexOf(m_AvailableInterfaces, value) < 0)
                {
                    throw new ArgumentException(CommonResources.IDS_EXCEPTION_VALUE_NOT_SUPPORTED);
                }
                m_SelectedInterface = value;
            }
        }
        #endregion

        /// <summary>
        /// Reads the interfaces the device offers; a selected name no longer offered is cleared.
        /// </summary>
        public void UpdateAvailableInterfaces()
        {
            object value;
            m_Platform.GetDevicePropertyValue(DEV_PROP_INTERFACES, out value);
            string interfaces = value as string;
            m_AvailableInterfaces = interfaces == null ? new string[0] : interfaces.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (Array.IndexOf(m_AvailableInterfaces, m_SelectedInterface) < 0)
            {
                m_SelectedInterface = null;
            }
        }

        /// <summary>
        /// The selected interface, as the grid shows it
        /// </summary>
        public override string ToString()
        {
            return m_SelectedInterface ?? "";
        }
    }
}
