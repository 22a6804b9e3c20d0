/*
 * Drives the main form's connection status, operation menus and card commands for a USB HID reader
 * that programs MiFare cards. Connection changes arrive in StatusConnectDisconnect, which keeps
 * the state in lblStatus.Tag ("c" or "d") and adds or removes reader tabs; mnuHelpAbout_Click and
 * btnFingerStart_Click check that tag before sending anything. The Populate methods fill each
 * tab's operations combo from a SortedList keyed by Enums.enOperationsOnCards, and
 * btnFingerStart_Click and SectorsValidate map the selected index back to that key to choose a
 * command. Shared state lives in Globals.CommandStructure and Globals.StatusProgram, which
 * StatusProgramDefault resets, for example when tmrAsk_Tick stops waiting for a reply.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using UsbLibrary;
using System.Threading;
using USBHIDUtiltity;

namespace UsbApp
{
    /// <summary>
    /// C# HID Class Library - HID USB Port Sniffer
    /// </summary>
    public partial class Sniffer : System.Windows.Forms.Form
    {
        /// <summary>
        /// PopulateOperationTypesCard :.
        /// </summary>
        private void PopulateOperationTypesCard()
        {
            // Set by the switch below from radSector on every tab. It decides whether the full
            // card menu or only the two read operations are offered.
            bool idInSector = false;
            System.Windows.Forms.ComboBox operationsCombo = null;
            // A SortedList orders entries by key, so the combo lists operations in the numeric
            // order of Enums.enOperationsOnCards, not in the order of the Add calls. Adding the
            // same key twice throws ArgumentException.
            SortedList sortOperation = new SortedList();
            
            // The sector state is read from radSector on every tab. Any other tab leaves operationsCombo
            // null, and the Clear call then throws.
            switch (Globals.frmSniffer.tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":
                    idInSector = radSector.Checked;
                    operationsCombo = cmbSectorOperations;
                    break;
                case "tabSwipeReader":
                    idInSector = radSector.Checked;
                    operationsCombo = cmbFingerOperations;
                    break;
                case "tabCapacityReader":
                    idInSector = radSector.Checked;
                    operationsCombo = cmbCapacityOperations;
                    break;
            }
            // Clearing first keeps switching modes from piling new entries onto the old ones.
            operationsCombo.Items.Clear();
            // In sector mode the menu holds eight card operations. Otherwise only reading the
            // configuration card and reading the serial number and card type are offered.
            if (idInSector)
            {
                sortOperation.Add(Enums.enOperationsOnCards.ReadConfigurationCard, StringsResource.Read_Configuration_Card);
                sortOperation.Add(Enums.enOperationsOnCards.ProgramIDintoUserCard, StringsResource.Program_ID_into_User_Card);
                sortOperation.Add(Enums.enOperationsOnCards.ReadIDfromUserCard, StringsResource.Read_ID_from_User_Card);
                sortOperation.Add(Enums.enOperationsOnCards.ChangeUserCardKeyA, StringsResource.Change_User_Card_KeyA_on_selected_sector);
                sortOperation.Add(Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors, StringsResource.Change_User_Card_KeyA_on_all_sector);
                sortOperation.Add(Enums.enOperationsOnCards.TestCardKeyAAllSectors, StringsResource.Change_User_Card_KeyA_and_erase_data_all_sectors);
                sortOperation.Add(Enums.enOperationsOnCards.EraseUserCardBlock, StringsResource.Erase_User_Card_selected_block);
                sortOperation.Add(Enums.enOperationsOnCards.ReadSerialNumberAndCardType, StringsResource.Read_serial_number_and_card_type);
            }
            else
            {
                sortOperation.Add(Enums.enOperationsOnCards.ReadConfigurationCard, StringsResource.Read_Configuration_Card);
                sortOperation.Add(Enums.enOperationsOnCards.ReadSerialNumberAndCardType, StringsResource.Read_serial_number_and_card_type);
            }
            // The combo is passed by ref together with the list. The click and validation handlers
            // later cast the combo's Tag to a SortedList and call GetKey(SelectedIndex), so each
            // shown item is expected to sit at its position in this sorted list.
            FillComboBox(ref operationsCombo, sortOperation);
        }

        /// <summary>
        /// ConvertBytesArrayToString :.
        /// </summary>
        /// <param name="readBuff"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string ConvertBytesArrayToString(byte[] readBuff, int start, int len)
        {
            // Builds an uppercase hex string from len bytes starting at readBuff[start]. The loop
            // needs readBuff to hold at least start + len bytes.
            string hex = "";
            for (int i = start; i < len + start; i++)
            {
                // Leading zero bytes are skipped until the first non-zero byte. Zero bytes after
                // that are kept. Example: {00, 0A, 00, 1F} gives "0A001F".
                if (readBuff[i] != 0 || hex != "")
                {
                    // Convert.ToString with base 16 gives lowercase digits with no leading zero,
                    // so the value is uppercased and single digits are padded to two characters.
                    string byteHex = Convert.ToString(readBuff[i], 16).ToUpper();
                    if (byteHex.Length == 1)
                    {
                        byteHex = "0" + byteHex;
                    }
                    hex += byteHex;
                }
            }
            // Pads on the right with '0' to at least 12 characters, so "0A001F" becomes
            // "0A001F000000". An all-zero input gives twelve zeros. Longer results are not cut.
            while (hex.Length < 12)
            {
                hex = hex + "0";
            }
            return hex;
        }


        /// <summary>
        /// ConvertTextToHexaDecimal :.
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private byte[] ConvertTextToHexaDecimal(string txt)
        {
            // txt must not be null, because the Length check would throw before HexEncoding is
            // reached.
            byte[] bytes = new byte[0];
            // An empty string gives an empty array. Otherwise HexEncoding makes the array.
            if (txt.Length > 0)
            {
                int rc;
                // The count returned in rc is not used, so the caller only sees the byte array.
                bytes = HexEncoding.GetBytes(txt, out rc);
            }
            return bytes;
        }
        /// <summary>
        /// FormResized :.
        /// </summary>
        private void FormResizing()
        {          
        }
        /// <summary>
        /// ShowVendorProductID :.
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private string ShowVendorProductID(object sender)
        {
            // Stays empty unless the sender is a UsbHidPort, so callers can append the result
            // straight onto a status message.
            string strDevStr = "";

            try
            {
                UsbHidPort usbPort = null;
                // Compares the exact runtime type name, so a subclass of UsbHidPort also yields an
                // empty string. A null sender throws in GetType, and the catch below reports it
                // and returns "".
                if (sender.GetType().FullName == "UsbLibrary.UsbHidPort")
                {
                    usbPort = (UsbHidPort)sender;
                    // IDs are written as uppercase hex with no padding. For example, a VendorId of
                    // 1240 is written as "4D8".
                    strDevStr = ", Vendor ID=" + usbPort.VendorId.ToString("X")
                        + " ProductId=" + usbPort.ProductId.ToString("X");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringsResource.Vendor_Product_ID_error + "(" + ex.Message + ")");
            }
            return strDevStr;
        }

        /// <summary>
        /// StatusConnectDisconnect :
        /// </summary>
        /// <param name="con"></param>
        public void StatusConnectDisconnect(bool con)
        {

            try
            {
                // Image index 1 marks the connected state and index 0 the disconnected one. The
                // catch block uses the same mapping.
                lblStatus.Image = (con) ? imageList1.Images[1] : imageList1.Images[0];
                lblStatus.Text = (con ? StringsResource.Connected : StringsResource.Disconnected);
                // The tag from the previous call is kept so that the work below runs only on a
                // real change of state. Repeated calls with the same state only refresh the label.
                string previousTag = lblStatus.Tag.ToString();
                lblStatus.Tag = (con ? "c" : "d");
                if (previousTag != lblStatus.Tag.ToString())
                {
                    // Thread.Sleep here and below blocks the UI thread, which is why
                    // Application.DoEvents is called around the longer pause.
                    AddMessage(StringsResource.MiFareProgrammingReader + " " + lblStatus.Text);
                    Thread.Sleep(500);

                    // "p" is a third tag value, besides "c" and "d", that this method recognizes
                    // when leaving it. On a disconnect from it, the cursor returns to normal.
                    if (previousTag == "p")
                    {
                        if(!con)
                        this.Cursor = Cursors.Default;
                         Application.DoEvents();
                        System.Threading.Thread.Sleep(1000);
                        Application.DoEvents();
                    }

                    // Connection handling runs only while no card operation is in progress. A
                    // state change during an operation changes only the label and the message log.
                    if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.None
                        || Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.NotInit)
                    {
                        if (con)
                        {
                            // While the firmware programming dialog is open, Globals.frmFirmware
                            // is set, and a reconnect returns here. That skips the timers and the
                            // later StartProgram and tab checks.
                            if (Globals.frmFirmware != null)
                                return;

                            // On connect the polling timer tmrAsk stops, the wait cursor shows,
                            // and after a two-second pause tmrFindHard starts.
                            tmrAsk.Enabled = false;
                            Cursor = Cursors.WaitCursor;
                            Thread.Sleep(2000);
                            tmrFindHard.Enabled = true;

                        }
                        else
                        {
                            // On disconnect the swipe, capacity and CN tabs are put back. The
                            // block near the end of this method then removes the swipe and
                            // capacity tabs again, so of these three only tabCNReader stays on
                            // tabMain.
                            if (!tabMain.Contains(tabSwipeReader))
                                tabMain.Controls.Add(tabSwipeReader);
                            if (!tabMain.Contains(tabCapacityReader))
                                tabMain.Controls.Add(tabCapacityReader);
                       
                            if (!tabMain.Contains(tabCNReader))
                                tabMain.Controls.Add(tabCNReader);

                            this.Cursor = Cursors.Default;
                        }
                    }
                }

                // When the reader drops while a program is running, the program state and the
                // Start/Stop button text are reset.
                if (lblStatus.Tag.ToString() == "d" && Globals.StatusProgram.StartProgram)
                {
                    StatusProgramDefault(false);
                }

                if (!con)
                {
                    if (tabMain.Contains(tabSwipeReader))
                        tabMain.Controls.Remove(tabSwipeReader);
                    if (tabMain.Contains(tabCapacityReader))
                        tabMain.Controls.Remove(tabCapacityReader);

                }

            }
            catch
            {
                // Any exception in the body ends in the disconnected display, tag "d", a log line
                // and, if a program was running, a reset of the program state.
                lblStatus.Image = imageList1.Images[0];
                lblStatus.Text = StringsResource.Disconnected;
                lblStatus.Tag = "d";
                AddMessage(StringsResource.MiFareProgrammingReader + " " + StringsResource.Disconnected );
                if (Globals.StatusProgram.StartProgram)
                {
                    StatusProgramDefault(false);
                }
            }
        }

        /// <summary>
        /// Updates only the status image and text. lblStatus.Tag is not changed, so checks for "c"
        /// elsewhere in this file do not see this connection. On connect the swipe, capacity and
        /// sector tabs are removed.
        /// </summary>
        public void StatusCPR27Connect(bool con)
        {
                lblStatus.Image = (con) ? imageList1.Images[1] : imageList1.Images[0];
                lblStatus.Text = (con ? StringsResource.Connected :   StringsResource.Disconnected);

                 if (con)
                {
                    if (tabMain.Contains(tabSwipeReader))
                        tabMain.Controls.Remove(tabSwipeReader);
                    if (tabMain.Contains(tabCapacityReader))
                        tabMain.Controls.Remove(tabCapacityReader);
                    if (tabMain.Contains(tabSectorReader))
                        tabMain.Controls.Remove(tabSectorReader);
  
                }
        }

        /// <summary>
        /// StatusProgramDefault :.
        /// </summary>
        /// <param name="start"></param>
        public void StatusProgramDefault(bool start)
        {
            // For MiFareProgrammingReader
            if (start)
            {
                // Only the start path reads the current CommandLine, and it must be read before
                // CommandStructure is replaced below.
                switch (Globals.CommandStructure.CommandLine)
                {
                    case Enums.enCommandLine.GetFirmwareVersion:
                        {
                            break;
                        }
                    case Enums.enCommandLine.FirmwareLoad:
                        {
                            break;
                        }
                }
            }

            // Also resets the finger selection to finger 1, which makes GetSectorFinger read
            // num1FingerSector next.
            Globals.StatusProgram.StartProgram = start;
            Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger1;
            // Only the Start button on the selected tab is relabelled: "Stop" while a program
            // runs, "Start" otherwise. Buttons on other tabs keep their text.
            switch (Globals.frmSniffer.tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":
                    btnSectorStart.Text = (!start) ? StringsResource.Start : StringsResource.Stop;
                    break;
                case "tabSwipeReader":
                    btnFingerStart.Text = (!start) ? StringsResource.Start : StringsResource.Stop;
                    break;
                case "tabCapacityReader":
                    btnCapacityStart.Text = (!start) ? StringsResource.Start : StringsResource.Stop;
                    break;
            }

            // A new instance replaces the whole command structure, so fields not set again here go
            // back to their defaults, including OperationsOnCards, count and ChangeAllKey.
            Globals.CommandStructure = new Globals.stCommandStructure();
            Globals.CommandStructure.CaptureStep = 0;
            Globals.CommandStructure.CaptureStepGood = 0;
            Globals.CommandStructure.CommandLine = Enums.enCommandLine.Test;
            Globals.CommandStructure.FirmwareArray = null;
            Globals.frmSniffer.Cursor = Cursors.Default;
            Globals.CommandStructure.hex = 1;
            Globals.CommandStructure.tried = 0;

            // The overwrite flag and text are cleared only when a program is stopped. On start
            // they are set the same way as every other field on the new instance.
            if (!start)
            {
                Globals.CommandStructure.bOverwrite = false;
                Globals.CommandStructure.strOverwrite = "";
            }
            // Blocks the UI thread for 200 ms before returning.
            Thread.Sleep(200);
        }

        /// <summary>
        /// Populate program and template operation :.
        /// </summary>
        /// <param name="combo"></param>
        private void PopulateProgramIDandTemplate(ref System.Windows.Forms.ComboBox combo)
        {
            // Picks the program operations from the combo's Name and the radio buttons. A combo
            // with any other name gets only the configuration and master card entries added at the
            // end.
            SortedList sortOperation = new SortedList();
            switch (combo.Name)
            {
                case "cmbSectorOperations":
                    if (radSector.Checked)
                    {
                        sortOperation.Add(Enums.enOperationsOnCards.ProgramIDandTemplate, StringsResource.Program_User_Card_ID_KeyA);
                    }

                    break;
                case "cmbFingerOperations":
                    if (radSector.Checked)
                    {
                        // On the swipe tab a sector-ID card gets the ID, key A and template
                        // operation. A card-serial-number card gets key A and template without an
                        // ID.
                        sortOperation.Add(Enums.enOperationsOnCards.ProgramIDandTemplate, StringsResource.Program_User_Card_ID_KeyA_template);
                    }
                    else if (radCardSerialNumber.Checked)
                    {
                        sortOperation.Add(Enums.enOperationsOnCards.ProgramTemplateAndKey, StringsResource.Program_User_Card_KeyA_template);

                    }
                        break;
                case "cmbCapacityOperations":
                    if (radSector.Checked)
                    {

                        // On the capacity tab radMatch picks between the template operation and
                        // the operations without a template. Example: radSector checked and
                        // radMatch unchecked gives ProgramIDandTemplate,
                        // Program_Auxiliary_Cards_KeyA, ProgramConfigurationCard and
                        // ProgramMasterCard, in enum order.
                        if (radMatch.Checked)
                            sortOperation.Add(Enums.enOperationsOnCards.ProgramIDandTemplate, StringsResource.Program_User_Card_ID_KeyA_template);
                        else
                        {
                            sortOperation.Add(Enums.enOperationsOnCards.ProgramIDandTemplate, StringsResource.Program_User_Card_ID_KeyA);
                            sortOperation.Add(Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA, StringsResource.Program_Auxiliary_Cards_KeyA);
                        }
                    }
                    else if (radCardSerialNumber.Checked )
                    {
                        if (!radMatch.Checked)
                            sortOperation.Add(Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA, StringsResource.Program_Auxiliary_Cards_KeyA);

                        else
                        {
                            sortOperation.Add(Enums.enOperationsOnCards.ProgramTemplateAndKey, StringsResource.Program_User_Card_KeyA_template);
 
                        }
                    }
                    break;
            }
            // Every program menu ends with these two operations. Each key is added only once per
            // list, so no duplicate-key exception can occur here.
            sortOperation.Add(Enums.enOperationsOnCards.ProgramConfigurationCard, StringsResource.Program_Configuration_Card);
            sortOperation.Add(Enums.enOperationsOnCards.ProgramMasterCard, StringsResource.Program_Master_Card);
            FillComboBox(ref combo, sortOperation);
        }

        /// <summary>
        /// PopulateOperationsOfFinger :.
        /// </summary>
        private void PopulateFingerOperations()
        {
            SortedList sortOperation = new SortedList();
            // Dispatches on the selected tab and its mode radios. A tab with no mode radio checked
            // leaves its combo unchanged.
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSwipeReader":
                    // In finger mode the combo gets only enroll and verify, filled directly
                    // instead of through the card or program helpers.
                    if (radFingerFinger.Checked)
                    {
                        sortOperation.Add(Enums.enOperationsOnCards.EnrollFingerprintsToCard, StringsResource.Enroll_fingerprints_to_Card);
                        sortOperation.Add(Enums.enOperationsOnCards.VerifyLiveFingerprint, StringsResource.Verify_live_fingerprint);
                        FillComboBox(ref cmbFingerOperations, sortOperation);
                        return;
                    }
                    else if (radFingerCard.Checked)
                    {
                        // In card mode the list is built by PopulateOperationTypesCard, which
                        // decides the target combo from the selected tab.
                        PopulateOperationTypesCard();
                        return;
                    }
                    else if (radFingerProgram.Checked)
                    {
                        PopulateProgramIDandTemplate(ref cmbFingerOperations);
                        return;
                    }
                    return;
                case "tabCapacityReader":
                    if (radCapacityFinger.Checked)
                    {
                        sortOperation.Add(Enums.enOperationsOnCards.EnrollFingerprintsToCard, StringsResource.Enroll_fingerprints_to_Card);
                        sortOperation.Add(Enums.enOperationsOnCards.VerifyLiveFingerprint, StringsResource.Verify_live_fingerprint);
                        FillComboBox(ref cmbCapacityOperations, sortOperation);
                        return;
                    }
                    else if (radCapacityCard.Checked)
                    {
                        PopulateOperationTypesCard();
                        return;
                    }
                    else if (radCapacityProgram.Checked)
                    {
                        PopulateProgramIDandTemplate(ref cmbCapacityOperations);
                        return;
                    }
                    return;
                case "tabSectorReader":
                    // The sector tab has no finger mode, only card and program.
                    if (radSectorCard.Checked)
                    {
                        PopulateOperationTypesCard();
                        return;
                    }
                    else if (radSectorProgram.Checked)
                    {
                        PopulateProgramIDandTemplate(ref cmbSectorOperations);
                    }
                    break;

            }
        }

        /// <summary>
        /// GetSectorBlockGUI :.
        /// </summary>
        /// <param name="sector"></param>
        /// <param name="block"></param>
        public void GetSectorBlockGUI(ref decimal sector, ref decimal block)
        {
            // The ref arguments are written only while numSector is visible. Otherwise the
            // caller's values are left as they were.
            if (numSector.Visible)
            {
                sector = decimal.Parse(numSector.Value.ToString());
                block = numBlock.Value;
            }
        }

        public void GetSectorFinger(ref decimal sector, ref decimal finger)
        {

                    // The sector comes from finger 1's or finger 2's start control, based on
                    // Globals.StatusProgram.Finger. The finger argument itself is left as the
                    // caller passed it.
                    if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                    {
                        sector = decimal.Parse(num1FingerSector.Value.ToString());
                    }
                    else
                    {
                     
                     
                        sector = decimal.Parse(num2FingerSector.Value.ToString());

                    }

                    

         }


        /// <summary>
        /// StartMaster :.
        /// </summary>
        /// <returns></returns>
        private bool StartMaster()
        {
            // Sends whatever CommandLine is current and always reports true, so the caller must
            // set CommandLine first.
            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
            return true;
        }

        /// <summary>
        /// TextChanged Methods :.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void txtNewKey_TextChanged(object sender, EventArgs e)
        {
            // The six key text boxes share one handler, MainHelper.txtKeyATextChanged, with the
            // sender passed through.
            MainHelper.txtKeyATextChanged(ref sender);
        }

        private void txtVerKey_TextChanged(object sender, EventArgs e)
        {
            MainHelper.txtKeyATextChanged(ref sender);
        }

        private void txtOldKey_TextChanged(object sender, EventArgs e)
        {
            MainHelper.txtKeyATextChanged(ref sender);
        }

        private void txtB7661NewKey_TextChanged(object sender, EventArgs e)
        {
            MainHelper.txtKeyATextChanged(ref sender);
        }

        private void txtB7661VerKey_TextChanged(object sender, EventArgs e)
        {
            MainHelper.txtKeyATextChanged(ref sender);
        }

        private void txtB7661OldKey_TextChanged(object sender, EventArgs e)
        {
            MainHelper.txtKeyATextChanged(ref sender);
        }

        /// <summary>
        /// LostFocus Methods :.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNewKey_LostFocus(object sender, EventArgs e)
        {
            // The same six boxes share MainHelper.txtKeyALostFocus when focus leaves them.
            MainHelper.txtKeyALostFocus(ref sender);
        }

        private void txtVerKey_LostFocus(object sender, EventArgs e)
        {
            MainHelper.txtKeyALostFocus(ref sender);
        }

        private void txtOldKey_LostFocus(object sender, EventArgs e)
        {
            MainHelper.txtKeyALostFocus(ref sender);
        }

        private void txtB7661NewKey_LostFocus(object sender, EventArgs e)
        {
            MainHelper.txtKeyALostFocus(ref sender);
        }

        private void txtB7661VerKey_LostFocus(object sender, EventArgs e)
        {
            MainHelper.txtKeyALostFocus(ref sender);
        }

        private void txtB7661OldKey_LostFocus(object sender, EventArgs e)
        {
            MainHelper.txtKeyALostFocus(ref sender);
        }



        /// <summary>
        /// Assing-deassign ui keyguards :.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numSectorCardID_KeyUp(object sender, EventArgs e)
        {
            // Key up, press and down on both card-ID spinners call NumericUpDownRefresh. The cast
            // needs the sender to be a NumericUpDown, or it throws InvalidCastException.
            MainHelper.NumericUpDownRefresh((NumericUpDown)sender);
        }

        private void numSectorCardID_KeyPress(object sender, EventArgs e)
        {
            MainHelper.NumericUpDownRefresh((NumericUpDown)sender);
        }

        private void numSectorCardID_KeyDown(object sender, EventArgs e)
        {
            MainHelper.NumericUpDownRefresh((NumericUpDown)sender);
        }

        private void numFingerCardID_KeyUp(object sender, EventArgs e)
        {
            MainHelper.NumericUpDownRefresh((NumericUpDown)sender);
        }

        private void numFingerCardID_KeyPress(object sender, EventArgs e)
        {
            MainHelper.NumericUpDownRefresh((NumericUpDown)sender);
        }

        private void numFingerCardID_KeyDown(object sender, EventArgs e)
        {
            MainHelper.NumericUpDownRefresh((NumericUpDown)sender);
        }

        /// <summary>
        /// Help-menu things :.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
            // A firmware version request is sent only when the tag says the reader is connected.
            // The About window opens either way and is not modal.
            if (lblStatus.Tag.ToString() == "c")
            {
                Globals.CommandStructure.CommandLine = Enums.enCommandLine.GetFirmwareVersion;
                Globals.CommandStructure.CurrentKey = StringsResource.Unknown;
                SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
            }
             frmAbout frmAboutObj = new frmAbout();
            frmAboutObj.Show(this);
        }

        private void mnuFirmwareProgramming_Click(object sender, System.EventArgs e)
        {
            // Globals.frmFirmware is set for as long as the modal dialog is open.
            // StatusConnectDisconnect checks it and leaves a reconnect alone during programming.
            Globals.frmFirmware = new frmFirmwareProgramming();
            Globals.frmFirmware.ShowDialog(this);
            // ProcFirm still true after the dialog closes leads to FirmwareProgrammingInterrupted.
            if (Globals.frmFirmware.ProcFirm)
            {
                MainHelper.FirmwareProgrammingInterrupted();
            }
            Globals.frmFirmware = null;
            // After the dialog the firmware version is requested and the current key marked
            // unknown. Unlike the About menu, this runs without checking the connection tag.
            Globals.CommandStructure.CommandLine = Enums.enCommandLine.GetFirmwareVersion;
            Globals.CommandStructure.CurrentKey = StringsResource.Unknown;
            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
            this.Cursor = Cursors.Default;
        }

        private void mnuCardOverwrite_Click(object sender, System.EventArgs e)
        {
            frmOverwrite frmOverwriteObj = new frmOverwrite();
            frmOverwriteObj.ShowDialog(this);
        }

        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        private void mnuChangePassword_Click(object sender, System.EventArgs e)
        {
          frmPassword frmPasswordObj = new frmPassword();
          frmPasswordObj.ShowDialog(this);  
        }

        /// <summary>
        /// Sector : key pad is visible :.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSectorKeypad_CheckedChanged(object sender, System.EventArgs e)
        {
            // The keypad group follows the check box, and SectorFacilityVisible then updates the
            // controls that depend on it.
            grpKeypad.Visible = chkSectorKeypad.Checked;
            SectorFacilityVisible();
        }

        private void txtProgramCodeMiFire_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only an Int32 parse is tried. Any text it rejects empties the whole box, not
                // just the last character typed. Examples: "12a", an empty string, or a value
                // above int.MaxValue. Negative numbers such as "-5" are kept.
                int programCode = Int32.Parse(txtSectorProgramCodeMiFire.Text);
            }
            catch
            {
                txtSectorProgramCodeMiFire.Text = "";
            }
        }

        /// <summary>
        /// Main-tmr :.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrAsk_Tick(object sender, System.EventArgs e)
        {
            // The first tick after the timer was started with another interval switches it to 2500
            // ms and restores the default cursor.
            if (tmrAsk.Interval != 2500)
            {
                tmrAsk.Interval = 2500;
                this.Cursor = Cursors.Default;
            }
            // Counts ticks up to 10. With count starting at 0, ticks one to ten only increment,
            // and the eleventh tick, about 27.5 s at 2500 ms, gives up.
            if (Globals.CommandStructure.count < 10)
            {
                Globals.CommandStructure.count++;
            }
            else
            {
                // A timeout while the command is Test is silent. Any other command logs a
                // communication failure.
                if (Globals.CommandStructure.CommandLine != Enums.enCommandLine.Test)
                {
                    AddMessage(StringsResource.Communication_failed);
                }
                Globals.CommandStructure.count = 0;
                Globals.frmSniffer.Cursor = Cursors.Default;
                // Stops polling and resets the program state, which also replaces
                // Globals.CommandStructure.
                tmrAsk.Enabled = false;
                StatusProgramDefault(false);
            }
        }

        private void Sniffer_ResizeBegin(object sender, System.EventArgs e)
        {
            FormResizing();
        }

        private void Sniffer_Resize(object sender, System.EventArgs e)
        {
            FormResizing();
            // Sizes the report list down to the status bar with a 40-pixel margin. Example: form
            // height 600, list top 100 and status bar 22 give 600 - 100 - 40 - 22 = 438.
            lstRep.Height = this.Height - lstRep.Top - 40 - this.StatusBarMain.Height;
            lstRep.Refresh();
        }

        private void radFingerMifare1K_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires when the radio is checked and when it is unchecked, so this and
            // the 4K handler both run on a switch. Each sets the sector list and
            // num1FingerSector.Maximum to its own values.
            PopulateFirmwareSector(15);
            num1FingerSector.Maximum = 9;
        }

        private void radFingerMifare4K_CheckedChanged(object sender, System.EventArgs e)
        {
            PopulateFirmwareSector(39);
            num1FingerSector.Maximum = 38;
        }


        /// <summary>
        /// type of operation :.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFingerStart_Click(object sender, System.EventArgs e)
        {
            // Overlap and option checks come first, so an invalid layout stops the click before
            // any busy or connection test.
            if (!SectorsValidate())
                return;

            // While the wait cursor shows, clicks are ignored, except during capture, template
            // test, verify and unconditional template write. In those cases the click can reach
            // the Stop path below.
            switch (Globals.CommandStructure.CommandLine)
            {
                case Enums.enCommandLine.Capture:
                case Enums.enCommandLine.TestTemplateBeforeWrite:
                case Enums.enCommandLine.VerifyLiveFingerprint:
                case Enums.enCommandLine.WriteTemplateUnconditional:
                    break;
                default:
                    if (Globals.frmSniffer.Cursor == Cursors.WaitCursor)
                    {
                        return;
                    }
                    break;
            }

            // Nothing is sent unless StatusConnectDisconnect last recorded "c".
            if (lblStatus.Tag.ToString() != "c")
            {
                MessageBox.Show(this, StringsResource.MiFare_Programming_Reader_disconnected_from_PC,
                Application.ProductName, MessageBoxButtons.OK);
                return;
            }

            // For 4K cards the card type is tested only when starting. A click that stops a
            // running program skips the test.
            if (radMifare4K.Checked)
            {
                if (!Globals.StatusProgram.StartProgram && !TestCardType4K())
                {
                    return;
                }
            }


            // The combo's Tag holds the SortedList it was filled from. GetKey(SelectedIndex) turns
            // the shown item back into its operation, so an item must be selected.
            SortedList sortOperation = (SortedList)cmbFingerOperations.Tag;
            switch ((Enums.enOperationsOnCards)sortOperation.GetKey(cmbFingerOperations.SelectedIndex))
            {
                case Enums.enOperationsOnCards.ProgramMasterCard:
                    SendReceveUSB.BeepEnabled();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteMasterCard;
                    break;
                case Enums.enOperationsOnCards.ProgramConfigurationCard:
                    if (!FingerKeyAValid())
                        return;
                    // Key-based operations store the chosen operation and send key A first, then
                    // return. Only the cases that break reach the common send at the end.
                    Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbFingerOperations.SelectedIndex);
                    Send_SetKeyA(tKeyA);
                    return;
                // Validates txtNewKey but sends tKeyA, as the configuration card case above does.
                case Enums.enOperationsOnCards.ReadConfigurationCard:
                    if (!MainHelper.txtKeyAValid(ref txtNewKey))
                        return;
                    Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbFingerOperations.SelectedIndex);
                    Send_SetKeyA(tKeyA);
                    return;
                case Enums.enOperationsOnCards.ReadIDfromUserCard:
                case Enums.enOperationsOnCards.ProgramIDintoUserCard:
                case Enums.enOperationsOnCards.EraseUserCardBlock:
                    if (!MainHelper.txtKeyAValid(ref txtNewKey))
                        return;
                    numFingerCardID.Refresh();
                    Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbFingerOperations.SelectedIndex);
                    // ID read, ID write and block erase send the key typed in txtNewKey instead of
                    // tKeyA.
                    Send_SetKeyA(txtNewKey.Text);
                    return;
                case Enums.enOperationsOnCards.ChangeUserCardKeyA:
                    if (!FingerKeyAValid())
                        return;
                    SendReceveUSB.BeepEnabled();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyA;
                    break;
                case Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors:
                    if (!FingerKeyAValid())
                        return;
                    SendReceveUSB.BeepEnabled();
                    // ChangeAllKey is set only here. StatusProgramDefault clears it again with the
                    // rest of the structure.
                    Globals.CommandStructure.ChangeAllKey = true;
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyAAllSectors;
                    break;
                case Enums.enOperationsOnCards.TestCardKeyAAllSectors:
                    if (!FingerKeyAValid())
                        return;
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestCardKeyAAllSectors;
                    break;
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardType:
                    SendReceveUSB.BeepEnabled();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadSerialNumber;
                    break;
                case Enums.enOperationsOnCards.ProgramIDandTemplate:
                case Enums.enOperationsOnCards.ProgramTemplateAndKey:
                    // Runs SectorsValidate a second time for the program operations, then
                    // continues with the enroll and verify handling.
                    if (!SectorsValidate())
                        return;
                    goto case Enums.enOperationsOnCards.EnrollFingerprintsToCard;
                case Enums.enOperationsOnCards.EnrollFingerprintsToCard:
                case Enums.enOperationsOnCards.VerifyLiveFingerprint:
                    // When no program is running the click starts one. Program operations send the
                    // old key, and enroll and verify send the new key. When a program is running
                    // the click becomes StopOperation.
                    if (!Globals.StatusProgram.StartProgram)
                    {
                        Enums.enOperationsOnCards operation = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbFingerOperations.SelectedIndex);
                        if (operation == Enums.enOperationsOnCards.ProgramIDandTemplate
                            || operation == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                        {
                            AddMessage(cmbFingerOperations.SelectedItem.ToString() + " " + StringsResource.beginning);
                            if (!FingerKeyAValid())
                                return;
                            Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbFingerOperations.SelectedIndex);
                            Send_SetKeyA(txtOldKey.Text);
                        }
                        else if (operation == Enums.enOperationsOnCards.EnrollFingerprintsToCard ||
                            operation == Enums.enOperationsOnCards.VerifyLiveFingerprint)
                        {
                            if (!FingerKeyAValid())
                                return;
                            Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbFingerOperations.SelectedIndex);
                            Send_SetKeyA(txtNewKey.Text);

                        }
                        return;
                    }
                    else
                    {
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.StopOperation;
                        AddMessage(cmbFingerOperations.SelectedItem.ToString() + " " + StringsResource.interrupted_by_user);
                    }
                    break;
                default:
                    break;
            }
            // Reached by the cases that set CommandLine, by the Stop path and by the default case.
            // The default case sends the current CommandLine unchanged.
            Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbFingerOperations.SelectedIndex);
            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);



        }

        /// <summary>
        /// Returns false after showing a message when the chosen options conflict or the ID sector
        /// overlaps a fingerprint area. Otherwise it returns true.
        /// </summary>
        private bool SectorsValidate()
        {
            // Ignore-template and duress are rejected together only while both boxes are visible.
            // Ignore-template with card-serial-number is rejected even when the box is hidden.
            if (chkIgnore.Visible && chkDuress.Visible && chkIgnore.Checked && chkDuress.Checked)
            {
                MessageBox.Show(StringsResource.CantApplyIgnoreTemplateAndDuressSimultaneously);
                return false;
            }

            if (chkIgnore.Checked && radCardSerialNumber.Checked)
            {
                MessageBox.Show(StringsResource.CantApplyIgnoreTemplateAndCSNSimultaneously);
                return false;
            }

            // With ignore-template checked, no sector overlap is checked.
            if (chkIgnore.Checked)
            {
                return true;
            }

            // The user setting overwriteFinger switches the overlap checks below on or off. When
            // it is false every layout passes.
            if (!UsbApp.Properties.Settings.Default.overwriteFinger)
            {
                return true;
            }
            bool checkOverlap = false;
            SortedList sortOperation = new SortedList();
            // Overlap is checked only for the program operations that write templates. On the
            // capacity tab it is checked only while panFingerprints is visible.
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":

                    if ((Enums.enOperationsOnCards)((SortedList)cmbSectorOperations.Tag).GetKey(cmbSectorOperations.SelectedIndex) == Enums.enOperationsOnCards.ProgramIDandTemplate)
                    {
                        checkOverlap = true;
                    }
                    break;
                case "tabSwipeReader":
                    Enums.enOperationsOnCards operation = (Enums.enOperationsOnCards)((SortedList)cmbFingerOperations.Tag).GetKey(cmbFingerOperations.SelectedIndex);
                    if (operation == Enums.enOperationsOnCards.ProgramIDandTemplate ||
                        operation == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                    {
                        checkOverlap = true;
                    }
                    break;
                case "tabCapacityReader":
                    operation = (Enums.enOperationsOnCards)((SortedList)cmbCapacityOperations.Tag).GetKey(cmbCapacityOperations.SelectedIndex);
                    if (operation == Enums.enOperationsOnCards.ProgramIDandTemplate ||
                        operation == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                    {
                        if (panFingerprints.Visible)
                            checkOverlap = true;
                    }
                    break;
            }


            if (checkOverlap)
            {

                // Finger 1 takes sectorsLen sectors from its start. The result is also shown in
                // lblFingerLen as a side effect of validating.
                Int16 sectorsLen = ComputeSectorsLen(Convert.ToInt16(num1FingerSector.Value));
                lblFingerLen.Text = sectorsLen.ToString();


                // The ID sector must lie outside finger 1's range. Example: start 4 and length 3
                // cover sectors 4 to 6, so an ID in sector 5 is rejected and one in sector 7 is
                // allowed.
                if (numSector.Value >= num1FingerSector.Value && numSector.Value <= (sectorsLen + num1FingerSector.Value - 1))
                {
                    MessageBox.Show(StringsResource.Finger1OverwriteID);
                    return false;
                }
                if (rad2PerCard.Checked)
                {
                    Int16 sectorsLen2 = ComputeSectorsLen(Convert.ToInt16(num2FingerSector.Value));
                    lblFingerLen2.Text = sectorsLen2.ToString();

                    // With two fingers per card, the earlier start plus its own length must not
                    // pass the later start. Example: finger 1 at 4 with length 3 ends before 7, so
                    // finger 2 at 6 is rejected and finger 2 at 7 is allowed.
                    if (num1FingerSector.Value <= num2FingerSector.Value)
                    {
                        if (num1FingerSector.Value + sectorsLen > num2FingerSector.Value)
                        {
                            MessageBox.Show(StringsResource.Finger2OverwriteFinger1);
                            return false;
                        }

                    }
                    else
                    {
                        if (num2FingerSector.Value + sectorsLen2 > num1FingerSector.Value)
                        {
                            MessageBox.Show(StringsResource.Finger2OverwriteFinger1);
                            return false;
                        }
                    }

                    // The ID sector must also lie outside finger 2's range, from num2FingerSector
                    // for sectorsLen2 sectors.
                    if (numSector.Value >= num2FingerSector.Value && numSector.Value <= (sectorsLen2 + num2FingerSector.Value - 1))
                    {
                        MessageBox.Show(StringsResource.Finger2OverwriteID);
                        return false;
                    }
                }

            }
            return true;
        }
    }
}
