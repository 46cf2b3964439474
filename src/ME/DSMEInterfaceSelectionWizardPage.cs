using System;
using System.Windows.Forms;

namespace torneTec.PlatformObjects.ME
{
    /// <summary>
    /// Wizard page that lists the available interfaces and selects the one chosen.
    /// </summary>
    public class DSMEInterfaceSelectionWizardPage : UserControl
    {
        private PmMeInterfaceSelection m_InterfaceSelection;
        private ListBox m_Interfaces = new ListBox();

        /// <summary>Builds the page on a selection.</summary>
        /// <param name="InterfaceSelection">The selection the page changes.</param>
        public DSMEInterfaceSelectionWizardPage(PmMeInterfaceSelection InterfaceSelection)
        {
            m_InterfaceSelection = InterfaceSelection;
            m_Interfaces.Dock = DockStyle.Fill;
            m_Interfaces.Items.AddRange(InterfaceSelection.AvailableInterfaces);
            if (InterfaceSelection.SelectedInterface != null)
            {
                m_Interfaces.SelectedItem = InterfaceSelection.SelectedInterface;
            }
            m_Interfaces.SelectedIndexChanged += OnInterfaceChosen;
            this.Controls.Add(m_Interfaces);
        }

        private void OnInterfaceChosen(object sender, EventArgs e)
        {
            if (m_Interfaces.SelectedItem != null)
            {
                m_InterfaceSelection.SelectedInterface = (string)m_Interfaces.SelectedItem;
            }
        }
    }
}
