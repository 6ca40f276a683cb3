/*
 * The constructor fills the settings dialog's controls from SettingsData, and OK writes them back.
 * Cancel writes nothing, so the shared fields stay as they were.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SupCom2_Mod_Manager
{
    public partial class frmSettings : Form
    {
        public frmSettings()
        {
            InitializeComponent();
            txtModDataFolder.Text = SettingsData.ModDataFolder;
            txtSC2Folder.Text = SettingsData.SC2Folder;
            chkPersistentLoading.Checked = SettingsData.PersistentLoading;
            chkEnableLogging.Checked = SettingsData.EnableLogging;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SettingsData.ModDataFolder = txtModDataFolder.Text;
            SettingsData.SC2Folder = txtSC2Folder.Text;
            // A folder typed without a trailing separator gets one, because paths such as
            // GetSupCom2DataPath append names directly.
            if (!SettingsData.SC2Folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                SettingsData.SC2Folder += Path.DirectorySeparatorChar;
            SettingsData.PersistentLoading = chkPersistentLoading.Checked;
            SettingsData.EnableLogging = chkEnableLogging.Checked;
        }
    }
}
