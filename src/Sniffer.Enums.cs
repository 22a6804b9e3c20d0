/*
 * Nests two enums in the Sniffer form: a two-state timer status and explicitly numbered
 * configuration type IDs.
 */
using System.Linq.Expressions;
using System.Windows.Forms;

using UsbLibrary;

namespace UsbApp
{
    public partial class Sniffer : Form
    {
        public enum enTimerStatus
	    { Connect = 0, Wait = 1 }

        public enum enConfigurationTypeID {
            SectorReader = 0x10,
            Fingerprint = 0x20
        };
    }
}
