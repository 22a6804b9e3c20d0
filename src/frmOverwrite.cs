using System;
using System.Windows.Forms;
using UsbApp.Properties;

namespace UsbApp
{
    /// <summary>
    /// Options > Card overwrite: the overwriteFinger setting. When it is on, the card jobs test a
    /// card first and ask before they overwrite it.
    /// </summary>
    public partial class frmOverwrite : Form
    {
        public frmOverwrite()
        {
            InitializeComponent();
            chkOverwrite.Checked = Settings.Default.overwriteFinger;
        }

        /// <summary>
        /// Saves the check box into the setting and closes. Cancel closes without saving.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.overwriteFinger = chkOverwrite.Checked;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
