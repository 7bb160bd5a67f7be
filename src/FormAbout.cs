/*
 * Shows the About dialog with the given title, the first tool name, the product version, the MAC
 * address and whether the registration gives full functionality.
 */
using System.Windows.Forms;

namespace EvnoMex
{
    public partial class FormAbout : Form
    {
        public FormAbout(Registration registration, string title)
        {
            // Must run first, because it creates the labels that the lines below write to.
            InitializeComponent();

            label_Title.Text = title;
            label_ToolName.Text = "Tool: " + registration.ToolName[0];
            label_Version.Text = "Version: " + Application.ProductVersion;
            label_MacAddress.Text = "MAC address: " + registration.MacAddress;
            label_Registration.Text = registration.OkFullFunctionality ? "Full version, registered on this machine." : "Trial version, not registered on this machine.";
        }
    }
}
