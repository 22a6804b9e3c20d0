// Stand-in for the programmer device: the MIFARE Classic card lying on the simulated programmer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UsbLibrary
{
    /// <summary>
    /// A MIFARE Classic 1K (16 sectors of 4 blocks) or 4K (32 sectors of 4 blocks, then 8 of 16)
    /// card: 16-byte blocks by absolute number, a key A per sector and a UID. Block 0 (the
    /// manufacturer block) and the sector trailers are not data blocks: the programmer refuses
    /// to read or write them.
    /// </summary>
    public class SimulatedCard
    {
        public static readonly byte[] NewKey = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

        /// <summary>The UID, 4 or 7 bytes, most significant first (as the program shows it).</summary>
        public readonly byte[] Uid;
        public readonly bool Is4K;
        /// <summary>Every block by absolute number, 16 bytes each; block 0 holds the UID.</summary>
        public readonly byte[][] Blocks;
        /// <summary>Key A of each sector (6 bytes), FFFFFFFFFFFF on a new card.</summary>
        public readonly byte[][] KeyA;

        public SimulatedCard(bool is4K, byte[] uid)
        {
            Is4K = is4K;
            Uid = uid;
            Blocks = Enumerable.Range(0, is4K ? 256 : 64).Select(i => new byte[16]).ToArray();
            KeyA = Enumerable.Range(0, is4K ? 40 : 16).Select(i => (byte[])NewKey.Clone()).ToArray();
            for (int i = 0; i < uid.Length; i++)
                Blocks[0][i] = uid[uid.Length - 1 - i];
        }

        public int SectorCount => KeyA.Length;

        public static int FirstBlock(int sector) => sector < 32 ? sector * 4 : 128 + (sector - 32) * 16;

        public static int BlockCount(int sector) => sector < 32 ? 4 : 16;

        public static int SectorOf(int block) => block < 128 ? block / 4 : 32 + (block - 128) / 16;

        /// <summary>The data blocks of a sector: all but its trailer and block 0.</summary>
        public static IEnumerable<int> DataBlocks(int sector) =>
            Enumerable.Range(FirstBlock(sector), BlockCount(sector) - 1).Where(b => b != 0);

        public bool IsDataBlock(int block) =>
            block < Blocks.Length && DataBlocks(SectorOf(block)).Contains(block);

        public bool Opens(int sector, byte[] key) => KeyA[sector].SequenceEqual(key);

        public bool SectorEmpty(int sector) => DataBlocks(sector).All(b => Blocks[b].All(x => x == 0));
    }
}
