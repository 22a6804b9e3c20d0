using System;
using System.Globalization;
using System.Windows.Forms;
using USBHIDUtiltity;

namespace UsbApp
{
    /// <summary>
    /// The CN reader tab: creates the DESFire configuration card (DesfireConfigCard) and the
    /// DESFire user card (DesfireUserCard) on the programmer.
    /// </summary>
    /// <remarks>
    /// Each card goes out as one or more reports (DesfireWriteConfigCard 0xA8,
    /// DesfireWriteUserCard 0xAC): [2..4] application ID, most significant byte first; [5] file
    /// number; [6..21] the AES key the application is opened with; [22..37] the AES key it has
    /// afterwards (the same key when it does not change); [38] offset in the file; [39] count n;
    /// [40..39+n] the data, at most DataPerReport bytes. The 64-byte configuration card takes
    /// three reports, the 16-byte user card one. Every report answers Ok 0xC0, WrongKeyA 0xD6
    /// (the key does not open the application), NoCard 0xDE or Fail 0xD0.
    /// </remarks>
    public partial class CPR27panel : UserControl
    {
        /// <summary>
        /// Data bytes one report carries.
        /// </summary>
        public const int DataPerReport = 24;

        /// <summary>
        /// The panel whose card is being written. SendReceveUSB reaches it here to fill the reports
        /// and to hand back the replies.
        /// </summary>
        public static CPR27panel Current;

        private string title;
        private int appID;
        private byte fileNumber;
        private byte[] currentKey;
        private byte[] newKey;
        private byte[] fileData;
        private int offset;

        public CPR27panel()
        {
            InitializeComponent();
            cmbReaderWiegand.SelectedIndex = 0;
            cmbKeypadFormat.SelectedIndex = 0;
            cmbKeypadBacklight.SelectedIndex = 0;
            cmbUserWiegand.SelectedIndex = 0;
        }

        #region Control handlers
        private void btnCreateConfigCard_Click(object sender, EventArgs e)
        {
            byte[] newAESKey, oldAESKey, readerAppID, keyA;
            if (!HexValid(txtNewAESKey, 32, out newAESKey) || !HexValid(txtOldAESKey, 32, out oldAESKey) ||
                !HexValid(txtReaderAppID, 6, out readerAppID) || !HexValid(txtMifareKeyA, 12, out keyA))
            {
                return;
            }
            DesfireConfigCard card = new DesfireConfigCard();
            card.New128bitAESKey = newAESKey;
            card.Old128bitAESKey = oldAESKey;
            card.IsLED = chkLED.Checked;
            card.IsBuzzer = chkBuzzer.Checked;
            // The combo items follow the enum order.
            card.ReaderWFormat = (Enums.eWwiegandFormat)cmbReaderWiegand.SelectedIndex;
            card.CustomWiegandLength = (int)numCustomWiegandLength.Value;
            card.KeypadFormat = (Enums.eKeypadFormat)cmbKeypadFormat.SelectedIndex;
            card.KeypadBackLight = cmbKeypadBacklight.SelectedIndex;
            card.ApplicationID = readerAppID;
            card.FileNumber = (uint)numReaderFile.Value;
            card.IsO2S = chkO2S.Checked;
            card.IsCSN = chkCSN.Checked;
            card.MifareNewKeyA = keyA;
            card.MifareSectorNumber = (int)numMifareSector.Value;
            card.MifareBlockNumber = (int)numMifareBlock.Value;
            card.MifareByteOffset = (int)numMifareByteOffset.Value;
            card.IsReverse = chkReaderReverse.Checked;
            card.IsHostControl = chkHostControl.Checked;

            // The configuration card lives in its own application under configKey, which it keeps.
            Start(Enums.enCommandLine.DesfireWriteConfigCard, StringsResource.CreateDESFireConfiguraitonCard,
                card.ConfigAppID, card.ConfigFileNumber, card.configKey, card.configKey, card.GetConfigCardArray());
        }

        private void btnCreateUserCard_Click(object sender, EventArgs e)
        {
            byte[] key, keyCurrent, userAppID;
            decimal id;
            if (!HexValid(txtUserKey, 32, out key) || !HexValid(txtUserCurrentKey, 32, out keyCurrent) ||
                !HexValid(txtUserAppID, 6, out userAppID) || !UserIDValid(out id))
            {
                return;
            }
            DesfireUserCard card = new DesfireUserCard();
            card.Desfire128bitKey = key;
            card.Desfire128bitKeyCurrent = keyCurrent;
            card.ApplicationID = (userAppID[0] << 16) | (userAppID[1] << 8) | userAppID[2];
            card.ApplicationFile = (int)numUserFile.Value;
            card.IdWiegandFormat = (Enums.eWwiegandFormat)cmbUserWiegand.SelectedIndex;
            card.userID = id;
            card.userFC = (uint)numUserFC.Value;
            card.IsReverse = chkUserReverse.Checked;
            card.FillFileData();

            // The card is opened with its current key and left with the new one.
            Start(Enums.enCommandLine.DesfireWriteUserCard, StringsResource.CreateDESfireUserCard,
                card.ApplicationID, (byte)card.ApplicationFile, card.Desfire128bitKeyCurrent, card.Desfire128bitKey, card.FileData);
        }

        private void cmbReaderWiegand_SelectedIndexChanged(object sender, EventArgs e)
        {
            numCustomWiegandLength.Enabled = cmbReaderWiegand.SelectedIndex == (int)Enums.eWwiegandFormat.wiegandCustom;
        }

        private void cmbUserWiegand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the 26-bit number carries the facility code.
            numUserFC.Enabled = cmbUserWiegand.SelectedIndex == (int)Enums.eWwiegandFormat.wiegand26;
        }
        #endregion Control handlers

        #region Public methods
        /// <summary>
        /// Puts the next part of the card into the report SendData has just made. Parts after the
        /// first open the application with the key the first one left on it.
        /// </summary>
        public void FillReport(byte[] report)
        {
            report[2] = (byte)(appID >> 16);
            report[3] = (byte)(appID >> 8);
            report[4] = (byte)appID;
            report[5] = fileNumber;
            Array.Copy(offset == 0 ? currentKey : newKey, 0, report, 6, 16);
            Array.Copy(newKey, 0, report, 22, 16);
            int count = Math.Min(DataPerReport, fileData.Length - offset);
            report[38] = (byte)offset;
            report[39] = (byte)count;
            Array.Copy(fileData, offset, report, 40, count);
        }

        /// <summary>
        /// Takes the programmer's reply to a report of FillReport: Ok sends the next part or ends
        /// the card; any other answer ends it as failed.
        /// </summary>
        public void ReceiveDesfireWrite(byte[] rec)
        {
            switch ((Enums.enCommandLineResponse)rec[1])
            {
                case Enums.enCommandLineResponse.Ok:
                    if (offset == 0)
                    {
                        Globals.frmSniffer.AddMessage(StringsResource.SelectApplication);
                        Globals.frmSniffer.AddMessage(StringsResource.Authentication);
                        Globals.frmSniffer.AddMessage(StringsResource.CreateDataFile);
                    }
                    Globals.frmSniffer.AddMessage(StringsResource.Writing_data);
                    offset += DataPerReport;
                    if (offset < fileData.Length)
                    {
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        return;
                    }
                    if (BitConverter.ToString(currentKey) != BitConverter.ToString(newKey))
                    {
                        Globals.frmSniffer.AddMessage(StringsResource.LoadKey);
                    }
                    Finish(StringsResource.succeed);
                    break;

                case Enums.enCommandLineResponse.WrongKeyA:
                    Globals.frmSniffer.AddMessage(StringsResource.SelectApplication);
                    Globals.frmSniffer.AddMessage(StringsResource.Authentication + " " + StringsResource.fail);
                    Finish(StringsResource.fail);
                    break;

                case Enums.enCommandLineResponse.NoCard:
                    Finish(StringsResource.fail + ", " + StringsResource.no_card);
                    break;

                default:
                    Finish(StringsResource.fail);
                    break;
            }
        }
        #endregion Public methods

        #region Private methods
        private void Start(Enums.enCommandLine command, string text, int aid, byte file, byte[] key, byte[] changeKey, byte[] data)
        {
            if (Globals.frmSniffer.Cursor == Cursors.WaitCursor)
            {
                return;
            }
            if (Globals.frmSniffer.lblStatus.Tag.ToString() != "c")
            {
                MessageBox.Show(this, StringsResource.MiFare_Programming_Reader_disconnected_from_PC, Application.ProductName,
                    MessageBoxButtons.OK);
                return;
            }
            Current = this;
            title = text;
            appID = aid;
            fileNumber = file;
            currentKey = key;
            newKey = changeKey;
            fileData = data;
            offset = 0;
            Globals.frmSniffer.AddMessage(title);
            Globals.CommandStructure.CommandLine = command;
            if (!SendReceveUSB.SendData(command))
            {
                Finish(StringsResource.fail);
            }
        }

        /// <summary>
        /// Logs the card's result and returns the program to idle.
        /// </summary>
        private void Finish(string result)
        {
            Globals.frmSniffer.AddMessage(title + " " + result);
            Globals.frmSniffer.StatusProgramDefault(false);
        }

        /// <summary>
        /// A key or application ID box must hold exactly the given number of hex digits; a wrong
        /// one shows its message and takes the focus.
        /// </summary>
        private bool HexValid(TextBox box, int digits, out byte[] bytes)
        {
            bytes = null;
            string text = box.Text.Trim();
            string message = null;
            if (text.Length == 0)
            {
                message = StringsResource.Can_t_be_empty;
            }
            else if (!Array.TrueForAll(text.ToCharArray(), Uri.IsHexDigit))
            {
                message = StringsResource.Wrong_HEX_Format;
            }
            else if (text.Length != digits)
            {
                message = StringsResource.Wrong_value;
            }
            if (message != null)
            {
                MessageBox.Show(this, message, Application.ProductName);
                box.Focus();
                return false;
            }
            int discarded;
            bytes = HexEncoding.GetBytes(text, out discarded);
            return true;
        }

        /// <summary>
        /// The user ID is a whole decimal number; a 26-bit card holds it in 16 bits beside the
        /// facility code.
        /// </summary>
        private bool UserIDValid(out decimal id)
        {
            string message = null;
            if (!decimal.TryParse(txtUserID.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out id))
            {
                message = txtUserID.Text.Trim().Length == 0 ? StringsResource.Can_t_be_empty : StringsResource.Wrong_value;
            }
            else if (cmbUserWiegand.SelectedIndex == (int)Enums.eWwiegandFormat.wiegand26 && id > 65535)
            {
                message = StringsResource.Wrong_value;
            }
            if (message != null)
            {
                MessageBox.Show(this, message, Application.ProductName);
                txtUserID.Focus();
                return false;
            }
            return true;
        }
        #endregion Private methods
    }
}
