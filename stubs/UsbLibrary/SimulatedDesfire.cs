// Stand-in for the DESFire card on the USB card programmer (a device we cannot have): the part of
// the simulated programmer that answers the CN reader panel's DesfireWriteConfigCard 0xA8 and
// DesfireWriteUserCard 0xAC reports and keeps the card they write. No cryptography: a key opens an
// application when it equals the key stored for it.
using System;
using System.Collections.Generic;

namespace UsbLibrary
{
    /// <summary>
    /// A DESFire card: applications by 3-byte ID, each with an AES-128 key (all zero until changed)
    /// and data files by number.
    /// </summary>
    public class SimulatedDesfire
    {
        private class Application
        {
            public byte[] Key = new byte[16];
            public Dictionary<int, byte[]> Files = new Dictionary<int, byte[]>();
        }

        private readonly Dictionary<int, Application> applications = new Dictionary<int, Application>();

        /// <summary>The bytes file holds in application aid (0x83FA67 style); null when there is none.</summary>
        public byte[] Read(int aid, int file)
        {
            Application app;
            byte[] data;
            if (!applications.TryGetValue(aid, out app) || !app.Files.TryGetValue(file, out data))
                return null;
            return (byte[])data.Clone();
        }

        /// <summary>The AES key of application aid (all zero when it does not exist yet).</summary>
        public byte[] Key(int aid)
        {
            Application app;
            return applications.TryGetValue(aid, out app) ? (byte[])app.Key.Clone() : new byte[16];
        }

        /// <summary>Gives application aid the AES key, as on a card keyed before.</summary>
        public void SetKey(int aid, byte[] key)
        {
            Application app;
            if (!applications.TryGetValue(aid, out app))
                applications[aid] = app = new Application();
            app.Key = (byte[])key.Clone();
        }

        /// <summary>
        /// One write report (layout in CPR27panel): [2..4] application ID, most significant byte
        /// first; [5] file; [6..21] the key that must open the application; [22..37] the key it is
        /// left with; [38] offset; [39] count; [40..] the data. The application and the file are
        /// created on first write. Returns 0xC0 Ok, 0xD6 WrongKeyA when the key does not open the
        /// application, 0xD0 Fail when the data does not fit the report.
        /// </summary>
        public byte Write(byte[] report)
        {
            int aid = report[2] << 16 | report[3] << 8 | report[4];
            int offset = report[38], count = report[39];
            if (40 + count > report.Length)
                return 0xD0;
            Application app;
            if (!applications.TryGetValue(aid, out app))
                app = new Application();
            for (int i = 0; i < 16; i++)
            {
                if (app.Key[i] != report[6 + i])
                    return 0xD6;
            }
            applications[aid] = app;
            byte[] data;
            if (!app.Files.TryGetValue(report[5], out data))
                data = new byte[0];
            if (data.Length < offset + count)
                Array.Resize(ref data, offset + count);
            Array.Copy(report, 40, data, offset, count);
            app.Files[report[5]] = data;
            app.Key = new byte[16];
            Array.Copy(report, 22, app.Key, 0, 16);
            return 0xC0;
        }
    }

    public partial class SimulatedProgrammer
    {
        /// <summary>The DESFire card on the programmer; null when none lies on it (NoCard 0xDE).</summary>
        public SimulatedDesfire Desfire = new SimulatedDesfire();

        /// <summary>Answers the DESFire reports 0xA8 and 0xAC.</summary>
        partial void HandleOther(byte[] report, List<byte[]> replies, ref bool handled)
        {
            if (report[1] != 0xA8 && report[1] != 0xAC)
                return;
            replies.Add(Reply(Desfire == null ? NoCard : Desfire.Write(report)));
            handled = true;
        }
    }
}
