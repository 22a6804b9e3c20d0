/*
 * Handles replies from a USB card programmer on the Sniffer form. It covers a configuration-card
 * read that runs as a chain of request and reply steps, replies to setting card key A,
 * live-fingerprint verification, template reads, and the firmware-version reply that decides which
 * reader tabs are shown. Most handlers read a status byte at rec[1] or are given the status,
 * update form controls, and then do one of two things: pick the next command in
 * Globals.CommandStructure.CommandLine (and often CaptureStep) and send it with
 * SendReceveUSB.SendData, or end the job with StatusProgramDefault(false). That shared CommandLine
 * and CaptureStep state is what links one reply to the next request, so it must be set before each
 * send. The selected tab (sector, swipe or capacity reader) chooses which controls are filled and
 * which prompts are logged.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.Text;

namespace UsbApp
{
    public partial class Sniffer : Form
    {
        /// <summary>
        /// Fills the selected tab's controls from one configuration-card reply and returns true
        /// only when rec[17] agrees with the record and the key in txtNewKey. Bytes read: rec[2]
        /// for sector and block, rec[3] for the byte number, rec[8] for the format key, rec[9] for
        /// lockout, rec[10] for flags, rec[15] for facility and rec[17] for the check byte. Any
        /// exception returns false. That includes a rec shorter than 18 bytes, a value outside a
        /// numeric control's range, or a tab other than the three, which leaves txtCurrentKey null.
        /// </summary>
        private bool ReadConfigurationCard(byte[] rec)
        {
            int len = 0;
            // Every tab case sets this to txtNewKey, which holds the key text written in the
            // Beginning step of ReceiveReadConfigurationCard.
            TextBox txtCurrentKey = null;
            try
            {
                decimal sector;
                sector = 0;
                decimal block;
                block = 0;

                // Both start at 0 and are passed by ref so the helper can write the sector and
                // block it takes from rec[2].
                MainHelper.BlockSectorNumberForRead(rec[2], ref sector, ref block);
                // Set before the tab switch so the sector tab gets it too; the swipe and capacity
                // cases set it again after the location group.
                numByteNumber.Value = rec[3];

                switch (tabMain.SelectedTab.Name)
                {
                    case "tabSectorReader":
                        // DoEvents processes pending window messages, such as the tab change,
                        // before the tab's controls are written.
                        tabMain.SelectedTab = tabSectorReader;
                        Application.DoEvents();
                        // The flag bits are the Tags the write step sums, as on the other tabs:
                        // 1 for the LED, 2 for the sector buzzer, 4 for the fingerprint buzzer.
                        chkSectorLED.Checked = (rec[10] & 1) == 1 ? true : false;
                        chkFingerprintBuzzer.Checked = (rec[10] & 4) == 4 ? true : false;
                        chkSectorBuzzer.Checked = (rec[10] & 2) == 2 ? true : false;
                        // Sector and block both zero means the ID is not stored in a sector, so
                        // the location group is hidden. Its visibility is checked later in the
                        // readSectors step.
                        if(sector == 0 && block == 0)
                        {
                            grpIDLocation.Visible = false;
                        }
                        else
                        {
                            grpIDLocation.Visible = true;
                            numSector.Value = sector;
                            numBlock.Value = block;
                        }
                        txtCurrentKey = this.txtNewKey;
                        // cmbFormat.Tag holds a SortedList whose keys are matched against rec[8],
                        // and the combo index is the key's sorted position. Example: with keys 10,
                        // 20 and 30 and rec[8] = 20, index 1 is selected. A key not in the list
                        // gives -1, which clears the selection and fails the read. sortedList is a
                        // form field, so other code sees this value too.
                        sortedList = (SortedList)cmbFormat.Tag;
                        len = rec[8];
                        cmbFormat.SelectedIndex = sortedList.IndexOfKey(len);
                        // An unknown format stops here, before the facility, lockout and
                        // check-byte steps, and leaves txtNewKey unchanged.
                        if (cmbFormat.SelectedIndex< 0) return false;
                        // rec[15] is copied only while the facility field is shown; a hidden field
                        // keeps its previous value.
                        if (numFacility.Visible) numFacility.Value = rec[15];
                        break;
                    case "tabSwipeReader":
                        tabMain.SelectedTab = tabSwipeReader;
                        Application.DoEvents();
                        if (sector == 0 && block == 0)
                        {
                            grpIDLocation.Visible = false;
                        }
                        else
                        {
                            grpIDLocation.Visible = true;
                            numSector.Value = sector;
                            numBlock.Value = block;
                        }
                        numByteNumber.Value = rec[3];
                        txtCurrentKey = this.txtNewKey;
                        Application.DoEvents();
                        sortedList = (SortedList)cmbFormat.Tag;
                        len = rec[8];
                        cmbFormat.SelectedIndex = sortedList.IndexOfKey(len);
                        if (cmbFormat.SelectedIndex < 0) return false;
                        // rec[9] packs the lockout duration in its high four bits and the tries in
                        // its low four bits. Zero unchecks the lockout and leaves both numbers as
                        // they were.
                        chkFingerLockoutTries.Checked = rec[9] > 0 ? true : false;
                        if(rec[9] > 0)
                        {
                            // Integer division runs before the cast. Example: rec[9] = 0x35 (53)
                            // gives duration 53 / 16 = 3 and tries 53 - 3 * 16 = 5.
                            numFingerprintLockoutDuration.Value = (decimal)(rec[9] /16);
                            numFingerLockoutTries.Value = rec[9] - numFingerprintLockoutDuration.Value * 16;
                        }
                        
                        chkFingerprintLED.Checked = (rec[10] & 1) == 1 ? true : false;
                        chkFingerprintBuzzer.Checked = (rec[10] & 4) == 4 ? true : false;
                        chkSectorBuzzer.Checked = (rec[10] & 2) == 2 ? true : false;
                        // Flag 8 is read on the swipe and capacity tabs but not on the sector tab.
                        chkFingerprintFailedOperation.Checked = (rec[10] & 8) == 8 ? true : false;
                        if (numFacility.Visible) numFacility.Value = rec[15];
                        break;
                    case "tabCapacityReader":
                        tabMain.SelectedTab = tabCapacityReader;
                        Application.DoEvents();
                        if (sector == 0 && block == 0)
                        {
                            grpIDLocation.Visible = false;
                        }
                        else
                        {
                            grpIDLocation.Visible = true;
                            numSector.Value = sector;
                            numBlock.Value = block;
                        }
                        numByteNumber.Value = rec[3];
                        txtCurrentKey = this.txtNewKey;
                        Application.DoEvents();
                        sortedList = (SortedList)cmbFormat.Tag;
                        len = rec[8];
                        cmbFormat.SelectedIndex = sortedList.IndexOfKey(len);
                        if (cmbFormat.SelectedIndex < 0) return false;
                        // Same four-bit packing of rec[9] as on the swipe tab, written to the
                        // capacity controls.
                        chkCapacityLockoutTries.Checked = rec[9] > 0 ? true : false;
                        if (rec[9] > 0)
                        {
                            numCapacityLockoutDuration.Value = (decimal)(rec[9] / 16);
                            numCapacityLockoutTries.Value = rec[9] - numCapacityLockoutDuration.Value * 16;
                        }

                        chkCapacityLED.Checked = (rec[10] & 1) == 1 ? true : false;
                        chkCapacityBuzzer.Checked = (rec[10] & 4) == 4 ? true : false;
                        chkSectorBuzzer.Checked = (rec[10] & 2) == 2 ? true : false;
                        chkCapacityFailedOperation.Checked = (rec[10] & 8) == 8 ? true : false;
                        if (numFacility.Visible) numFacility.Value = rec[15];
                        break;
                }


                // len is reused as the copy index; the format key it held is no longer needed.
                byte[] recTemp = new byte[15];
                for (len = 0; len < 15; len++)
                {
                    recTemp[len] = rec[len + 2];
                }

                byte recordCheckSum = CheckSum(recTemp);

                byte[] keyBytes;
                // The key text is turned back into bytes so that its checksum can be added to the
                // record checksum when the check byte is compared.
                keyBytes = ConvertTextToHexaDecimal(txtCurrentKey.Text);
                byte checkSum;
                checkSum = 0;
                checkSum = CheckSum(keyBytes);

                // Byte 17 must equal the byte-wrapped sum of the checksum over bytes 2..16 and the
                // checksum of the key shown in txtNewKey. So the record is accepted only when the
                // key read earlier in the Beginning step matches this card. Example: 0xF0 + 0x20
                // wraps to 0x10.
                if (rec[17] != (byte)(checkSum + recordCheckSum)) return false;
                // Cleared only after the check byte matches. Every failure path returns before
                // this line and leaves the key text in place.
                txtCurrentKey.Text = "";
            }
            catch
            {
                // Callers only see false; they cannot tell a bad format from a bad check byte or
                // an exception.
                return false;
            }
            return true;
        }

        /// <summary>
        /// A step machine for reading a configuration card. Each reply is handled according to
        /// CaptureStep, which then moves to the next step and sends ReadConfigurationCard again.
        /// The order is Beginning, readCardFormatTchType, read4Byte, readAux, readByteNumberMiFire,
        /// readSectors, then miFireKeypad on the sector tab only. Exceptions are reported as wrong
        /// data, yet the method still returns true.
        /// </summary>
        public bool ReceiveReadConfigurationCard(byte[] rec)
        {
            int len = 0;
            try
            {
                switch (Globals.CommandStructure.CaptureStep)
                {
                    // First reply. Six bytes of rec starting at index 2 become the key text in
                    // txtNewKey, which the next step's check byte is compared against. All three
                    // tab cases do the same thing.
                    case (int)Enums.enReadConfigurationCardBeginning.Beginning:
                        switch (tabMain.SelectedTab.Name)
                        {
                            case "tabSectorReader":
                                txtNewKey.Text = ConvertBytesArrayToString(rec, 2, 6);
                                txtNewKey.Refresh();
                                break;
                            case "tabSwipeReader":
                                txtNewKey.Text = ConvertBytesArrayToString(rec, 2, 6);
                                txtNewKey.Refresh();
                                break;
                            case "tabCapacityReader":
                                txtNewKey.Text = ConvertBytesArrayToString(rec, 2, 6);
                                txtNewKey.Refresh();
                                break;
                        }
                        // Setting CommandLine and CaptureStep before SendData makes the next reply
                        // reach the readCardFormatTchType case. Each later step follows the same
                        // pattern.
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadConfigurationCard;
                        Globals.CommandStructure.CaptureStep = (int)Enums.enReadConfigurationCardBeginning.readCardFormatTchType;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        break;
                    case (int)Enums.enReadConfigurationCardBeginning.readCardFormatTchType:
                        // Swipe and capacity tabs beep at this step; the sector tab beeps only
                        // before its keypad step.
                        if (tabMain.SelectedTab == tabSwipeReader || tabMain.SelectedTab == tabCapacityReader)
                            SendReceveUSB.BeepEnabled();
                        // A failed format or check byte ends the chain here. No further request is
                        // sent, and the program status is not reset in this method.
                        if (!ReadConfigurationCard(rec))
                        {
                            AddMessage(StringsResource.Read_Configuration_card_failed + " - " + StringsResource.Wrong_data);
                            return false;
                        }
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadConfigurationCard;
                        Globals.CommandStructure.CaptureStep = (int)Enums.enReadConfigurationCardBeginning.read4Byte;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        break;
                    case (int)Enums.enReadConfigurationCardBeginning.read4Byte:
                        // rec[3] is used directly as the cmbType index. A value past the item
                        // count throws, is reported by the catch below, and ends the chain.
                        cmbType.SelectedIndex = rec[3];
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadConfigurationCard;
                        Globals.CommandStructure.CaptureStep = (int)Enums.enReadConfigurationCardBeginning.readAux;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        break;
                    case (int)Enums.enReadConfigurationCardBeginning.readAux:
                        // A zero in rec[2] leaves numLock at its current value.
                        if (rec[2] > 0)
                        {
                            numLock.Value = rec[2];
                        }
                        // rec[3] = 1 turns on aux input. Then rec[4] = 1 selects timed mode with
                        // duration rec[5], where zero keeps the old duration; any other rec[4]
                        // selects toggle mode. rec[6] = 1 sets the bell. When aux input is off,
                        // the radio buttons and the bell keep their old state.
                        if(rec[3] == 1)
                        {
                            chkAuxInput.Checked = true;

                            if(rec[4] == 1)
                            {
                                radTime.Checked = true;
                                if(rec[5]>0)
                                    numAux.Value = rec[5];
                            }
                            else
                                radToggle.Checked = true;

                            if (rec[6] == 1)
                                chkBell.Checked = true;
                            else
                                chkBell.Checked = false;
                        }
                        else
                            chkAuxInput.Checked = false;

                        // rec[16] is compared with the Default value of enDefaultReader to set
                        // chkDefault.
                        if (rec[16] == (byte)Enums.enDefaultReader.Default)
                            chkDefault.Checked = true;
                        else
                            chkDefault.Checked = false;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadConfigurationCard;
                        Globals.CommandStructure.CaptureStep = (int)Enums.enReadConfigurationCardBeginning.readByteNumberMiFire;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        break;
                    case (int)Enums.enReadConfigurationCardBeginning.readByteNumberMiFire:
                        // Two-byte count, high byte first. Example: rec[2] = 1 and rec[3] = 44
                        // give 1 * 256 + 44 = 300. A zero count keeps the current numOfReaders
                        // value.
                        len = rec[2] * 256 + rec[3];
                        if (len !=0) numOfReaders.Value = len;

                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadConfigurationCard;
                        Globals.CommandStructure.CaptureStep = (int)Enums.enReadConfigurationCardBeginning.readSectors;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        break;
                    case (int)Enums.enReadConfigurationCardBeginning.readSectors:
                        // rec[10] gives where the ID is taken from: the card serial number or a
                        // sector. Any other value fails the read. The three tab cases are the
                        // same; a tab outside them skips the check and goes on.
                        switch (tabMain.SelectedTab.Name)
                        {
                            case "tabSectorReader":
                                switch (rec[10])
                                {
                                    case (int)Enums.enGetIDandTemplateLocation.serialNumber:
                                        radCardSerialNumber.Checked = true;
                                        // Compares the location group's visibility, set from the
                                        // sector and block in ReadConfigurationCard, with
                                        // radSector. A mismatch is only logged, and the chain
                                        // continues.
                                        if (grpIDLocation.Visible != radSector.Checked)
                                        {
                                            AddMessage(StringsResource.Wrong_data);
                                        }
                                        break;
                                    case (int)Enums.enGetIDandTemplateLocation.in_sector:
                                        radSector.Checked = true;
                                        if (grpIDLocation.Visible != radSector.Checked)
                                        {
                                            AddMessage(StringsResource.Wrong_data);
                                        }
                                        break;
                                    default:
                                        AddMessage(StringsResource.Read_Configuration_card_failed + " - " + StringsResource.Wrong_data);
                                        return false;
                                }
                                break;
                            case "tabSwipeReader":
                                switch (rec[10])
                                {
                                    case (int)Enums.enGetIDandTemplateLocation.serialNumber:
                                        radCardSerialNumber.Checked = true;
                                        if (grpIDLocation.Visible != radSector.Checked)
                                        {
                                            AddMessage(StringsResource.Wrong_data);
                                        }
                                        break;
                                    case (int)Enums.enGetIDandTemplateLocation.in_sector:
                                        radSector.Checked = true;
                                        if (grpIDLocation.Visible != radSector.Checked)
                                        {
                                            AddMessage(StringsResource.Wrong_data);
                                        }
                                        break;
                                    default:
                                        AddMessage(StringsResource.Read_Configuration_card_failed + " - " + StringsResource.Wrong_data);
                                        return false;
                                }
                                break;
                            case "tabCapacityReader":
                                switch (rec[10])
                                {
                                    case (int)Enums.enGetIDandTemplateLocation.serialNumber:
                                        radCardSerialNumber.Checked = true;
                                        if (grpIDLocation.Visible != radSector.Checked)
                                        {
                                            AddMessage(StringsResource.Wrong_data);
                                        }
                                        break;
                                    case (int)Enums.enGetIDandTemplateLocation.in_sector:
                                        radSector.Checked = true;
                                        if (grpIDLocation.Visible != radSector.Checked)
                                        {
                                            AddMessage(StringsResource.Wrong_data);
                                        }
                                        break;
                                    default:
                                        AddMessage(StringsResource.Read_Configuration_card_failed + " - " + StringsResource.Wrong_data);
                                        return false;
                                }
                                break;
                        }

                        // Only the sector tab has a keypad step. Other tabs finish here by
                        // stopping tmrAsk and returning the program to idle.
                        if(tabMain.SelectedTab == tabSectorReader)
                        {
                            Globals.CommandStructure.CaptureStep = (int)Enums.enReadConfigurationCardBeginning.miFireKeypad;
                            SendReceveUSB.BeepEnabled();
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadConfigurationCard;
                            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        }
                        else
                        {
                            tmrAsk.Enabled = false;
                            AddMessage(StringsResource.Read_Configuration_card_succeed);
                            StatusProgramDefault(false);
                        }
                        break;
                    case (int)Enums.enReadConfigurationCardBeginning.miFireKeypad:
                        // The program code has up to four digits in rec[2] to rec[5]. It stops at
                        // the first zero byte, and a byte of 10 is shown as the digit 0. Example:
                        // 1, 10, 5, 0 gives "105".
                        txtSectorProgramCodeMiFire.Text = "";
                        string programCode;
                        programCode = "";
                        for (len = 0; len < 4; len++)
                        {
                            if (rec[2 + len] <= 0) break;
                            if (rec[2 + len] == 10)
                                programCode = programCode + "0";
                            else
                                programCode = programCode + rec[2 + len].ToString();
                        }
                        txtSectorProgramCodeMiFire.Text = programCode;
                        // rec[7] is a 1-based format number. A value of 0 gives index -1, which
                        // clears the selection and unchecks the keypad box. Example: rec[7] = 2
                        // selects index 1 and checks the box.
                        cmbSectorTransmitFormatMiFire.SelectedIndex = rec[7] - 1;
                        chkSectorKeypad.Checked = cmbSectorTransmitFormatMiFire.SelectedIndex < 0 ? false : true;
                        cmbSectorReaderOptionsMiFire.SelectedIndex = rec[8];
                        // rec[6] is applied as the PIN length only while that field is shown.
                        if (numSectorPINLenght.Visible) numSectorPINLenght.Value = rec[6];
                        AddMessage(StringsResource.Read_Configuration_Card + " " + StringsResource.succeed);
                        tmrAsk.Enabled = false;
                        StatusProgramDefault(false);
                        break;
                }
            }
            catch (Exception error)
            {
                // No request is sent after an exception, so the chain stops at the step that
                // failed.
                AddMessage(StringsResource.Read_Configuration_card_failed + " - "
                    + StringsResource.Wrong_data + ": " + error.Message);
            }
            return true;
        }

        /// <summary>
        /// Logs the prompt for the next finger capture on the swipe or capacity tab. CaptureStep is
        /// used as the attempt number, followed by Suffix(CaptureStep) and the time word. With two
        /// fingers per card, Globals.StatusProgram.Finger chooses the first-finger or second-finger
        /// wording.
        /// </summary>
        private void AddCaptureTimeMessage()
        {
            // DoEvents is needed here because the callers block the UI thread with Thread.Sleep
            // around this call. A Stop it lets in ends the job: no prompt, and no capture is sent.
            if (JobStopped())
                return;
            // One finger per card uses the plain prompt. The sector tab matches no branch here and
            // logs nothing.
            if (!rad2PerCard.Checked)
            {
                if (tabMain.SelectedTab.Name == "tabSwipeReader")
                {
                    AddMessage(StringsResource.Swipe_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                }
                else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                {
                    AddMessage(StringsResource.Place_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                }
            }
            else
            {
                // Any Finger value other than SelectFinger1 gets the second-finger prompt.
                if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                {
                    if (tabMain.SelectedTab.Name == "tabSwipeReader")
                    {
                        AddMessage(StringsResource.Swipe_first_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                    }
                    else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                    {
                        AddMessage(StringsResource.Place_first_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                    }
                }
                else
                {
                    if (tabMain.SelectedTab.Name == "tabSwipeReader")
                    {
                        AddMessage(StringsResource.Swipe_second_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                    }
                    else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                    {
                        AddMessage(StringsResource.Place_second_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                    }
                }
            }

        }

        /// <summary>
        /// Lets the clicks waiting on the UI thread run. When one of them was Stop, waits for the
        /// stop's reply (or tmrAsk giving up on it), which returns the program to idle, and returns
        /// true: nothing more of the job may be sent or logged.
        /// </summary>
        private bool JobStopped()
        {
            Application.DoEvents();
            // While CommandLine is still StopOperation, the loop polls every 50 ms and runs
            // DoEvents, so the form keeps handling messages until other code changes CommandLine.
            while (Globals.CommandStructure.CommandLine == Enums.enCommandLine.StopOperation)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            // StartProgram being false means the job has been returned to idle, so the caller must
            // not go on.
            return !Globals.StatusProgram.StartProgram;
        }

        /// <summary>
        /// Runs after the programmer reports that key A was set. It chooses the next command from
        /// Globals.CommandStructure.OperationsOnCards, waits one second and sends it. An operation
        /// that matches no case sends again whatever CommandLine already held.
        /// </summary>
        private void ReceiveSetKeyAOK()
        {
            string str;
            str = "";
            switch (Globals.CommandStructure.OperationsOnCards)
            {
                case Enums.enOperationsOnCards.ProgramConfigurationCard:
                    AddMessage(StringsResource.Create_Configuration_Card + " " + StringsResource.beginning);
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteConfigurationCard;
                    // Step 20 first gives the card key A tKeyA (step 21 from a blank card), then step 1.
                    Globals.CommandStructure.CaptureStep = 20;
                    break;
                case Enums.enOperationsOnCards.ProgramIDandTemplate:
                    // When the ID is the card serial number, fingers are captured straight away,
                    // or the template is tested first when the overwriteFinger setting is on.
                    // Otherwise the ID is kept in a sector and the block is tested or written.
                    if (radCardSerialNumber.Checked)
                    {
                        Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger1;
                        // With overwriteFinger on, TestTemplateBeforeWrite comes first. With it
                        // off, the program is marked busy, CaptureStep starts at 1 so the prompt
                        // shows attempt 1, and Capture is sent.
                        if (UsbApp.Properties.Settings.Default.overwriteFinger)
                        {
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestTemplateBeforeWrite;
                        }
                        else
                        {
                            StatusProgramDefault(true);
                            Globals.CommandStructure.CaptureStep = 1;
                            // This sleep blocks the UI thread, so clicks queue up;
                            // AddCaptureTimeMessage then runs them through JobStopped before
                            // logging the prompt.
                            Thread.Sleep(1000);
                            AddCaptureTimeMessage();
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                        }

                    }
                    else
                    {
                        // A hidden card-ID field on the swipe or capacity tab forces TestBlock
                        // whatever overwriteFinger says. The break only leaves the switch, so the
                        // pause and send at the end still run.
                        if (tabMain.SelectedTab.Name == "tabSwipeReader" && numFingerCardID.Visible == false)
                        {
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestBlock;
                            break;
                        }
                        else if (tabMain.SelectedTab.Name == "tabCapacityReader" && numCapacityCardID.Visible == false)
                        {
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestBlock;
                            break;
                        }
                        if (UsbApp.Properties.Settings.Default.overwriteFinger)
                        {
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestBlock;
                        }
                        else
                        {
                            // Beeps unless radMatch is checked, and always beeps on the sector
                            // tab, before the unconditional write.
                            if (!radMatch.Checked || tabMain.SelectedTab.Name == "tabSectorReader")
                            {
                                SendReceveUSB.BeepEnabled();
                            }
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteDataUnconditional;
                        }
                    }
                    break;
                case Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA:
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestBlock;
                    break;
                case Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors:
                        // The shared CaptureStep is set to 0 before the first EraseSector request
                        // of the key change.
                        Globals.CommandStructure.CaptureStep = 0;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.EraseSector;
                    break;
                case Enums.enOperationsOnCards.EraseUserCardBlock:
                    SendReceveUSB.BeepEnabled();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.EraseBlock;
                    break;
                case Enums.enOperationsOnCards.ProgramIDintoUserCard:
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestBlock;
                    break;
                case Enums.enOperationsOnCards.ReadIDfromUserCard:
                    SendReceveUSB.BeepEnabled();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadBlock;
                    break;
                case Enums.enOperationsOnCards.ReadConfigurationCard:
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadConfigurationCard;
                    // Starts the chain that ReceiveReadConfigurationCard handles, at its Beginning
                    // case.
                    Globals.CommandStructure.CaptureStep = (int)Enums.enReadConfigurationCardBeginning.Beginning;
                    break;
                case Enums.enOperationsOnCards.EnrollFingerprintsToCard:
                case Enums.enOperationsOnCards.ProgramTemplateAndKey:
                    Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger1;
                    if (UsbApp.Properties.Settings.Default.overwriteFinger)
                    {
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestTemplateBeforeWrite;
                    }
                    else
                    {
                        StatusProgramDefault(true);
                        Globals.CommandStructure.CaptureStep = 1;
                        Thread.Sleep(1000);
                        AddCaptureTimeMessage();
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                    }
                    break;
                // Marks the program busy, shows the wait cursor, logs the first-finger or
                // single-finger prompt for the tab, and asks for the card's template. On the
                // sector tab the prompt text stays empty.
                case Enums.enOperationsOnCards.VerifyLiveFingerprint:
                    StatusProgramDefault(true);
                    Cursor = Cursors.WaitCursor;


                    if (tabMain.SelectedTab.Name == "tabSwipeReader")
                    {
                        str = (rad2PerCard.Checked) ? StringsResource.Swipe_first_finger : StringsResource.Swipe_finger;
                    }
                    else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                    {
                        str = (rad2PerCard.Checked) ? StringsResource.Place_first_finger : StringsResource.Place_finger;
                    }
                    AddMessage(str);
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadTemplate;
                break;
            }
            // This one-second pause runs on the UI thread for every operation, just before the
            // send.
            Thread.Sleep(1000);
            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
        }

        /// <summary>
        /// Dispatches the reply to a set-key-A request by its status byte rec[1]. Only Ok goes on
        /// with the job. NoCard and unknown codes return the program to idle here, while Fail and
        /// the wrong-key codes only log their message.
        /// </summary>
        public void ReceiveSetKeyA(byte[] rec)
        {
            Enums.enCommandLineResponse res;
            res = (Enums.enCommandLineResponse)rec[1];
            switch (res)
            {
                case Enums.enCommandLineResponse.Ok:
                    {
                        ReceiveSetKeyAOK();
                        break;
                    }
                case Enums.enCommandLineResponse.Fail:
                    {
                        AddMessage(StringsResource.Programmer_KeyA_changing_failed);
                        break;
                    }
                case Enums.enCommandLineResponse.WrongKeyA:
                    {
                        AddMessage(StringsResource.Programmer_key_changing_failed_Wrong_KeyA);
                        break;
                    }
                case Enums.enCommandLineResponse.WrongKeyB:
                    {
                        AddMessage(StringsResource.Programmer_key_changing_failed_Wrong_KeyB);
                        break;
                    }
                case Enums.enCommandLineResponse.NoCard:
                    {
                        AddMessage(StringsResource.No__card);
                        StatusProgramDefault(false);
                        break;
                    }
                default:
                    {
                        AddMessage(StringsResource.Wrong_data);
                        StatusProgramDefault(false);
                        break;
                    }
            }
            // Every status other than Ok is also logged with the current command and reply bytes
            // rec[2] and rec[3].
            if(res != Enums.enCommandLineResponse.Ok) AddMsgLogger("Error message command " + Globals.CommandStructure.CommandLine.ToString(), " Bytes: " + rec[2] + ", " + rec[3]);
        }

        /// <summary>
        /// Handles the result of a live-fingerprint verify by its status byte rec[1]. With two
        /// fingers per card on the swipe or capacity tab, a pass on the first finger requests the
        /// template for the second. A final pass may go on to change the card's key A. Failures are
        /// retried while tried is below 3, and NoMatch ends the job at once.
        /// </summary>
        public void ReceiveVerifyLiveFingerprint(byte[] rec)
        {
            string str;
            str = "";

            Enums.enCommandLineResponse res;
            res = (Enums.enCommandLineResponse)rec[1];
            switch (res)
            {
                case Enums.enCommandLineResponse.Ok:
                    {

                        if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                        {
                            // The two-finger path applies only when rad2PerCard is checked on the
                            // swipe or capacity tab; the sector tab always takes the single-finger
                            // path.
                            if ((rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabSwipeReader")
                                || (rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabCapacityReader"))
                            {
                                str = StringsResource.First_finger_verified_successfully;
                                AddMessage(str);
                                if (tabMain.SelectedTab.Name == "tabSwipeReader")
                                {
                                    Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger2;
                                    str = StringsResource.Swipe_second_finger_to_verify;
                                    Globals.CommandStructure.tried = 0;
                                }
                                else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                                {
                                    // The capacity tab uses its own second-finger value. The tests
                                    // below accept both SelectFinger2 and SelectFinger2Capacity.
                                    Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger2Capacity;
                                    str = StringsResource.Place_second_finger_to_verify;
                                    Globals.CommandStructure.tried = 0;
                                }
                                
                                // CommandLine is set before the send, so the NoCard retry in
                                // ReceiveReadTemplate resends ReadTemplate. tried is reset so the
                                // second finger gets its own retries.
                                Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadTemplate;
                                Thread.Sleep(1000);
                                AddMessage(str);
                                SendReceveUSB.SendData(Enums.enCommandLine.ReadTemplate);
                                return;
                            }
                        }

                        str = StringsResource.Finger_verified_successfully;
                        if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger2 || Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger2Capacity)
                        {
                            str = StringsResource.Second_finger_verified_successfully;
                        }
                        AddMessage(str);
                        bool enrollOrVerify;
                        enrollOrVerify = false;
                        if (tabMain.SelectedTab.Name == "tabSwipeReader")
                        {

                            SortedList sl;
                            sl = (SortedList)cmbFingerOperations.Tag;
                            // Each combo's Tag is a SortedList whose keys are operations. GetKey
                            // maps the selected index to the chosen operation, and enrolling or
                            // verifying alone never changes the key.
                            if ((Enums.enOperationsOnCards)sl.GetKey(cmbFingerOperations.SelectedIndex) == Enums.enOperationsOnCards.EnrollFingerprintsToCard
                                || (Enums.enOperationsOnCards)sl.GetKey(cmbFingerOperations.SelectedIndex) == Enums.enOperationsOnCards.VerifyLiveFingerprint)
                                enrollOrVerify = true;
                        }
                        else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                        {
                            SortedList sl;
                            sl = (SortedList)cmbCapacityOperations.Tag;
                            if ((Enums.enOperationsOnCards)sl.GetKey(cmbCapacityOperations.SelectedIndex) == Enums.enOperationsOnCards.EnrollFingerprintsToCard
                                || (Enums.enOperationsOnCards)sl.GetKey(cmbCapacityOperations.SelectedIndex) == Enums.enOperationsOnCards.VerifyLiveFingerprint)
                                enrollOrVerify = true;
                        }

                        // Key A is changed for the user ID only when the new and old key texts
                        // differ, the operation is not enroll or verify, and the old key field is
                        // shown. Otherwise the job ends.
                        if (txtNewKey.Text != txtOldKey.Text && !enrollOrVerify && txtOldKey.Visible)
                        {
                            Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.UserID;
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyA;
                            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        }
                        else
                            StatusProgramDefault(false);
                        break;
                    }
                case Enums.enCommandLineResponse.Fail:
                case Enums.enCommandLineResponse.WrongCapture:
                    // A Fail or WrongCapture reply that comes while CommandLine is Undefinded is
                    // dropped without a message or a log entry.
                    if(Globals.CommandStructure.CommandLine == Enums.enCommandLine.Undefinded)
                    {
                        return;
                    }
                    // More than 8 on the shared count ends the job as a communication failure;
                    // this method never changes count.
                    if(Globals.CommandStructure.count > 8)
                    {
                        AddMessage(StringsResource.Communication_failed);
                        StatusProgramDefault(false);
                        return;
                    }

                    if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                    {
                        if ((rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabSwipeReader")
                            || (rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabCapacityReader"))
                        {
                            AddMessage(StringsResource.First_finger_verify_failed);
                            // tried counts retries. Values 0, 1 and 2 each allow one more attempt,
                            // so the fourth failure sends StopOperation and ends the job.
                            if (Globals.CommandStructure.tried < 3)
                            {
                                SendReceveUSB.BeepEnabled();
                                Globals.CommandStructure.tried = Globals.CommandStructure.tried + 1;
                                if (tabMain.SelectedTab.Name == "tabSwipeReader")
                                {
                                    AddMessage(StringsResource.Swipe_finger_again_to_verify);
                                }
                                else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                                {
                                    AddMessage(StringsResource.Place_finger_again_to_verify);
                                }
                                Globals.CommandStructure.CommandLine = Enums.enCommandLine.VerifyLiveFingerprint;
                                SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                                return;
                            }
                            else
                            {
                                Globals.CommandStructure.CommandLine = Enums.enCommandLine.StopOperation;
                                SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                                AddMessage(StringsResource.Process_stopped);
                                StatusProgramDefault(false);
                            }
                            break;
                        }
                    }

                    // Single-finger or second-finger failure. It uses the same retry limit as the
                    // first finger, with a one-second pause before the retry prompt.
                    str = StringsResource.Finger_verify_failed;
                    if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger2 || Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger2Capacity)
                    {
                        str = StringsResource.Second_finger_verify_failed;
                    }
                    AddMessage(str);
                    Thread.Sleep(1000);
                    if (Globals.CommandStructure.tried < 3)
                    {
                        SendReceveUSB.BeepEnabled();
                        Globals.CommandStructure.tried = Globals.CommandStructure.tried+1;
                        if (tabMain.SelectedTab.Name == "tabSwipeReader")
                        {
                            AddMessage(StringsResource.Swipe_finger_again_to_verify);
                        }
                        else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                        {
                            AddMessage(StringsResource.Place_finger_again_to_verify);
                        }
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.VerifyLiveFingerprint;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine); 
                        return;
                    }
                    else
                    {
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.StopOperation;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        AddMessage(StringsResource.Process_stopped);
                        StatusProgramDefault(false);
                    }
                    break;
                case Enums.enCommandLineResponse.NoMatch:
                    // No match ends the job at once, with no retry, using wording for the first,
                    // second or only finger.
                    if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                    {
                        if ((rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabSwipeReader")
                            || (rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabCapacityReader"))
                        {
                            AddMessage(StringsResource.No_match_first_finger);
                            StatusProgramDefault(false);
                            break;
                        }
                    }
                    str = StringsResource.No_match_finger;
                    if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger2 || Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger2Capacity)
                    {
                        str = StringsResource.No_match_second_finger;
                    }
                    AddMessage(str);
                    StatusProgramDefault(false);
                    break;
                case Enums.enCommandLineResponse.NoCard:
                    AddMessage(StringsResource.No__card);
                    StatusProgramDefault(false);
                    break;
                case Enums.enCommandLineResponse.ProcessTimeElapsed:
                    AddMessage(StringsResource.ProcessTimeElapsed);
                    StatusProgramDefault(false);
                    break;
                default:
                    AddMessage(StringsResource.Process_stopped);
                    StatusProgramDefault(false);
                    break;
            }
            if(res != Enums.enCommandLineResponse.Ok) AddMsgLogger("Error message command " + Globals.CommandStructure.CommandLine.ToString(), " Bytes: " + rec[2] + ", " + rec[3]);
        }

        /// <summary>
        /// Handles the status of a template read. Ok beeps, logs an empty line and moves on to
        /// VerifyLiveFingerprint, whose reply goes to ReceiveVerifyLiveFingerprint. The wrong-key
        /// codes are reported as a wrong first or second finger. NoCard asks the user whether to
        /// retry and, if so, resends the current CommandLine.
        /// </summary>
        public void ReceiveReadTemplate(Enums.enCommandLineResponse res)
        {
            string str;
            str = "";
            switch (res)
            {
                case Enums.enCommandLineResponse.Ok:
                    SendReceveUSB.BeepEnabled();
                    AddMessage(str);
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.VerifyLiveFingerprint;
                    SendReceveUSB.SendData(Enums.enCommandLine.VerifyLiveFingerprint);
                    break;
                case Enums.enCommandLineResponse.WrongKeyA:
                    AddMessage(StringsResource.Wrong_Finger_1);
                    StatusProgramDefault(false);
                    break;
                case Enums.enCommandLineResponse.WrongKeyB:
                    AddMessage(StringsResource.Wrong_Finger_2);
                    StatusProgramDefault(false);
                    break;
                case Enums.enCommandLineResponse.NoCard:
                    // result is a form field, so the user's choice stays there after this call.
                    result = MainHelper.ShowMessageBoxRetry(StringsResource.Card_not_found_Place_the_card, this);

                    if (result)
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    else
                        StatusProgramDefault(false);
                    break;
                default:
                    AddMessage(StringsResource.Wrong_data);
                    StatusProgramDefault(false);
                    break;
            }

        }

        /// <summary>
        /// Sets numByteNumber's upper limit before SectorByte runs; in WinForms, lowering Maximum
        /// below the current value moves the value down to it.
        /// </summary>
        private void CapacityByte()
        {
            numByteNumber.Maximum = FindNumByteNumber();
            SectorByte();
        }


        /// <summary>
        /// Does the same as CapacityByte: sets numByteNumber's maximum from FindNumByteNumber, then
        /// calls SectorByte.
        /// </summary>
        private void FingerByte()
        {
            numByteNumber.Maximum = FindNumByteNumber();
            SectorByte();
        }


        /// <summary>
        /// Shows the tabs for the reader named in str and returns whether a known reader name was
        /// found. The swipe name is tested first. When neither name is found, both tabs are added
        /// and the method returns false.
        /// </summary>
        public bool SwipeCapacityTabsVisible(string str)
        {
           // The leading space makes a match at the start of the text return index 1, so "> 0"
           // means found and -1 means not found.
           str = " " + str;
           if (str.IndexOf( Globals.stFirmwareName.Swipe) > 0)
           {
               AddMessage(tabSwipeReader.Text + " " + StringsResource.detected);
               if (!tabMain.Contains(tabSwipeReader))
               {
                   tabMain.Controls.Add(tabSwipeReader);
               }
               if (tabMain.Contains(tabCapacityReader))
               {
                   tabMain.Controls.Remove(tabCapacityReader);
                   // tabCNReader is removed only inside this branch, that is, only when the
                   // capacity tab was present.
                   tabMain.Controls.Remove(tabCNReader);
               }
               return true; 
           }
           else if (str.IndexOf(Globals.stFirmwareName.Capacitive) > 0)
           {
               AddMessage(tabCapacityReader.Text + " " + StringsResource.detected);
               if (tabMain.Contains(tabSwipeReader))
               {
                   tabMain.Controls.Remove(tabSwipeReader);
                   tabMain.Controls.Remove(tabCNReader);
               }
               if (!tabMain.Contains(tabCapacityReader))
               {
                   tabMain.Controls.Add(tabCapacityReader);
               }
               return true; 
           }
           else
           {
               if (!tabMain.Contains(tabSwipeReader))
               {
                   tabMain.Controls.Add(tabSwipeReader);
               }
               if (!tabMain.Contains(tabCapacityReader))
               {
                   tabMain.Controls.Add(tabCapacityReader);
               }
               Application.DoEvents();          
               return false;
           }
        }


        /// <summary>
        /// Decodes the firmware-version reply and shows the matching reader tabs. Whatever the
        /// status, it passes rec[1] on to the firmware form when that form is open.
        /// </summary>
        public void ReceiveGetFirmwareVersion(byte[] rec)
        {
            string str;
            str = "";
            char[] c;
            Enums.enCommandLineResponse res;
            res = (Enums.enCommandLineResponse)rec[1];
            switch (res)
            {
                case Enums.enCommandLineResponse.Ok:
                    // Reads ASCII from rec[2] up to, but not including, the last byte, and stops
                    // at the first zero byte. Example: a 10-byte rec gives 7 characters, from
                    // index 2 to index 8.
                    c = System.Text.Encoding.ASCII.GetChars(rec, 2, rec.Length - 3);
                    for (int index = 0; index < c.Length; index++)
                    {
                        if (c[index] == 0)
                        {
                            break;
                        }
                        str += c[index].ToString();
                    }
                    str = " " + str;
                    // A reply containing "0.2.0 Bootloader" is treated as the swipe firmware, and
                    // rec[1] is changed to FirmwareVersion so that the firmware form receives that
                    // code instead of Ok.
                    if (str.IndexOf("0.2.0 Bootloader") > 0)
                    {
                        str = Globals.stFirmwareName.Swipe;
                        rec[1] = (byte)Enums.enCommandLineResponse.FirmwareVersion;
                    }
                    // The return value is not used. An unknown name still logs the version and
                    // shows both reader tabs.
                    SwipeCapacityTabsVisible(str);
                    AddMessage(StringsResource.Firmware_Version + " " + str + " " + StringsResource.detected);
                    break;
                case Enums.enCommandLineResponse.Fail:
                    AddMessage(StringsResource.Read_Firmware_Version_failed);
                    StatusProgramDefault(false);
                    break;
            }
            // RecFirm gets rec[1] for every status, including Fail and codes this switch ignores.
            if (Globals.frmFirmware != null)
            {
                Globals.frmFirmware.RecFirm = rec[1];
            }
        }
    }
}
