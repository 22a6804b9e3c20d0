/*
 * Drives a card programmer over USB HID from a Windows Forms screen. Each Receive method reads a
 * reply packet whose status is in rec[1], updates the controls of the active tab, and picks the
 * next step by setting Globals.CommandStructure.CommandLine and calling SendReceveUSB.SendData.
 * The methods share state in Globals.CommandStructure (CommandLine, CaptureStep, tried,
 * bOverwrite, strOverwrite) and in the form's result field, so each reply handler depends on what
 * the previous one left there. A template write runs as a chain: a test before writing, an
 * optional overwrite prompt when the card is not empty, numbered finger captures, then an
 * unconditional template write. Helpers set up the form, log messages, find the device, decode
 * card IDs from block data and check KeyA input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using USBHIDUtiltity;
using UsbApp.Properties;

namespace UsbApp
{
    /// <summary>
    /// the form sniffer main functional class that do all operation on MiFire
    /// </summary>
    public partial class Sniffer : Form
    {
        /// <summary>
        /// Reads a serial-number reply. The high nibble of rec[2] is the serial length and the low
        /// nibble is the card type. The serial is shown on the active tab, and rec[3], rec[4] and
        /// rec[5] fill textBox2 and textBox1.
        /// </summary>
        public void ReceiveReadSerialNumber(byte[] rec)
        {
            string s;
            int l;
            Enums.enCommandLineResponse res = (Enums.enCommandLineResponse)rec[1];
            switch (res)
            {
                case Enums.enCommandLineResponse.Ok:
                    // The success message is left out when the serial read is one step of the
                    // combined serial, card type and capacity operation.
                    if (Globals.CommandStructure.OperationsOnCards != Enums.enOperationsOnCards.ReadSerialNumberAndCardTypeCapacity)
                    {
                        AddMessage(StringsResource.Read_serial_number_and_card_type_succeed);
                    }
                    // Example: rec[2] = 0x41 gives l = 4 and card type 1. The loop runs n = 6, 5,
                    // 4, 3, so rec[3..6] = 12 34 56 78 is shown as "78563412", last byte first.
                    l = rec[2] >> 4;
                    s = string.Empty;
                    for (int n = l + 2; n > 2; n--)
                    {
                        s = s + rec[n].ToString("X2");
                    }
                    // Only these three tabs show the serial; any other tab skips this display
                    // step.
                    switch (tabMain.SelectedTab.Name)
                    {
                        case "tabSectorReader":
                            txtSectorSerial.Text = s;
                            break;
                        case "tabSwipeReader":
                            txtFingerSerial.Text = s;
                            break;
                        case "tabCapacityReader":
                            txtCapacitySerial.Text = s;
                            break;
                    }
                    textBox1.Text = rec[5].ToString("D");
                    // rec[4] is the high byte and rec[3] the low byte. For example, rec[3] = 0x10
                    // and rec[4] = 0x02 give 2*256 + 16 = 528.
                    l = (rec[4] * 256) + rec[3];
                    textBox2.Text = l.ToString();
                    // Only the K4 type code selects the 4K radio button; every other type code
                    // selects 1K.
                    if ((rec[2] & 15) == (int)Enums.enCardType.K4)
                    {
                        radMifare4K.Checked = true;
                        radMifare1K.Checked = false;
                    }
                    else
                    {
                        radMifare4K.Checked = false;
                        radMifare1K.Checked = true;
                    }

                    // A CaptureStep of 0xff marks this read as a card-type check. The step is
                    // replaced with 0xffff for a 4K card or 0 otherwise, and the early return
                    // skips the error log and the final StatusProgramDefault call.
                    if (Globals.CommandStructure.CaptureStep == 0xff)
                    {
                        Globals.CommandStructure.CaptureStep = ((rec[2] & 15) == (int)Enums.enCardType.K4) ? 0xffff : 0x00;
                        return;
                    }
                    break;
                case Enums.enCommandLineResponse.Fail:
                    AddMessage(StringsResource.Read_serial_number_failed);
                    StatusProgramDefault(false);
                    break;
                case Enums.enCommandLineResponse.NoCard:
                    AddMessage(StringsResource.No__card);
                    StatusProgramDefault(false);
                    break;
            }
            // Runs for every status other than Ok, including statuses with no case in the switch.
            // It logs the pending command and rec[2] and rec[3].
            if (rec[1] != (byte)Enums.enCommandLineResponse.Ok)
            {
                AddMsgLogger("Error message command " + Globals.CommandStructure.CommandLine.ToString(), " Bytes: " + rec[2].ToString() + ", " + rec[3].ToString());
            }
            // Reached on every path except the 0xff return. Fail and NoCard replies call
            // StatusProgramDefault a second time here.
            StatusProgramDefault(false);
        }

        /// <summary>
        /// Handles an Ok reply to the test-before-write step. In two-per-card mode on the swipe or
        /// capacity tab with finger 1 selected, it reports the write, pauses, and starts a new
        /// capture sequence at step 1. Otherwise it sends WriteBlockDuressTemplate.
        /// </summary>
        public void ReceiveTestTemplateBeforeWriteOK()
        {
            if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
            {
                if ((rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabSwipeReader") ||
                    (rad2PerCard.Checked && tabMain.SelectedTab.Name == "tabCapacityReader"))
                {
                    AddMessage(StringsResource.Writing_template + " " + StringsResource.succeed);
                    // Blocks the calling thread for one second before the next capture starts.
                    System.Threading.Thread.Sleep(1000);
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                    // Capture steps count from 1; ReceiveCapture advances the step on every good
                    // capture, and Suffix turns it into the "1st/2nd/3rd" wording.
                    Globals.CommandStructure.CaptureStep = 0x01;
                    // CaptureStepGood starts at zero for the new capture sequence.
                    Globals.CommandStructure.CaptureStepGood = 0x00;
                    Cursor = Cursors.WaitCursor;
                    AddCaptureTimeMessage();
                    // The return keeps the duress write below from being sent in the same pass.
                    SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    return;
                }
            }

            // The beep is enabled only when verification is not ticked.
            if (!chkVerify.Checked)
            {
                SendReceveUSB.BeepEnabled();
            }
            Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteBlockDuressTemplate;
            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
        }

        /// <summary>
        /// Returns true when the selected operation writes the template itself. On the swipe tab
        /// that is enroll or program-template-and-key. On the capacity tab it is enroll only with
        /// radMatch checked, or program-template-and-key in either match state. The sector tab and
        /// any other tab give false. ReceiveTestTemplateCardNotEmpty uses this result to choose
        /// between the template path and WriteDataUnconditional.
        /// </summary>
        private bool WriteOnlyTemplate()
        {
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSwipeReader":
                    // The combo's Tag holds the SortedList that FillComboBox filled, so the
                    // selected index maps to an operation key through GetKey. The cast throws if
                    // Tag was never set.
                    if ((Enums.enOperationsOnCards)((SortedList)(cmbFingerOperations.Tag)).GetKey(cmbFingerOperations.SelectedIndex) == Enums.enOperationsOnCards.EnrollFingerprintsToCard ||
                        (Enums.enOperationsOnCards)((SortedList)(cmbFingerOperations.Tag)).GetKey(cmbFingerOperations.SelectedIndex) == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                    {
                        return true;
                    }
                    break;
                case "tabCapacityReader":
                    if ((Enums.enOperationsOnCards)((SortedList)(cmbCapacityOperations.Tag)).GetKey(cmbCapacityOperations.SelectedIndex) == Enums.enOperationsOnCards.EnrollFingerprintsToCard)
                    {
                        if (radMatch.Checked)
                        {
                            return true;
                        }
                    }
                    if ((Enums.enOperationsOnCards)((SortedList)(cmbCapacityOperations.Tag)).GetKey(cmbCapacityOperations.SelectedIndex) == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Tells whether an ID write must be followed by a template. A visible, ticked chkIgnore
        /// forces false. Program-ID-and-template and program-template-and-key give true on the
        /// swipe tab, and on the capacity tab only when radMatch is checked.
        /// </summary>
        private bool TemplateNeeds()
        {

            // Both conditions are required, so a ticked but hidden chkIgnore has no effect.
            if (chkIgnore.Visible && chkIgnore.Checked)
            {
                return false;
            }

            switch (tabMain.SelectedTab.Name)
            {
                case "tabSwipeReader":
                    if ((Enums.enOperationsOnCards)((SortedList)(cmbFingerOperations.Tag)).GetKey(cmbFingerOperations.SelectedIndex) == Enums.enOperationsOnCards.ProgramIDandTemplate ||
                        (Enums.enOperationsOnCards)((SortedList)(cmbFingerOperations.Tag)).GetKey(cmbFingerOperations.SelectedIndex) == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                    {
                        return true;
                    }
                    break;
                case "tabCapacityReader":
                    if ((Enums.enOperationsOnCards)((SortedList)(cmbCapacityOperations.Tag)).GetKey(cmbCapacityOperations.SelectedIndex) == Enums.enOperationsOnCards.ProgramIDandTemplate ||
                        (Enums.enOperationsOnCards)((SortedList)(cmbCapacityOperations.Tag)).GetKey(cmbCapacityOperations.SelectedIndex) == Enums.enOperationsOnCards.ProgramTemplateAndKey)
                    {
                        if (radMatch.Checked)
                        {
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Handles a CardNotEmpty reply. If the pending command was WriteTemplateUnconditional, the
        /// reply counts as success. Otherwise it may ask the user about overwriting, then continues
        /// with a data write or with the template path.
        /// </summary>
        public void ReceiveTestTemplateBeforeWriteCardNotEmpty()
        {
            if (Globals.CommandStructure.CommandLine == Enums.enCommandLine.WriteTemplateUnconditional)
            {
                ReceiveTestTemplateBeforeWriteOK();
                return;
            }

            // The command is saved here because the branches below change CommandLine before it is
            // tested again, after the prompt.
            Enums.enCommandLine lastCmd = Globals.CommandStructure.CommandLine;

            // The default is true, so when the overwriteFinger setting is off the write goes on
            // without a prompt.
            result = true;
            if (Settings.Default.overwriteFinger)
            {
                // bOverwrite is set to true once the user agrees, further down. Later CardNotEmpty
                // replies then reuse that answer instead of asking again.
                if (!Globals.CommandStructure.bOverwrite)
                {
                    if (lastCmd == Enums.enCommandLine.TestBlock)
                    {
                        Globals.CommandStructure.strOverwrite = StringsResource.Card_ID_already_programmed;

                        // When a template must follow, no prompt is shown yet. The "ID already
                        // programmed" text stays in strOverwrite, and later messages are appended
                        // to it.
                        if (TemplateNeeds())
                        {
                            // Hands control to ReceiveReadWriteBytesOK with a new 5-byte buffer
                            // and an empty string, and leaves CommandLine as it is.
                            ReceiveReadWriteBytesOK(new byte[5], "");
                            return;
                        }
                    }
                    else
                    {
                        // For finger 1 the message is added and the flow moves on to
                        // TestTemplateBeforeWrite without asking. Only the finger 2 and TestBlock
                        // paths reach the prompt, which shows all the text gathered so far.
                        if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                        {
                            Globals.CommandStructure.strOverwrite = Globals.CommandStructure.strOverwrite + "\n" + StringsResource.Card_Finger1_Template_already_programmed;
                            Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestTemplateBeforeWrite;
                            ReceiveReadWriteBytesOK(new byte[5], "");
                            return;
                        }
                        else
                        {
                            Globals.CommandStructure.strOverwrite = Globals.CommandStructure.strOverwrite + "\n" + StringsResource.Card_Finger2_Template_already_programmed;
                        }
                    }
                    // A Cancel answer sets result to false, and the operation stops further down.
                    result = MainHelper.ShowMessageBoxCancel(Globals.CommandStructure.strOverwrite + "\n" + StringsResource.Do_you_want_to_overwrite, this);
                }
                else
                {
                    result = Globals.CommandStructure.bOverwrite;
                }
            }

            if (result)
            {
                System.Threading.Thread.Sleep(100);
                Globals.CommandStructure.bOverwrite = true;
                // A TestBlock reply leads to WriteDataUnconditional. Any other pending command
                // switches to TestTemplateBeforeWrite and returns before SendData.
                if (lastCmd == Enums.enCommandLine.TestBlock)
                {
                    // && binds tighter than ||. The beep is enabled on the sector tab, on the
                    // capacity tab with radMatch unchecked, or for ProgramIDintoUserCard on any
                    // tab.
                    if (tabMain.SelectedTab.Name == "tabSectorReader" || (tabMain.SelectedTab.Name == "tabCapacityReader" && radMatch.Checked == false || Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramIDintoUserCard))
                    {
                        SendReceveUSB.BeepEnabled();
                    }
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteDataUnconditional;
                }
                else
                {
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestTemplateBeforeWrite;
                    ReceiveReadWriteBytesOK(new byte[5], "");
                    return;
                }

                SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
            }
            else
            {
                // The message text always comes from cmbFingerOperations' selected item, whichever
                // tab is active.
                AddMessage(cmbFingerOperations.SelectedItem.ToString() + " " + StringsResource.interrupted_by_user);
                StatusProgramDefault(false);
            }
        }

        /// <summary>
        /// Handles a reply that some finger slot already holds a template. It appends a message for
        /// Both, Finger1 or Finger2 and asks the user. Unlike the method above, it does not check
        /// bOverwrite first. WriteOnlyTemplate then decides the next command.
        /// </summary>
        public void ReceiveTestTemplateCardNotEmpty(Enums.enFinger eFinger)
        {
            result = true;
            if (Settings.Default.overwriteFinger)
            {
                // An eFinger value not listed here adds no text, but the prompt still shows
                // whatever strOverwrite already holds.
                switch (eFinger)
                {
                    case Enums.enFinger.Both:
                        Globals.CommandStructure.strOverwrite = Globals.CommandStructure.strOverwrite + "\n" + StringsResource.Card_FingerBoth_Template_already_programmed;
                        break;
                    case Enums.enFinger.Finger1:
                        Globals.CommandStructure.strOverwrite = Globals.CommandStructure.strOverwrite + "\n" + StringsResource.Card_Finger1_Template_already_programmed;
                        break;
                    case Enums.enFinger.Finger2:
                        Globals.CommandStructure.strOverwrite = Globals.CommandStructure.strOverwrite + "\n" + StringsResource.Card_Finger2_Template_already_programmed;
                        break;
                }
                // The prompt shows the text gathered in strOverwrite, which can include messages
                // added by ReceiveTestTemplateBeforeWriteCardNotEmpty.
                result = MainHelper.ShowMessageBoxCancel(Globals.CommandStructure.strOverwrite + "\n" + StringsResource.Do_you_want_to_overwrite, this);
            }

            if (result)
            {
                Globals.CommandStructure.bOverwrite = true;
                // Template-only operations go through ReceiveReadWriteBytesOK and return before
                // SendData. All others send WriteDataUnconditional.
                if (WriteOnlyTemplate())
                {
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestTemplateBeforeWrite;
                    ReceiveReadWriteBytesOK(new byte[5], "");
                    return;
                }
                else
                {
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteDataUnconditional;
                }
                SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
            }
            else
            {
                AddMessage(cmbFingerOperations.SelectedItem.ToString() + " " + StringsResource.interrupted_by_user);
                StatusProgramDefault(false);
            }
        }
        /// <summary>
        /// Routes the reply to the test-before-write command by its status. Fail and NoCard offer a
        /// retry, WrongKeyA and unknown statuses end the operation, and Ok and CardNotEmpty go to
        /// their own handlers.
        /// </summary>
        public void ReceiveTestTemplateBeforeWrite(Enums.enCommandLineResponse res)
        {
            switch (res)
            {
                case Enums.enCommandLineResponse.Ok:
                    ReceiveTestTemplateBeforeWriteOK();
                    break;
                case Enums.enCommandLineResponse.Fail:
                    result = MainHelper.ShowMessageBoxRetry(StringsResource.Card_write_failed, this);
                    if (result)
                    {
                        SendReceveUSB.BeepEnabled();
                        // A Fail retry always resends TestTemplateBeforeWrite with the beep
                        // enabled. The NoCard retry below resends whatever CommandLine holds at
                        // that moment.
                        SendReceveUSB.SendData(Enums.enCommandLine.TestTemplateBeforeWrite);
                    }
                    else
                    {
                        StatusProgramDefault(false);
                    }
                    break;
                case Enums.enCommandLineResponse.CardNotEmpty:
                    ReceiveTestTemplateBeforeWriteCardNotEmpty();
                    break;
                case Enums.enCommandLineResponse.NoCard:
                    result = MainHelper.ShowMessageBoxRetry(StringsResource.Card_not_found_Place_the_card, this);
                    if (result)
                    {
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    }
                    else
                    {
                        StatusProgramDefault(false);
                    }
                    break;
                case Enums.enCommandLineResponse.WrongKeyA:
                    AddMessage(StringsResource.Wrong_KeyA_on_card);
                    StatusProgramDefault(false);
                    break;
                default:
                    AddMessage(StringsResource.Wrong_data);
                    StatusProgramDefault(false);
                    break;
            }
        }

        /// <summary>
        /// Handles each reply during the finger captures and always returns true. It moves
        /// CaptureStep forward, counts failures in tried, and on Ok starts the unconditional
        /// template write.
        /// </summary>
        public bool ReceiveCapture(byte[] rec)
        {
            Enums.enCommandLineResponse res = (Enums.enCommandLineResponse)rec[1];
            // On the capacitive reader the user must lift the finger before the next capture.
            // DoEvents lets the message appear before the one-second block; a Stop it lets in
            // ends the job here.
            if (tabMain.SelectedTab.Name == "tabCapacityReader")
            {
                AddMessage(StringsResource.RemoveYourFinger);
                if (JobStopped())
                    return true;
                System.Threading.Thread.Sleep(1000);
            }
            switch (res)
            {
                // A good capture resets the failure count and moves to the next step. This case
                // updates state and prompts, but makes no SendData call itself.
                case Enums.enCommandLineResponse.GoodCapture:
                    Globals.CommandStructure.tried = 0;
                    Globals.CommandStructure.CaptureStep = Globals.CommandStructure.CaptureStep + 1;
                    Cursor = Cursors.WaitCursor;
                    AddCaptureTimeMessage();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                    break;
                case Enums.enCommandLineResponse.WrongCapture:
                    Cursor = Cursors.WaitCursor;
                    // tried counts retries and goes 0 → 1 → 2 → 3 on wrong captures. A fourth
                    // wrong capture in a row finds tried == 3, sends StopOperation and ends.
                    // GoodCapture and Ok reset the count.
                    if (Globals.CommandStructure.tried < 3)
                    {
                        Globals.CommandStructure.tried = Globals.CommandStructure.tried + 1;
                        System.Threading.Thread.Sleep(500);
                        if (tabMain.SelectedTab.Name == "tabSwipeReader")
                        {
                            // Example: with CaptureStep 2 the text reads "... 2" followed by the
                            // nd resource and then the time resource.
                            AddMessage(StringsResource.Wrong_capture_Swipe_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                        }
                        else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                        {
                            AddMessage(StringsResource.Wrong_capture_Place_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                        }
                    }
                    else
                    {
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.StopOperation;
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                        AddMessage(StringsResource.Process_stopped);
                        StatusProgramDefault(false);
                    }
                    break;
                // Ok ends the capture sequence. WriteTemplateUnconditional is sent, and a later
                // CardNotEmpty reply to it is treated as success in
                // ReceiveTestTemplateBeforeWriteCardNotEmpty.
                case Enums.enCommandLineResponse.Ok:
                    Globals.CommandStructure.tried = 0;
                    AddMessage(StringsResource.Writing_template + " " + StringsResource.beginning);
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteTemplateUnconditional;
                    SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    break;
                case Enums.enCommandLineResponse.WrongKeyA:
                    AddMessage(StringsResource.Wrong_KeyA_on_card);
                    StatusProgramDefault(false);
                    break;
                // A failed enrollment restarts capture at step 1 and uses the same tried counter
                // as wrong captures. After three restarts the operation ends without sending
                // StopOperation.
                case Enums.enCommandLineResponse.Fail:
                    System.Threading.Thread.Sleep(500);
                    if (Globals.CommandStructure.tried < 3)
                    {
                        Globals.CommandStructure.tried++;
                        Globals.CommandStructure.CaptureStep = 1;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.Capture;
                        if (tabMain.SelectedTab.Name == "tabSwipeReader")
                        {
                            AddMessage(StringsResource.EnrollingFailed + " . " + StringsResource.Swipe_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                        }
                        else if (tabMain.SelectedTab.Name == "tabCapacityReader")
                        {
                            AddMessage(StringsResource.EnrollingFailed + " . " + StringsResource.Place_finger + " " + Globals.CommandStructure.CaptureStep.ToString() + Suffix(Globals.CommandStructure.CaptureStep) + " " + StringsResource.time);
                        }
                        SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
                    }
                    else
                    {
                        StatusProgramDefault(false);
                    }
                    break;
                case Enums.enCommandLineResponse.ProcessTimeElapsed:
                    AddMessage(StringsResource.ProcessTimeElapsed);
                    StatusProgramDefault(false);
                    break;
                case Enums.enCommandLineResponse.NoCard:
                    AddMessage(StringsResource.No__card);
                    StatusProgramDefault(false);
                    break;
            }
            // Every status other than Ok is logged, including GoodCapture.
            if (res != Enums.enCommandLineResponse.Ok)
            {
                AddMsgLogger("Error message command " + Globals.CommandStructure.CommandLine.ToString(), " Bytes: " + rec[2].ToString() + ", " + rec[3].ToString());
            }
            return true;
        }

        /// <summary>
        /// Set the indexes of all the menus and call all the functions that define the form main values
        /// </summary>
        public void InitializeForm()
        {
            // Replaces CommandStructure and StatusProgram with new instances, which clears any
            // step counters, retry counts and overwrite answers. Controls are then filled and
            // given default choices.
            Cursor = Cursors.WaitCursor;
            Globals.CommandStructure = new Globals.stCommandStructure();
            Globals.CommandStructure.NewKey = "";
            Globals.CommandStructure.CurrentKey = "";
            Globals.StatusProgram = new Globals.stStatus();
            Globals.stFirmwareName.Capacitive = "CPR-26";
            Globals.stFirmwareName.Swipe = "CPR-25";

            StatusBarMain.ImageList = imageList1;
            // imageList1 must hold at least one image, or this indexer throws.
            lblStatus.Image = imageList1.Images[0];

            cmbSectorTransmitFormatMiFire.SelectedIndex = 0;
            cmbSectorReaderOptionsMiFire.SelectedIndex = 0;

            // cmbFormat is filled here, so the SelectedIndex assignments below need this call to
            // run first.
            PopulateCardFormat();

            PopulateFingerOperations();

            cmbFormat.SelectedIndex = 0;
            cmbFormat.SelectedIndex = 0;
            cmbFormat.SelectedIndex = 0;
            numFacility.Value = 1;
            numFacility.Value = 1;
            cmbFormat.SelectedIndex = 0;
            cmbFormat.SelectedIndex = 0;

            cmbAux.SelectedIndex = 0;

            // The card-ID panels and labels follow the card radio buttons. The fingerprint panel
            // is shown unless the finger-card option is selected.
            panFingerCardID.Visible = radFingerCard.Checked;
            lblUserCardID.Visible = radFingerCard.Checked;
            panCapacityCardID.Visible = radCapacityCard.Checked;
            lblUserCardID.Visible = radCapacityCard.Checked;
            panFingerprints.Visible = !radFingerCard.Checked;
            if (radMatch.Checked)
            {
                panFingerprints.Visible = !radCapacityCard.Checked;
                radCapacityFinger.Visible = !radCapacityCard.Checked;
            }

            PopulateProgramIDandTemplate(ref cmbFingerOperations);
            PopulateProgramIDandTemplate(ref cmbCapacityOperations);
            PopulateProgramIDandTemplate(ref cmbSectorOperations);

            radMifare1K.Checked = true;
            radMifare1K.Checked = true;
            radMifare1K.Checked = true;

            Globals.frmFirmware = null;
            // The product version is appended to the current caption, so every call adds it again.
            Text = Text + " " + Application.ProductVersion;

            lstRep.Sort(lstRep.Columns[0], direction);
            // The device-search timer is enabled only after all controls are filled.
            tmrFindHard.Enabled = true;
            // Index 1 requires cmbType to hold at least two items at this point.
            cmbType.SelectedIndex = 1;

        }
        /// <summary>
        /// Adds a timestamped row to the report grid, sorts it descending on the time column and
        /// selects row 0. Each call sleeps 200 ms on the calling thread first, even for an empty
        /// string, which adds no row.
        /// </summary>
        public void AddMessage(string strDes)
        {
            System.Threading.Thread.Sleep(200);
            if (strDes.Length > 0)
            {
                string[] row = { DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToString("HH:mm:ss"), strDes };
                lstRep.Rows.Add(row);
                lstRep.Sort(lstRep.Columns[0], ListSortDirection.Descending);
                lstRep.Rows[0].Cells[0].Selected = true;
                lstRep.Rows[0].Cells[1].Selected = true;
                lstRep.Refresh();
                lstRep.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Parses the product and vendor IDs as hex, so "04D8" becomes 1240, and asks the USB
        /// helper whether such a device is present. The shared result field holds the answer.
        /// </summary>
        public bool FindDevice()
        {
            result = false;
            try
            {
                usb.ProductId = int.Parse(_strProductID, System.Globalization.NumberStyles.HexNumber);
                usb.VendorId = int.Parse(_strVendorID, System.Globalization.NumberStyles.HexNumber);
                usb.CheckDevicePresent();
                if (!(usb.SpecifiedDevice is null))
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // On a parse or device error the box shows the exception text and status is set to
                // disconnected. The call after the catch then sets the same status again.
                MessageBox.Show(ex.Message + " N2");
                StatusConnectDisconnect(false);
            }
            StatusConnectDisconnect(result);
            return result;
        }
        /// <summary>
        /// Gives the ordinal suffix for a step number. Only 2 and 3 have their own resources, so 1,
        /// 4 and any other value, 0xffff included, use st.
        /// </summary>
        private string Suffix(int i)
        {
            switch (i)
            {
                case 2:
                    return StringsResource.nd;
                case 3:
                    return StringsResource.rd;
                default:
                    return StringsResource.st;
            }
        }

        /// <summary>
        /// Fills both range combos with the same list built by FirmwareSector.
        /// </summary>
        private void PopulateFirmwareSector(int max)
        {
            FirmwareSector(max, ref cmbFingerFrom);
            FirmwareSector(max, ref cmbFingerTo);
        }
        /// <summary>
        /// Sets reader-specific options. The swipe tab always allows two fingers per card and the
        /// capacity tab allows them only with a 4K card. The length labels read 7 or 11.
        /// </summary>
        private void PopulateFingerOptions()
        {
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSwipeReader":
                    rad2PerCard.Enabled = true;
                    lblFingerLen.Text = "7";
                    lblFingerLen2.Text = "7";
                    groupBox12.Visible = true;
                    break;
                case "tabCapacityReader":
                    rad2PerCard.Enabled = radMifare4K.Checked;
                    lblFingerLen.Text = "11";
                    lblFingerLen2.Text = "11";
                    groupBox12.Visible = true;
                    break;
            }
            // Switches to one per card when two per card is not allowed. Runs for any tab, using
            // rad2PerCard's current Enabled state.
            if (!rad2PerCard.Enabled)
            {
                rad1PerCard.Checked = true;
            }
            // The duress option shows only in two-per-card mode.
            chkDuress.Visible = rad2PerCard.Checked;
        }
        /// <summary>
        /// Fills a combo with 0, then 15, then every value from 23 to max. For example, max = 27
        /// gives 0, 15, 23, 24, 25, 26, 27. When max is below 23 only 0 and 15 remain. The 15 is
        /// left out only for a combo named numSector with max 39.
        /// </summary>
        private void FirmwareSector(int max, ref ComboBox cmb)
        {
            cmb.Items.Clear();
            cmb.Items.Add(0);
            if (cmb.Name == "numSector" && (max == 39))        // 1MG
            {
            }
            else
            {
                cmb.Items.Add(15);
            }
            for (int i = 23; i <= max; i++)
            {
                cmb.Items.Add(i);
            }
            // Always selects the first entry, 0.
            cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Decodes a card ID and facility from block data into the active tab's controls. The ID
        /// length l comes from the card-ID control's Tag, and the start index j is 2 plus
        /// numByteNumber.
        /// </summary>
        private void ReadBlockToNumeric(byte[] rec)
        {
            int i, l = 0, j = 2;
            string s, s2, s3;
            long h;

            // On any tab other than these three, l stays 0 and j stays 2.
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":
                    l = int.Parse(numSectorCardID.Tag.ToString());
                    j = j + int.Parse(numByteNumber.Value.ToString());
                    if (numFacility.Visible)
                    {
                        // The facility byte is the one just after the ID, at rec[j + l].
                        numFacility.Value = decimal.Parse(rec[j + l].ToString());
                    }
                    break;
                case "tabSwipeReader":
                    l = int.Parse(numFingerCardID.Tag.ToString());
                    j = j + int.Parse(numByteNumber.Value.ToString());
                    if (numFacility.Visible)
                    {
                        numFacility.Value = decimal.Parse(rec[l + j].ToString());
                    }
                    break;
                case "tabCapacityReader":
                    l = int.Parse(numCapacityCardID.Tag.ToString());
                    j = j + int.Parse(numByteNumber.Value.ToString());
                    if (numFacility.Visible)
                    {
                        numFacility.Value = decimal.Parse(rec[l + j].ToString());
                    }
                    break;
            }
            s = "";
            // Example: l = 3, j = 2 and rec[2..4] = 01 02 03 give s = "010203".
            for (i = j; i < l + j; i++)
            {
                s = s + rec[i].ToString("X2");
            }
            s2 = "";
            s3 = "0";
            // Reverses the hex string two characters at a time. "010203" becomes "030201", so the
            // first byte in rec is treated as the least significant.
            for (i = s.Length - 2; i >= 0; i -= 2)
            {
                s2 = s2 + s.Substring(i, 2);
            }
            h = 0;

            // This switch reads the tab through Globals.frmSniffer rather than this form's own
            // tabMain.
            switch (Globals.frmSniffer.tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":
                    numSectorCardID.Refresh();
                    // Setting the value to 1 first means a failed parse below leaves 1 in the
                    // control.
                    numSectorCardID.Value = 1;
                    numSectorCardID.Refresh();
                    if (chkSectorSeparateFacility.Visible && chkSectorSeparateFacility.Checked)
                    {
                        // With a separate facility, the last four hex digits stay as the ID and
                        // any leading digits become the facility. "030201" splits into ID "0201"
                        // and facility "03". With four digits or fewer, the facility stays "0".
                        if (s2.Length > 4)
                        {
                            s3 = s2.Substring(0, s2.Length - 4);
                            s2 = s2.Substring(s2.Length - 4);
                        }
                        h = long.Parse(s3, System.Globalization.NumberStyles.HexNumber);
                        numSectorSeparateFacility.Value = decimal.Parse(h.ToString());
                    }
                    try
                    {
                        h = long.Parse(s2, System.Globalization.NumberStyles.HexNumber);
                        // NumericUpDown throws when the value is outside its Minimum to Maximum
                        // range. The catch turns that, and any parse error, into the wrong-ID
                        // message.
                        numSectorCardID.Value = decimal.Parse(h.ToString());
                    }
                    catch
                    {
                        MessageBox.Show(StringsResource.WrongUserCardID);
                    }
                    // Wiegand lengths above 4 bytes override the value just parsed. The ID is then
                    // reread from rec[j] (the ID's first byte) onward through AryCardIdToStr.
                    i = FindWiegandLength();
                    if (i > 4)
                    {
                        numSectorCardID.Value = long.Parse(AryCardIdToStr(rec, j, i), System.Globalization.NumberStyles.HexNumber);
                        numSectorCardID.Refresh();
                    }
                    if (IsSectorFC_Enabled())
                    {
                        // The facility is taken as the last byte of the Wiegand span, at rec[j + i
                        // - 1].
                        numSectorSeparateFacility.Value = int.Parse(AryCardIdToStr(rec, j + i - 1, 1), NumberStyles.HexNumber);
                        numSectorSeparateFacility.Refresh();
                    }

                    break;
                case "tabSwipeReader":
                    numFingerCardID.Refresh();
                    numFingerCardID.Value = 1;
                    numFingerCardID.Refresh();
                    if (chkFingerprintSeparateFacility.Visible && chkFingerprintSeparateFacility.Checked)
                    {
                        if (s2.Length > 4)
                        {
                            s3 = s2.Substring(0, s2.Length - 4);
                            s2 = s2.Substring(s2.Length - 4);
                        }
                        try
                        {
                            h = long.Parse(s3, NumberStyles.HexNumber);
                            numFingerprintSeparateFacility.Value = decimal.Parse(h.ToString());
                        }
                        catch
                        {
                            MessageBox.Show(StringsResource.WrongUserFacilityCode);
                        }
                    }
                    try
                    {
                        h = long.Parse(s2, NumberStyles.HexNumber);
                        numFingerCardID.Value = decimal.Parse(h.ToString());
                    }
                    catch
                    {
                        MessageBox.Show(StringsResource.WrongUserCardID);
                    }


                    i = FindWiegandLength();
                    if (i > 4)
                    {
                        numFingerCardID.Value = long.Parse(AryCardIdToStr(rec, j, i), NumberStyles.HexNumber);
                        numFingerCardID.Refresh();
                    }
                    if (IsSwipeFC_Enabled())
                    {
                        numFingerprintSeparateFacility.Value = int.Parse(AryCardIdToStr(rec, j + i - 1, 1), NumberStyles.HexNumber);
                        numFingerprintSeparateFacility.Refresh();
                    }
                    break;
                case "tabCapacityReader":
                    numCapacityCardID.Refresh();
                    numCapacityCardID.Value = 1;
                    numCapacityCardID.Refresh();

                    if (chkCapacitySeparateFacility.Visible && chkCapacitySeparateFacility.Checked)
                    {
                        if (s2.Length > 4)
                        {
                            s3 = s2.Substring(0, s2.Length - 4);
                            s2 = s2.Substring(s2.Length - 4);
                        }

                        try
                        {
                            h = long.Parse(s3, System.Globalization.NumberStyles.HexNumber);
                            numCapacitySeparateFacility.Value = decimal.Parse(h.ToString());
                        }
                        catch
                        {
                            MessageBox.Show(StringsResource.WrongUserFacilityCode);
                        }
                    }
                    try
                    {
                        h = long.Parse(s2, System.Globalization.NumberStyles.HexNumber);
                        numCapacityCardID.Value = decimal.Parse(h.ToString());

                    }
                    catch
                    {
                        MessageBox.Show(StringsResource.WrongUserCardID);
                    }

                    i = FindWiegandLength();

                    if (i > 4)
                    {
                        // On the capacity tab the long ID goes into cmbAux as text and is read
                        // from rec[2], not from rec[j].
                        cmbAux.Text = AryCardIdToStr(rec, 2, i);
                        cmbAux.Refresh();
                    }
                    break;
            }
        }
        /// <summary>
        /// For i from 1 to max - 1, finds the control in grp named txt plus i and writes rec[i + 1]
        /// into it, as two hex digits when hex is 1 and as decimal otherwise. For example, "txtB1"
        /// gets rec[2]. Names with no matching control are skipped, and max of 1 or less writes
        /// nothing.
        /// </summary>
        private void ReadBlockToText(System.Windows.Forms.GroupBox grp, string txt, byte[] rec, int max, int hex)
        {
            for (int i = 1; i < max; i++)
            {
                for (int k = 0; k < grp.Controls.Count; k++)
                {
                    if (grp.Controls[k].Name == txt + i.ToString())
                    {
                        if (hex == 1)
                        {
                            grp.Controls[k].Text = rec[i + 1].ToString("X2");
                        }
                        else
                        {
                            grp.Controls[k].Text = rec[i + 1].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds all bytes modulo 256, wrapping in unchecked arithmetic. For example, 0xF0 + 0x20
        /// gives 0x10, and an empty array gives 0.
        /// </summary>
        private byte CheckSum(byte[] buff)
        {
            byte x = 0;
            for (int n = 0; n < buff.Length; n++)
            {
                x = unchecked((byte)(x + buff[n]));
            }
            return x;
        }

        /// <summary>
        /// Checks the new KeyA and its confirmation, then the programming code. Without the keypad
        /// option the code counts as 1 and passes.
        /// </summary>
        private bool SectorConfigurationCardValid()
        {
            int i = 0;

            if (!MainHelper.txtKeyAValid(ref txtNewKey))
            {
                return false;
            }
            if (!MainHelper.txtKeyAConfirm(ref txtNewKey, ref txtVerKey))
            {
                return false;
            }

            try
            {
                if (chkSectorKeypad.Checked)
                {
                    i = int.Parse(txtSectorProgramCodeMiFire.Text);
                }
                else
                {
                    i = 1;
                }
            }
            catch
            {
                // Text that does not parse as an int becomes 0 and is rejected below. Only zero
                // and unparsable text are rejected.
                i = 0;
            }

            if (i == 0)
            {
                MessageBox.Show(StringsResource.Programming_code_wrong, Application.ProductName, MessageBoxButtons.OK);
                // After the error, the field is reset to 1234 and focused for correction.
                txtSectorProgramCodeMiFire.Text = "1234";
                txtSectorProgramCodeMiFire.Focus();
                return false;
            }

            return true;

        }

        private void PopulateCardFormat()
        {
            // The keys are the format codes that FillComboBox maps back from a combo index. Index
            // order follows the sorted keys, so code 3 is not offered and index 2 maps to code 4.
            SortedList lst = new System.Collections.SortedList();
            lst.Add(1, StringsResource.Wiegand26bits);
            lst.Add(2, StringsResource.Clock_Data);
            lst.Add(4, StringsResource.Wiegand26bits_with_facility);
            lst.Add(5, StringsResource.Wiegand32);
            lst.Add(6, StringsResource.Wiegand32reversed);
            lst.Add(7, StringsResource.Wiegand34);
            lst.Add(8, StringsResource.Wiegand40);
            lst.Add(9, StringsResource.Wiegand56);

            // FillComboBox selects index 0, which is format code 1.
            FillComboBox(ref cmbFormat, lst);
        }
        /// <summary>
        /// Shows the list's values in key order and keeps the list in Tag so an index can later be
        /// mapped back to its key. Setting SelectedIndex to 0 throws for an empty list.
        /// </summary>
        private void FillComboBox(ref ComboBox combo, SortedList sort)
        {
            combo.Tag = sort;
            combo.Items.Clear();
            for (int i = 0; i < sort.Count; i++)
            {
                combo.Items.Add(sort.GetByIndex(i).ToString());
            }
            combo.SelectedIndex = 0;

        }

        /// <summary>
        /// Switches the KeyA group to a single key field. It hides the old-key and verify fields
        /// and shrinks the group to just below the verify label's position. It also shows the key
        /// panel and hides the sector-change panel.
        /// </summary>
        private void FingerOnlyOldKeyA()
        {
            lblOldKey.Visible = false;
            txtOldKey.Visible = false;
            lblVerKey.Visible = false;
            txtVerKey.Visible = false;
            lblNewKey.Text = StringsResource.KeyA_6_HEX_bytes;
            grpKeyA.Height = lblVerKey.Top + 10;
            panKeyA.Visible = true;
            panChangeSectors.Visible = false;

        }
        /// <summary>
        /// Does the same layout steps as FingerOnlyOldKeyA for the capacity reader.
        /// </summary>
        private void CapacityOnlyOldKeyA()
        {
            lblOldKey.Visible = false;
            txtOldKey.Visible = false;
            lblVerKey.Visible = false;
            txtVerKey.Visible = false;
            lblNewKey.Text = StringsResource.KeyA_6_HEX_bytes;
            grpKeyA.Height = lblVerKey.Top + 10;
            panKeyA.Visible = true;
            panChangeSectors.Visible = false;
        }

        /// <summary>
        /// Checks the old key, then the new key, then that the new key matches its confirmation. It
        /// stops at the first check that fails.
        /// </summary>
        private bool SectorKeyAValid()
        {

            if (!MainHelper.txtKeyAValid(ref txtOldKey))
            {
                return false;
            }
            if (!MainHelper.txtKeyAValid(ref txtNewKey))
            {
                return false;
            }
            if (!MainHelper.txtKeyAConfirm(ref txtNewKey, ref txtVerKey))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs the same three checks, in the same order, on the same text boxes as
        /// SectorKeyAValid.
        /// </summary>
        private bool FingerKeyAValid()
        {
            if (!MainHelper.txtKeyAValid(ref txtOldKey))
            {
                return false;
            }
            if (!MainHelper.txtKeyAValid(ref txtNewKey))
            {
                return false;
            }
            if (!MainHelper.txtKeyAConfirm(ref txtNewKey, ref txtVerKey))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs the same three KeyA checks as the other two validators.
        /// </summary>
        private bool CapacityKeyAValid()
        {
            if (!MainHelper.txtKeyAValid(ref txtOldKey))
            {
                return false;
            }
            if (!MainHelper.txtKeyAValid(ref txtNewKey))
            {
                return false;
            }
            if (!MainHelper.txtKeyAConfirm(ref txtNewKey, ref txtVerKey))
            {
                return false;
            }
            return true;
        }
    }
}
