using System.Windows.Forms;
using torneTec.PlatformObjects.ME;

namespace torneTec.PlatformObjects.Controls
{
    /// <summary>
    /// Lists memory segments, one row each with name, start address and size.
    /// </summary>
    public class MemorySegmentsControl : UserControl
    {
        private ListView m_Segments = new ListView();

        /// <summary>Builds the empty list.</summary>
        public MemorySegmentsControl()
        {
            m_Segments.Dock = DockStyle.Fill;
            m_Segments.View = View.Details;
            m_Segments.Columns.Add("Name", 120);
            m_Segments.Columns.Add("Start", 100);
            m_Segments.Columns.Add("Size", 100);
            this.Controls.Add(m_Segments);
        }

        /// <summary>
        /// Lists the segments
        /// </summary>
        /// <param name="MemorySegments">the segments</param>
        public void InitData(PmMemorySegments MemorySegments)
        {
            m_Segments.Items.Clear();
            for (int i = 0; i < MemorySegments.Count; ++i)
            {
                PmMemorySegment segment = (PmMemorySegment)MemorySegments.Item(i);
                m_Segments.Items.Add(new ListViewItem(new string[] { segment.Name, "0x" + segment.StartAddress.ToString("X8"), "0x" + segment.Size.ToString("X") }));
            }
        }
    }
}
