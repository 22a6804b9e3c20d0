/*
 * Packs card, facility and issue values into Wiegand frames. Each encoder returns bytes whose
 * first byte is the frame's bit count and whose other bytes hold the frame right-aligned, high
 * byte first unless reversed, with unused top bits zero. Decimal inputs are parsed from text into
 * a long, written as zero-padded hex and split into big-endian bytes. A BitArray over those bytes
 * numbers bits from bit 0 of byte 0 upward, so index 7 is the first byte's top bit. Parity counts
 * and output bytes are picked by those indices, and each byte is packed lowest bit first by
 * ConvertToByte.
 */
using System;
using System.Collections;
using System.Collections.Generic;



namespace UsbApp
{
    /// <summary>
    /// performs encoding of format, facility, and cardID
    /// </summary>
    public static class WiegandEncode
    {
        /// <summary>
        /// Formats a 26 bit card, card output as byte array.
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="facility"></param>
        /// <returns></returns>
        public static byte[] Write26Bits(decimal cardID, decimal facility)
        {
            // Five bytes: the length 26, then even parity, facility (8 bits), card (16 bits) and
            // odd parity, right-aligned in four bytes whose top six bits stay zero.
            byte[] output =new byte[5];
            int j = 0;
            output[j++] = 26;

            byte[] dataBytes = new byte[3];
            // The explicit decimal-to-byte conversion drops any fraction and throws
            // OverflowException outside 0 to 255.
            dataBytes[0] = (byte)(facility);

            // The decimal's text is parsed back as a long, so only a whole number written without
            // fraction digits parses; X2 then gives at least two uppercase hex digits.
            long longcardid = long.Parse(cardID.ToString());
            string hexCardID = longcardid.ToString("X2");
            // Padding to an even count and then to at least four digits gives exactly two bytes
            // for numbers up to 65535; a longer string makes the loop write past cardBytes and
            // throw IndexOutOfRangeException.
            while (hexCardID.Length % 2 > 0)
                hexCardID = "0" + hexCardID;
            while (hexCardID.Length < 4)
                hexCardID = "0" + hexCardID;
            byte[] cardBytes = new byte[2];
            int i;
            for (i = 0; i < (hexCardID.Length / 2); i++)
                cardBytes[i] = byte.Parse(hexCardID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            byte cardHighByte = 0;
            byte cardLowByte = 0;
            if (i == 1)
            {
                cardLowByte = cardBytes[0];
            }
            else
            {
                cardHighByte = cardBytes[0];
                cardLowByte = cardBytes[1];
            }
            dataBytes[1] = cardHighByte;
            dataBytes[2] = cardLowByte;
            int num = 0;
            // Indices 0 to 7 are facility bits 0 to 7, 8 to 15 the card's high byte and 16 to 23
            // its low byte, each byte lowest bit first.
            BitArray benData = new BitArray(dataBytes);
            // Even parity over the first 12 data bits, the whole facility plus the card's high
            // nibble (indices 12 to 15); onFirstEven is set when their count is odd, making the
            // total even.
            for (i = 0; i < 8; i++)
                num += benData[i] ? 1 : 0;
            for (i = 12; i < 16; i++)
                num += benData[i] ? 1 : 0;
            bool onFirstEven = false;
            if (num % 2 > 0)
                onFirstEven = true;
            // Odd parity over the last 12 data bits, the high byte's low nibble (8 to 11) and the
            // low byte; onEndOdd starts true and is cleared when the count is already odd.
            num = 0;
            for (i = 8; i < 12; i++)
                num += benData[i] ? 1 : 0;
            for (i = 16; i < 24; i++)
                num += benData[i] ? 1 : 0;
            bool onEndOdd = true;
            if (num % 2 > 0)
                onEndOdd = false;
            // The first byte holds the facility's top bit under the even parity. Each later byte
            // holds seven low bits of one source byte shifted up, with the next byte's top bit, or
            // the odd parity, in bit 0. Facility 1, card 1 gives output 26, 0x02, 0x02, 0x00,
            // 0x02.
            bool[] biteb1 = { benData[7], onFirstEven, false, false, false, false, false, false };
            BitArray newData = new BitArray(biteb1);

            output[j++] = ConvertToByte(newData);
            bool[] biteb2 = { benData[15], benData[0], benData[1], benData[2], benData[3], benData[4], benData[5], benData[6] };
            newData = new BitArray(biteb2);
            output[j++] = ConvertToByte(newData);

            bool[] bite3 = { benData[23], benData[8], benData[9], benData[10], benData[11], benData[12], benData[13], benData[14] };
            newData = new BitArray(bite3);
            output[j++] = ConvertToByte(newData);

            bool[] biteb4 = { onEndOdd, benData[16], benData[17], benData[18], benData[19], benData[20], benData[21], benData[22] };
            newData = new BitArray(biteb4);
            output[j++] = ConvertToByte(newData);
            return output;
        }

        /// <summary>
        /// converts a bit array to a single byte
        /// </summary>
        /// <param name="bits"></param>
        /// <returns></returns>
        public static byte ConvertToByte(BitArray bits)
        {
            // Exactly eight bits are needed; CopyTo puts bits[0] in the lowest bit, so true
            // followed by seven false values gives 0x01, and only index 7 set gives 0x80.
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }
            byte[] bytes = new byte[1];
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }

        /// <summary>
        /// this method formats a 32 bit card, to output as a byte array.
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="reversed"></param>
        /// <returns></returns>
        public static byte[] Write32Bits(decimal cardID, bool reversed)
        {
            // Length byte 32, then the card number's four bytes, with no parity bits.
            byte[] output= new byte[5];
            int j = 0;
            output[j++] = 32;
            long longcardid = long.Parse(cardID.ToString());
            string hexCardID = longcardid.ToString("X2");
            while (hexCardID.Length % 2 > 0)
                hexCardID = "0" + hexCardID;
            // At least eight digits yield four bytes; a number above 0xFFFFFFFF gives more digits
            // and the loop writes past output, throwing IndexOutOfRangeException.
            while (hexCardID.Length < 8)
                hexCardID = "0" + hexCardID;
            for (int i = 0; i < (hexCardID.Length / 2); i++)
                output[j++] = byte.Parse(hexCardID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            // Card 1 gives 32, 0, 0, 0, 1, or 32, 1, 0, 0, 0 when reversed; the bytes are copied
            // out before any is overwritten.
            if (reversed)
            {
                byte[] reverseBytes = new byte[4] { output[4], output[3], output[2], output[1] };
                output[1] = reverseBytes[0];
                output[2] = reverseBytes[1];
                output[3] = reverseBytes[2];
                output[4] = reverseBytes[3];
            }
            return output;
        }

        /// <summary>
        /// this method formats a 34 bit card to output as a byte array
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public static byte[] Write34Bits(decimal cardID, bool reversed)
        {
            // Six bytes: the length 34, then even parity, the 32-bit card number and odd parity,
            // right-aligned in five bytes.
            byte[] output = new byte[6];
            int j = 0;
            output[j++] = 34;
            long longcardid = long.Parse(cardID.ToString());
            string hexCardID = longcardid.ToString("X2");
            while (hexCardID.Length % 2 > 0)
                hexCardID = "0" + hexCardID;
            while (hexCardID.Length < 8)
                hexCardID = "0" + hexCardID;
            byte[] cardBytes = new byte[4];
            for (int i = 0; i < (hexCardID.Length / 2); i++)
                cardBytes[i] = byte.Parse(hexCardID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            int num = 0;
            // Indices 0 to 15 are the card's upper 16 bits and 16 to 31 its lower 16 bits, each
            // byte lowest bit first.
            BitArray benData = new BitArray(cardBytes);
            int i1;
            // The leading even parity covers the upper half and the trailing odd parity covers the
            // lower half.
            for (i1 = 0; i1 < 16; i1++)
                num += benData[i1] ? 1 : 0;
            bool onFirstEven = false;
            if (num % 2 > 0)
                onFirstEven = true;
            num = 0;
            for (i1 = 16; i1 < 32; i1++)
                num += benData[i1] ? 1 : 0;
            bool onEndOdd = true;
            if (num % 2 > 0)
                onEndOdd = false;

            // This uses the same one-bit shift as the 26-bit frame. Card 1 gives 34, 0, 0, 0, 0,
            // 0x02; card 0 gives 34, 0, 0, 0, 0, 0x01 because an empty lower half sets the odd
            // parity.
            bool[] biteb1 = { benData[7], onFirstEven, false, false, false, false, false, false };
            BitArray newData = new BitArray(biteb1);
            output[j++] = ConvertToByte(newData);


            bool[] biteb2 = { benData[15], benData[0], benData[1], benData[2], benData[3], benData[4], benData[5], benData[6] };
            newData = new BitArray(biteb2);
            output[j++] = ConvertToByte(newData);

            bool[] bite3 = { benData[23], benData[8], benData[9], benData[10], benData[11], benData[12], benData[13], benData[14] };
            newData = new BitArray(bite3);
            output[j++] = ConvertToByte(newData);

            bool[] bite4 = { benData[31], benData[16], benData[17], benData[18], benData[19], benData[20], benData[21], benData[22] };
            newData = new BitArray(bite4);
            output[j++] = ConvertToByte(newData);

            bool[] bite5 = { onEndOdd, benData[24], benData[25], benData[26], benData[27], benData[28], benData[29], benData[30] };
            newData = new BitArray(bite5);
            output[j++] = ConvertToByte(newData);
            // All five frame bytes are reversed, parity bits included; the length byte stays
            // first.
            if (reversed)
            {
                byte[] reverseBytes = new byte[5] { output[5], output[4], output[3], output[2], output[1] };
                output[1] = reverseBytes[0];
                output[2] = reverseBytes[1];
                output[3] = reverseBytes[2];
                output[4] = reverseBytes[3];
                output[5] = reverseBytes[4];

            }

            return output;
        }

        /// <summary>
        /// this method formats a 38 bit card for output as a byte array
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="facility"></param>
        /// <param name="issue"></param>
        /// <returns></returns>
        public static byte[] Write38Bits(decimal cardID, decimal facility, byte issue)
        {
            // Six bytes: the length 38, then a frame whose fields from the top are parity0,
            // parity1, three issue bits, 12 facility bits, 20 card bits and parity2, in five bytes
            // with the top two bits zero.
            byte[] output = new byte[6];
            int j = 0;
            output[j++] = 38;

            // The facility is padded to two bytes and the card to three; values above 0xFFFF or
            // 0xFFFFFF overrun their arrays and throw IndexOutOfRangeException.
            long longcardid = long.Parse(facility.ToString());
            string hexFacility = longcardid.ToString("X2");
            while (hexFacility.Length % 2 > 0)
                hexFacility = "0" + hexFacility;
            while (hexFacility.Length < 4)
                hexFacility = "0" + hexFacility;
            byte[] facilityBytes = new byte[2];
            int i;
            for (i = 0; i < (hexFacility.Length / 2); i++)
                facilityBytes[i] = byte.Parse(hexFacility.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);

            longcardid = long.Parse(cardID.ToString());
            string hexCardID = longcardid.ToString("X2");
            while (hexCardID.Length % 2 > 0)
                hexCardID = "0" + hexCardID;
            while (hexCardID.Length < 6)
                hexCardID = "0" + hexCardID;
            byte[] cardBytes = new byte[3];
            for (i = 0; i < (hexCardID.Length / 2); i++)
                cardBytes[i] = byte.Parse(hexCardID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);

            byte[] issueByte = new byte[1] { issue };
            // Since the arrays are big-endian, benFacility 8 to 15 are facility bits 0 to 7 and 0
            // to 3 are bits 8 to 11; benCard 16 to 23 are card bits 0 to 7, 8 to 15 are bits 8 to
            // 15, and 0 to 3 are bits 16 to 19.
            BitArray benCard = new BitArray(cardBytes);
            BitArray benFacility = new BitArray(facilityBytes);
            BitArray benIssue = new BitArray(issueByte);

            // parity1 is odd parity over the 12 facility bits, three issue bits and card bits 17
            // to 19 (benCard 1 to 3); it starts true and is cleared when that count is odd.
            int num = 0;
            //first parity
            for (i = 8; i < 16; i++)
                num += benFacility[i] ? 1 : 0;
            for (i = 0; i < 4; i++)
                num += benFacility[i] ? 1 : 0;
            for (i = 0; i < 3; i++)
                num += benIssue[i] ? 1 : 0;
            for (i = 1; i < 4; i++)
                num += benCard[i] ? 1 : 0;
            bool parity1 = true;
            if (num % 2 > 0)
                parity1 = false;

            //second parity
            num = 0;
            // parity2 is even parity over card bits 0 to 17 (benCard 8 to 23, 0 and 1); card bit
            // 17 is counted here and in parity1.
            for (i = 0; i < 2; i++)
                num += benCard[i] ? 1 : 0;
            for (i = 8; i < 24; i++)
                num += benCard[i] ? 1 : 0;
            bool parity2 = false;
            if (num % 2 > 0)
                parity2 = true;

            //last parity
            num = 0;
            // parity0 counts every bit of the padded card, facility and issue arrays plus parity1
            // and parity2, and is set when that count is odd. With all inputs 0, parity1 is true,
            // parity2 false, parity0 true, giving 38, 0x30, 0, 0, 0, 0.
            for (i = 0; i < benCard.Length; i++)
                num += benCard[i] ? 1 : 0;
            for (i = 0; i < benFacility.Length; i++)
                num += benFacility[i] ? 1 : 0;
            for (i = 0; i < benIssue.Length; i++)
                num += benIssue[i] ? 1 : 0;
            num += parity2 ? 1 : 0;
            num += parity1 ? 1 : 0;

            bool parity0 = false;
            if (num % 2 > 0)
                parity0 = true;

            // In the first byte, bit 0 is facility bit 11, bits 1 to 3 are issue bits 0 to 2, bit
            // 4 is parity1 and bit 5 is parity0.
            bool[] biteb1 = { benFacility[3], benIssue[0], benIssue[1], benIssue[2], parity1, parity0, false, false };
            BitArray newData = new BitArray(biteb1);
            output[j++] = ConvertToByte(newData);
            bool[] bite2 = { benFacility[11], benFacility[12], benFacility[13], benFacility[14], benFacility[15], benFacility[0], benFacility[1], benFacility[2] };
            newData = new BitArray(bite2);
            output[j++] = ConvertToByte(newData);
            // This byte straddles two fields: card bits 15 to 19 below and facility bits 0 to 2 on
            // top.
            bool[] bite3 = { benCard[15], benCard[0], benCard[1], benCard[2], benCard[3], benFacility[8], benFacility[9], benFacility[10] };
            newData = new BitArray(bite3);
            output[j++] = ConvertToByte(newData);
            bool[] bite4 = { benCard[23], benCard[8], benCard[9], benCard[10], benCard[11], benCard[12], benCard[13], benCard[14] };
            newData = new BitArray(bite4);
            output[j++] = ConvertToByte(newData);
            bool[] bite5 = { parity2, benCard[16], benCard[17], benCard[18], benCard[19], benCard[20], benCard[21], benCard[22] };
            newData = new BitArray(bite5);
            output[j++] = ConvertToByte(newData);

            return output;
        }

        /// <summary>
        /// this method formats Wiegand Standard 37A, to output as a byte array
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public static byte[] Write37ABits(decimal cardID)
        {
            // Six bytes: the length 37, then parity1, the card's low 35 bits and parity2.
            byte[] output = new byte[6];
            int j = 0;
            output[j++] = 37;
            long longcardid = long.Parse(cardID.ToString());
            string hexCardID = longcardid.ToString("X2");

            while (hexCardID.Length % 2 > 0)
                hexCardID = "0" + hexCardID;
            // Ten digits give five bytes, so numbers of up to 40 bits are accepted and longer ones
            // overrun cardBytes; bits 35 to 39 stay out of the frame but are still counted in
            // parity1.
            while (hexCardID.Length < 10)
                hexCardID = "0" + hexCardID;
            byte[] cardBytes = new byte[5];

            for (int i = 0; i < (hexCardID.Length / 2); i++)
                cardBytes[i] = byte.Parse(hexCardID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);

            // benCard 32 to 39 are card bits 0 to 7, 24 to 31 are bits 8 to 15, 16 to 23 are bits
            // 16 to 23, 8 to 15 are bits 24 to 31, and 0 to 7 are bits 32 to 39.
            BitArray benCard = new BitArray(cardBytes);
            // parity1 is even parity over card bits 17 and up (benCard 17 to 23 and 0 to 15) and
            // is set when that count is odd; the loops run downward, which does not change the
            // count.
            int num = 0;
            //first parity
            for (int i = 23; i >= 17; i--)
                num += benCard[i] ? 1 : 0;
            for (int i = 15; i >= 0; i--)
                num += benCard[i] ? 1 : 0;
            bool parity1 = false;
            if (num % 2 > 0)
                parity1 = true;

            //second parity
            num = 0;
            // parity2 is odd parity over card bits 0 to 17 (benCard 24 to 39, 16 and 17); it
            // starts true and is cleared when the count is odd. Card 1 gives output 37, 0, 0, 0,
            // 0, 0x02.
            for (int i = 16; i <= 17; i++)
                num += benCard[i] ? 1 : 0;
            for (int i = 24; i < 40; i++)
                num += benCard[i] ? 1 : 0;
            bool parity2 = true;
            if (num % 2 > 0)
                parity2 = false;

            // The first byte carries the card's top four bits (34 down to 31), with parity1 at
            // bit 4 and zeros above it.
            bool[] b1 = { benCard[15], benCard[0], benCard[1], benCard[2], parity1, false, false, false };
            BitArray newData = new BitArray(b1);
            output[j++] = ConvertToByte(newData);
            // Each later byte holds seven low bits of one card byte shifted up, with the next
            // byte's top bit in bit 0; the last byte has parity2 in bit 0.
            bool[] b2 = { benCard[23], benCard[8], benCard[9], benCard[10], benCard[11], benCard[12], benCard[13], benCard[14] };
            newData = new BitArray(b2);
            output[j++] = ConvertToByte(newData);
            bool[] b3 = { benCard[31], benCard[16], benCard[17], benCard[18], benCard[19], benCard[20], benCard[21], benCard[22] };
            newData = new BitArray(b3);
            output[j++] = ConvertToByte(newData);
            bool[] b4 = { benCard[39], benCard[24], benCard[25], benCard[26], benCard[27], benCard[28], benCard[29], benCard[30] };
            newData = new BitArray(b4);
            output[j++] = ConvertToByte(newData);
            bool[] b5 = { parity2, benCard[32], benCard[33], benCard[34], benCard[35], benCard[36], benCard[37], benCard[38] };
            newData = new BitArray(b5);
            output[j++] = ConvertToByte(newData);

            return output;
        }

        /// <summary>
        /// this method formats Wiegand Standard 37B, to output as a byte array
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="facility"></param>
        /// <returns></returns>
        public static byte[] Write37BBits(decimal cardID, decimal facility)
        {
            // Six bytes: the length 37, then parity1, 16 facility bits, three zero bits, 16 card
            // bits and parity2.
            byte[] output = new byte[6];
            int j = 0;
            output[j++] = 37;
            // Both values are padded to two big-endian bytes; numbers above 0xFFFF overrun their
            // arrays and throw IndexOutOfRangeException.
            long longcardid = long.Parse(facility.ToString());
            string hexFacility = longcardid.ToString("X2");

            while (hexFacility.Length % 2 > 0)
                hexFacility = "0" + hexFacility;
            while (hexFacility.Length < 4)
                hexFacility = "0" + hexFacility;
            byte[] facilityBytes = new byte[2];

            for (int i = 0; i < (hexFacility.Length / 2); i++)
                facilityBytes[i] = byte.Parse(hexFacility.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);

            longcardid = long.Parse(cardID.ToString());
            string hexCardID = longcardid.ToString("X2");

            while (hexCardID.Length % 2 > 0)
                hexCardID = "0" + hexCardID;
            while (hexCardID.Length < 4)
                hexCardID = "0" + hexCardID;
            byte[] cardBytes = new byte[2];

            for (int i = 0; i < (hexCardID.Length / 2); i++)
                cardBytes[i] = byte.Parse(hexCardID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);

            BitArray benCard = new BitArray(cardBytes);
            BitArray benFacility = new BitArray(facilityBytes);

            // parity1 is even parity over all 16 facility bits, and parity2 is odd parity over all
            // 16 card bits.
            int num = 0;
            //first parity
            for (int i = 0; i <= 15; i++)
                num += benFacility[i] ? 1 : 0;
            bool parity1 = false;
            if (num % 2 > 0)
                parity1 = true;

            //second parity
            num = 0;
            for (int i = 0; i <= 15; i++)
                num += benCard[i] ? 1 : 0;
            bool parity2 = true;
            if (num % 2 > 0)
                parity2 = false;

            // benFacility 0 to 7 hold facility bits 8 to 15 and 8 to 15 hold bits 0 to 7, so this
            // byte takes facility bits 12 to 15 under parity1 and the next takes bits 4 to 11.
            bool[] b1 = { benFacility[4], benFacility[5], benFacility[6], benFacility[7], parity1, false, false, false };
            BitArray newData = new BitArray(b1);
            output[j++] = ConvertToByte(newData);
            bool[] b2 = { benFacility[12], benFacility[13], benFacility[14], benFacility[15], benFacility[0], benFacility[1], benFacility[2], benFacility[3] };
            newData = new BitArray(b2);
            output[j++] = ConvertToByte(newData);
            // Facility bits 0 to 3 sit above three fixed zero bits and card bit 15. Facility 1,
            // card 1 gives 37, 0x10, 0x00, 0x10, 0x00, 0x02.
            bool[] b3 = { benCard[7], false, false, false, benFacility[8], benFacility[9], benFacility[10], benFacility[11] };
            newData = new BitArray(b3);
            output[j++] = ConvertToByte(newData);
            bool[] b4 = { benCard[15], benCard[0], benCard[1], benCard[2], benCard[3], benCard[4], benCard[5], benCard[6] };
            newData = new BitArray(b4);
            output[j++] = ConvertToByte(newData);
            bool[] b5 = { parity2, benCard[8], benCard[9], benCard[10], benCard[11], benCard[12], benCard[13], benCard[14] };
            newData = new BitArray(b5);
            output[j++] = ConvertToByte(newData);
            return output;
        }

        /// <summary>
        /// this method formats a 64 bit card, to output as a byte array
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public static byte[] Write64Bits(string cardID)
        {
            // Nine bytes: the length 64, then the string's value as eight big-endian bytes, with
            // no parity.
            byte[] output = new byte[9];
            int j = 0;
            output[j++] = 64;

            string hexCardID = cardID;
            // The string is read as hex digits and padded with leading zeros, so "ABC" ends as
            // 0x0A, 0xBC in the last two bytes. More than 16 digits overruns output, and a non-hex
            // character makes byte.Parse throw FormatException.
            while (hexCardID.Length % 2 > 0)
                hexCardID = "0" + hexCardID;
            while (hexCardID.Length < 16)
                hexCardID = "0" + hexCardID;

            for (int i = 0; i < (hexCardID.Length / 2); i++)
                output[j++] = byte.Parse(hexCardID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            return output;
        }

        /// <summary>
        /// this method formats a 56 bit card, to output as a byte array
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public static byte[] Write56Bits(string cardID)
        {
            // Eight bytes: the length 56, then the hex string padded to 14 digits as seven
            // big-endian bytes; a longer string overruns output.
            byte[] output = new byte[8];
            int j = 0;
            output[j++] = 56;

            string hexCardID = cardID;
            while (hexCardID.Length % 2 > 0)
                hexCardID = "0" + hexCardID;
            while (hexCardID.Length < 14)
                hexCardID = "0" + hexCardID;

            for (int i = 0; i < (hexCardID.Length / 2); i++)
                output[j++] = byte.Parse(hexCardID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            return output;
        }
    }
}
