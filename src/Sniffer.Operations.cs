
/*
 * Drives the Mifare card-programming screen of the Sniffer form. It reacts to combo box, radio
 * button and check box changes by showing or hiding panels and key fields for the chosen card
 * operation and by adjusting the allowed ranges for card IDs, byte positions and blocks. It also
 * starts a sector operation by validating input and sending a command over USB. The finger, sector
 * and capacity groups each find the selected operation the same way: the combo's Tag holds a
 * SortedList, and the key at the selected index is cast to Enums.enOperationsOnCards. Each
 * operation handler first puts the shared controls (panKeyA, panChangeSectors, grpIDLocation,
 * lblUserCardID and the key labels) back to a baseline, then its switch turns on what the
 * operation needs. btnSectorStart_Click either hands off to Send_SetKeyA and returns, or stores a
 * command in Globals.CommandStructure.CommandLine and passes it to SendReceveUSB.SendData.
 */
namespace UsbApp
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Security.Cryptography;
    using System.Numerics;

    #endregion

    public partial class Sniffer : Form
    {

        #region Mifare


        #region Compute sectors len

        /// <summary>
        /// Returns how many sectors to process from startSector. The tables are chosen by the name
        /// of the tab selected on the global frmSniffer form, not by a parameter. Examples: on
        /// tabSwipeReader a start of 30 gives 3 and a start of 10 gives 7; on tabCapacityReader a
        /// start of 23 gives 10 and a start of 5 gives 11.
        /// </summary>
        short ComputeSectorsLen(short startSector)
        {
            short sectorsLen = 0;

            // Any other selected tab matches no case, so sectorsLen keeps its initial 0 and the
            // caller gets a zero length.
            switch (Globals.frmSniffer.tabMain.SelectedTab.Name)
            {
                case "tabSwipeReader":
                    switch (startSector)
                    {
                        case 27:
                            sectorsLen = 6;
                            break;
                        case 28:
                            sectorsLen = 5;
                            break;
                        case 29:
                            sectorsLen = 4;
                            break;
                        case 30:
                        case 31:
                            sectorsLen = 3;
                            break;
                        case 32:
                        case 33:
                        case 34:
                        case 35:
                        case 36:
                        case 37:
                        case 38:
                        case 39:
                            sectorsLen = 2;
                            break;
                        // Every sector outside 27..39 lands here, including values above 39 and
                        // negative values, so the caller is responsible for keeping startSector in
                        // range.
                        default:
                            sectorsLen = 7;
                            break;
                    }
                    break;
                case "tabCapacityReader":

                    switch (startSector)
                    {

                        case 23:
                            sectorsLen = 10;
                            break;
                        case 24:
                            sectorsLen =9;
                            break;
                        case 25:
                            sectorsLen = 8;
                            break;
                        case 26:
                        case 27:
                            sectorsLen = 7;
                            break;
                        case 28:
                            sectorsLen = 6;
                            break;
                        case 29:
                            sectorsLen =5;
                            break;
                        case 30:
                            sectorsLen = 4;
                            break;
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                        case 35:
                        case 36:
                        case 37:
                        case 38:
                        case 39:
                            sectorsLen = 3;
                            break;
                        // The capacity tab uses its own default. Any start outside 23..39,
                        // including negative values, gets 11, so a start of 22 gives 11 while a
                        // start of 23 gives 10.
                        default:
                            sectorsLen = 11;
                            break;
                    }
                    break;
                default:
                    break;
            }

            return sectorsLen;
        }
        #endregion

        #region Group Finger Operations

        #region Change settings

        /// <summary>
        /// Rebuilds the operation lists whenever the card/finger choice changes. CheckedChanged
        /// fires on the radio being unchecked as well as on the one being checked, so one switch
        /// between two radios calls PopulateFingerOperations twice.
        /// </summary>
        private void radFingerCard_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radFingerFinger_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        /// <summary>
        /// Lays out the finger group for the selected operation. The opening block puts every
        /// shared control back to a baseline so that the switch below only has to turn on what the
        /// new operation needs.
        /// </summary>
        private void cmbFingerOperations_SelectedIndexChanged(object sender, EventArgs e)
        {
            grpOperationMode.Visible = true;
            grpCardType.Visible = true;
            cmbFormat.Visible = true;
            lblFormat.Visible = true;
            panChangeSectors.Visible = false;
            panNumReaders.Visible = false;
            panFingerSerialNumber.Visible = false;
            lblf.Visible = false;
            textBox1.Visible = false;
            textBox1.Text = ""; label18.Visible = false;
            textBox2.Visible = false;
            textBox2.Text = "";
            grpFingerFromTo.Visible = false;
            panFingerCardID.Visible = false;
            lblUserCardID.Visible = false;
            panKeyA.Visible = false;
            panChangeSectors.Visible = false;
            panFingerprints.Visible = false;
            chkDuress.Visible = false;
            chkIgnore.Visible = false;
            chkDuress.Checked = false;
            chkIgnore.Checked = false;
            panKeyA.Visible = false;
            panChangeSectors.Visible = false;
            grpIDLocation.Visible = false;
            lblNewKey.Text = StringsResource.New_KeyA_6_HEX_bytes;
            lblVerKey.Text = StringsResource.Confirm_new_KeyA;
            lblOldKey.Visible = true;
            txtOldKey.Visible = true;
            lblVerKey.Visible = true;
            txtVerKey.Visible = true;
            grpFingerReaderSpecificConf.Visible = false;
            // A new key shorter than 12 characters, which is 6 hex bytes, empties the confirmation
            // box so it has to be retyped to match. A full-length key keeps its confirmation.
            if (txtNewKey.Text.Length < 12)
            {
                txtVerKey.Text = "";
            }
            // Sizes the key group to end 10 pixels below the old-key box so all key rows show.
            // Cases that hide the old key shrink it to lblOldKey.Top + 10 so the hidden row falls
            // outside the group.
            grpKeyA.Height = txtOldKey.Height + txtOldKey.Top + 10;
            // The combo's Tag holds a SortedList, and GetKey(SelectedIndex) reads the key at the
            // same position as the selected item. The combo items must therefore be in the list's
            // sorted key order, and a SelectedIndex of -1 makes GetKey throw
            // ArgumentOutOfRangeException.
            System.Collections.SortedList sortedList = (System.Collections.SortedList)cmbFingerOperations.Tag;
            switch ((Enums.enOperationsOnCards)sortedList.GetKey(cmbFingerOperations.SelectedIndex))
            {
                case Enums.enOperationsOnCards.ProgramMasterCard:
                    {
                        panFingerCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        break;
                    }
                // A configuration card carries the reader's own key, so the new and confirm boxes
                // are relabelled as reader KeyA and the old-key row is hidden and clipped off. The
                // ID-location group appears only in sector mode.
                case Enums.enOperationsOnCards.ProgramConfigurationCard:
                    {
                        lblNewKey.Text = StringsResource.Reader_KeyA_6_HEX_bytes;
                        lblVerKey.Text = StringsResource.Confirm_Reader_KeyA;
                        lblOldKey.Visible = false;
                        txtOldKey.Visible = false;
                        grpKeyA.Height = (lblOldKey.Top + 10);
                        panChangeSectors.Visible = false;
                        panKeyA.Visible = true;
                        grpFingerReaderSpecificConf.Visible = true;
                        if (radSector.Checked)
                        {
                            grpIDLocation.Visible = true;
                        }
                        break;
                    }
                case Enums.enOperationsOnCards.ReadConfigurationCard:
                    {
                        panChangeSectors.Visible = false;
                        grpFingerReaderSpecificConf.Visible = true;
                        if (radSector.Checked)
                        {
                            grpIDLocation.Visible = true;
                        }
                        panFingerCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        panKeyA.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.EraseUserCardBlock:
                    {
                        FingerOnlyOldKeyA();
                        grpIDLocation.Visible = true;
                        break;
                    }
                // Both ID operations show the card ID box. They are laid out alike, and only the
                // command that is sent later differs.
                case Enums.enOperationsOnCards.ReadIDfromUserCard:
                case Enums.enOperationsOnCards.ProgramIDintoUserCard:
                    {
                        panFingerCardID.Visible = true;
                        lblUserCardID.Visible = true;
                        grpIDLocation.Visible = true;
                        FingerOnlyOldKeyA();
                        grpIDLocation.Visible = true;
                        break;
                    }
                case Enums.enOperationsOnCards.ChangeUserCardKeyA:
                    {
                        panKeyA.Visible = true;
                        grpIDLocation.Visible = true;
                        panChangeSectors.Visible = false;
                        break;
                    }
                // Differs from the single-sector ChangeUserCardKeyA case only in keeping
                // grpIDLocation hidden.
                case Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors:
                    {
                        panKeyA.Visible = true;
                        grpIDLocation.Visible = false;
                        panChangeSectors.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.TestCardKeyAAllSectors:
                    {
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardType:
                    {
                        panFingerSerialNumber.Visible = true;
                        lblf.Visible = true;
                        textBox1.Visible = true;
                        label18.Visible = true;
                        textBox2.Visible = true;
                        break;
                    }
               
                // The ID-location group and card ID box follow radSector, so in serial-number mode
                // only the key, sector-change and fingerprint panels appear. chkDuress is offered
                // only when rad2PerCard is checked.
                case Enums.enOperationsOnCards.ProgramIDandTemplate:
                case Enums.enOperationsOnCards.ProgramTemplateAndKey:
                    {
                        panFingerprints.Visible = true;
                        grpIDLocation.Visible = radSector.Checked;
                        panFingerCardID.Visible = radSector.Checked;
                        lblUserCardID.Visible = radSector.Checked;
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = true;
                        chkVerify.Visible = true;
                        chkIgnore.Visible = true;
                        chkDuress.Visible = rad2PerCard.Checked;
                        break;
                    }
                case Enums.enOperationsOnCards.EnrollFingerprintsToCard:
                    {
                        chkVerify.Visible = true;
                        chkIgnore.Visible = false;
                        panFingerprints.Visible = true;
                        chkDuress.Visible = rad2PerCard.Checked;
                        FingerOnlyOldKeyA();
                        break;
                    }
                case Enums.enOperationsOnCards.VerifyLiveFingerprint:
                    {
                        chkVerify.Visible = false;
                        panFingerprints.Visible = true;
                        chkDuress.Visible = false;
                        FingerOnlyOldKeyA();
                        break;
                    }
             
                // These operations add nothing to the baseline layout set above.
                case Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA:
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardTypeTest:
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardTypeCapacity:
                   
                    break;
            }
        }
        #endregion
        #endregion

        #region Group Sector Operations

        #region Change settings
        /// <summary>
        /// Lays out the sector group for the selected operation. Unlike the finger and capacity
        /// handlers, the baseline here shows panSectorCardID and lblUserCardID, so the cases that
        /// need no card ID hide them again.
        /// </summary>
        private void cmbSectorOperations_SelectedIndexChanged(object sender, EventArgs e)
        {
            grpOperationMode.Visible = true;
            grpCardType.Visible = true;
            cmbFormat.Visible = true;
            lblFormat.Visible = true;
            panChangeSectors.Visible = false;
            panNumReaders.Visible = false;
            panFingerprints.Visible = false;
            panSectorCardID.Visible = true;
            lblUserCardID.Visible = true;
            panSectorSerialNumber.Visible = false;
            lblf.Visible = false;
            textBox1.Visible = false;
            label18.Visible = false;
            textBox2.Visible = false;
            panKeyA.Visible = false;
            panChangeSectors.Visible = false;
            grpIDLocation.Visible = false;
            lblNewKey.Text = StringsResource.New_KeyA_6_HEX_bytes;
            lblVerKey.Text = StringsResource.Confirm_new_KeyA;
            lblOldKey.Visible = true;
            txtOldKey.Visible = true;
            lblVerKey.Visible = true;
            txtVerKey.Visible = true;
            grpSectorReaderSpecificConf.Visible = false;
            if (txtNewKey.Text.Length < 12)
            {
                txtVerKey.Text = "";
            }
            grpKeyA.Height = txtOldKey.Top + txtOldKey.Height + 10;
            System.Collections.SortedList sortedList = (System.Collections.SortedList)cmbSectorOperations.Tag;
            switch ((Enums.enOperationsOnCards)sortedList.GetKey(cmbSectorOperations.SelectedIndex))
            {
                case Enums.enOperationsOnCards.ProgramMasterCard:
                    {
                        panSectorCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.ProgramConfigurationCard:
                    {
                        panSectorCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        grpSectorReaderSpecificConf.Visible = true;
                        // Without radSector checked, only the reader-specific configuration group
                        // is shown, and the key panel stays hidden.
                        if (radSector.Checked)
                        {
                            lblNewKey.Text = StringsResource.Reader_KeyA_6_HEX_bytes;
                            lblVerKey.Text = StringsResource.Confirm_Reader_KeyA;
                            lblOldKey.Visible = false;
                            txtOldKey.Visible = false;
                            grpKeyA.Height = lblOldKey.Top + 10;
                            grpIDLocation.Visible = true;
                            panKeyA.Visible = true;
                            panChangeSectors.Visible = false;
                        }
                        break;
                    }
                case Enums.enOperationsOnCards.ReadConfigurationCard:
                    {
                        panChangeSectors.Visible = false;
                        grpSectorReaderSpecificConf.Visible = true;
                        grpIDLocation.Visible = true;
                        panSectorCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        panKeyA.Visible = false;
                        panChangeSectors.Visible = false;
                        break;
                    }
                // The three operations share one layout: a single KeyA box in place of
                // new/confirm/old. grpKeyA is cut at lblVerKey.Top + 10 so the confirm and old-key
                // rows fall outside it. Erasing a block needs no card ID, so that case hides the
                // ID box again.
                case Enums.enOperationsOnCards.EraseUserCardBlock:
                case Enums.enOperationsOnCards.ReadIDfromUserCard:
                case Enums.enOperationsOnCards.ProgramIDintoUserCard:
                    {
                        if ((Enums.enOperationsOnCards)sortedList.GetKey(cmbSectorOperations.SelectedIndex) == Enums.enOperationsOnCards.EraseUserCardBlock)
                        {
                            panSectorCardID.Visible = false;
                            lblUserCardID.Visible = false;
                        }
                        grpIDLocation.Visible = true;
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = false;
                        lblOldKey.Visible = false;
                        txtOldKey.Visible = false;
                        lblVerKey.Visible = false;
                        txtVerKey.Visible = false;
                        lblNewKey.Text = StringsResource.KeyA_6_HEX_bytes;
                        grpKeyA.Height = lblVerKey.Top + 10;
                        break;
                    }
                case Enums.enOperationsOnCards.ChangeUserCardKeyA:
                    {
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = false;
                        panSectorCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        grpIDLocation.Visible = true;
                        break;
                    }
                case Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors:
                    {
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = false;
                        panSectorCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        grpIDLocation.Visible = false;
                        break;
                    }
                // Testing the key across all sectors needs no ID location or card ID, only the key
                // panel.
                case Enums.enOperationsOnCards.TestCardKeyAAllSectors:

                    {
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = false;
                        panSectorCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardType:
                    {
                        panSectorCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        panSectorSerialNumber.Visible = true;
                        lblf.Visible = true;
                        textBox1.Visible = true;
                        label18.Visible = true;
                        textBox2.Visible = true;
                        break;
                    }
       
                // ProgramIDandTemplate in the sector group always shows the ID location and card
                // ID, unlike the finger and capacity groups, where these follow radSector.
                case Enums.enOperationsOnCards.ProgramIDandTemplate:
                    {
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = true;
                        panSectorCardID.Visible = true;
                        lblUserCardID.Visible = true;
                        grpIDLocation.Visible = true;
                        break;
                    }
                // These operations add nothing to the sector baseline.
                case Enums.enOperationsOnCards.EnrollFingerprintsToCard:
                case Enums.enOperationsOnCards.VerifyLiveFingerprint:
                case Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA:
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardTypeCapacity:
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardTypeTest:
                case Enums.enOperationsOnCards.ProgramTemplateAndKey:
                    break;
            }
        }

        /// <summary>
        /// Starts the selected sector operation. The cases that call Send_SetKeyA return at once.
        /// The others fill Globals.CommandStructure.CommandLine and break, so that the single
        /// SendData call at the end sends it.
        /// </summary>
        private void btnSectorStart_Click(object sender, EventArgs e)
        {
            // A wait cursor on the main form is taken as an operation already running, so the
            // click does nothing.
            if (Globals.frmSniffer.Cursor == Cursors.WaitCursor)
            {
                return;
            }
            // The connection state is read from lblStatus.Tag. Any value other than "c" is
            // reported as the reader being disconnected, and nothing is sent.
            if (lblStatus.Tag.ToString() != "c")
            {
                MessageBox.Show(this, StringsResource.MiFare_Programming_Reader_disconnected_from_PC, Application.ProductName, MessageBoxButtons.OK);
                return;
            }
            System.Collections.SortedList sortedList = (System.Collections.SortedList)cmbSectorOperations.Tag;

            Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortedList.GetKey(cmbSectorOperations.SelectedIndex);

            // For 4K cards the card-type check must pass first. If it fails, the click ends
            // without sending anything.
            if ((radMifare4K.Checked) && (!TestCardType4K()))
            {
                return;
            }
            Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortedList.GetKey(cmbSectorOperations.SelectedIndex);
            switch ((Enums.enOperationsOnCards)sortedList.GetKey(cmbSectorOperations.SelectedIndex))
            {
                // Both the key fields and the configuration settings must validate before the key
                // step begins. Either failure stops the click.
                case Enums.enOperationsOnCards.ProgramConfigurationCard:
                    {
                        if (!SectorKeyAValid())
                        {
                            return;
                        }
                        if (!SectorConfigurationCardValid())
                        {
                            return;
                        }
                        Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortedList.GetKey(cmbSectorOperations.SelectedIndex);
                        // The key step starts the exchange and then returns. The remaining
                        // sequence for this operation is driven from the key-set response rather
                        // than from the SendData call below. The programmer opens the card with
                        // tKeyA, the key the key step gives it (the old-key box is hidden here).
                        Send_SetKeyA(tKeyA);
                        return;
                    }
                case Enums.enOperationsOnCards.ReadConfigurationCard:
                case Enums.enOperationsOnCards.ReadIDfromUserCard:
                case Enums.enOperationsOnCards.EraseUserCardBlock:
                    {
                        // In the read-ID and erase layouts, txtNewKey is the single box that the
                        // selection handler labels KeyA_6_HEX_bytes, so it carries the card's key.
                        if (!MainHelper.txtKeyAValid( ref txtNewKey))
                        {
                            return;
                        }
                        Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortedList.GetKey(cmbSectorOperations.SelectedIndex);
                        // A configuration card opens with tKeyA, the key its programming gave it.
                        Send_SetKeyA(Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ReadConfigurationCard ? tKeyA : txtNewKey.Text);
                        return;
                    }
                case Enums.enOperationsOnCards.ProgramIDintoUserCard:
                    {
                        if (!MainHelper.txtKeyAValid(ref txtNewKey))
                        {
                            return;
                        }
                        numSectorCardID.Refresh();
                        Globals.CommandStructure.OperationsOnCards = (Enums.enOperationsOnCards)sortedList.GetKey(cmbSectorOperations.SelectedIndex);
                        Send_SetKeyA(txtNewKey.Text);
                        return;
                    }
                case Enums.enOperationsOnCards.ProgramIDandTemplate:
                    {
                        if (!SectorKeyAValid())
                        {
                            return;
                        }
                        // ProgramIDandTemplate opens the card with the key typed in the old-key
                        // box.
                        Send_SetKeyA(txtOldKey.Text);
                        return;
                    }
                // ChangeUserCardKeyA and the cases below it do not return. They choose a
                // CommandLine value and fall through to the SendData call after the switch.
                case Enums.enOperationsOnCards.ChangeUserCardKeyA:
                    {
                        if (!SectorKeyAValid())
                        {
                            return;
                        }
                        SendReceveUSB.BeepEnabled();
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyA;
                        break;
                    }
                case Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors:
                    {
                        if (!SectorKeyAValid())
                        {
                            return;
                        }
                        SendReceveUSB.BeepEnabled();
                        // ChangeAllKey is set true here and is not cleared anywhere in this
                        // method.
                        Globals.CommandStructure.ChangeAllKey = true;
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyAAllSectors;
                        break;
                    }
                case Enums.enOperationsOnCards.TestCardKeyAAllSectors:
                    {
                        if (!SectorKeyAValid())
                        {
                            return;
                        }
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.TestCardKeyAAllSectors;
                        break;
                    }
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardType:
                    {
                        SendReceveUSB.BeepEnabled();
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.ReadSerialNumber;
                        break;
                    }
                case Enums.enOperationsOnCards.ProgramMasterCard:
                    {
                        SendReceveUSB.BeepEnabled();
                        Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteMasterCard;
                        break;
                    }
            }
            // Reached only by cases that break. The value sent is whatever CommandLine holds at
            // this point.
            SendReceveUSB.SendData(Globals.CommandStructure.CommandLine);
        }
        #endregion
        #endregion


        #region Group misc Sector


        private void cmbFingerSector_SelectedIndexChanged(object sender, EventArgs e)
        {
            FingerByte();
        }

        private void cmbFingerFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the ID-location controls for the finger group's format and card ID box,
            // then recomputes the byte settings through FingerByte.
            MainHelper.IDLocationFrame(cmbFormat, ref numByteNumber, ref chkFingerprintSeparateFacility, ref numFingerprintSeparateFacility, ref numFacility, ref lblFacil, ref numFingerCardID, ref lblUserCardID);
            FingerByte();
        }

        /// <summary>
        /// Decides which facility controls show for the current format. The facility code is shown
        /// for format index 2, or for transmit format 3 or 4 when the keypad box is checked. The
        /// separate-facility controls of all three groups show only for format index 0, and showing
        /// them also unchecks all three boxes. Example: format 0 gives visible, unchecked boxes;
        /// format 1 hides them and leaves their checked state as it was.
        /// </summary>
        private void SectorFacilityVisible()
        {
            bool separateFacilityVisible = false;
            if ((cmbFormat.SelectedIndex == 2) ||
                (((cmbSectorTransmitFormatMiFire.SelectedIndex == 3) || (cmbSectorTransmitFormatMiFire.SelectedIndex == 4)) && (chkSectorKeypad.Checked)))
            {
                numFacility.Visible = true;
                lblFacil.Visible = true;
            }
            else
            {
                numFacility.Visible = false;
                lblFacil.Visible = false;
            }
            if (cmbFormat.SelectedIndex == 0)
            {
                separateFacilityVisible = true;
                chkSectorSeparateFacility.Checked = false;
                chkFingerprintSeparateFacility.Checked = false;
                chkCapacitySeparateFacility.Checked = false;
            }
            chkSectorSeparateFacility.Visible = separateFacilityVisible;
            numSectorSeparateFacility.Visible = separateFacilityVisible;

            chkCapacitySeparateFacility.Visible = separateFacilityVisible;
            numCapacitySeparateFacility.Visible = separateFacilityVisible;

            chkFingerprintSeparateFacility.Visible = separateFacilityVisible;
            numFingerprintSeparateFacility.Visible = separateFacilityVisible;
        }

        /// <summary>
        /// Maps the format index to the largest allowed byte number. Indexes 3 to 6 give 12, index
        /// 7 gives 9, and any unlisted index gives 13, the same as index 0.
        /// </summary>
        private int FindNumByteNumber()
        {
            switch (cmbFormat.SelectedIndex)
            {
                case 0:
                    return 13;
                case 1:
                    return 10;
                case 2:
                    return 14;
                case 3:
                case 4:
                case 5:
                case 6:
                    return 12;
                case 7:
                    return 9;
                default:
                    return 13;
            }
        }

        /// <summary>
        /// Recomputes the sector group's limits after a format change. The separate-facility box is
        /// cleared and hidden first, and SectorFacilityVisible then shows it again only for format
        /// index 0.
        /// </summary>
        private void SectorByte()
        {
            chkSectorSeparateFacility.Checked = false;
            chkSectorSeparateFacility.Visible = false;
            numSectorSeparateFacility.Visible = false;

            SectorFacilityVisible();
            numByteNumber.Maximum = FindNumByteNumber();

            int iformat = 1;
            // This assigns the form's sortedList field, not a local variable, so the field keeps
            // pointing at the format list afterwards. Without a Tag, iformat stays 1.
            sortedList = (SortedList)cmbFormat.Tag;
            if (sortedList != null)
            {
                iformat = int.Parse(sortedList.GetKey(cmbFormat.SelectedIndex).ToString());
            }
            // All three card ID boxes get the maximum for the same format, so the sector, finger
            // and capacity groups stay in step.
            numSectorCardID.Maximum = MainHelper.CardIDMaximumByFormat(iformat, numSectorCardID);
            numFingerCardID.Maximum = MainHelper.CardIDMaximumByFormat(iformat, numFingerCardID);
            numCapacityCardID.Maximum = MainHelper.CardIDMaximumByFormat(iformat, numCapacityCardID);

            // The shared label shows the sector box's maximum, which matches the other two because
            // all three were set from the same format just above.
            lblUserCardID.Text = StringsResource.User_Card_ID_0_to + " " + numSectorCardID.Maximum + ")";
        }

        private void cmbSectorFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            SectorByte();
        }

        /// <summary>
        /// Sets the block range for the chosen sector. Blocks 0 to 2 are the default. Sector 0
        /// starts at block 1, since in the Mifare Classic layout block 0 of sector 0 holds the
        /// manufacturer data. Sectors 32 and up allow blocks up to 14, because those 4K sectors
        /// have 16 blocks with the last used as the trailer.
        /// </summary>
        private void numSectorSector_ValueChanged(object sender, EventArgs e)
        {
            numBlock.Minimum = 0;
            numBlock.Maximum = 2;
            if (numSector.Value.ToString() == "0")
            {
                numBlock.Minimum = 1;
            }
            else if (numSector.Value >= 32)
            {
                numBlock.Maximum = 14;
            }
            // Moving to the new minimum also keeps the value from lying outside the new range when
            // switching between sectors.
            numBlock.Value = numBlock.Minimum;
        }

        private void cmbSectorTransmitFormatMiFire_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The PIN length box and its label appear only for transmit format index 7. The
            // facility visibility is then recomputed, because transmit formats 3 and 4 affect it.
            numSectorPINLenght.Visible = (cmbSectorTransmitFormatMiFire.SelectedIndex == 7);
            lblPINLenght.Visible = numSectorPINLenght.Visible;

            SectorFacilityVisible();

        }

        private void radSectorSector_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radSectorCardSerialNumber_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radFingerSector_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radFingerCardSerialNumber_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        /// <summary>
        /// Any text the decimal check rejects is replaced with "1234". Setting Text here raises
        /// TextChanged again, and that pass validates the replacement.
        /// </summary>
        private void txtSectorProgramCodeMiFire_TextChanged(object sender, EventArgs e)
        {
            if (!MainHelper.ValidDataDec(ref txtSectorProgramCodeMiFire))
            {
                txtSectorProgramCodeMiFire.Text = "1234";
            }
        }

        private void radSectorProgram_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radSectorCard_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radFingerProgram_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        /// <summary>
        /// Both the lockout try count and the lockout duration are editable only while the lockout
        /// box is checked.
        /// </summary>
        private void chkFingerLockoutTries_CheckedChanged(object sender, EventArgs e)
        {
            numFingerLockoutTries.Enabled = chkFingerLockoutTries.Checked;
            numFingerprintLockoutDuration.Enabled = chkFingerLockoutTries.Checked;
        }

        private void chkFingerprintSeparateFacility_CheckedChanged(object sender, EventArgs e)
        {
            numFingerprintSeparateFacility.Enabled = chkFingerprintSeparateFacility.Checked;
            numFingerCardID.Tag = 3;
            // With a separate facility the card ID is limited to 65535, the largest 16-bit value;
            // without one it may use the full 24-bit range up to 16777215.
            numFingerCardID.Maximum = chkFingerprintSeparateFacility.Checked ? 65535 : 16777215;
            lblUserCardID.Text = StringsResource.User_Card_ID_0_to + " " + numFingerCardID.Maximum + ")";
        }

        private void chkSectorSeparateFacility_CheckedChanged(object sender, EventArgs e)
        {
            numSectorSeparateFacility.Enabled = chkSectorSeparateFacility.Checked;
            numSectorCardID.Tag = 3;
            // Same rule as the finger group: 65535 with a separate facility, 16777215 without. The
            // shared label is refreshed from the sector box.
            numSectorCardID.Maximum = chkSectorSeparateFacility.Checked ? 65535 : 16777215;
            lblUserCardID.Text = StringsResource.User_Card_ID_0_to + " " + numSectorCardID.Maximum + ")";
        }

        #endregion

        #region Group  Capacity

        private void cmbCapacityFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Capacity counterpart of the finger format handler. It passes the capacity
            // separate-facility and card ID controls to IDLocationFrame, then recomputes through
            // CapacityByte.
            MainHelper.IDLocationFrame(cmbFormat, ref numByteNumber, ref chkCapacitySeparateFacility, ref numCapacitySeparateFacility, ref numFacility, ref lblFacil, ref numCapacityCardID, ref lblUserCardID);
            CapacityByte();
        }

        #endregion

        #region Group Capacity Operations

        #region Change settings

        private void radCapacitySector_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radCapacityCardSerialNumber_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        /// <summary>
        /// Switching between the 1K and 4K cards rebuilds the sector maximums, since the two card
        /// sizes have different sector counts.
        /// </summary>
        private void radCapacityMifare1K_CheckedChanged(object sender, EventArgs e)
        {
            PopulateSectorsMaxValues();
        }

        private void radCapacityMifare4K_CheckedChanged(object sender, EventArgs e)
        {
            PopulateSectorsMaxValues();
        }

        private void cmbCapacitySector_SelectedIndexChanged(object sender, EventArgs e)
        {
            CapacityByte();
        }

        private void radCapacityProgram_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radCapacityCard_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        private void radCapacityFinger_CheckedChanged(object sender, EventArgs e)
        {
            PopulateFingerOperations();
        }

        /// <summary>
        /// Lays out the capacity group for the selected operation in two passes. The first switch
        /// handles the master card and the database option of the configuration card. The second
        /// handles the rest of the layout, including the configuration card's key fields.
        /// </summary>
        private void cmbCapacityOperations_SelectedIndexChanged(object sender, EventArgs e)
        {
            panChangeSectors.Visible = false;
            panNumReaders.Visible = false;
            panCapacitySerialNumber.Visible = false;
            lblf.Visible = false;
            textBox1.Visible = false;
            label18.Visible = false;
            textBox2.Visible = false;
            panCapacityCardID.Visible = false;
            lblUserCardID.Visible = false;
            panKeyA.Visible = false;
            panChangeSectors.Visible = false;
            panFingerprints.Visible = false;
            chkDuress.Visible = false;
            chkIgnore.Visible = false;
            chkIgnore.Checked = false;
            chkDuress.Checked = false;
            panKeyA.Visible = false; 
            panChangeSectors.Visible = false;
            grpIDLocation.Visible = false;
            lblNewKey.Text = StringsResource.New_KeyA_6_HEX_bytes;
            lblVerKey.Text = StringsResource.Confirm_new_KeyA;
            lblOldKey.Visible = true;
            txtOldKey.Visible = true;
            lblVerKey.Visible = true;
            txtVerKey.Visible = true;
            panAuxilaryCards.Visible = false;
            // Outside match mode the finger radio is hidden. Only the fingerprint operations below
            // show it again, and only when radMatch is checked.
            if (!radMatch.Checked)
            {
                radCapacityFinger.Visible = false;
            }
            grpCapacityReaderSpecificConf.Visible = false;
            grpCapacityGeneralReaderConfig.Visible = true;

            panChangeSectors.Visible = false;

            // The general controls are shown again here because the auxiliary-cards case hides
            // them. Without this they would stay hidden after moving from that operation to
            // another.
            grpOperationMode.Visible = true;
            grpCardType.Visible = true;
            cmbFormat.Visible = true;
            lblFormat.Visible = true;

            if (txtNewKey.Text.Length < 12)
            {
                txtVerKey.Text = "";
            }
            grpKeyA.Height = txtOldKey.Height + txtOldKey.Top + 10;
            System.Collections.SortedList sortedList = (System.Collections.SortedList)cmbCapacityOperations.Tag;
            switch ((Enums.enOperationsOnCards)sortedList.GetKey(cmbCapacityOperations.SelectedIndex))
            {
                case Enums.enOperationsOnCards.ProgramMasterCard:
                    {
                        panCapacityCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.ProgramConfigurationCard:
                    {

                        panChangeSectors.Visible = false;
                        // The ID-by-location database option is offered only in one-to-many mode.
                        // It starts unchecked each time this operation is selected.
                        if (radOneToMany.Checked)
                        {
                            chkIdByLocDatabase.Visible = true;
                        }
                        else
                        {
                            chkIdByLocDatabase.Visible = false;
                        }
                        chkIdByLocDatabase.Checked = false;

                        break;
                    }
            }

            switch ((Enums.enOperationsOnCards)sortedList.GetKey(cmbCapacityOperations.SelectedIndex))
            {
                case Enums.enOperationsOnCards.ProgramConfigurationCard:
                    {
                        lblNewKey.Text = StringsResource.Reader_KeyA_6_HEX_bytes;
                        lblVerKey.Text = StringsResource.Confirm_Reader_KeyA;
                        lblOldKey.Visible = false;
                        txtOldKey.Visible = false;
                        grpKeyA.Height = lblOldKey.Top + 10;
                        chkIgnore.Visible = true;
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = false;
                        grpCapacityReaderSpecificConf.Visible = true;
                        panNumReaders.Visible = true;
                        if (radSector.Checked)
                        {
                            grpIDLocation.Visible = true;
                        }

                        // The default check box is hidden in match mode and shown otherwise.
                        chkDefault.Visible = radMatch.Checked ? false : true;

                        break;
                    }
                case Enums.enOperationsOnCards.ReadConfigurationCard:
                    {
                        panChangeSectors.Visible = false;
                        grpCapacityReaderSpecificConf.Visible = true;
                        panNumReaders.Visible = true;
                        if (radSector.Checked)
                        {
                            grpIDLocation.Visible = true;
                        }
                        panCapacityCardID.Visible = false;
                        lblUserCardID.Visible = false;
                        panKeyA.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.EraseUserCardBlock:
                    {
                        CapacityOnlyOldKeyA();
                        grpIDLocation.Visible = true;
                        break;
                    }
                case Enums.enOperationsOnCards.ReadIDfromUserCard:
                case Enums.enOperationsOnCards.ProgramIDintoUserCard:
                    {
                        panCapacityCardID.Visible = true;
                        lblUserCardID.Visible = true;
                        grpIDLocation.Visible = true;
                        CapacityOnlyOldKeyA();
                        grpIDLocation.Visible = true;
                        break;
                    }
                case Enums.enOperationsOnCards.ChangeUserCardKeyA:
                    {
                        panKeyA.Visible = true;
                        grpIDLocation.Visible = true;
                        panChangeSectors.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors:
                    {
                        panKeyA.Visible = true;
                        grpIDLocation.Visible = false;
                        panChangeSectors.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.TestCardKeyAAllSectors:
                    {
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = false;
                        break;
                    }
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardType:
                    {
                        panCapacitySerialNumber.Visible = true;
                        lblf.Visible = true;
                        textBox1.Visible = true;
                        label18.Visible = true;
                        textBox2.Visible = true;
                        break;
                    }
                // In match mode the fingerprint panel and finger radio are shown as well. The
                // ID-location group and card ID box follow radSector, as in the finger group.
                case Enums.enOperationsOnCards.ProgramIDandTemplate:
                case Enums.enOperationsOnCards.ProgramTemplateAndKey:
                    {
                        if (radMatch.Checked)
                        {
                            panFingerprints.Visible = true;
                            radCapacityFinger.Visible = true;
                        }
                        chkIgnore.Visible = true;
                        chkDuress.Visible = rad2PerCard.Checked;
                        grpIDLocation.Visible = radSector.Checked;
                        panCapacityCardID.Visible = radSector.Checked;
                        lblUserCardID.Visible = radSector.Checked;
                        panKeyA.Visible = true;
                        panChangeSectors.Visible = true;
                        chkVerify.Visible = true;
                        break;
                    }
                case Enums.enOperationsOnCards.EnrollFingerprintsToCard:
                    {
                        chkVerify.Visible = true;
                        chkIgnore.Visible = false;
                        chkDuress.Visible = rad2PerCard.Checked;
                        if (radMatch.Checked)
                        {
                            panFingerprints.Visible = true;
                            radCapacityFinger.Visible = true;
                        }
                        CapacityOnlyOldKeyA();
                        break;
                    }
                case Enums.enOperationsOnCards.VerifyLiveFingerprint:
                    {
                        chkVerify.Visible = false;
                        if (radMatch.Checked)
                        {
                            panFingerprints.Visible = true;
                            radCapacityFinger.Visible = true;
                        }
                        CapacityOnlyOldKeyA();
                        break;
                    }
                // Auxiliary cards need only their own panel and the key fields. The format, card
                // type, operation mode and general reader configuration are hidden until the next
                // selection restores them.
                case Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA:
                    {
                        panAuxilaryCards.Visible = true;
                        panChangeSectors.Visible = false;
                        panKeyA.Visible = true;
                        cmbFormat.Visible = false;
                        lblFormat.Visible = false;
                        grpCapacityGeneralReaderConfig.Visible = false;
                        grpCardType.Visible = false;
                        grpOperationMode.Visible = false;
                        break;
                    }
                // These operations add nothing to the baseline layout set above.
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardTypeCapacity:
                case Enums.enOperationsOnCards.ReadSerialNumberAndCardTypeTest:
                    {
                        break;
                    }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
