/*
 * Builds outgoing USB command frames for MIFARE card programming and reacts to each device
 * response by choosing and sending the next command. SendWriteConfigurationCardFingMif fills the
 * configuration-card frame from the controls of the active reader tab. Responses enter through
 * ReceiveReadWriteBytes, which labels the outcome, and on Ok hand off to ReceiveReadWriteBytesOK,
 * which switches on the command just completed and often starts the next one. All of this shares
 * Globals.CommandStructure: CommandLine names the current command, CaptureStep is a sector
 * counter, retry marker or pending flag, eChangeKeyA records the next key-change step, and
 * SendArray carries the frame. StatusProgramDefault(false) is called where a chain finishes or
 * fails, and TestCardType4K blocks the UI thread, pumping messages, until another handler changes
 * CaptureStep.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using USBHIDUtiltity;


namespace UsbApp
{
    public partial class Sniffer : Form
    {
        /// <summary>
        /// Writes selected indices of Globals.CommandStructure.SendArray for a configuration-card
        /// write, depending on which reader tab is selected; the three cases differ only in the
        /// lockout byte and in which LED, buzzer and failed-operation boxes are summed. Only the
        /// listed indices are written, so every other byte keeps what the frame already held, and
        /// the method sends nothing itself. A tab name outside the three cases leaves the frame
        /// untouched.
        /// </summary>
        public void SendWriteConfigurationCardFingMif()
        {
            int iEnabled = 0;
            object formatKey = null;
            string sKeyA = "";
            byte[] bNewKey = null;
            byte bSum;
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":
                    // Byte 3 gets the block number built from sector and block only while the ID
                    // location group is shown; otherwise it keeps its earlier value.
                    if (grpIDLocation.Visible) Globals.CommandStructure.SendArray[3] = MainHelper.DataBlockNumberForWrite(numSector.Value, numBlock.Value);

                    // Byte 4 is the byte number taken from the numeric box through its decimal
                    // text.
                    Globals.CommandStructure.SendArray[4] = Byte.Parse(numByteNumber.Value.ToString());

                    // Card format
                    sortedList = (SortedList)cmbFormat.Tag;
                    // The combo's Tag holds a SortedList whose keys are the format codes, so the
                    // selected index picks the key at that sorted position; with no selection the
                    // index is -1 and GetKey throws.
                    formatKey = sortedList.GetKey(cmbFormat.SelectedIndex);
                    // Format code 2 also forces byte 5 to 5; for any other format byte 5 keeps its
                    // prior value.
                    if (formatKey.ToString() == "2")
                        Globals.CommandStructure.SendArray[5] = 5;
                    Globals.CommandStructure.SendArray[9] = Byte.Parse(formatKey.ToString());

                    // Byte 11 is the sum of the Tag numbers of the checked feedback boxes, for
                    // example Tags 1 and 4 checked give 5; a sum above 255 makes Byte.Parse throw.
                    iEnabled = chkSectorLED.Checked ? int.Parse(chkSectorLED.Tag.ToString()) : 0;
                    iEnabled += chkSectorBuzzer.Checked ? int.Parse(chkSectorBuzzer.Tag.ToString()) : 0;
                    iEnabled += chkFingerprintBuzzer.Checked ? int.Parse(chkFingerprintBuzzer.Tag.ToString()) : 0;
                    Globals.CommandStructure.SendArray[11] = Byte.Parse(iEnabled.ToString());

                    // The facility code goes to byte 16 only while its field is visible.
                    if (numFacility.Visible) Globals.CommandStructure.SendArray[16] = (Byte)numFacility.Value;

                    // Byte 18 is taken from the checksum of the frame after every other byte has
                    // been placed, so this step has to stay after them.
                    Globals.CommandStructure.SendArray[18] = CheckSum(Globals.CommandStructure.SendArray);

                    // The key the card will be given comes from the new-key box when it is shown,
                    // otherwise from the manufacturer key, and its own checksum is then folded
                    // into byte 18.
                    sKeyA = txtNewKey.Visible ? txtNewKey.Text : MifareManufacturerKey;
                    bNewKey = ConvertTextToHexaDecimal(sKeyA);
                    bSum = CheckSum(bNewKey);
                    // The byte cast wraps the sum modulo 256: a frame checksum of 200 and a key
                    // checksum of 100 give 300, stored as 44.
                    Globals.CommandStructure.SendArray[18] = (Byte)(bSum + Globals.CommandStructure.SendArray[18]);
                    break;
                // Same steps as the sector tab, plus the lockout byte and the failed-operation
                // flag.
                case "tabSwipeReader":
                    if (grpIDLocation.Visible) Globals.CommandStructure.SendArray[3] = MainHelper.DataBlockNumberForWrite(numSector.Value, numBlock.Value);

                    Globals.CommandStructure.SendArray[4] = Byte.Parse(numByteNumber.Value.ToString());

                    // Card format
                    sortedList = (SortedList)cmbFormat.Tag;
                    formatKey = sortedList.GetKey(cmbFormat.SelectedIndex);
                    if (formatKey.ToString() == "2")
                        Globals.CommandStructure.SendArray[5] = 5;
                    Globals.CommandStructure.SendArray[9] = Byte.Parse(formatKey.ToString());

                    // Lockout
                    if (chkFingerLockoutTries.Checked)
                    {
                        // Byte 10 packs the tries into the low four bits and the duration into the
                        // high four: 3 tries with duration 2 give 3 + 32 = 35 (0x23). When the box
                        // is unchecked byte 10 is not written.
                        Globals.CommandStructure.SendArray[10] = Byte.Parse(numFingerLockoutTries.Value.ToString());
                        Globals.CommandStructure.SendArray[10] += (Byte)(numFingerprintLockoutDuration.Value * 16);
                    }

                    // This tab uses the fingerprint LED box, yet still adds the sector-buzzer
                    // box's Tag as the other tabs do.
                    iEnabled = chkFingerprintLED.Checked ? int.Parse(chkFingerprintLED.Tag.ToString()) : 0;
                    iEnabled += chkSectorBuzzer.Checked ? int.Parse(chkSectorBuzzer.Tag.ToString()) : 0;
                    iEnabled += chkFingerprintBuzzer.Checked ? int.Parse(chkFingerprintBuzzer.Tag.ToString()) : 0;
                    iEnabled += chkFingerprintFailedOperation.Checked ? int.Parse(chkFingerprintFailedOperation.Tag.ToString()) : 0;
                    Globals.CommandStructure.SendArray[11] = Byte.Parse(iEnabled.ToString());

                    if (numFacility.Visible) Globals.CommandStructure.SendArray[16] = (Byte)numFacility.Value;

                    Globals.CommandStructure.SendArray[18] = CheckSum(Globals.CommandStructure.SendArray);

                    sKeyA = txtNewKey.Visible ? txtNewKey.Text : MifareManufacturerKey;
                    bNewKey = ConvertTextToHexaDecimal(sKeyA);
                    bSum = CheckSum(bNewKey);
                    Globals.CommandStructure.SendArray[18] = (Byte)(bSum + Globals.CommandStructure.SendArray[18]);
                    break;
                // The capacity tab repeats the swipe steps with its own lockout controls and its
                // own LED, buzzer and failed-operation boxes.
                case "tabCapacityReader":
                    if (grpIDLocation.Visible) Globals.CommandStructure.SendArray[3] = MainHelper.DataBlockNumberForWrite(numSector.Value, numBlock.Value);

                    Globals.CommandStructure.SendArray[4] = Byte.Parse(numByteNumber.Value.ToString());

                    // Card format
                    sortedList = (SortedList)cmbFormat.Tag;
                    formatKey = sortedList.GetKey(cmbFormat.SelectedIndex);
                    if (formatKey.ToString() == "2")
                        Globals.CommandStructure.SendArray[5] = 5;
                    Globals.CommandStructure.SendArray[9] = Byte.Parse(formatKey.ToString());

                    // Lockout
                    if (chkCapacityLockoutTries.Checked)
                    {
                        // Same nibble packing as the swipe tab: tries in the low nibble, duration
                        // times 16 in the high nibble.
                        Globals.CommandStructure.SendArray[10] = Byte.Parse(numCapacityLockoutTries.Value.ToString());
                        Globals.CommandStructure.SendArray[10] += (Byte)(numCapacityLockoutDuration.Value * 16);
                    }

                    iEnabled = chkCapacityLED.Checked ? int.Parse(chkCapacityLED.Tag.ToString()) : 0;
                    iEnabled += chkSectorBuzzer.Checked ? int.Parse(chkSectorBuzzer.Tag.ToString()) : 0;
                    iEnabled += chkCapacityBuzzer.Checked ? int.Parse(chkCapacityBuzzer.Tag.ToString()) : 0;
                    iEnabled += chkCapacityFailedOperation.Checked ? int.Parse(chkCapacityFailedOperation.Tag.ToString()) : 0;
                    Globals.CommandStructure.SendArray[11] = Byte.Parse(iEnabled.ToString());

                    if (numFacility.Visible) Globals.CommandStructure.SendArray[16] = (Byte)numFacility.Value;

                    Globals.CommandStructure.SendArray[18] = CheckSum(Globals.CommandStructure.SendArray);

                    sKeyA = txtNewKey.Visible ? txtNewKey.Text : MifareManufacturerKey;
                    bNewKey = ConvertTextToHexaDecimal(sKeyA);
                    bSum = CheckSum(bNewKey);
                    Globals.CommandStructure.SendArray[18] = (Byte)(bSum + Globals.CommandStructure.SendArray[18]);
                    break;
            }
        }

        /// <summary>
        /// Runs after a key change succeeds and walks the chain recorded in eChangeKeyA: UserID,
        /// then Finger1, then Finger2 with two fingers per card, then SectorZero when the chosen
        /// sector is not 0. Each step sets the next state before rebuilding the sector and key
        /// data, resends ChangeCardKeyA and returns, so the chain advances one device response at a
        /// time. With nothing left, the all-sectors operation goes on to SetKeyA and any other
        /// operation reports success and resets.
        /// </summary>
        private void ReceiveReadWriteBytesChangeCardKeyA(byte[] rec, string str)
        {
            // The chain runs only while the fingerprint panel is shown with relevant sectors
            // chosen; otherwise control goes straight to the finish below.
            if (panFingerprints.Visible && radRelevantSectors.Checked)
            {
                // With the ignore box checked the first-finger step is skipped by jumping to
                // Finger2; leaving SectorZero as it is stops the Finger2 case from sending the
                // sector-zero step again on every response.
                if (chkIgnore.Checked && Globals.CommandStructure.eChangeKeyA != Enums.enChangeKeyA.SectorZero)
                    Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.Finger2;

                switch (Globals.CommandStructure.eChangeKeyA)
                {
                    // The user ID sector is done, so the first finger sector is sent next.
                    case Enums.enChangeKeyA.UserID:
                        Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.Finger1;
                        Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ChangeCardKeyA;
                        Globals.frmSniffer.SendChangeCardKeyASectorData();
                        Globals.frmSniffer.SendChangeCardKeyAKeyData(false);
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        return;

                    case Enums.enChangeKeyA.Finger1:
                        // With two fingers per card the second finger sector comes next; otherwise
                        // sector zero follows, but only when sector 0 is not the selected one, and
                        // with sector 0 selected the chain ends here.
                        if (rad2PerCard.Checked)
                        {
                            Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.Finger2;
                            Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ChangeCardKeyA;
                            Globals.frmSniffer.SendChangeCardKeyASectorData();
                            Globals.frmSniffer.SendChangeCardKeyAKeyData(false);
                            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                            return;
                        }
                        else if (numSector.Value != 0)
                        {
                            Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.SectorZero;
                            Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ChangeCardKeyA;
                            Globals.frmSniffer.SendChangeCardKeyASectorData();
                            Globals.frmSniffer.SendChangeCardKeyAKeyData(false);
                            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                            return;
                        }
                        // Falling out of the switch means nothing more is sent and the finish
                        // below runs.
                        break;

                    // With the second finger done, sector zero is the only step that can remain.
                    case Enums.enChangeKeyA.Finger2:
                        if (numSector.Value != 0)
                        {
                            Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.SectorZero;
                            Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ChangeCardKeyA;
                            Globals.frmSniffer.SendChangeCardKeyASectorData();
                            Globals.frmSniffer.SendChangeCardKeyAKeyData(false);
                            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                            return;
                        }
                        break;
                }
            }

            if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors)
            {
                // For the all-sectors key change the new key text is sent next with SetKeyA, and
                // no success message is shown here.
                Send_SetKeyA(txtNewKey.Text);
            }
            else
            {
                AddMessage(StringsResource.Change_Card_KeyA + " " + StringsResource.succeed);//Change Card KeyA succeed
                StatusProgramDefault(false);
            }
        }

        /// <summary>
        /// Replaces SendArray with a fresh 65-byte zeroed frame, copies the key bytes parsed from
        /// the hex text into it from index 8, and sends it as SetKeyA using that prepared array.
        /// Anything an earlier command left in SendArray is discarded.
        /// </summary>
        public void Send_SetKeyA(string str)
        {
            Globals.CommandStructure.SendArray = new byte[65];

            int i;
            // The count returned through i is not used afterwards; i is reused as the loop index.
            byte[] KeyArray = HexEncoding.GetBytes(str, out i);

            // A 6-byte key fills indices 8 to 13 and the rest of the frame stays zero.
            for (i = 8; i < KeyArray.Length + 8; i++)
                Globals.CommandStructure.SendArray[i] = KeyArray[i - 8];

            SendReceveUSB.SendDataExistArray(Enums.enCommandLine.SetKeyA);
        }

        /// <summary>
        /// Picks the follow-up once a command has answered Ok, switching on the command that just
        /// completed. Branches that send a new command keep the chain going; branches with nothing
        /// further show a final message and reset.
        /// </summary>
        private void ReceiveReadWriteBytesOK(byte[] rec, string str)
        {
            switch (Globals.CommandStructure.CommandLine)
            {
                case Enums.enCommandLine.ReadBlock:

                    // A read block hands the data straight to the numeric display.
                    ReadBlockToNumeric(rec);
                    break;

                case Enums.enCommandLine.ReadConfigurationCard:
                    ReceiveReadConfigurationCard(rec);
                    break;

                case Enums.enCommandLine.WriteConfigurationCard:
                    // The configuration write's own completion handling is left to SendReceveUSB.
                    SendReceveUSB.ReceiveWriteConfigurationCard();
                    break;

                case Enums.enCommandLine.EraseBlock:
                    // Erasing a single block needs no follow-up.
                    break;

                case Enums.enCommandLine.EraseSector:
                    // CaptureStep counts erased sectors and wraps to 0 once it passes
                    // numSector.Maximum, which ends the loop. Starting from 0 with a maximum of
                    // 39, steps 1 to 39 each send another erase, step 39 also beeps, and the next
                    // response makes it 40, reset to 0, so the success message shows.
                    Globals.CommandStructure.CaptureStep++;
                    if (Globals.CommandStructure.CaptureStep > numSector.Maximum)
                        Globals.CommandStructure.CaptureStep = 0;

                    if (Globals.CommandStructure.CaptureStep == numSector.Maximum)
                        SendReceveUSB.BeepEnabled();
                    if (Globals.CommandStructure.CaptureStep > 0)
                    {
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.EraseSector;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    }
                    else
                    {
                        AddMessage(StringsResource.Change_User_Card_KeyA_and_erase_data_all_sectors_succeed);
                        StatusProgramDefault(false);
                    }
                    break;

                case Enums.enCommandLine.ChangeCardKeyA:
                case Enums.enCommandLine.ChangeCardKeyAAllSectors:
                    // ChangeAllKey is cleared on its first Ok, so a later key-change Ok goes to
                    // the chain handler instead of repeating this message.
                    if (Globals.CommandStructure.ChangeAllKey)
                    {
                        Globals.CommandStructure.ChangeAllKey = false;
                        AddMessage(StringsResource.Change_User_Card_KeyA_to_all_sectors_succeed);
                    }
                    else
                    {
                        ReceiveReadWriteBytesChangeCardKeyA(rec, str);
                    }
                    break;

                case Enums.enCommandLine.TestCardKeyAAllSectors:
                    // Once the key test passes, the two programming operations change the key of
                    // the selected sectors only; any other operation is switched to the
                    // all-sectors key change, which also rewrites the OperationsOnCards that later
                    // handlers check.
                    if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramIDandTemplate ||
                        Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                    {
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyA;
                    }
                    else
                    {
                        Globals.CommandStructure.OperationsOnCards = Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyAAllSectors;
                    }
                    SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    break;

                case Enums.enCommandLine.WriteBlockDuressTemplate:
                    // The one-second pause blocks the calling thread before the next step is
                    // chosen.
                    Thread.Sleep(1000);
                    if (tabMain.SelectedTab.Name == "tabSwipeReader" || tabMain.SelectedTab.Name == "tabCapacityReader")
                    {
                        // Verification is offered only on a fingerprint tab when it is requested
                        // and the ignore box is clear; the break leaves the whole case, so no key
                        // change follows in this branch.
                        if (chkVerify.Checked && !chkIgnore.Checked)
                        {
                            StatusProgramDefault(true);
                            Cursor = Cursors.WaitCursor;
                            if (tabMain.SelectedTab.Name == "tabSwipeReader")
                                str = !rad2PerCard.Checked ? StringsResource.Swipe_finger_to_verify : StringsResource.Swipe_first_finger_to_verify;
                            else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                                str = !rad2PerCard.Checked ? StringsResource.Place_finger_to_verify : StringsResource.Place_first_finger_to_verify;
                            AddMessage(str);
                            // ReadTemplate is sent after the prompt so the user is told to present
                            // a finger before the reader waits.
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadTemplate;
                            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                            break;
                        }
                    }

                    // Enrolment never goes on to a key change; the flag is read from the selected
                    // operation of the active fingerprint tab and stays false on the sector tab.
                    bool bEnrollFingerprints = false;
                    if (tabMain.SelectedTab.Name == "tabSwipeReader")
                    {
                        if ((Enums.enOperationsOnCards)((SortedList)cmbFingerOperations.Tag).GetKey(cmbFingerOperations.SelectedIndex) == Enums.enOperationsOnCards.EnrollFingerprintsToCard)
                        {
                            bEnrollFingerprints = true;
                        }
                    }
                    else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                    {
                        if ((Enums.enOperationsOnCards)((SortedList)cmbCapacityOperations.Tag).GetKey(cmbCapacityOperations.SelectedIndex) == Enums.enOperationsOnCards.EnrollFingerprintsToCard)
                        {
                            bEnrollFingerprints = true;
                        }
                    }

                    // A key change starts only when the new key differs from the old one and the
                    // old-key box is shown; eChangeKeyA is reset to UserID so
                    // ReceiveReadWriteBytesChangeCardKeyA begins at its first step.
                    if (txtNewKey.Text != txtOldKey.Text && !bEnrollFingerprints && txtOldKey.Visible)
                    {
                        Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.UserID;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyA;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    }
                    else
                    {
                        // With no key change, the operation ends after another one-second pause.
                        Thread.Sleep(1000);
                        StatusProgramDefault(false);
                    }
                    break;

                case Enums.enCommandLine.WriteTemplateUnconditional:
                    // After the first finger's template is written with two fingers per card on
                    // either fingerprint tab, the second finger is selected and captured;
                    // otherwise, including after the second finger,
                    // ReceiveTestTemplateBeforeWriteOK continues.
                    if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                    {
                        if ((rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabSwipeReader") ||
                    (rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabCapacityReader"))
                        {
                            // CaptureStep restarts at 1 for the second finger's capture.
                            Globals.CommandStructure.CaptureStep = 1;
                            Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger2;
                            Thread.Sleep(1000);
                            AddCaptureTimeMessage();
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                            break;
                        }
                    }

                    ReceiveTestTemplateBeforeWriteOK();

                    break;

                case Enums.enCommandLine.TestTemplateBeforeWrite:
                    // Enrolment and template-plus-key start capturing finger one here. Other
                    // operations with two fingers per card resend the same test once for finger
                    // two and stop; only after that does ID-and-template programming go on to
                    // write the data block.
                    if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.EnrollFingerprintsToCard ||
                        Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                    {
                        StatusProgramDefault(true);
                        Globals.CommandStructure.CaptureStep = 1;
                        Thread.Sleep(1000);
                        Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger1;
                        AddCaptureTimeMessage();
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    }
                    else if (rad2PerCard.Checked && Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                    {
                        Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger2;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        break;
                    }

                    // Enrolment and template-plus-key also reach this check, but it only acts for
                    // ID-and-template programming.
                    if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramIDandTemplate)
                    {
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteDataUnconditional; 
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    }
                    break;

                case Enums.enCommandLine.TestBlock:
                    // Because && binds tighter than ||, this reads as swipe tab with the card ID
                    // hidden, or capacity tab with the card ID hidden in matching mode; either way
                    // a fingerprint capture follows the block test.
                    if (tabMain.SelectedTab.Name == "tabSwipeReader" && numFingerCardID.Visible == false ||
                        (tabMain.SelectedTab.Name == "tabCapacityReader" && numCapacityCardID.Visible == false && radMatch.Checked))
                    {
                        StatusProgramDefault(true);
                        Thread.Sleep(1000);
                        Globals.CommandStructure.CaptureStep = 1;
                        Cursor = Cursors.WaitCursor;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                        AddCaptureTimeMessage();
                    }
                    else if (TemplateNeeds())
                    {
                        Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger1;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestTemplateBeforeWrite;
                    }
                    else
                    {
                        // The beep before the data write sounds only on the sector tab, on the
                        // capacity tab outside matching, or when an ID is programmed into a user
                        // card.
                        if (tabMain.SelectedTab.Name == "tabSectorReader" ||
                            (tabMain.SelectedTab.Name == "tabCapacityReader" && !radMatch.Checked) ||
                            Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramIDintoUserCard)
                        {
                            SendReceveUSB.BeepEnabled();
                        }
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteDataUnconditional;
                    }

                    // Each branch above only sets CommandLine; the one send here issues whichever
                    // was chosen.
                    SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    break;

                case Enums.enCommandLine.WriteDataUnconditional:

                    // After the data block is written the tab decides the next step:
                    // ID-and-template programming goes on to the template, while other writes may
                    // start a key change.
                    switch (tabMain.SelectedTab.Name)
                    {
                        case "tabSwipeReader":
                            // On the swipe tab any other operation leaves here with no further
                            // command sent.
                            if ((Enums.enOperationsOnCards)((SortedList)cmbFingerOperations.Tag).GetKey(cmbFingerOperations.SelectedIndex) != Enums.enOperationsOnCards.ProgramIDandTemplate)
                                break;

                            Cursor = Cursors.WaitCursor;

                            // With the ignore box shown and checked, capturing is skipped and the
                            // duress template block is written straight away; otherwise finger one
                            // is captured.
                            if (chkIgnore.Visible && chkIgnore.Checked)
                            {
                                SendReceveUSB.BeepEnabled();
                                Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteBlockDuressTemplate;
                                SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                            }
                            else
                            {
                                StatusProgramDefault(true);
                                Globals.CommandStructure.CaptureStep = 1;
                                Thread.Sleep(1000);
                                Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger1;
                                AddCaptureTimeMessage();
                                Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                                SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                            }
                            break;

                        case "tabCapacityReader":

                            // On the capacity tab the template path needs both ID-and-template
                            // programming and matching mode.
                            if ((Enums.enOperationsOnCards)((SortedList)cmbCapacityOperations.Tag).GetKey(cmbCapacityOperations.SelectedIndex) == Enums.enOperationsOnCards.ProgramIDandTemplate && radMatch.Checked)
                            {
                                Cursor = Cursors.WaitCursor;

                                if (chkIgnore.Visible && chkIgnore.Checked)
                                {
                                    SendReceveUSB.BeepEnabled();
                                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteBlockDuressTemplate;
                                    SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                                }
                                else
                                {
                                    StatusProgramDefault(true);
                                    Globals.CommandStructure.CaptureStep = 1;
                                    Thread.Sleep(1000);
                                    Globals.StatusProgram.Finger = Enums.enCommandLineData.SelectFinger1;
                                    AddCaptureTimeMessage();
                                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                                    SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                                }
                            }
                            else
                            {
                                // Outside that path the capacity tab behaves like the sector tab
                                // below, starting the key-change chain only when the keys differ.
                                if (txtNewKey.Text != txtOldKey.Text && txtOldKey.Visible)
                                {
                                    Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.UserID;
                                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyA;
                                    SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                                }
                                else
                                {
                                    StatusProgramDefault(false);
                                }
                            }
                            break;

                        case "tabSectorReader":
                            if (txtNewKey.Text != txtOldKey.Text && txtOldKey.Visible)
                            {
                                Globals.CommandStructure.eChangeKeyA = Enums.enChangeKeyA.UserID;
                                Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyA;
                                SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                            }
                            else
                            {
                                StatusProgramDefault(false);
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Asks the device for the card serial number and type, then waits on the UI thread.
        /// CaptureStep 0xFF marks the pending answer, and the loop sleeps 500 ms and pumps messages
        /// until something else changes it. 0xFFFF counts as a 4K card and returns true; any other
        /// value, including the unchanged 0xFF after a failed send, beeps, shows the 4K-only
        /// message and returns false. CommandLine and OperationsOnCards are replaced here, so their
        /// earlier values are lost after the call.
        /// </summary>
        private bool TestCardType4K()
        {
            Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadSerialNumber;
            Globals.CommandStructure.OperationsOnCards = Enums.enOperationsOnCards.ReadSerialNumberAndCardTypeCapacity;
            Globals.CommandStructure.CaptureStep = 0xFF;
            // The answer is waited for as long as it takes; without a send none comes.
            bool sent = SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
            // DoEvents keeps the form handling messages during the wait, so other UI events can
            // also run inside this loop.
            while (sent && Globals.CommandStructure.CaptureStep == 0xFF)
            {
                Thread.Sleep(500);
                Application.DoEvents();
            }

            // Both outcomes reset the UI before returning.
            if (Globals.CommandStructure.CaptureStep == 0xFFFF)
            {
                StatusProgramDefault(false);
                return true;
            }
            else
            {
                StatusProgramDefault(false);
                System.Media.SystemSounds.Beep.Play();
                AddMessage(StringsResource.EnableOnlyOnCardTypeMifare4K);
                return false;
            }
        }
        /// <summary>
        /// Returns false only when a 4K test runs and fails. The two all-sectors operations always
        /// test; the single-sector operations test only when the chosen sector is above 15, so
        /// sector 20 runs the test and sector 15 does not. Any other operation, or a tab outside
        /// the three, returns true without testing.
        /// </summary>
        private bool CheckCardType4K(Enums.enOperationsOnCards OperationsOnCards)
        {
            switch (OperationsOnCards)
            {
                case Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors:
                case Enums.enOperationsOnCards.TestCardKeyAAllSectors:
                    if (!TestCardType4K()) return false;
                    break;
                case Enums.enOperationsOnCards.ReadIDfromUserCard:
                case Enums.enOperationsOnCards.ProgramIDintoUserCard:
                case Enums.enOperationsOnCards.ChangeUserCardKeyA:
                case Enums.enOperationsOnCards.EraseUserCardBlock:
                case Enums.enOperationsOnCards.ProgramIDandTemplate:
                case Enums.enOperationsOnCards.ProgramTemplateAndKey:
                    switch (tabMain.SelectedTab.Name)
                    {
                        case "tabSectorReader":
                            if (numSector.Value > 15)
                                if (!TestCardType4K()) return false;
                            break;
                        case "tabSwipeReader":
                            if (int.Parse(numSector.Value.ToString()) > 15)
                                if (!TestCardType4K()) return false;
                            break;
                        case "tabCapacityReader":
                            if (int.Parse(numSector.Value.ToString()) > 15)
                                if (!TestCardType4K()) return false;
                            break;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Handles the answer to the key step of a configuration-card write. Ok moves on to the
        /// write itself with CaptureStep 1. Other answers build a failure message and log bytes 2
        /// and 3 without sending anything; an unlisted code leaves only the prefix. rec must hold
        /// at least four bytes.
        /// </summary>
        public void ReceiveWriteConfigurationCardKeyA(byte[] rec)
        {
            string s = StringsResource.Program_Configuration_Card + " ";
            switch ((Enums.enCommandLineResponse)rec[1])
            {
                case Enums.enCommandLineResponse.Ok:
                    Globals.CommandStructure.CaptureStep = 1;
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteConfigurationCard;
                    SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    return;

                case Enums.enCommandLineResponse.Fail:
                    s += StringsResource.fail;
                    break;

                case Enums.enCommandLineResponse.WrongKeyA:
                    // A wrong key A with CaptureStep 20 retries the write once and sets 21, so a
                    // second wrong key falls through to the failure message.
                    if (Globals.CommandStructure.CaptureStep == 20)
                    {
                        Globals.CommandStructure.CaptureStep = 21;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteConfigurationCard;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        return;
                    }
                    else
                    {
                        s += StringsResource.fail + ", " + StringsResource.wrong_KeyA;
                    }
                    break;

                case Enums.enCommandLineResponse.WrongKeyB:
                    s += StringsResource.fail + ", " + StringsResource.wrong_KeyB;
                    break;

                case Enums.enCommandLineResponse.NoCard:
                    Thread.Sleep(1000);
                    s += StringsResource.fail + ", " + StringsResource.no_card;
                    // CommandLine becomes Test before the log line reads it, so the log names Test
                    // rather than the configuration write.
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.Test;
                    break;
            }
            AddMessage(s);
            AddMsgLogger("Error message command " + Globals.CommandStructure.CommandLine.ToString(), " Bytes: " + rec[2].ToString() + ", " + rec[3].ToString());
        }

        /// <summary>
        /// Returns which finger areas of the response hold data. Each area starts at the sector box
        /// value and is scanned from rec[start + 1], 7 bytes on the swipe tab or 11 on the capacity
        /// tab, stopping at the first nonzero byte. The second area is checked only with two
        /// fingers per card, giving Both, Finger2, Finger1 or None; on the sector tab nothing is
        /// scanned and the result is None.
        /// </summary>
        public Enums.enFinger SectorEmpty(byte[] rec)
        {
            bool bFinger1 = false;
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSwipeReader":
                    // With num1FingerSector at 2 on the swipe tab this checks rec[3] to rec[9].
                    for (int i = (int)num1FingerSector.Value; i < num1FingerSector.Value + 7; i++)
                    {
                        if (rec[i + 1] != 0)
                        {
                            bFinger1 = true;
                            break;
                        }  
                    }
                    break;

                case "tabCapacityReader":
                    // The capacity area is 4 bytes longer: a start of 2 checks rec[3] to rec[13].
                    for (int i = (int)num1FingerSector.Value; i < num1FingerSector.Value + 7 + 4; i++)
                    {
                        if (rec[i + 1] != 0)
                        {
                            bFinger1 = true;
                            break;
                        }
                    }
                    break;
            }
            if (rad2PerCard.Checked)
            {
                switch (tabMain.SelectedTab.Name)
                {
                    case "tabSwipeReader":
                        for (int i = (int)num2FingerSector.Value; i < num2FingerSector.Value + 7; i++)
                        {
                            if (rec[i + 1] != 0)
                            {
                                // A nonzero byte in the second area returns at once, combining it
                                // with the first area's result.
                                return bFinger1 == true ? Enums.enFinger.Both : Enums.enFinger.Finger2;
                            }
                        }
                        break;

                    case "tabCapacityReader":
                        for (int i = (int)num2FingerSector.Value; i < num2FingerSector.Value + 7 + 4; i++)
                        {
                            if (rec[i + 1] != 0)
                            {
                                return bFinger1 == true ? Enums.enFinger.Both : Enums.enFinger.Finger2;
                            }
                        }
                        break;

                }
            }
            if (bFinger1)
            {
                return Enums.enFinger.Finger1;
            }

            return Enums.enFinger.None;
        }

        /// <summary>
        /// Handles a read or write response: a label is built from the command in CommandLine, then
        /// the outcome is added from the response code in rec[1]. On Ok the label is shown and
        /// ReceiveReadWriteBytesOK takes over without a reset here, so the chain can continue;
        /// CardNotEmpty goes to ReceiveTestTemplateBeforeWrite; every other code shows the message,
        /// logs bytes 2 and 3 and resets.
        /// </summary>
        public void ReceiveReadWriteBytes(byte[] rec, int hex)
        {
            string str = "";
            switch (Globals.CommandStructure.CommandLine)
            {
                case Enums.enCommandLine.WriteDataUnconditional:
                    str = StringsResource.Write_Block;
                    break;

                case Enums.enCommandLine.ReadBlock:
                    str = StringsResource.Read_Block;
                    break;

                case Enums.enCommandLine.WriteMasterCard:
                    str = StringsResource.Program_Master_Card;
                    break;

                case Enums.enCommandLine.EraseBlock:
                    str = StringsResource.Erase_User_Card_selected_block;
                    break;

                case Enums.enCommandLine.EraseSector:
                    // Sectors are numbered from 1 in the message, so CaptureStep 0 shows as sector
                    // 1.
                    int i = Globals.CommandStructure.CaptureStep + 1;
                    str = StringsResource.Erase_Sector_number + " " + i.ToString();
                    break;

                case Enums.enCommandLine.ChangeCardKeyA:
                case Enums.enCommandLine.ChangeCardKeyAAllSectors:
                case Enums.enCommandLine.TestCardKeyAAllSectors:
                    // Key-change labels appear only for the three listed operations and only on a
                    // non-Ok answer; in every other case the label stays empty.
                    if (Globals.CommandStructure.OperationsOnCards != Enums.enOperationsOnCards.ProgramIDandTemplate &&
                        Globals.CommandStructure.OperationsOnCards != Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors &&
                        Globals.CommandStructure.OperationsOnCards != Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA)
                    {
                        str = "";
                    }
                    else if (rec[1] != (byte)Enums.enCommandLineResponse.Ok)
                    {
                        str = StringsResource.Change_Card_KeyA;
                    }
                    break;

                case Enums.enCommandLine.WriteConfigurationCard:
                    str = StringsResource.Program_Configuration_Card;
                    break;

                case Enums.enCommandLine.ReadConfigurationCard:
                    str = StringsResource.Read_Configuration_Card;
                    break;

                case Enums.enCommandLine.WriteTemplateUnconditional:
                    str = StringsResource.Writing_template;
                    break;

                case Enums.enCommandLine.TestBlock:
                    break;

                case Enums.enCommandLine.WriteBlockDuressTemplate:
                    break;
            }
            // A space follows only a nonempty label; on failure the reason is still appended to an
            // empty label, giving just the reason.
            if (str.Length > 0) str += " ";
            switch ((Enums.enCommandLineResponse)rec[1])
            {
                case Enums.enCommandLineResponse.Ok:
                    // Success text is added only when a label exists, and some commands below
                    // clear it again.
                    if (str.Length > 0) str += StringsResource.succeed;

                    switch (Globals.CommandStructure.CommandLine)
                    {
                        case Enums.enCommandLine.EraseSector:
                        case Enums.enCommandLine.WriteConfigurationCard:
                        case Enums.enCommandLine.ReadConfigurationCard:
                            str = "";
                            break;

                        // During verify, enrolment or ID-and-template programming a successful key
                        // change shows no message.
                        case Enums.enCommandLine.ChangeCardKeyA:
                            if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.VerifyLiveFingerprint ||
                                Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.EnrollFingerprintsToCard ||
                                Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramIDandTemplate)
                            {
                                str = "";
                            }
                            break;

                        // Testing keys on all sectors announces the start of the change-and-erase
                        // run, except during ID-and-template programming.
                        case Enums.enCommandLine.TestCardKeyAAllSectors:
                            str = "";
                            if (Globals.CommandStructure.OperationsOnCards != Enums.enOperationsOnCards.ProgramIDandTemplate)
                                str = StringsResource.Change_User_Card_KeyA_and_erase_data_all_sectors_beginning;
                            break;
                        case Enums.enCommandLine.TestTemplateBeforeWrite:
                            AddMessage(str);
                            // If SectorEmpty finds data in a finger area, the finger goes to
                            // ReceiveTestTemplateCardNotEmpty and the normal follow-up is skipped.
                            Enums.enFinger finger = SectorEmpty(rec);
                            if (finger != Enums.enFinger.None)
                            {
                                ReceiveTestTemplateCardNotEmpty(finger);
                                return;
                            }
                            break;
                    }
                    AddMessage(str);
                    // The return keeps the generic message, log and reset below from running on
                    // success.
                    ReceiveReadWriteBytesOK(rec, str);
                    return;

                case Enums.enCommandLineResponse.Fail:
                    str += StringsResource.fail;
                    break;

                case Enums.enCommandLineResponse.WrongKeyA:
                    // During verify or enrolment a wrong key A replaces the label with a message
                    // of its own; other operations append the failure reason and reset at once.
                    if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.VerifyLiveFingerprint ||
                        Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.EnrollFingerprintsToCard)
                    {
                        str = StringsResource.WrongKeyA;
                    }
                    else
                    {
                        str += StringsResource.fail + ", " + StringsResource.wrong_KeyA;
                        StatusProgramDefault(false);
                    }
                    break;

                case Enums.enCommandLineResponse.WrongKeyB:
                    str += StringsResource.fail + ", " + StringsResource.wrong_KeyB;
                    break;

                case Enums.enCommandLineResponse.NoCard:
                    str += StringsResource.fail + ", " + StringsResource.no_card;
                    // CommandLine is set to Test before the log line reads it, so the log names
                    // Test rather than the failed command.
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.Test;
                    break;

                case Enums.enCommandLineResponse.CardNotEmpty:
                    ReceiveTestTemplateBeforeWrite(Enums.enCommandLineResponse.CardNotEmpty);
                    return;
                default:
                    // Unlisted codes pause one second and then fall through to the generic
                    // message, log and reset.
                    Thread.Sleep(1000);
                    break;
            }

            AddMessage(str);
            // Ok always returns earlier, so every code that reaches this point is logged.
            if (rec[1] != (byte)Enums.enCommandLineResponse.Ok)
                AddMsgLogger("Error message command " + Globals.CommandStructure.CommandLine.ToString(), " Bytes: " + rec[2].ToString() + ", " + rec[3].ToString());

            StatusProgramDefault(false);
        }
    }
}
