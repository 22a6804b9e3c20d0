/*
 * Holds application-wide state in static fields: two form references, a program status, firmware
 * file names and one command structure carrying the outgoing buffer, current command, capture
 * progress and key-change settings. The structures are value types, so a change must be assigned
 * through the Globals field itself; a change made to a local copy is not seen elsewhere.
 */
using System.Windows.Forms;

namespace UsbApp
{
	public static class Globals
	{
		public static Sniffer                frmSniffer;
        public static frmFirmwareProgramming frmFirmware;


        public struct stStatus
		{
			public bool                    StartProgram;
			public Enums.enCommandLineData Finger;
		}

        public struct FirmwareName
        {
            public string Swipe;
            public string Capacitive;
        }

        /// <summary>
        /// Its SendArray and FirmwareArray fields are array references, so a copy of this struct
        /// still shares those buffers.
        /// </summary>
        public static stCommandStructure CommandStructure;

        public struct stCommandStructure
        {
            public byte[] SendArray;
            public Enums.enCommandLine CommandLine;
            public int CaptureStep;
            public int CaptureStepGood;
            public byte[] FirmwareArray;
            public string CurrentKey;
            public string NewKey;
            public int hex;
            public int count;
            public Enums.enOperationsOnCards OperationsOnCards;
            public byte BeepEnabled;
            public int tried;
            public bool bOverwrite;
            public string strOverwrite;
            public bool ChangeAllKey;
            public Enums.enChangeKeyA eChangeKeyA;
        }

        public static stStatus StatusProgram;

        public static FirmwareName stFirmwareName;
	}
}
