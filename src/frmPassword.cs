using System;
using System.Windows.Forms;
using UsbApp.Properties;

namespace UsbApp
{
    /// <summary>
    /// Options > Change password: keeps one password in the user-scoped password setting (empty at
    /// first). Nothing else in the program checks it.
    /// </summary>
    public partial class frmPassword : Form
    {
        public frmPassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refuses a wrong current password, an empty new one and a confirmation that differs, in
        /// that order, each with its message; otherwise saves the new password and closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string message = null;
            if (txtCurrent.Text != (Settings.Default.password ?? ""))
                message = StringsResource.Current_password_wrong;
            else if (txtNew.Text.Length == 0)
                message = StringsResource.Can_t_be_empty;
            else if (txtConfirm.Text != txtNew.Text)
                message = StringsResource.Confirm_password_wrong;

            if (message != null)
            {
                MessageBox.Show(this, message, Application.ProductName);
                return;
            }
            Settings.Default.password = txtNew.Text;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
