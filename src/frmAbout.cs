using System;
using System.Windows.Forms;

namespace UsbApp
{
    /// <summary>
    /// Help > About: the product name and version.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblProductName.Text = Application.ProductName;
            lblVersion.Text = Application.ProductVersion;
        }

        /// <summary>
        /// The form is shown modeless (Show), so the button closes it itself.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
