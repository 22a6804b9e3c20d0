/*
 * Drives the programming screens end to end against a simulated card and checks the bytes and keys
 * that end up on it. ProgramAndReadBack is the shared round trip behind the configuration-card
 * tests: it selects a tab, programs the card, then reads it back into scrambled fields. The other
 * tests use the same Job helpers on a fresh TheProgram to program master, user-ID and auxiliary
 * cards. Tab, mode and firmware must be set before choosing the operation, since the capacity tab
 * exists only under CapacityFirmware.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UsbLibrary;
using Xunit;

namespace UsbApp.Tests
{
    public class ProgrammingJobTests
    {
        /// <summary>
        /// CapacityFirmware is the firmware name that brings up the capacity tab, as StartTests
        /// shows for the same string.
        /// </summary>
        private const string ReaderKey = "A0A1A2A3A4A5", CapacityFirmware = "CPR-26 v1.4";
        /// <summary>
        /// Short aliases for the two operations several tests choose.
        /// </summary>
        private const Enums.enOperationsOnCards Configuration = Enums.enOperationsOnCards.ProgramConfigurationCard, IdAndKey = Enums.enOperationsOnCards.ProgramIDandTemplate;

        /// <summary>
        /// Program then read a configuration card on one tab: the user fills the settings (each must be there to fill), programs a
        /// blank card, changes the fields, reads the card back with the key boxes as programming left
        /// them and finds the settings.
        /// </summary>
        private static void ProgramAndReadBack(TheProgram app, string tab, string mode, object[] settings, object[] others, string readRow)
        {
            // The tab is switched through app.Do, like every other control access here.
            app.Do(() => app.Get<TabControl>("tabMain").SelectedTab = app.Get<TabPage>(tab));
            if (mode != null)
                Job.Set(app, mode, true);
            Job.Choose(app, tab, "Program", Configuration);
            Job.Set(app, "txtNewKey", ReaderKey, "txtVerKey", ReaderKey);
            // settings is a flat list of control-name and value pairs, so it must have even length
            // and is walked two items at a time.
            for (int i = 0; i < settings.Length; i += 2)
            {
                // A control that is hidden or disabled for this operation fails here with its own
                // name as the message, before any value is set.
                Assert.True(app.Do(() => app.Get<Control>((string)settings[i]).Visible && app.Get<Control>((string)settings[i]).Enabled), (string)settings[i]);
                Job.Set(app, settings[i], settings[i + 1]);
            }
            Job.Run(app, tab, StringsResource.Program_Configuration_Card_succeed, 60000);
            // Block 1, offset 0, six bytes: after programming, they must equal the reader key.
            Assert.Equal(Job.Key(ReaderKey), Job.Bytes(app.Programmer.Card, 1, 0, 6));
            Assert.All(app.Programmer.Card.KeyA, k => Assert.Equal(new byte[6], k));   // the blank card now opens with 000000000000

            Job.Choose(app, tab, "Card", Enums.enOperationsOnCards.ReadConfigurationCard);
            // The other values overwrite every checked field, so the read can only pass by
            // restoring what was programmed.
            Job.Set(app, others);
            Job.Run(app, tab, readRow, 60000);
            // Values are compared as text, so an int in the array matches whatever type the
            // control reports.
            for (int i = 0; i < settings.Length; i += 2)
                Assert.True(settings[i + 1].ToString() == Job.Get(app, (string)settings[i]).ToString(), settings[i] + " = " + Job.Get(app, (string)settings[i]));
        }

        [Fact]
        public void ProgramsAndReadsBackTheConfigurationCardOnTheSectorTab()
        {
            using (var app = new TheProgram())
            {
                // An old key typed for an earlier key change stays in the old-key box, hidden for the configuration card.
                Job.Choose(app, Job.Sector, "Card", Enums.enOperationsOnCards.ChangeUserCardKeyA);
                // The configuration job must ignore this leftover key, and the helper's check of
                // KeyA still expects all zeros.
                Job.Set(app, "txtOldKey", "B0B1B2B3B4B5");
                ProgramAndReadBack(app, Job.Sector, null,
                    new object[] { "cmbFormat", 2, "numFacility", 42, "numSector", 2, "numBlock", 1, "numByteNumber", 3, "chkSectorLED", true, "chkSectorBuzzer", true,
                        "chkSectorKeypad", true, "txtSectorProgramCodeMiFire", "1020", "cmbSectorTransmitFormatMiFire", 7, "numSectorPINLenght", 6, "cmbSectorReaderOptionsMiFire", 2 },
                    new object[] { "cmbFormat", 0, "numSector", 5, "numBlock", 0, "numByteNumber", 0, "chkSectorLED", false, "chkSectorBuzzer", false,
                        "txtSectorProgramCodeMiFire", "1111", "cmbSectorTransmitFormatMiFire", 0, "numSectorPINLenght", 1, "cmbSectorReaderOptionsMiFire", 0, "chkSectorKeypad", false },
                    Job.Ok(StringsResource.Read_Configuration_Card));
                // Block 4, bytes 0 to 3, hold the program code "1020" one digit per byte: 1, 0→10,
                // 2, 0→10.
                Assert.Equal(new byte[] { 1, 10, 2, 10 }, Job.Bytes(app.Programmer.Card, 4, 0, 4));   // the keypad step; 10 is the digit 0
            }
        }

        [Fact]
        public void ProgramsAndReadsBackTheConfigurationCardOnTheSwipeTab()
        {
            using (var app = new TheProgram())
            {
                // The swipe tab needs no mode radio, and its read reports a success message
                // different from the sector tab's.
                ProgramAndReadBack(app, Job.Swipe, null,
                    new object[] { "cmbFormat", 3, "numSector", 3, "numBlock", 2, "numByteNumber", 4, "chkFingerLockoutTries", true, "numFingerLockoutTries", 3,
                        "numFingerprintLockoutDuration", 2, "chkFingerprintLED", true, "chkFingerprintBuzzer", true, "chkFingerprintFailedOperation", true },
                    new object[] { "cmbFormat", 0, "numSector", 5, "numBlock", 0, "numByteNumber", 0, "numFingerLockoutTries", 1, "numFingerprintLockoutDuration", 1,
                        "chkFingerLockoutTries", false, "chkFingerprintLED", false, "chkFingerprintBuzzer", false, "chkFingerprintFailedOperation", false },
                    StringsResource.Read_Configuration_card_succeed);
            }
        }

        /// <summary>
        /// Each row gives the mode radio, the byte expected for it, the settings to program and the
        /// values that scramble them before the read; the second row only checks the radio and bell
        /// choices.
        /// </summary>
        [Theory]
        [InlineData("radOneToOne", 1, new object[] { "cmbType", 0, "numLock", 5, "chkAuxInput", true, "radTime", true, "numAux", 7, "chkBell", true, "chkDefault", true,
            "numOfReaders", 300, "chkCapacityLockoutTries", true, "numCapacityLockoutTries", 3, "numCapacityLockoutDuration", 2, "numSector", 2, "numBlock", 1, "numByteNumber", 3 },
            new object[] { "cmbType", 1, "numLock", 1, "chkAuxInput", false, "radToggle", true, "numAux", 1, "chkBell", false, "chkDefault", false, "numOfReaders", 1,
            "chkCapacityLockoutTries", false, "numSector", 5, "numBlock", 0, "numByteNumber", 0 })]
        [InlineData("radOneToOne", 1, new object[] { "cmbType", 0, "chkAuxInput", true, "radToggle", true, "chkBell", false }, new object[] { "radTime", true, "chkBell", true })]
        [InlineData("radOneToMany", 2, new object[] { "cmbType", 1, "chkCapacityLED", true, "chkCapacityBuzzer", true, "chkCapacityFailedOperation", true, "chkDefault", true, "numOfReaders", 12 },
            new object[] { "cmbType", 0, "chkCapacityLED", false, "chkCapacityBuzzer", false, "chkCapacityFailedOperation", false, "chkDefault", false, "numOfReaders", 1 })]
        [InlineData("radMatch", 3, new object[] { "chkCapacityLED", true, "numOfReaders", 2, "numSector", 4, "numBlock", 2, "numByteNumber", 1 },
            new object[] { "chkCapacityLED", false, "numOfReaders", 1, "numSector", 1, "numBlock", 0, "numByteNumber", 0 })]
        public void ProgramsAndReadsBackTheConfigurationCardOnTheCapacityTab(string mode, int modeByte, object[] settings, object[] others)
        {
            // Without the capacity firmware the capacity tab would not be there to select.
            using (var app = new TheProgram(p => p.FirmwareName = CapacityFirmware))
            {
                ProgramAndReadBack(app, Job.Capacity, mode, settings, others, StringsResource.Read_Configuration_card_succeed);
                // The first byte of block 12 records the mode: 1, 2 and 3 in the rows for
                // one-to-one, one-to-many and match.
                Assert.Equal(modeByte, app.Programmer.Card.Blocks[12][0]);
            }
        }

        [Fact]
        public void ProgramsAMasterCard()
        {
            using (var app = new TheProgram())
            {
                Job.Choose(app, Job.Sector, "Program", Enums.enOperationsOnCards.ProgramMasterCard);
                Job.Run(app, Job.Sector, Job.Ok(StringsResource.Program_Master_Card));
                Assert.Equal("MASTER", Encoding.ASCII.GetString(app.Programmer.Card.Blocks[1], 0, 6));
            }
        }

        /// <summary>
        /// The ID is stored as three little-endian bytes: 654321 = 0x09FBF1 gives F1 FB 09, and
        /// 98765 = 0x0181CD gives CD 81 01.
        /// </summary>
        [Theory]
        [InlineData(Job.Sector, "numSectorCardID", "radRelevantSectors", 3, 0, 0, 654321, new byte[] { 0xF1, 0xFB, 0x09 })]
        [InlineData(Job.Capacity, "numCapacityCardID", "radAllSectors", 4, 2, 5, 98765, new byte[] { 0xCD, 0x81, 0x01 })]
        public void ProgramsUserCardIdAndKeyA(string tab, string idField, string sectors, int sector, int block, int byteNumber, int id, byte[] written)
        {
            // Only the capacity row changes firmware; the sector row keeps the default.
            using (var app = new TheProgram(p => p.FirmwareName = tab == Job.Capacity ? CapacityFirmware : p.FirmwareName))
            {
                app.Do(() => app.Get<TabControl>("tabMain").SelectedTab = app.Get<TabPage>(tab));
                if (tab == Job.Capacity)
                    Job.Set(app, "radOneToOne", true);    // no match: the capacity tab writes no template
                Job.Choose(app, tab, "Program", IdAndKey);
                // The old key is the card's starting key, so authenticating the target sectors
                // succeeds before the reader key is written.
                Job.Set(app, "txtOldKey", Job.NewKey, "txtNewKey", ReaderKey, "txtVerKey", ReaderKey, sectors, true,
                    "numSector", sector, "numBlock", block, "numByteNumber", byteNumber, idField, id);
                Job.Run(app, tab, Job.Ok(StringsResource.Change_Card_KeyA));
                Assert.Contains(Job.Ok(StringsResource.Write_Block), app.Log());
                // The block index is sector * 4 + block, so the rows write to block 12 at offset 0
                // and to block 18 at offset 5.
                Assert.Equal(written, Job.Bytes(app.Programmer.Card, sector * 4 + block, byteNumber, 3));
                // With radRelevantSectors only the chosen sector of the 16 gets the reader key,
                // and the rest keep SimulatedCard.NewKey; radAllSectors changes them all.
                for (int s = 0; s < 16; s++)
                    Assert.Equal(s == sector || sectors == "radAllSectors" ? Job.Key(ReaderKey) : SimulatedCard.NewKey, app.Programmer.Card.KeyA[s]);
            }
        }

        [Fact]
        public void ProgramsAnAuxiliaryCard()
        {
            using (var app = new TheProgram(p => p.FirmwareName = CapacityFirmware))
            {
                app.Do(() => app.Get<TabControl>("tabMain").SelectedTab = app.Get<TabPage>(Job.Capacity));
                Job.Set(app, "radOneToOne", true);
                Job.Choose(app, Job.Capacity, "Program", Enums.enOperationsOnCards.Program_Auxiliary_Cards_KeyA);
                Job.Set(app, "cmbAux", 2, "txtOldKey", Job.NewKey, "txtNewKey", ReaderKey, "txtVerKey", ReaderKey);   // Enroll
                Job.Run(app, Job.Capacity, Job.Ok(StringsResource.Change_Card_KeyA));
                Assert.Contains("Enroll", app.Log());
                Assert.Contains(Job.Ok(StringsResource.Write_Block), app.Log());
                // The index-2 choice is written as text into block 1, as the master card writes
                // "MASTER".
                Assert.Equal("ENROLL", Encoding.ASCII.GetString(app.Programmer.Card.Blocks[1], 0, 6));
                // Every sector's KeyA is changed, not just the one holding the text.
                Assert.All(app.Programmer.Card.KeyA, k => Assert.Equal(Job.Key(ReaderKey), k));
            }
        }
    }
}
