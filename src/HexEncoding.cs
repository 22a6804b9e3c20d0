using System;

namespace USBHIDUtiltity
{
    /// <summary>
    /// Turns hexadecimal text into bytes.
    /// </summary>
    public static class HexEncoding
    {
        /// <summary>
        /// Two hex characters give one byte, in text order; characters that are not hex digits are
        /// skipped and counted in discarded, and an odd last digit is dropped.
        /// </summary>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            discarded = 0;
            string digits = "";
            foreach (char c in hexString)
            {
                if (Uri.IsHexDigit(c))
                    digits += c;
                else
                    discarded++;
            }
            if (digits.Length % 2 != 0)
            {
                discarded++;
                digits = digits.Substring(0, digits.Length - 1);
            }
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);
            return bytes;
        }
    }
}
