/*
 * Defines the numeric codes the application compares, stores or switches on: keypad and Wiegand
 * output formats, reader command and response bytes, card key and card type values,
 * configuration-card read steps, finger choices and card operations. Where a member has an
 * explicit value, other code compares against that number, not the declaration position. Enums
 * without explicit values number their members from zero in declaration order.
 */
namespace UsbApp
{
    public static class Enums
    {

        /// <summary>
        /// No explicit values: members run from 0 (Rosslare6bit) to 8 (singleKey4bit) in
        /// declaration order, so inserting or reordering a member changes every later value.
        /// </summary>
        public enum eKeypadFormat
        {
            Rosslare6bit,
            NibbleParity6bit,
            Nibble8bitSingleKey,
            FourKeysBinary26bit,
            OneToFiveKeysFC26bit,
            BCD6keys26bit,
            SingleKey3x4MD_P64,
            Oneto8KeysClockAndData,
            singleKey4bit
        }

        public enum eWwiegandFormat
        {

            wiegand26 = 0,
            wiegand32,
            wiegand34,
            wiegand40,
            wiegand56,
            wiegand64,
            wiegand128,
            wiegandCustom
        }

        public enum enBeepEnable
        {
            /// <summary>
            /// Enable is 0 and Disable is 1, the reverse of a true/false reading.
            /// </summary>
            Enable = 0x00,
            Disable = 0x01
        }

        public enum enCardType
        {
            K1 = 0x01,
            K4 = 0x04
        }

        public enum enChangeKeyA
        {
            UserID = 0x00,
            Finger1 = 0x01,
            Finger2 = 0x02,
            SectorZero = 0x03,
        }

        public enum enCommandLine
        {
            Test = 0x00,
            Capture = 0x10,
            StopOperation = 0x0c,
            TestTemplateBeforeWrite = 0x14,
	        ReadTemplate = 0x18,
	        VerifyLiveFingerprint = 0x1c,
            WriteTemplateUnconditional = 0x28,
            TestBlock = 0x80,
            ReadBlock = 0x82,
            EraseSector = 0x8A,
            WriteDataUnconditional = 0x90,
            SetKeyA = 0x92,
            ChangeCardKeyA = 0x96,
            ReadSerialNumber = 0x9A,
            BeepEnabled = 0xA0,
            WriteConfigurationCard = 0xA2,
            ReadConfigurationCard = 0xA4,
            GetFirmwareVersion = 0xB0,
            WriteMasterCard = 0xA6,
            /// <summary>
            /// DESFire cards of the CN reader tab (CPR27panel.FillReport gives the report layout).
            /// </summary>
            DesfireWriteConfigCard = 0xA8,
            DesfireWriteUserCard = 0xAC,
            ////-----------------------New streaming firmware commands-------------------------//////
            FirmwareLoad = 1000,
            ChangeCardKeyAAllSectors = 4246,
            FirmwareData = 2000,
            FirmwareCRC = 3000,
            EraseBlock = 4000,
            TestCardKeyAAllSectors = 5000,
            WriteBlockDuressTemplate = 6000,
            Undefinded = 7000
        }

        public enum enCommandLineData
        {
            SelectFinger1 = 0x01,
            SelectFinger2 = 0x08,
            SelectFinger2Capacity = 0x0C
        }

        public enum enCommandLineResponse
        {
            OkZero = 0x00,
            Ok = 0xC0,
            Fail = 0xD0,
            Error = 0xD1,
            GoodCapture = 0xD2,
            WrongCapture = 0xD4,
            WrongKeyA = 0xD6,
            WrongKeyB = 0xD8,
            CardNotEmpty = 0xDA,
            NoMatch = 0xDC,
            NoCard = 0xDE,
            OkFirmCPR25 = 0xA5,
            OkFirmCPR26 = 0xA6,
            OkStop = 0xE4,
            /// <summary>
            /// Shares the value 0xB0 with enCommandLine.GetFirmwareVersion.
            /// </summary>
            FirmwareVersion = 0xB0,
            ProcessTimeElapsed = 0xDF,
            Ak = 0xFF
        }

        /// <summary>
        /// Steps of the configuration card read; each returns the block that the write step of the
        /// same number stores.
        /// </summary>
        public enum enReadConfigurationCardBeginning
        {
            /// <summary>
            /// 12, 13 and 14 share bits with 4 and 8, so these values cannot be combined as bit
            /// flags.
            /// </summary>
            Beginning = 1,
            readCardFormatTchType = 2,
            miFireKeypad = 4,
            readSectors = 8,
            read4Byte = 12,
            readAux = 13,
            readByteNumberMiFire = 14
        }

        public enum enGetIDandTemplateLocation
        {
            serialNumber = 1,
            in_sector = 2
        }

        public enum enDefaultReader
        {
            Default = 85
        }

        public enum enFinger
        {
            None,
            Finger1,
            Finger2,
            /// <summary>
            /// Both is 3, the bitwise OR of Finger1 (1) and Finger2 (2).
            /// </summary>
            Both
        }

        public enum enOperationsOnCards
        {
            NotInit = 0x00,
            ReadConfigurationCard,
            ReadIDfromUserCard,
            ProgramIDintoUserCard,
            ChangeUserCardKeyA,
            ChangeUserCardKeyAallSectors,
            EraseUserCardBlock,
            ProgramIDandTemplate,
            EnrollFingerprintsToCard,
            VerifyLiveFingerprint,
            /// <summary>
            /// The members without a value run from 1 to 9 after NotInit, and the explicit ones
            /// fill 10 to 17, so all values are distinct. A new member added without a value right
            /// after VerifyLiveFingerprint would get 10 and duplicate Program_Auxiliary_Cards_KeyA.
            /// </summary>
            ProgramTemplateAndKey = 15,
            ReadSerialNumberAndCardType = 11,
            TestCardKeyAAllSectors = 12,
            ReadSerialNumberAndCardTypeCapacity = 13,
            ReadSerialNumberAndCardTypeTest = 14,
            Program_Auxiliary_Cards_KeyA = 10,
            ProgramConfigurationCard = 16,
            ProgramMasterCard = 17,
            None = 0xFF

        }

    }


}
