using Xunit;

namespace UsbApp.Tests
{
    /// <summary>
    /// Each Wiegand format against a frame worked out by hand. Every output starts with the frame
    /// length in bits, then the frame right-aligned in whole bytes, most significant first.
    /// </summary>
    public class WiegandEncodeTests
    {
        [Fact]
        public void EachFormatGivesItsFrame()
        {
            // 26: facility 0x9B, card 0x3039 (12345); even parity over the first 12 data bits, odd over the last 12.
            // 000000 1 10011011 0011000000111001 1
            Assert.Equal(new byte[] { 26, 0x03, 0x36, 0x60, 0x73 }, WiegandEncode.Write26Bits(12345, 0x9B));

            // 32: card 0x12345678, no parity; reversed swaps the four card bytes.
            Assert.Equal(new byte[] { 32, 0x12, 0x34, 0x56, 0x78 }, WiegandEncode.Write32Bits(0x12345678, false));
            Assert.Equal(new byte[] { 32, 0x78, 0x56, 0x34, 0x12 }, WiegandEncode.Write32Bits(0x12345678, true));

            // 34: card 0x1234ABCD; even parity over the high 16 card bits, odd over the low 16.
            // 000000 1 00010010001101001010101111001101 1
            Assert.Equal(new byte[] { 34, 0x02, 0x24, 0x69, 0x57, 0x9B }, WiegandEncode.Write34Bits(0x1234ABCD, false));
            Assert.Equal(new byte[] { 34, 0x9B, 0x57, 0x69, 0x24, 0x02 }, WiegandEncode.Write34Bits(0x1234ABCD, true));

            // 37A: the 35-bit card 0x6ABCD1234; even parity over card bits 34-17, odd over bits 17-0.
            // 000 1 11010101011110011010001001000110100 1
            Assert.Equal(new byte[] { 37, 0x1D, 0x57, 0x9A, 0x24, 0x69 }, WiegandEncode.Write37ABits(0x6ABCD1234));

            // 37B: facility 0x1234 in 16 bits, card 0xA45B in 19; even parity over the facility, odd over the card.
            // 000 1 0001001000110100 0001010010001011011 1
            Assert.Equal(new byte[] { 37, 0x11, 0x23, 0x41, 0x48, 0xB7 }, WiegandEncode.Write37BBits(0xA45B, 0x1234));

            // 38: issue 7, facility 0xA3C, card 0x9B5E3; odd parity over issue, facility and card bits 19-17,
            // even over card bits 17-0, then even parity over all of it.
            // 00 1 1 111 101000111100 10011011010111100011 1
            Assert.Equal(new byte[] { 38, 0x3F, 0x47, 0x93, 0x6B, 0xC7 }, WiegandEncode.Write38Bits(0x9B5E3, 0xA3C, 7));

            // 56 and 64: hex text, zero-padded on the left, no parity.
            Assert.Equal(new byte[] { 56, 0x01, 0xA2, 0xB3, 0xC4, 0xD5, 0xE6, 0xF7 }, WiegandEncode.Write56Bits("1A2B3C4D5E6F7"));
            Assert.Equal(new byte[] { 64, 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF }, WiegandEncode.Write64Bits("123456789ABCDEF"));
        }
    }
}
