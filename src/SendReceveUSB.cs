/*
 * Builds 65-byte USB output reports for a card and fingerprint reader and routes the device's
 * replies back to the forms. SendData checks for the device and allocates a fresh
 * Globals.CommandStructure.SendArray. It fills the array from byte 1 on, using form controls and
 * CommandStructure fields, then sets up the tmrAsk reply timer and sends. SendDataExistArray
 * resends the array already built. HandlerReceive dispatches each reply on the command stored in
 * Globals.CommandStructure.CommandLine, which SendData itself does not set.
 * ReceiveWriteConfigurationCard walks CaptureStep through a fixed sequence and sends once per
 * reply.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Numerics;

namespace UsbApp
{
    /// <summary>
    /// Holds only static methods; all the state they share lives in Globals.CommandStructure,
    /// Globals.StatusProgram and the frmSniffer form.
    /// </summary>
    class SendReceveUSB
    {
        /// <summary>
        /// Resends Globals.CommandStructure.SendArray as it stands, without reallocating or
        /// refilling it, after recording CommandLine so HandlerReceive can route the reply. Only
        /// SetKeyA rewrites byte 1. It returns false only when FindDevice fails; a failed send
        /// marks the form disconnected and still returns true, so true means the send was
        /// attempted, not that it was delivered.
        /// </summary>
        public static bool SendDataExistArray(Enums.enCommandLine CommandLine)     ////4
        {
            try
            {
                if (!Globals.frmSniffer.FindDevice()) // found USB device
                    return false;
                Globals.CommandStructure.CommandLine = CommandLine;

                if (CommandLine == Enums.enCommandLine.SetKeyA)
                    Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());
               
                Globals.frmSniffer.usb.SpecifiedDevice.SendData(Globals.CommandStructure.SendArray);
            }
            catch
            {
                if (Globals.frmSniffer != null)
                    Globals.frmSniffer.StatusConnectDisconnect(false);
            }

            return true;
        }
        /// <summary>
        /// Builds a new report for CommandLine and sends it. It returns false when the device is
        /// absent, when the command has no case below, or when building throws (after a Wrong_data
        /// box); in each of these cases nothing is sent. Once the report is built, it returns true
        /// even if the send itself fails.
        /// </summary>
        public static bool SendData(Enums.enCommandLine CommandLine)     ////5
        {            
            // sector and block are passed by ref to GetSectorFinger and GetSectorBlockGUI, which
            // supply their values; both start at zero.
            decimal sector;
            decimal block;
            // A capture belongs to a running fingerprint job: once a stop has ended it, none is sent.
            if (CommandLine == Enums.enCommandLine.Capture && !Globals.StatusProgram.StartProgram)
                return false;
            try
            {
                if (Globals.frmSniffer.FindDevice()) // found USB device
                {
                    // A fresh array each call: byte 0 stays zero and the payload starts at index
                    // 1. Any byte a case does not set is zero rather than left over from the
                    // previous command.
                    Globals.CommandStructure.SendArray = new byte[65];
                    sector = 0;
                    block = 0;
                }
                else
                    return false;

                // Commands outside these four show the wait cursor; HandlerReceive sets it back to
                // the default when a reply arrives.
                switch (CommandLine)
                {
                    case Enums.enCommandLine.Test:               // 0                           
                    case Enums.enCommandLine.BeepEnabled:
                    case Enums.enCommandLine.GetFirmwareVersion:
                    case Enums.enCommandLine.FirmwareLoad:

                        break;

                    default:
                        Globals.frmSniffer.Cursor = Cursors.WaitCursor;
                        break;
                }

                switch (CommandLine)
                {
                    case Enums.enCommandLine.Test:               // 0
                    case Enums.enCommandLine.Capture:             // 1                        
                    case Enums.enCommandLine.ReadSerialNumber:    // A
                    case Enums.enCommandLine.WriteMasterCard:
                    case Enums.enCommandLine.GetFirmwareVersion:
                        // Byte.Parse of the enum's decimal text yields the command code byte; a
                        // code above 255 throws OverflowException and lands in the catch, so
                        // nothing is sent.
                        Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());
                        break;

                    case Enums.enCommandLine.StopOperation:       // 0xAA                     
                    case Enums.enCommandLine.VerifyLiveFingerprint:    // 3
                    case Enums.enCommandLine.ReadConfigurationCard:    // 0x18
                        Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());
                        // Byte 2 carries the current CaptureStep, cast straight to byte.
                        Globals.CommandStructure.SendArray[2] = (byte)Globals.CommandStructure.CaptureStep;
                        break;


                    case Enums.enCommandLine.BeepEnabled:        // 0xA0                       
                        Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.BeepEnabled;
                        break;


                    case Enums.enCommandLine.ReadTemplate:   // 0x1C                    
                    case Enums.enCommandLine.WriteTemplateUnconditional:      //D
                        // Byte 2 is the sector returned by GetSectorFinger.
                        Globals.frmSniffer.GetSectorFinger(ref sector, ref block);
                        Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());
                        Globals.CommandStructure.SendArray[2] = (byte)sector;
                        break;


                    case Enums.enCommandLine.TestTemplateBeforeWrite:
                        Globals.frmSniffer.GetSectorFinger(ref sector, ref block);
                        Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());

                        // Bytes 2 and 3 give the first and last sector of the selected finger's
                        // template, where last = length label + first - 1; for example, first 10
                        // and length 3 give 12. When Finger is neither SelectFinger1 nor
                        // SelectFinger2, both bytes stay zero; a non-numeric length label makes
                        // int.Parse throw and aborts the send.
                        int LastSect = 0;
                        if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger1)
                        {
                            Globals.CommandStructure.SendArray[2] = (byte)Globals.frmSniffer.num1FingerSector.Value;
                            LastSect = int.Parse(Globals.frmSniffer.lblFingerLen.Text) + (int)Globals.frmSniffer.num1FingerSector.Value - 1;
                            Globals.CommandStructure.SendArray[3] = (byte)LastSect;
                        }
                        else if (Globals.StatusProgram.Finger == Enums.enCommandLineData.SelectFinger2)
                        {
                            Globals.CommandStructure.SendArray[2] = (byte)Globals.frmSniffer.num2FingerSector.Value;
                            LastSect = int.Parse(Globals.frmSniffer.lblFingerLen2.Text) + (int)Globals.frmSniffer.num2FingerSector.Value - 1;
                            Globals.CommandStructure.SendArray[3] = (byte)LastSect;
                        }
                        break;

                        
                    case Enums.enCommandLine.FirmwareLoad:     // 0xB1
                        // Bytes 1-4 hold the ASCII text LOAD, followed by CaptureStepGood split
                        // high byte first: byte 5 high, byte 6 low. For example, 1000 gives
                        // 1000/256 = 3 and 1000 - 3*256 = 232. At 65536 or more, the high part
                        // exceeds 255, Byte.Parse throws and nothing is sent.
                        byte[] ArString = System.Text.Encoding.ASCII.GetBytes("LOAD");
                        for (int i = 0; i < 4; i++)
                            Globals.CommandStructure.SendArray[1 + i] = ArString[i];
                        int AddrBeg = Globals.CommandStructure.CaptureStepGood / 256;
                        Globals.CommandStructure.SendArray[5] = Byte.Parse(AddrBeg.ToString());
                        // The low part is derived from the already stored byte 5, so byte 5 must
                        // be written first.
                        AddrBeg = Globals.CommandStructure.CaptureStepGood - Globals.CommandStructure.SendArray[5] * 256;
                        Globals.CommandStructure.SendArray[6] = Byte.Parse(AddrBeg.ToString());
                        break;

                    case Enums.enCommandLine.FirmwareData:    // 0xB2
                        // Copies chunk number CaptureStep of FirmwareArray into bytes 1-64; for
                        // example, step 2 takes indices 128-191. Each byte is preset to 255 and
                        // the index exception is swallowed, so a final short chunk is padded with
                        // 255.
                        for (int i = 0; i < 64; i++)
                        {
                            Globals.CommandStructure.SendArray[i + 1] = 255;
                            try
                            {
                                Globals.CommandStructure.SendArray[i + 1] = Globals.CommandStructure.FirmwareArray[i + Globals.CommandStructure.CaptureStep * 64];
                            }
                            catch
                            { }
                        }
                        break;


                    case Enums.enCommandLine.FirmwareCRC:    // 0xB3
                        // Bytes 1-3 hold ASCII CRC and byte 4 stays zero. CaptureStepGood is split
                        // as for FirmwareLoad but stored the other way round, low in byte 5 and
                        // high in byte 6, so 1000 gives byte 5 = 232 and byte 6 = 3. Byte 6 is set
                        // first because the low part is derived from it.
                        ArString = System.Text.Encoding.ASCII.GetBytes("CRC");
                        for (int i = 0; i < 3; i++)
                            Globals.CommandStructure.SendArray[1 + i] = ArString[i];
                        AddrBeg = Globals.CommandStructure.CaptureStepGood / 256;
                        Globals.CommandStructure.SendArray[6] = Byte.Parse(AddrBeg.ToString());
                        AddrBeg = Globals.CommandStructure.CaptureStepGood - Globals.CommandStructure.SendArray[6] * 256;
                        Globals.CommandStructure.SendArray[5] = Byte.Parse(AddrBeg.ToString());
                        break;

                    case Enums.enCommandLine.SetKeyA:   // 0x17                                                 
                        Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());
                        break;


                    case Enums.enCommandLine.ReadBlock: // 0x82
                        Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ReadBlock;
                        // Byte 2 is the block number MainHelper.ReadBlockNumberForReadWrite
                        // derives from the sector and block chosen in the GUI.
                        Globals.frmSniffer.GetSectorBlockGUI(ref sector, ref block);
                        Globals.CommandStructure.SendArray[2] = MainHelper.ReadBlockNumberForReadWrite(sector, block);
                        break;


                    case Enums.enCommandLine.EraseBlock: // 0x90
                        // Erasing goes out under the WriteDataUnconditional code and writes zeros.
                        // For ChangeUserCardKeyAallSectors, the block number is CaptureStep
                        // itself, which must lie in 0-255 for Byte.Parse; otherwise it comes from
                        // the GUI selection.
                        Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.WriteDataUnconditional;
                        if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors)
                        {                            
                            Globals.CommandStructure.SendArray[2] = Byte.Parse(Globals.CommandStructure.CaptureStep.ToString());
                        }
                        else
                        {
                            Globals.frmSniffer.GetSectorBlockGUI(ref sector, ref block);
                            Globals.CommandStructure.SendArray[2] = MainHelper.ReadBlockNumberForReadWrite(sector, block);
                        }
                        Globals.CommandStructure.SendArray[3] = 0; // NKeys
                        Globals.CommandStructure.SendArray[4] = 15; // NBytes

                          // Sixteen zero data bytes, at indices 5 to 20.
                          for (int i = 0; i < 16; i++)
                            Globals.CommandStructure.SendArray[i + 5] = 0;
                        break;


                    case Enums.enCommandLine.EraseSector: // 0x8A
                        Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.EraseSector;                       
                        // The sector number is CaptureStep; outside 0-255 Byte.Parse throws and
                        // nothing is sent.
                        Globals.CommandStructure.SendArray[2] = Byte.Parse(Globals.CommandStructure.CaptureStep.ToString());
                        break;
                        

                    case Enums.enCommandLine.WriteBlockDuressTemplate: // 0x90
                        // This also goes out under the WriteDataUnconditional code. Byte 5 is a
                        // flag: 0 by default, 1 when the visible Ignore box is checked, 2 when the
                        // visible Duress box is checked. Duress is tested last, so with both boxes
                        // checked it wins.
                        Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.WriteDataUnconditional;
                        Globals.CommandStructure.SendArray[2] = 2; // 2 One block, 1 two blocks.   // for two templates
                        Globals.CommandStructure.SendArray[3] = 0xC;  // NKeys
                        Globals.CommandStructure.SendArray[4] = 15 + 0; // NBytes
                        if (Globals.frmSniffer.chkIgnore.Visible && Globals.frmSniffer.chkIgnore.Checked)
                        {
                            Globals.CommandStructure.SendArray[5] = 1;
                        }
                        if (Globals.frmSniffer.chkDuress.Visible && Globals.frmSniffer.chkDuress.Checked)
                        {
                            Globals.CommandStructure.SendArray[5] = 2;
                        }
                        // Byte 6 is finger 1's start sector; byte 7 holds finger 2's only in
                        // two-per-card mode and is otherwise zero.
                        Globals.CommandStructure.SendArray[6] = (byte)Globals.frmSniffer.num1FingerSector.Value;
                        if (Globals.frmSniffer.rad2PerCard.Checked)
                            Globals.CommandStructure.SendArray[7] = (byte)Globals.frmSniffer.num2FingerSector.Value;
                        break;


                    case Enums.enCommandLine.TestBlock:      // B
                    case Enums.enCommandLine.WriteDataUnconditional:      // 0x0E
                        // TestBlock and WriteDataUnconditional share one layout: byte 2 is the
                        // block, byte 3 the first byte number, byte 4 the last byte number, and
                        // the card ID runs from byte 5 on. The ID comes from the card-ID control
                        // of whichever tab is selected.
                        Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());

                        Globals.frmSniffer.GetSectorBlockGUI(ref sector, ref block);
                        Globals.CommandStructure.SendArray[2] = MainHelper.ReadBlockNumberForReadWrite(sector, block);
                        
                        int ByteNum = 0;
                        decimal cardIdWithFacility = 0;
                        // sendArray refers to the same array as
                        // Globals.CommandStructure.SendArray, so writes through either name land
                        // in the report.
                        byte[] sendArray = Globals.CommandStructure.SendArray;

                        // The copy loops read this buffer up to WgLen, so a WgLen above 10 throws
                        // and nothing is sent.
                        byte[] ByteArray = new byte[10];
                        int WgLen = Globals.frmSniffer.FindWiegandLength();
                        long cardId = 0;

                        // Matches on the tab's Name string; with any other tab selected, only the
                        // block number is set.
                        switch (Globals.frmSniffer.tabMain.SelectedTab.Name)
                        {

                            case "tabSectorReader":

                                cardId = Int64.Parse(Globals.frmSniffer.numSectorCardID.Value.ToString());
                                // With a separate facility code, one ID byte is dropped and the
                                // facility byte follows the ID, so the range keeps its size. For
                                // WgLen 4 and byte number 0 without a facility, the ID fills bytes
                                // 5-8 and the last byte is 0+4-1 = 3. With a facility, the ID
                                // fills 5-7, the facility sits at 8, and the last byte is 0+3 = 3.
                                if (Globals.frmSniffer.IsSectorFC_Enabled())
                                    WgLen--;
                                Globals.frmSniffer.LongToByteAry(cardId, ByteArray, WgLen);
                                for (int i = 0; i < WgLen; i++)
                                    sendArray[5 + i] = ByteArray[i];

                                sendArray[3] = Byte.Parse(Globals.frmSniffer.numByteNumber.Value.ToString());
                                if (!Globals.frmSniffer.IsSectorFC_Enabled())
                                    sendArray[4] = (byte)(sendArray[3] + WgLen - 1);             // Last Byte
                                else
                                    sendArray[4] = (byte)(sendArray[3] + WgLen);                 // Last Byte

                                if (Globals.frmSniffer.IsSectorFC_Enabled())
                                    sendArray[5 + WgLen] = Byte.Parse(Globals.frmSniffer.numSectorSeparateFacility.Value.ToString());

                                break;

                            case "tabSwipeReader":

                                // Same layout as the sector tab, using the fingerprint tab's ID
                                // and facility controls.
                                cardId = Int64.Parse(Globals.frmSniffer.numFingerCardID.Value.ToString());
                                if (Globals.frmSniffer.IsSwipeFC_Enabled())
                                    WgLen--;
                                Globals.frmSniffer.LongToByteAry(cardId, ByteArray, WgLen);
                                for (int i = 0; i < WgLen; i++)
                                    sendArray[5 + i] = ByteArray[i];

                                sendArray[3] = Byte.Parse(Globals.frmSniffer.numByteNumber.Value.ToString());
                                if (!Globals.frmSniffer.IsSwipeFC_Enabled())
                                    sendArray[4] = (byte)(sendArray[3] + WgLen - 1);             // Last Byte
                                else
                                    sendArray[4] = (byte)(sendArray[3] + WgLen);                 // Last Byte

                                if (Globals.frmSniffer.IsSwipeFC_Enabled())
                                    sendArray[5 + WgLen] = Byte.Parse(Globals.frmSniffer.numFingerprintSeparateFacility.Value.ToString());
                                break;

                            case "tabCapacityReader":

                                // Same layout again for the capacity tab; the operation mode
                                // checked below may then overwrite parts of it.
                                cardId = Int64.Parse(Globals.frmSniffer.numCapacityCardID.Value.ToString());
                                if (Globals.frmSniffer.IsCapacityFC_Enabled())
                                    WgLen--;
                                Globals.frmSniffer.LongToByteAry(cardId, ByteArray, WgLen);
                                for (int i = 0; i < WgLen; i++)
                                    sendArray[5 + i] = ByteArray[i];
                                
                                sendArray[3] = Byte.Parse(Globals.frmSniffer.numByteNumber.Value.ToString());
                                if (!Globals.frmSniffer.IsCapacityFC_Enabled())
                                    sendArray[4] = (byte)(sendArray[3] + WgLen - 1);             // Last Byte
                                else
                                    sendArray[4] = (byte)(sendArray[3] + WgLen);                 // Last Byte

                                if (Globals.frmSniffer.IsCapacityFC_Enabled())
                                    sendArray[5 + WgLen] = Byte.Parse(Globals.frmSniffer.numCapacitySeparateFacility.Value.ToString());


                                // For a configuration card, the last byte becomes
                                // numCapacityCardID.Tag + byte number - 1; for example, Tag 3 and
                                // byte number 2 give 4. A Tag that is not an integer string makes
                                // int.Parse throw and aborts the send.
                                if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramConfigurationCard)
                                {
                                    Globals.CommandStructure.SendArray[3] = Byte.Parse(Globals.frmSniffer.numByteNumber.Value.ToString());
                                    ByteNum = int.Parse(Globals.frmSniffer.numCapacityCardID.Tag.ToString())
                                              + Int32.Parse(Globals.frmSniffer.numByteNumber.Value.ToString())
                                              - 1;
                                    Globals.CommandStructure.SendArray[4] = Byte.Parse(ByteNum.ToString()); // Last Byte

                                    if (Globals.frmSniffer.numCapacityCardID.Visible == true)
                                    {
                                        cardIdWithFacility = Globals.frmSniffer.numCapacityCardID.Value;
                                        if (Globals.frmSniffer.chkCapacitySeparateFacility.Visible && Globals.frmSniffer.chkCapacitySeparateFacility.Checked == true)
                                        {
                                            // The separate facility is placed above the low 16
                                            // bits: ID 1234 with facility 5 gives 1234 + 5*65536 =
                                            // 328914.
                                            cardIdWithFacility += Globals.frmSniffer.numCapacitySeparateFacility.Value * 65536;
                                        }

                                        // A visible numFacility adds one byte: the last byte
                                        // number grows by one, and byte 7 carries the facility,
                                        // overwriting any ID byte written there.
                                        if (Globals.frmSniffer.numFacility.Visible)
                                        {
                                            Globals.CommandStructure.SendArray[4]++;
                                            Globals.CommandStructure.SendArray[7] = Byte.Parse(Globals.frmSniffer.numFacility.Value.ToString()); // Last Byte
                                        }
                                        MainHelper.ReadFromDecimalNumber(cardIdWithFacility, Globals.frmSniffer.numCapacityCardID.Tag, 5, true);
                                    }
                                }
                            else if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA)
                            {
                                // This branch is the else of the configuration-card test, so it is
                                // reached only from the capacity tab. It sets block 1 and byte
                                // range 0 to 5 (8 for ENROLL), and puts the six ASCII characters
                                // of the chosen text in bytes 5-10. An index outside 0-4 keeps the
                                // card ID bytes but still rewrites bytes 2-4.
                                Globals.CommandStructure.SendArray[2] = 1;
                                Globals.CommandStructure.SendArray[3] = 0;
                                Globals.CommandStructure.SendArray[4] = 5;
                                int iCount;
                                switch (Globals.frmSniffer.cmbAux.SelectedIndex)
                                {
                                    case 0:
                                        iCount = 5; // 1 - "rsp+1_";
                                        foreach (char ch in "rsp+1_".ToCharArray())
                                        {
                                            Globals.CommandStructure.SendArray[iCount++] = Convert.ToByte(ch);
                                        }
                                        break;
                                    case 1:
                                        iCount = 5; // 10 - "rsp+10";
                                        foreach (char ch in "rsp+10".ToCharArray())
                                        {
                                            Globals.CommandStructure.SendArray[iCount++] = Convert.ToByte(ch);
                                        }
                                        break;
                                    case 2:
                                        iCount = 5; // ENROLL
                                        foreach (char ch in "ENROLL".ToCharArray())
                                        {
                                            Globals.CommandStructure.SendArray[iCount++] = Convert.ToByte(ch);
                                        }
                                        Globals.CommandStructure.SendArray[4] = 8;
                                        break;
                                    case 3:
                                        iCount = 5; // DELETE
                                        foreach (char ch in "DELETE".ToCharArray())
                                        {
                                            Globals.CommandStructure.SendArray[iCount++] = Convert.ToByte(ch);
                                        }
                                        break;
                                    case 4:
                                        iCount = 5;// ADDCAR
                                        foreach (char ch in "ADDCAR".ToCharArray())
                                        {
                                            Globals.CommandStructure.SendArray[iCount++] = Convert.ToByte(ch);
                                        }
                                        break;


                                }
                                // Only a real write logs the chosen text; TestBlock sends the same
                                // bytes without a message.
                                if (CommandLine == Enums.enCommandLine.WriteDataUnconditional)
                                    Globals.frmSniffer.AddMessage((Globals.frmSniffer.cmbAux.Text));
                            }
                                break;
                        }                        
                        break;


                    case Enums.enCommandLine.ChangeCardKeyA:      // 0x2E
                        // After byte 1 is set, the form's sector and key helpers run; false is
                        // passed as the key-data flag here and for ChangeCardKeyAAllSectors, and
                        // true only for TestCardKeyAAllSectors.
                        Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());
                        Globals.frmSniffer.SendChangeCardKeyASectorData();
                        Globals.frmSniffer.SendChangeCardKeyAKeyData(false);

                        break;

                    case Enums.enCommandLine.TestCardKeyAAllSectors: // 0x96
                        // Testing and changing key A for all sectors both go out under the
                        // ChangeCardKeyA code byte and differ here only in the flag passed.
                        // HandlerReceive still routes their replies separately, by the stored
                        // command.
                        Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ChangeCardKeyA;
                        Globals.frmSniffer.SendChangeCardKeyASectorData();
                        Globals.frmSniffer.SendChangeCardKeyAKeyData(true);
                        break;
                
                  
                    case Enums.enCommandLine.ChangeCardKeyAAllSectors: // 0x96
                        Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ChangeCardKeyA;
                        Globals.frmSniffer.SendChangeCardKeyASectorData();
                        Globals.frmSniffer.SendChangeCardKeyAKeyData(false);
                        break;




                    case Enums.enCommandLine.WriteConfigurationCard:      // 0x1E
                        // SendWriteConfigurationCard runs first. For CaptureStep below 20, bytes 1
                        // and 2 are then set to the command code and the step, which
                        // ReceiveWriteConfigurationCard advances after each reply; at 20 or more,
                        // they are not set here.
                        Globals.frmSniffer.SendWriteConfigurationCard();                        

                        if (Globals.CommandStructure.CaptureStep < 20)
                        {
                            Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());
                            Globals.CommandStructure.SendArray[2] = (byte)Globals.CommandStructure.CaptureStep;
                        }

                        break;

                    // The panel that asked for the card puts its next part in.
                    case Enums.enCommandLine.DesfireWriteConfigCard:
                    case Enums.enCommandLine.DesfireWriteUserCard:
                        Globals.CommandStructure.SendArray[1] = Byte.Parse(((int)CommandLine).ToString());
                        CPR27panel.Current.FillReport(Globals.CommandStructure.SendArray);
                        break;





                    default:
                        // A command without a case returns false before the timer is touched or
                        // anything is sent.
                        return false;
                }

            }
            catch (Exception ex)
            {
                // Any failure while building, such as a Byte.Parse overflow or an unparsable
                // label, ends here: the message goes to the console, a Wrong_data box appears if
                // the form exists, and nothing is sent.
                Console.WriteLine(ex.Message);
                if (Globals.frmSniffer != null)
                    MessageBox.Show(StringsResource.Wrong_data, Application.ProductName);
                return false;
            }

            try
            {
                // Sets up the reply watchdog. Capture, VerifyLiveFingerprint and BeepEnabled go
                // out with count 0 and tmrAsk off, Test leaves both as they were, and every other
                // command starts tmrAsk with count 10. HandlerReceive stops the timer when a reply
                // arrives.
                switch (CommandLine)
                {
                    case Enums.enCommandLine.Test:               // 0                           
                        break;

                    case Enums.enCommandLine.Capture:             // 1                        
                    case Enums.enCommandLine.VerifyLiveFingerprint:    // 3
                    case Enums.enCommandLine.BeepEnabled:        // 0xA0        
                        Globals.CommandStructure.count = 0;
                        Globals.frmSniffer.tmrAsk.Enabled = false;
                        break;

                    default:
                        Globals.CommandStructure.count = 10;
                        Globals.frmSniffer.tmrAsk.Enabled = true;
                        break;
                }

                // If sending fails, the form is marked disconnected, yet the method still returns
                // true.
                Globals.frmSniffer.usb.SpecifiedDevice.SendData(Globals.CommandStructure.SendArray);
            }
            catch
            {
                if (Globals.frmSniffer != null)
                    Globals.frmSniffer.StatusConnectDisconnect(false);
            }

            return true;
        }
        /// <summary>
        /// Handles one report from the device. The reply is matched to the command last stored in
        /// Globals.CommandStructure.CommandLine, not to anything in rec, so that field must name
        /// the command being answered. It returns false only for an ignored 0xFF reply. Everything
        /// else returns true, including a handler exception, which is shown in a box tagged N6, and
        /// a rec shorter than two bytes.
        /// </summary>
        public static bool HandlerReceive(byte[] rec)   ////6
        {
            try
            {
                // A 0xFF status in byte 1 is dropped without resetting the cursor, count or timer,
                // except during FirmwareData, where it goes to the firmware form.
                if (rec[1] == 0xFF && Globals.CommandStructure.CommandLine != Enums.enCommandLine.FirmwareData)
                {
                    return false;
                }
                Globals.frmSniffer.Cursor = Cursors.Default;
                // count is cleared unless the command is VerifyLiveFingerprint and count is above
                // 8; for example, count 9 during verification survives, while count 8 does not.
                if (Globals.CommandStructure.count <= 8 || Globals.CommandStructure.CommandLine != Enums.enCommandLine.VerifyLiveFingerprint)
                    Globals.CommandStructure.count = 0;
                Globals.frmSniffer.tmrAsk.Enabled = false;
                // Commands without a case here, such as Test and BeepEnabled, get nothing beyond
                // the cursor, count and timer reset above.
                switch (Globals.CommandStructure.CommandLine)
                {
                    case Enums.enCommandLine.Capture:                    // 1 Capture a fingerprint image from the acquisition device.
                        Globals.frmSniffer.ReceiveCapture(rec);
                        break;

                    case Enums.enCommandLine.ReadTemplate:               // 0x1C
                        Globals.frmSniffer.ReceiveReadTemplate((Enums.enCommandLineResponse)(rec[1]));
                        break;


                    case Enums.enCommandLine.VerifyLiveFingerprint:    // 3
                        Globals.frmSniffer.ReceiveVerifyLiveFingerprint(rec);
                        break;



                    case Enums.enCommandLine.FirmwareLoad:               // 0xB1                
                        // Firmware replies are dropped when the firmware form does not exist.
                        if (Globals.frmFirmware != null)    Globals.frmFirmware.ReceiveFirmwareLoad(rec);
                        break;

                    case Enums.enCommandLine.FirmwareData:    // 0xB2                
                        if (Globals.frmFirmware != null)    Globals.frmFirmware.ReceiveFirmwareData(rec);
                        break;

                    case Enums.enCommandLine.SetKeyA:                    // 0x17
                        Globals.frmSniffer.ReceiveSetKeyA(rec);                        
                        break;

                    case Enums.enCommandLine.FirmwareCRC:    // 0xB3                
                        if (Globals.frmFirmware != null)    Globals.frmFirmware.ReceiveFirmwareCRC(rec);
                        break;

                    case Enums.enCommandLine.StopOperation:    // 0xAA     

                        // Whatever the outcome, the program status is reset to its default
                        // afterwards.
                        if (rec[1] == (byte)Enums.enCommandLineResponse.OkStop)
                            Globals.frmSniffer.AddMessage(StringsResource.Process_stopped);
                        else
                            Globals.frmSniffer.AddMessage(StringsResource.Stopping_failed);

                        Globals.frmSniffer.StatusProgramDefault(false);
                        break;

                    case Enums.enCommandLine.ChangeCardKeyAAllSectors:    // 0x96   
                        // The handler depends on the operation: configuration cards go to the
                        // key-A configuration handler, and all others to the shared byte handler.
                        if (Globals.CommandStructure.OperationsOnCards == Enums.enOperationsOnCards.ProgramConfigurationCard)
                            Globals.frmSniffer.ReceiveWriteConfigurationCardKeyA(rec);
                        else
                        Globals.frmSniffer.ReceiveReadWriteBytes(rec, Globals.CommandStructure.hex);
                        break;

                    case Enums.enCommandLine.TestTemplateBeforeWrite:
                    case Enums.enCommandLine.WriteTemplateUnconditional:    // 0x0D              
                    case Enums.enCommandLine.TestBlock:    // 0x0B       
                    case Enums.enCommandLine.ReadBlock:       // 0x82   
                    case Enums.enCommandLine.EraseSector:       // 0x8A    
                    case Enums.enCommandLine.WriteDataUnconditional:    // 0x0E 
                    case Enums.enCommandLine.ChangeCardKeyA:                 //0x2E

                    case Enums.enCommandLine.WriteConfigurationCard:          // 0x1E
                    case Enums.enCommandLine.ReadConfigurationCard:           // 0x18                
                    case Enums.enCommandLine.WriteMasterCard:
                    case Enums.enCommandLine.EraseBlock:                 // 0x90                  
                    case Enums.enCommandLine.TestCardKeyAAllSectors: // 0x96
                    case Enums.enCommandLine.WriteBlockDuressTemplate:                 // 0x90   


                        // All these commands share one reply handler, which receives the hex flag
                        // from CommandStructure.
                        Globals.frmSniffer.ReceiveReadWriteBytes(rec, Globals.CommandStructure.hex);
                        break;

                    case Enums.enCommandLine.ReadSerialNumber:          // A
                        Globals.frmSniffer.ReceiveReadSerialNumber(rec);
                        break;

                    case Enums.enCommandLine.GetFirmwareVersion:
                        Globals.frmSniffer.ReceiveGetFirmwareVersion(rec);
                        break;

                    case Enums.enCommandLine.DesfireWriteConfigCard:
                    case Enums.enCommandLine.DesfireWriteUserCard:
                        // DESFire replies go to whichever panel CPR27panel.Current names, the same
                        // panel that filled the report when sending.
                        CPR27panel.Current.ReceiveDesfireWrite(rec);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " N6");
            }
            return true;
        }
        /// <summary>
        /// Advances the configuration-card write after a reply. CaptureStep runs 1, 2, 4, 5, 6, 8,
        /// 9, 12, 13, 14, 10, skipping 3, 7 and 11, and each call resends
        /// Globals.CommandStructure.CommandLine, which SendData builds with the new step. Starting
        /// from step 1, that makes eleven sends; a reply at step 10 logs success and returns
        /// without sending. An unlisted step value is left unchanged and the same step is resent.
        /// </summary>
        public static void ReceiveWriteConfigurationCard()              ////7
        {

            switch (Globals.CommandStructure.CaptureStep)
            {
                case 1:    Globals.CommandStructure.CaptureStep = 2; break;
                case 2:    Globals.CommandStructure.CaptureStep = 4; break;
                case 4:    Globals.CommandStructure.CaptureStep = 5; break;
                case 5:    Globals.CommandStructure.CaptureStep = 6; break;
                case 6:    Globals.CommandStructure.CaptureStep = 8; break;
                case 8:    Globals.CommandStructure.CaptureStep = 9; break;
                case 9:    Globals.CommandStructure.CaptureStep = 12; break;
                case 10:   Globals.frmSniffer.AddMessage(StringsResource.Program_Configuration_Card_succeed); return;
                case 12:   Globals.CommandStructure.CaptureStep = 13; break;
                case 13:   Globals.CommandStructure.CaptureStep = 14; break;
                case 14:   Globals.CommandStructure.CaptureStep = 10; break;
            }
            SendData(Globals.CommandStructure.CommandLine);
        }       
        /// <summary>
        /// Stores BeepEnabled as the current command before sending, because SendData does not
        /// store it and HandlerReceive reads it. SendData shows no wait cursor and arms no timer
        /// for this command. The result is ignored, and the calling thread then blocks for 200 ms.
        /// </summary>
        public static void BeepEnabled()                 ////8
        {
            Globals.CommandStructure.CommandLine = Enums.enCommandLine.BeepEnabled;
            SendData(Globals.CommandStructure.CommandLine);

            Thread.Sleep(200);
        }        
    }
}
