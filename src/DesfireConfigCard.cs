using System;
using static UsbApp.Enums;

namespace UsbApp
{
    public class DesfireConfigCard
    {
        public readonly byte[] configKey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public readonly int ConfigAppID = 0x83FA67;
        public readonly byte ConfigFileNumber = 7;

        public byte[] New128bitAESKey { get; set; }
        public byte[] Old128bitAESKey { get; set; }
        public bool IsLED { get; set; }
        public bool IsBuzzer { get; set; }
        public eWwiegandFormat ReaderWFormat { get; set; }
        public int CustomWiegandLength { get; set; }
        public eKeypadFormat KeypadFormat { get; set; }
        public int KeypadBackLight { get; set; }
        public byte[] ApplicationID { get; set; }
        public uint FileNumber { get; set; }
        public bool IsO2S { get; set; }
        public bool IsCSN { get; set; }
        public byte[] MifareNewKeyA { get; set; }
        public int MifareSectorNumber { get; set; }
        public int MifareBlockNumber { get; set; }
        public int MifareByteOffset { get; set; }
        public bool IsReverse { get; set; }
        public bool IsHostControl { get; set; }

        public byte[] GetConfigCardArray()
        {
            // Block layout: 0-15 new key, 16-31 old key, 32-34 application ID, 36 file number,
            // 37-42 key A, 43-55 single-byte settings. Byte 35 and bytes 56-63 are never written,
            // so they stay zero.
            byte[] _data = new byte[64];
            // Each key is copied at its own length. The keys are expected to be 16 bytes, and a
            // null key throws.
            Array.Copy(New128bitAESKey, 0, _data, 0, New128bitAESKey.Length);
            Array.Copy(Old128bitAESKey, 0, _data, 16, Old128bitAESKey.Length);
            // Only the first 3 bytes of ApplicationID are used, so it must hold at least 3 bytes.
            Array.Copy(ApplicationID, 0, _data, 32, 3);
            _data[36] = (byte)FileNumber;
            // MifareNewKeyA must hold at least 6 bytes.
            Array.Copy(MifareNewKeyA, 0, _data, 37, 6);
            _data[43] = (byte)MifareSectorNumber;
            _data[44] = (byte)MifareBlockNumber;
            _data[45] = (byte)MifareByteOffset;
            _data[46] = GetWiegandFormat();
            // The cast keeps only the low byte; for example, a length of 300 is stored as 44.
            _data[47] = (byte)CustomWiegandLength;
            _data[48] = GetKeypadFormat();
            _data[49] = (byte)KeypadBackLight;
            _data[50] = GetBoolAsByte(IsReverse);
            _data[51] = GetBoolAsByte(IsO2S);
            _data[52] = GetBoolAsByte(IsCSN);
            _data[53] = GetBoolAsByte(IsBuzzer);
            _data[54] = GetBoolAsByte(IsLED);
            _data[55] = GetBoolAsByte(IsHostControl);

            return _data;
        }
        /// <summary>
        /// Flags are stored as 1 or 0.
        /// </summary>
        private byte GetBoolAsByte(bool bl)
        {
            if (bl)
                return 1;
            
            return 0;

        }
        private byte GetKeypadFormat()
        {
            // Nibble8bitSingleKey and SingleKey3x4MD_P64 share code 3. Any value without its own
            // case falls back to code 1, the same as Rosslare6bit.
            switch (KeypadFormat)
            {
                case eKeypadFormat.Rosslare6bit:
                    return 1;
                case eKeypadFormat.NibbleParity6bit:
                    return 2;
                case eKeypadFormat.Nibble8bitSingleKey:
                    return 3;
                case eKeypadFormat.SingleKey3x4MD_P64:
                    return 3;
                case eKeypadFormat.singleKey4bit:
                    return 4;
                default:
                    return 1;
            }
        }
        private byte GetWiegandFormat()
        {
            // Standard formats store their bit length. The custom format stores 0xFF, and its
            // length goes in byte 47. Any other value stores 0.
            switch (ReaderWFormat)
            {
                case eWwiegandFormat.wiegand26:
                    return 26;
                case eWwiegandFormat.wiegand32:
                    return 32;
                case eWwiegandFormat.wiegand34:
                    return 34;
                case eWwiegandFormat.wiegand40:
                    return 40;
                case eWwiegandFormat.wiegand56:
                    return 56;
                case eWwiegandFormat.wiegand64:
                    return 64;
                case eWwiegandFormat.wiegand128:
                    return 128;
                case eWwiegandFormat.wiegandCustom:
                    return 0xFF;
                default:
                    return 0;
            }
        }


    }
}
