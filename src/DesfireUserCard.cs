using System;
using System.Text;
using static UsbApp.Enums;

namespace UsbApp
{
    public class DesfireUserCard
    {
        public byte[] Desfire128bitKey { get; set; }
        public byte[] Desfire128bitKeyCurrent { get; set; }
        public int ApplicationID { get; set; }
        public int ApplicationFile { get; set; }
        public byte[] FileData { get; set; }
        public eWwiegandFormat IdWiegandFormat { get; set; }
        public decimal userID { get; set; }
        public uint userFC { get; set; }
        public bool IsReverse { get; set; }

        public void FillFileData()
        {
            byte[] _data = new byte[16];
            // For 26-bit cards the number is facility code times 65536 plus the user number; for
            // example, FC 12 and ID 345 give 786777. The multiplication is done in uint and wraps
            // when userFC is 65536 or more.
            if (IdWiegandFormat == eWwiegandFormat.wiegand26)
            {
                byte[] id26 = MainHelper.GetBytes((decimal)(userFC * 65536u) + userID);
                // The bytes go at the start of the 16-byte buffer and the rest stays zero. More
                // than 16 bytes makes Array.Copy throw.
                Array.Copy(id26, 0, _data, 0, id26.Length);
                FileData = _data;
            }
            else
            {
                byte[] temp = MainHelper.GetBytes(userID);
                Array.Copy(temp, 0, _data, 0, temp.Length);
                FileData = _data;

            }
           

        }
    }
}
