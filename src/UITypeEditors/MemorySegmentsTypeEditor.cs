using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using torneTec.PlatformObjects.Controls;
using torneTec.PlatformObjects.ME;

namespace torneTec.PlatformObjects.UITypeEditors
{
    /// <summary>
    /// Shows the memory segments of the edited value in a dialog.
    /// </summary>
    public class MemorySegmentsTypeEditor : UITypeEditor
    {
        /// <summary>
        /// The editor is a modal dialog
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Shows the segments through the grid's editor service
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            PmMemorySegments segments = value as PmMemorySegments;
            if (service != null && segments != null)
            {
                MemorySegmentsControl control = new MemorySegmentsControl();
                control.InitData(segments);
                using (Form dialog = new Form())
                {
                    control.Dock = DockStyle.Fill;
                    dialog.Controls.Add(control);
                    service.ShowDialog(dialog);
                }
            }
            return value;
        }
    }
}
