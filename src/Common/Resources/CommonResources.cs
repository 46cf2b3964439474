using System.Globalization;
using System.Resources;

namespace torneTec.PlatformObjects.Common.Resources
{
    /// <summary>
    /// Strongly typed access to the common resource strings.
    /// </summary>
    public class CommonResources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// The resource manager of this class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("torneTec.PlatformObjects.Common.Resources.CommonResources", typeof(CommonResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Culture of the lookups; the current UI culture when null.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>Text shown for a value that cannot be read.</summary>
        public static string IDS_DEFAULT_VALUE
        {
            get { return ResourceManager.GetString("IDS_DEFAULT_VALUE", Culture); }
        }

        /// <summary>A property could not be read from the device.</summary>
        public static string IDS_EXCEPT_PROP_READ_ERROR
        {
            get { return ResourceManager.GetString("IDS_EXCEPT_PROP_READ_ERROR", Culture); }
        }

        /// <summary>A property is not available while disconnected.</summary>
        public static string IDS_EXCEPTION_PROPERTY_NOT_AVAILABLE
        {
            get { return ResourceManager.GetString("IDS_EXCEPTION_PROPERTY_NOT_AVAILABLE", Culture); }
        }

        /// <summary>No device is assigned.</summary>
        public static string IDS_EXCEPTION_NO_DEVICE
        {
            get { return ResourceManager.GetString("IDS_EXCEPTION_NO_DEVICE", Culture); }
        }

        /// <summary>The device does not belong to the platform's type.</summary>
        public static string IDS_EXCEPTION_DEVICE_NOT_MATCHING
        {
            get { return ResourceManager.GetString("IDS_EXCEPTION_DEVICE_NOT_MATCHING", Culture); }
        }

        /// <summary>The operation is not allowed in the current state.</summary>
        public static string IDS_EXCEPTION_OPERATION_NOT_ALLOWED
        {
            get { return ResourceManager.GetString("IDS_EXCEPTION_OPERATION_NOT_ALLOWED", Culture); }
        }

        /// <summary>The value is not supported.</summary>
        public static string IDS_EXCEPTION_VALUE_NOT_SUPPORTED
        {
            get { return ResourceManager.GetString("IDS_EXCEPTION_VALUE_NOT_SUPPORTED", Culture); }
        }
    }
}
