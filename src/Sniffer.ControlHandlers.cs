/*
 * Handles the events of a Windows Forms screen that drives card operations over USB and keeps its
 * input controls consistent with one another. The capacity start button validates the form, maps
 * the selected operation to an enum through the operations combo box's Tag, and either sends a
 * command directly with SendReceveUSB.SendData or stores the operation and calls Send_SetKeyA to
 * begin a key-first exchange. Those paths share state through Globals.CommandStructure. Radio,
 * check box, tab and numeric handlers adjust limits, visibility and combo contents, and recompute
 * the per-tab byte values. Helpers convert card IDs between longs, little-endian byte arrays, hex
 * strings and decimal strings, and map the format selection to a facility code length.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Numerics;
using System.Threading;
using System.Windows.Forms;

namespace UsbApp
{
    public partial class Sniffer : Form
    {
        #region Control handlers
        /// <summary>
        /// Starts or stops the selected capacity-reader operation; operations whose case ends in
        /// break reach the shared send at the bottom, while those that return hand off to
        /// Send_SetKeyA after recording OperationsOnCards.
        /// </summary>
        private void btnCapacityStart_Click(object sender, EventArgs e)
        {
            if (!SectorsValidate())
            {
                return;
            }

            // While one of these four commands is current, the click is not blocked by the wait
            // cursor; for any other command a wait cursor means the click is ignored.
            if (Globals.CommandStructure.CommandLine != Enums.enCommandLine.Capture &&
                Globals.CommandStructure.CommandLine != Enums.enCommandLine.TestTemplateBeforeWrite &&
                Globals.CommandStructure.CommandLine != Enums.enCommandLine.VerifyLiveFingerprint &&
                Globals.CommandStructure.CommandLine != Enums.enCommandLine.WriteTemplateUnconditional)
            {
                if (Globals.frmSniffer.Cursor == Cursors.WaitCursor)
                {
                    return;
                }
            }

            // The status label's Tag holds a one-letter state, and any value other than "c" is
            // reported to the user as the reader being disconnected.
            if (lblStatus.Tag.ToString() != "c")
            {
                MessageBox.Show(this, StringsResource.MiFare_Programming_Reader_disconnected_from_PC, Application.ProductName,
                    MessageBoxButtons.OK);
                return;
            }
            // The combo's Tag holds a SortedList whose keys are the operation enums, so
            // GetKey(SelectedIndex) only picks the right operation if the combo items are listed
            // in the same order as the sorted keys.
            SortedList sortOperation = (SortedList)cmbCapacityOperations.Tag;

            // The 4K card type test runs only when no program is in progress, so a stop request is
            // not held up by it.
            if (radMifare4K.Checked && !Globals.StatusProgram.StartProgram)
            {
                if (!TestCardType4K())
                {
                    return;
                }
            }

            Enums.enOperationsOnCards op = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbCapacityOperations.SelectedIndex);
            switch (op)
            {
                case Enums.enOperationsOnCards.ProgramMasterCard:
                    SendReceveUSB.BeepEnabled();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteMasterCard;
                    break;

                case Enums.enOperationsOnCards.ProgramConfigurationCard:
                    // Validates the key fields but sends the tKeyA field rather than the text
                    // typed into a key box.
                    if (!CapacityKeyAValid()) { return; }
                    Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbCapacityOperations.SelectedIndex);
                    Send_SetKeyA(tKeyA);
                    return;

                case Enums.enOperationsOnCards.ReadConfigurationCard:
                    // Validates the new-key text box, yet the key sent is tKeyA, not txtNewKey.
                    if (!MainHelper.txtKeyAValid(ref txtNewKey)) { return; }
                    Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbCapacityOperations.SelectedIndex);
                    Send_SetKeyA(tKeyA);
                    return;

                case Enums.enOperationsOnCards.ReadIDfromUserCard:
                case Enums.enOperationsOnCards.ProgramIDintoUserCard:
                case Enums.enOperationsOnCards.EraseUserCardBlock:
                    // These three user-card operations authenticate with the key typed into the
                    // new-key box.
                    if (!MainHelper.txtKeyAValid(ref txtNewKey)) { return; }
                    numCapacityCardID.Refresh();
                    Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbCapacityOperations.SelectedIndex);
                    Send_SetKeyA(txtNewKey.Text);
                    return;

                case Enums.enOperationsOnCards.ChangeUserCardKeyA:
                    if (!CapacityKeyAValid()) { return; }
                    SendReceveUSB.BeepEnabled();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyA;
                    break;

                case Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors:
                    if (!CapacityKeyAValid()) { return; }
                    SendReceveUSB.BeepEnabled();
                    // ChangeAllKey is set before the command so the all-sectors key change applies
                    // to every sector.
                    Globals.CommandStructure.ChangeAllKey = true;
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyAAllSectors;
                    break;

                // Unlike the neighbouring cases, this test does not enable the beep before
                // sending.
                case Enums.enOperationsOnCards.TestCardKeyAAllSectors:
                    if (!CapacityKeyAValid()) { return; }
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestCardKeyAAllSectors;
                    break;

                case Enums.enOperationsOnCards.ReadSerialNumberAndCardType:
                    SendReceveUSB.BeepEnabled();
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadSerialNumber;
                    break;

                case Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA:
                    if (!CapacityKeyAValid()) { return; }
                    // Stores the enum directly instead of reading it from the combo, and
                    // authenticates with the old-key text.
                    Globals.CommandStructure.OperationsOnCards = Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA;
                    Send_SetKeyA(txtOldKey.Text);
                    return;

                case Enums.enOperationsOnCards.ProgramIDandTemplate:
                case Enums.enOperationsOnCards.EnrollFingerprintsToCard:
                case Enums.enOperationsOnCards.VerifyLiveFingerprint:
                case Enums.enOperationsOnCards.ProgramTemplateAndKey:
                    if (radMatch.Checked && !SectorsValidate())
                {
                    return;
                }
                    // The same button starts or stops these template operations: with no program
                    // running it starts one, otherwise it sends StopOperation.
                    if (!Globals.StatusProgram.StartProgram)
                    {
                        switch (op)
                        {
                            // ProgramIDandTemplate and ProgramTemplateAndKey authenticate with the
                            // old key, while enrolling and verifying use the new key.
                            case Enums.enOperationsOnCards.ProgramIDandTemplate:
                                if (!CapacityKeyAValid())
                                {
                                    return;
                                }
                                Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbCapacityOperations.SelectedIndex);
                                Send_SetKeyA(txtOldKey.Text);
                                return;
                            case Enums.enOperationsOnCards.EnrollFingerprintsToCard:
                            case Enums.enOperationsOnCards.VerifyLiveFingerprint:
                                if (!CapacityKeyAValid())
                                {
                                    return;
                                }
                                Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbCapacityOperations.SelectedIndex);
                                Send_SetKeyA(txtNewKey.Text);
                                return;
                            case Enums.enOperationsOnCards.ProgramTemplateAndKey:
                                if (!CapacityKeyAValid())
                                {
                                    return;
                                }
                                Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbCapacityOperations.SelectedIndex);
                                Send_SetKeyA(txtOldKey.Text);
                                return;
                        }
                    }
                    else
                    {
                        // The stop branch breaks out of the switch, so StopOperation goes out
                        // through the shared send below and the log notes which operation was
                        // interrupted.
                        SendReceveUSB.BeepEnabled();
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.StopOperation;
                        AddMessage(cmbCapacityOperations.SelectedItem.ToString() + " " + StringsResource.interrupted_by_user);
                    }
                    break;
            }
            // Re-reads the selected operation so the reply handling sees the operation that
            // matches the command being sent.
            Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortOperation.GetKey(cmbCapacityOperations.SelectedIndex);
            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
        }

        private void chkCapacityLockoutTries_CheckedChanged(object sender, EventArgs e)
        {
            // A chained assignment enables both the tries and duration inputs together.
            numCapacityLockoutTries.Enabled =
                numCapacityLockoutDuration.Enabled = chkCapacityLockoutTries.Checked;
        }

        private void chkCapacitySeparateFacility_CheckedChanged(object sender, EventArgs e)
        {
            numCapacitySeparateFacility.Enabled = chkCapacitySeparateFacility.Checked;
            // Capacity for the card ID is 16 bits (0 to 65535) when a separate facility code is
            // used and 24 bits (0 to 16777215) otherwise; the label shows the new upper bound.
            numCapacityCardID.Tag = 3;
            numCapacityCardID.Maximum = chkCapacitySeparateFacility.Checked ? 65535 : 16777215;
            lblUserCardID.Text = StringsResource.User_Card_ID_0_to + " " + numCapacityCardID.Maximum.ToString() + ")";
        }

        private void rad2PerCard_CheckedChanged(object sender, EventArgs e)
        {
            // Duress is offered only for two fingers per card, and the ignore option only for one.
            chkDuress.Visible = rad2PerCard.Checked;
            chkIgnore.Visible = !rad2PerCard.Checked;

            switch (tabMain.SelectedTab.Name)
            {
                case "tabSwipeReader":
                    Enums.enOperationsOnCards fingerOperation = (Enums.enOperationsOnCards)((SortedList)cmbFingerOperations.Tag).GetKey(cmbFingerOperations.SelectedIndex);
                    // Verify and enroll operations never show the ignore option, whichever finger
                    // count is chosen.
                    if (fingerOperation == Enums.enOperationsOnCards.VerifyLiveFingerprint ||
                         fingerOperation == Enums.enOperationsOnCards.EnrollFingerprintsToCard)
                    {
                        chkIgnore.Visible = false;
                    }
                    break;

                case "tabCapacityReader":
                    Enums.enOperationsOnCards capacityOperation = (Enums.enOperationsOnCards)((SortedList)cmbCapacityOperations.Tag).GetKey(cmbCapacityOperations.SelectedIndex);
                    if (capacityOperation == Enums.enOperationsOnCards.VerifyLiveFingerprint ||
                        capacityOperation == Enums.enOperationsOnCards.EnrollFingerprintsToCard)
                    {
                        chkIgnore.Visible = false;
                    }
                    break;
            }

            // The second finger's start sector must lie at least one template length (lblFingerLen
            // sectors) past the first; for example, a length of 3 with the first at 2 and the
            // second at 4 moves the second to 5.
            num2FingerSector.Enabled = rad2PerCard.Checked;
            if (rad2PerCard.Checked)
            {
                if ((num2FingerSector.Value < Convert.ToInt16(lblFingerLen.Text) + num1FingerSector.Value))
                {
                    int value = Convert.ToInt16(lblFingerLen.Text) + (int)num1FingerSector.Value;
                    // If that start would exceed the maximum, both are reset; for example, with
                    // length 3, first at 4 and maximum 5, the first becomes 1 and the second 4.
                    if (value > num2FingerSector.Maximum)
                    {
                        num1FingerSector.Value = 1;
                        num2FingerSector.Value = Convert.ToInt16(lblFingerLen.Text) + 1; ;
                    }
                    else
                    {
                        num2FingerSector.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Polls for the hardware while the status Tag is "c" or "p", requesting the firmware
        /// version and resetting the current key to unknown.
        /// </summary>
        private void tmrFindHard_Tick(object sender, EventArgs e)
        {
            if (lblStatus.Tag.ToString() == "c" ||
                lblStatus.Tag.ToString() == "p")
            {
                // Sleep runs on the UI thread, so the form does not respond for three seconds on
                // each qualifying tick.
                System.Threading.Thread.Sleep(3000);
                Globals.CommandStructure.CommandLine = Enums.enCommandLine.GetFirmwareVersion;
                Globals.CommandStructure.CurrentKey = StringsResource.Unknown;
                // The timer stays enabled only while SendData returns false, so the request is
                // retried on each tick until a send succeeds.
                tmrFindHard.Enabled = !SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
            }
        }

        private void numCapacityBlock_ValueChanged(object sender, EventArgs e)
        {
            CapacityByte();
        }

        private void rad2FingersPerCard_CheckedChanged(object sender, EventArgs e)
        {
            // Duress follows the two-finger choice but is always hidden when the swipe operation
            // is live fingerprint verification.
            chkDuress.Visible = rad2PerCard.Checked;
            Enums.enOperationsOnCards fingerOperation = (Enums.enOperationsOnCards)((SortedList)cmbFingerOperations.Tag).GetKey(cmbFingerOperations.SelectedIndex);
            if (fingerOperation == Enums.enOperationsOnCards.VerifyLiveFingerprint)
            {
                chkDuress.Visible = false;
            }
        }

        private void numFingerBlock_ValueChanged(object sender, EventArgs e)
        {
            FingerByte();
        }

        /// <summary>
        /// Changing the card type rebuilds the finger operations list so it matches the new choice.
        /// </summary>
        private void radB7661Card_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radB7661Program_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radOneToOne_CheckedChanged(object sender, EventArgs e)
        {
            // Each mode change resets the capacity tab to program and rebuilds its operation list
            // for the new mode.
            radCapacityProgram.Checked = true;
            PopulateProgramIDandTemplate(ref cmbCapacityOperations);
        }

        private void radMatch_CheckedChanged(object sender, EventArgs e)
        {
            // Match mode locks the type selector and sets index 1 in every case, which through
            // cmbType_SelectedIndexChanged shows the reader group.
            cmbType.Enabled = !radMatch.Checked;

            cmbType.SelectedIndex = 1;

            radCapacityProgram.Checked = true;
            PopulateProgramIDandTemplate(ref cmbCapacityOperations);
        }

        private void radOneToMany_CheckedChanged(object sender, EventArgs e)
        {
            radCapacityProgram.Checked = true;
            PopulateProgramIDandTemplate(ref cmbCapacityOperations);
        }

        private void cmbAux_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of the aux selection hides the counter and its label.
            lblCounter.Visible = numCounter.Visible = false;
        }

        private void radMifare1K_CheckedChanged(object sender, EventArgs e)
        {
            // The card type changes the sector limits and the finger options, so both are
            // recomputed.
            PopulateSectorsMaxValues();
            PopulateFingerOptions();
        }

        /// <summary>
        /// Sets sector limits for the chosen MIFARE size: 15 for 1K (sectors 0 to 15) and 39 for 4K
        /// (sectors 0 to 39); finger start limits depend on the active tab, and other tabs leave
        /// them unchanged.
        /// </summary>
        private void PopulateSectorsMaxValues()
        {
            if (radMifare1K.Checked)
            {
                numSector.Maximum = 15;
                switch (tabMain.SelectedTab.Name)
                {
                    case "tabSwipeReader":
                        num1FingerSector.Maximum = 9;
                        num2FingerSector.Maximum = 9;
                        break;
                    case "tabCapacityReader":
                        num1FingerSector.Maximum = 5;
                        num2FingerSector.Maximum = 5;
                        break;
                }
            }
            else
            {
                numSector.Maximum = 39;
                switch (tabMain.SelectedTab.Name)
                {
                    case "tabSwipeReader":
                        num1FingerSector.Maximum = 38;
                        num2FingerSector.Maximum = 38;
                        break;
                    case "tabCapacityReader":
                        num1FingerSector.Maximum = 37;
                        num2FingerSector.Maximum = 37;
                        break;
                }
            }
        }

        private void radMifare4K_CheckedChanged(object sender, EventArgs e)
        {
            PopulateSectorsMaxValues();
            PopulateFingerOptions();
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each reader tab rebuilds its own operation list, resets to program and recomputes
            // its byte value.
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":
                    PopulateProgramIDandTemplate(ref cmbSectorOperations);
                    radSectorProgram.Checked = true;
                    SectorByte();
                    break;

                case "tabSwipeReader":
                    PopulateProgramIDandTemplate(ref cmbFingerOperations);
                    PopulateFingerOptions();
                    radFingerProgram.Checked = true;
                    FingerByte();
                    break;

                case "tabCapacityReader":
                    PopulateProgramIDandTemplate(ref cmbCapacityOperations);
                    PopulateFingerOptions();
                    radCapacityProgram.Checked = true;
                    CapacityByte();
                    break;
                case "tabCNReader":
                    PopulateCPR27panel();
                    break;
            }
            // Runs after the tab-specific setup so the finger limits match the newly selected tab.
            PopulateSectorsMaxValues();
            textBox1.Text = "";
            textBox2.Text = "";
        }

        private void PopulateCPR27panel()
        {
            // Hides the shared option controls that do not apply to this tab.
            grpOperationMode.Visible = false;
            grpOperationMode.Visible = false;
            grpCardType.Visible = false;
            lblFormat.Visible = false;
            cmbFormat.Visible = false;
            grpIDLocation.Visible = false;
            panKeyA.Visible = false;
            lblUserCardID.Visible = false;
            groupBox12.Visible = false;
            numFacility.Visible = false;
            lblFacil.Visible = false;
            panNumReaders.Visible = false;
            // The panel is added the first time the tab is selected and kept after that.
            if (tabCNReader.Controls.Count == 0)
            {
                CPR27panel userControl = new CPR27panel();
                tabCNReader.Controls.Add(userControl);
            }
        }
        
        private void numSector_ValueChanged(object sender, EventArgs e)
        {
            // In 4K cards sectors 32 to 39 have 16 blocks and the rest have 4, with the last block
            // of each holding keys, so data blocks run 0 to 14 or 0 to 2; block 0 of sector 0 is
            // the manufacturer block, so sector 0 starts at block 1.
            if (numSector.Value >= 32 && numSector.Value <= 39)
            {
                numBlock.Minimum = 0;
                numBlock.Maximum = 14;
            }
            else if (numSector.Value == 0)
            {
                numBlock.Minimum = 1;
                numBlock.Maximum = 2;
            }
            else
            {
                numBlock.Minimum = 0;
                numBlock.Maximum = 2;
            }
        }
        
        private void numBlock_ValueChanged(object sender, EventArgs e)
        {
            // Recomputes the byte value shown on whichever reader tab is active; other tabs are
            // ignored.
            switch (tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":
                    SectorByte();
                    break;

                case "tabSwipeReader":
                    FingerByte();
                    break;

                case "tabCapacityReader":
                    CapacityByte();
                    break;
            }
        }

        private void chkIgnore_CheckedChanged(object sender, EventArgs e)
        {
            // Ignoring the finger disables the whole finger group.
            grpFinger.Enabled = !chkIgnore.Checked;
        }

        private void numOfReaders_ValueChanged(object sender, EventArgs e)
        {
        }

        private void num2FingerSector_ValueChanged(object sender, EventArgs e)
        {
            // Shows how many sectors the second finger's template spans from its start sector;
            // Convert.ToInt16 fits the 0 to 38 range.
            lblFingerLen2.Text = ComputeSectorsLen(Convert.ToInt16(num2FingerSector.Value)).ToString();
        }

        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            SectorByte();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // The shared helper receives the sender by reference, so one handler can serve several
            // key text boxes.
            MainHelper.txtKeyATextChanged(ref sender);
        }
        #endregion Control handlers

        #region Private methods

        private void chkAuxInput_CheckedChanged(object sender, EventArgs e)
        {
            // The bell option and aux output group are shown only when the aux input is used.
            grpAuxOutput.Visible = chkAuxInput.Checked;
            chkBell.Visible = chkAuxInput.Checked;
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than 0 or 1 leaves both groups as they were.
            switch (cmbType.SelectedIndex)
            {
                case 0: // controller
                    grpReader.Visible = false;
                    grpController.Visible = true;
                    break;

                case 1: // reader
                    grpReader.Visible = true;
                    grpController.Visible = false;
                    break;
            }
        }

        private void radTime_CheckedChanged(object sender, EventArgs e)
        {
            // The aux time value can be edited only when time mode is selected.
            numAux.Enabled = radTime.Checked;
        }

        #endregion Private methods

        #region Public methods

        public bool IsSectorFC_Enabled()
        {
            // Returns true only when the box is both checked and visible, so a checked but hidden
            // box counts as disabled.
            if (chkSectorSeparateFacility.Checked && chkSectorSeparateFacility.Visible)
            {
                return true;
            }
            return false;
        }

        public bool IsSwipeFC_Enabled()
        {
            // Same checked-and-visible rule, applied to the swipe tab's box.
            if (chkFingerprintSeparateFacility.Checked && chkFingerprintSeparateFacility.Visible)
            {
                return true;
            }
            return false;
        }

        public bool IsCapacityFC_Enabled()
        {
            // Same checked-and-visible rule, applied to the capacity tab's box.
            if (chkCapacitySeparateFacility.Checked && chkCapacitySeparateFacility.Visible)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert Data to Bytes For Configurable card
        /// </summary>
        public void LongToByteAry(long xData, byte[] xary, int xCount)
        {
            // Writes xData least significant byte first into the first xCount bytes; for example,
            // 74565 (0x012345) with xCount 4 gives 45 23 01 00.
            long tmp;
            long lowbyte;

            tmp = xData;
            // Clearing first leaves zeros in the high bytes when the loop stops early.
            for (int i = 0; i < xCount; i++)
                xary[i] = 0;

            for (int i = 0; i < xCount; i++)
            {
                lowbyte = tmp % 256;
                tmp = tmp / 256;
                xary[i] = (byte)lowbyte;
                // Stops once the remaining value is zero; any bytes beyond xCount are dropped.
                if (tmp == 0)
                    break;
            }
        }

        /// <summary>
        /// Reads xCount bytes from xoffset in reverse order and formats them as an uppercase hex
        /// string, so 45 23 01 at offset 0 becomes "012345"; it reverses what LongToByteAry writes.
        /// </summary>
        private string AryCardIdToStr(byte[] xary, int xoffset, int xCount)
        {
            int j = 0;
            byte[] reversedBytes = new byte[xCount];

            for (int i = (xoffset + xCount - 1); i >= xoffset; i--)
            {
                reversedBytes[j++] = xary[i];
            }

            // BitConverter separates hex pairs with dashes, which are removed here.
            return BitConverter.ToString(reversedBytes).Replace("-", string.Empty);
        }

        private string HexStrToDecStr(string xHex)
        {
            // Parses the hex text as a long and returns it as decimal, so "012345" gives "74565";
            // text that is not hex or that overflows a long throws.
            return long.Parse(xHex, System.Globalization.NumberStyles.HexNumber).ToString();
        }

        /// <summary>
        /// Get Facility Code Length form Format
        /// </summary>
        public int FindWiegandLength()
        {
            // Maps the format index to a facility code length; indexes 3 to 6 share length 4, and
            // any other index, including -1 when nothing is selected, falls to the default of 3.
            switch (cmbFormat.SelectedIndex)
            {
                case 0:
                    return 3;
                case 1:
                    return 6;
                case 2:
                    return 3;
                case 3:
                case 4:
                case 5:
                case 6:
                    return 4;
                case 7:
                    return 7;
                default:
                    // should not happen, so just return 3
                    return 3;
            }
        }    

        #endregion Public methods

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, then lets
            // the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
