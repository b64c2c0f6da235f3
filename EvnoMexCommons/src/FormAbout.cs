using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// About dialog of a tool: its name, description, licence state and this machine's address.
    /// </summary>
    public partial class FormAbout : Form
    {
        public FormAbout(Registration registration, string description)
        {
            InitializeComponent();
            Text = "About " + registration.ToolName[0];
            label_ToolName.Text = registration.ToolName[0];
            label_Description.Text = description;
            label_License.Text = registration.OkFullFunctionality ? "Registered" : "Evaluation version";
            label_MacAddress.Text = "MAC address: " + registration.MacAddress;
        }
    }
}
