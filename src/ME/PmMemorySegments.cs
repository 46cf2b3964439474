using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects.Common.Resources;

namespace torneTec.PlatformObjects.ME
{
    /// <summary>
    /// Memory segments of the ECU, read from the device property MemorySegments
    /// ("NAME:START:SIZE;..." with hexadecimal numbers).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PmMemorySegments : IPmMemorySegments
    {
        private const string DEV_PROP_MEMORY_SEGMENTS = "MemorySegments";

        private DeviceExtensionBase m_Platform;
        private PmMemorySegment[] m_Segments = new PmMemorySegment[0];

        /// <summary>Initialises the collection of a platform.</summary>
        /// <param name="Platform">The platform.</param>
        public PmMemorySegments(DeviceExtensionBase Platform)
        {
            m_Platform = Platform;
        }

        #region IPmMemorySegments members
        /// <summary>
        /// Number of segments
        /// </summary>
        public int Count
        {
            get
            {
                return m_Segments.Length;
            }
        }

        /// <summary>
        /// The PmMemorySegment at Index
        /// </summary>
        public object Item(int Index)
        {
            return m_Segments[Index];
        }
        #endregion

        /// <summary>
        /// Rebuilds the collection from the device; an entry that does not parse fails the read.
        /// </summary>
        public void UpdateMemorySegmentsCollection()
        {
            object value;
            List<PmMemorySegment> segments = new List<PmMemorySegment>();
            if (m_Platform.GetDevicePropertyValue(DEV_PROP_MEMORY_SEGMENTS, out value))
            {
                try
                {
                    foreach (string entry in ((string)value).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = entry.Split(':');
                        if (parts.Length != 3)
                        {
                            throw new FormatException(entry);
                        }
                        segments.Add(new PmMemorySegment(parts[0], Convert.ToUInt32(parts[1], 16), Convert.ToUInt32(parts[2], 16)));
                    }
                }
                catch (SystemException)
                {
                    throw new COMException(CommonResources.IDS_EXCEPT_PROP_READ_ERROR);
                }
            }
            m_Segments = segments.ToArray();
        }
    }

    /// <summary>
    /// One memory segment of the ECU
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PmMemorySegment
    {
        internal PmMemorySegment(string Name, uint StartAddress, uint Size)
        {
            this.Name = Name;
            this.StartAddress = StartAddress;
            this.Size = Size;
        }

        /// <summary>Name of the segment</summary>
        public string Name { get; private set; }

        /// <summary>Start address of the segment</summary>
        public uint StartAddress { get; private set; }

        /// <summary>Size of the segment in bytes</summary>
        public uint Size { get; private set; }
    }
}
