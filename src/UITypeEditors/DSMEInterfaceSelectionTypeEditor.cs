using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using torneTec.PlatformObjects.ME;

namespace torneTec.PlatformObjects.UITypeEditors
{
    /// <summary>
    /// Shows the interface selection page for the edited selection in a dialog.
    /// </summary>
    public class DSMEInterfaceSelectionTypeEditor : UITypeEditor
    {
        /// <summary>
        /// The editor is a modal dialog
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Shows the page through the grid's editor service; the choice made there is the selection
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            PmMeInterfaceSelection selection = value as PmMeInterfaceSelection;
            if (service != null && selection != null)
            {
                using (Form dialog = new Form())
                {
                    DSMEInterfaceSelectionWizardPage page = new DSMEInterfaceSelectionWizardPage(selection);
                    page.Dock = DockStyle.Fill;
                    dialog.Controls.Add(page);
                    service.ShowDialog(dialog);
                }
            }
            return value;
        }
    }
}
