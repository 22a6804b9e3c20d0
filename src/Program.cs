using System;
using System.Windows.Forms;

namespace UsbApp
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Globals.frmSniffer = new Sniffer();
			Application.Run(Globals.frmSniffer);
		}
	}
}
