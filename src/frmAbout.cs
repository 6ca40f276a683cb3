/*
 * Dialog that shows the program name and frmMain's version text.
 */
using System.Windows.Forms;

namespace SupCom2_Mod_Manager
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblVersion.Text = "版本 Version " + frmMain.Version;
        }
    }
}
