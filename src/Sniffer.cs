/*
 * Configures a card or fingerprint reader over a USB HID port by building command bytes from the
 * controls on the selected tab. The usb component gets the window handle and every window message,
 * and its events call back into the form. Received data is moved onto the UI thread before it goes
 * to SendReceveUSB.HandlerReceive. SendWriteConfigurationCard fills
 * Globals.CommandStructure.SendArray for each CaptureStep. Some steps share totals through fields
 * (CaptureStepGood, Sum12, Sum13, oneToManyCheckSum), so later steps depend on earlier ones having
 * run. AddMsgLogger and ExceptionMessages log text and collect exception messages.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Collections;
using System.Collections.Generic;
using UsbLibrary;
using System.ComponentModel;
using System.Security.Cryptography;



namespace UsbApp
{
	public partial class Sniffer : System.Windows.Forms.Form
	{
		#region "Declarations"
		private bool result = false;
		public const string _strVendorID = "FFFF";
		public const string _strProductID = "FFFF";
		/// <summary>
		/// SendWriteOneToManyNone sets Sum13 and SendWriteOneToManyValue sets Sum12, and
		/// SendWriteOneToManyChecksum reads both. Each is an int, so its total only wraps when that
		/// method casts the final sum to a byte.
		/// </summary>
		int Sum13 = 0;
		int Sum12 = 0;
		/// <summary>
		/// Hex text turned into key bytes when txtNewKey is hidden, and the old key passed with
		/// tKeyA in CaptureStep 21.
		/// </summary>
		private string MifareManufacturerKey = "FFFFFFFFFFFF";
		/// <summary>
		/// Passed as the new key in CaptureSteps 20 and 21, and also as the old key in step 20.
		/// </summary>
		private string tKeyA = "000000000000";
        /// <summary>
        /// AddMsgLogger appends to this file in the folder the application started from, and
        /// creates it if it is missing.
        /// </summary>
        public string LogFilePath = Application.StartupPath + @"\ASB01.log";
        SortedList sortedList;
        private ListSortDirection direction = ListSortDirection.Descending;

        /// <summary>
        /// A byte, so every addition in steps 12 to 14 wraps modulo 256: a total of 200 plus a byte
        /// of 100 gives 44.
        /// </summary>
        byte oneToManyCheckSum = 0;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip StatusBarMain;
		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripStatusLabel lbl;
		private System.Windows.Forms.ToolStripMenuItem mnuOptions;
		private System.Windows.Forms.DataGridView lstRep;
		/// <summary>
		/// OnHandleCreated and WndProc connect this port to the form, and its events drive the usb_
		/// handlers below.
		/// </summary>
		public UsbLibrary.UsbHidPort usb;
		public System.Windows.Forms.Timer tmrAsk;
		private System.Windows.Forms.ToolStripMenuItem mnuFirmwareProgramming;
		public System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.TabPage tabSectorReader;
		private System.Windows.Forms.TabPage tabSwipeReader;
		private System.Windows.Forms.GroupBox grpFingerGeneralReaderConfig;
		private System.Windows.Forms.GroupBox grpFingerReaderSpecificConf;
		private System.Windows.Forms.GroupBox grpSectorReaderSpecificConf;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkSectorLED;
		private System.Windows.Forms.CheckBox chkSectorKeypad;
		private System.Windows.Forms.GroupBox grpKeypad;
		private System.Windows.Forms.ComboBox cmbSectorReaderOptionsMiFire;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.ComboBox cmbSectorTransmitFormatMiFire;
		private System.Windows.Forms.Label label25;
		public System.Windows.Forms.NumericUpDown numSectorPINLenght;
		private System.Windows.Forms.Label lblPINLenght;
		public System.Windows.Forms.TextBox txtSectorProgramCodeMiFire;
		private System.Windows.Forms.Label lblProgramming;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkFingerprintBuzzer;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkFingerprintLED;
		private System.Windows.Forms.GroupBox grpSectorOperations;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Button btnSectorStart;
		private System.Windows.Forms.ComboBox cmbSectorOperations;
		private System.Windows.Forms.GroupBox grpServerGeneralReaderConfig;
		private System.Windows.Forms.GroupBox grpOperationMode;
		private System.Windows.Forms.Panel panSectorCardID;
		public System.Windows.Forms.NumericUpDown numSectorCardID;
		private System.Windows.Forms.GroupBox grpFingerOperations;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.RadioButton radFingerFinger;
		private System.Windows.Forms.RadioButton radFingerCard;
		private System.Windows.Forms.Label lblFingerOperations;
		private System.Windows.Forms.Button btnFingerStart;
		private System.Windows.Forms.ComboBox cmbFingerOperations;
		public System.Windows.Forms.TabControl tabMain;
		public System.Windows.Forms.ComboBox cmbFingerTo;
		public System.Windows.Forms.ComboBox cmbFingerFrom;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		public System.Windows.Forms.RadioButton radSector;
		public System.Windows.Forms.RadioButton radCardSerialNumber;
		private System.Windows.Forms.GroupBox grpFingerFromTo;

		private System.Windows.Forms.GroupBox grpFingerFailedOperation;
		private System.Windows.Forms.CheckBox chkFingerprintFailedOperation;
		private System.Windows.Forms.Panel panFingerCardID;
		public System.Windows.Forms.NumericUpDown numFingerCardID;
		private System.Windows.Forms.Panel panSectorSerialNumber;
		private System.Windows.Forms.Panel panFingerSerialNumber;
		private System.Windows.Forms.Label lblSectorSerial;
		public System.Windows.Forms.TextBox txtSectorSerial;
		public System.Windows.Forms.TextBox txtFingerSerial;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.RadioButton radFingerProgram;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton radSectorProgram;
		private System.Windows.Forms.RadioButton radSectorCard;
		private System.Windows.Forms.ToolStripMenuItem mnuChangePassword;
		private System.Windows.Forms.ToolStripMenuItem mnuCardOverwrite;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox chkFingerLockoutTries;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.NumericUpDown numFingerprintLockoutDuration;
		private System.Windows.Forms.NumericUpDown numFingerLockoutTries;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.NumericUpDown numFingerprintSeparateFacility;
		public System.Windows.Forms.NumericUpDown numSectorSeparateFacility;
		public System.Windows.Forms.CheckBox chkSectorSeparateFacility;
		public System.Windows.Forms.CheckBox chkFingerprintSeparateFacility;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TabPage tabCapacityReader;
		private System.Windows.Forms.GroupBox grpCapacityReaderSpecificConf;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkCapacityLockoutTries;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numCapacityLockoutDuration;
		private System.Windows.Forms.NumericUpDown numCapacityLockoutTries;

		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.RadioButton radCapacityProgram;
		private System.Windows.Forms.RadioButton radCapacityFinger;
		private System.Windows.Forms.RadioButton radCapacityCard;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button btnCapacityStart;
		private System.Windows.Forms.ComboBox cmbCapacityOperations;
		private System.Windows.Forms.Panel panCapacityCardID;
		public System.Windows.Forms.NumericUpDown numCapacitySeparateFacility;
		public System.Windows.Forms.CheckBox chkCapacitySeparateFacility;
		public System.Windows.Forms.NumericUpDown numCapacityCardID;
		private System.Windows.Forms.Panel panCapacitySerialNumber;
		public System.Windows.Forms.TextBox txtCapacitySerial;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox grpCapacityGeneralReaderConfig;
		private System.Windows.Forms.GroupBox groupBox24;
		private System.Windows.Forms.CheckBox chkCapacityLED;
		private System.Windows.Forms.CheckBox chkCapacityBuzzer;
		private System.Windows.Forms.CheckBox chkCapacityFailedOperation;
		public System.Windows.Forms.ComboBox comboBox4;
		public System.Windows.Forms.ComboBox comboBox5;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label26;
		public System.Windows.Forms.Timer tmrFindHard;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.CheckBox chkSectorBuzzer;
		
		private System.Windows.Forms.GroupBox groupBox19;
		public System.Windows.Forms.RadioButton radMatch;
		public System.Windows.Forms.RadioButton radOneToMany;
		public System.Windows.Forms.RadioButton radOneToOne;
		private System.Windows.Forms.Panel panAuxilaryCards;
		public System.Windows.Forms.ComboBox cmbAux;
		private System.Windows.Forms.Label label33;
		public System.Windows.Forms.NumericUpDown numCounter;
		private System.Windows.Forms.Label lblCounter;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panFingerprints;
		private System.Windows.Forms.GroupBox groupBox12;
		public System.Windows.Forms.CheckBox chkIgnore;
		public System.Windows.Forms.CheckBox chkDuress;
		private System.Windows.Forms.Label label14;
		public System.Windows.Forms.NumericUpDown num2FingerSector;
		public System.Windows.Forms.RadioButton rad2PerCard;
		public System.Windows.Forms.NumericUpDown num1FingerSector;
		private System.Windows.Forms.RadioButton rad1PerCard;
		private System.Windows.Forms.CheckBox chkVerify;
		private System.Windows.Forms.GroupBox grpCardType;
		private System.Windows.Forms.RadioButton radMifare4K;
		private System.Windows.Forms.RadioButton radMifare1K;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label36;
		public System.Windows.Forms.NumericUpDown numBlock;
		public System.Windows.Forms.NumericUpDown numSector;
		private System.Windows.Forms.Label label35;
		public System.Windows.Forms.NumericUpDown numByteNumber;
		private System.Windows.Forms.GroupBox grpIDLocation;
		public System.Windows.Forms.Panel panKeyA;
		private System.Windows.Forms.GroupBox grpKeyA;
		private System.Windows.Forms.TextBox txtVerKey;
		private System.Windows.Forms.TextBox txtNewKey;
		public System.Windows.Forms.TextBox txtOldKey;
		private System.Windows.Forms.Label lblNewKey;
		private System.Windows.Forms.Label lblVerKey;
		private System.Windows.Forms.Label lblOldKey;
		private System.Windows.Forms.GroupBox grpFinger;
		private System.Windows.Forms.Label label9;
		public System.Windows.Forms.TextBox lblFingerLen;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
		public System.Windows.Forms.TextBox lblFingerLen2;
		private System.Windows.Forms.GroupBox panChangeSectors;
		private System.Windows.Forms.RadioButton radAllSectors;
		private System.Windows.Forms.RadioButton radRelevantSectors;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label txtIdSerial;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label lblIdSerial;
		public System.Windows.Forms.NumericUpDown numFacility;
		private System.Windows.Forms.ComboBox cmbFormat;
		private System.Windows.Forms.Label lblFacil;
		private System.Windows.Forms.Label lblFormat;
		public System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label lblUserCardID;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.GroupBox grpController;
		private System.Windows.Forms.GroupBox grpAuxOutput;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numAux;
		private System.Windows.Forms.CheckBox chkAuxInput;
		private System.Windows.Forms.GroupBox grpReader;
		private System.Windows.Forms.RadioButton radToggle;
		private System.Windows.Forms.RadioButton radTime;
		private System.Windows.Forms.CheckBox chkBell;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown numLock;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox chkDefault;
		
		private System.Windows.Forms.Panel panNumReaders;
		public System.Windows.Forms.NumericUpDown numOfReaders;
		public System.Windows.Forms.TextBox textBox1;
		
		

		private System.Windows.Forms.Label lblf;
		
        private TabPage tabCNReader;
        private CheckBox chkIdByLocDatabase;
		#endregion

		public Sniffer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// InitializeForm runs after InitializeComponent so the controls exist. Setting
			// cmbFormat to index 0 throws ArgumentOutOfRangeException if the combo box has no
			// items by then.
			InitializeForm();
			cmbFormat.SelectedIndex = 0;

		}

        /// <summary>
        /// Logger function
        /// </summary>
        private void AddMsgLogger(string sProcName, string sOperation)
        {
            // The writer and stream are declared outside the try so the finally block can close
            // whichever ones were opened.
            FileStream fs = null;
            StreamWriter stmWriter = null;
            string msg = null;

            try
            {
                // If the file exists the entry is appended. Otherwise CreateNew makes it, which
                // throws IOException if the file appears between the check and the open; the empty
                // catch absorbs that.
                if (File.Exists(LogFilePath) == true)
                {
                    fs = new FileStream(LogFilePath, FileMode.Append, FileAccess.Write);
                }
                else
                {
                    fs = new FileStream(LogFilePath, FileMode.CreateNew, FileAccess.Write);
                }

                stmWriter = new StreamWriter(fs);

                // Each call writes three lines: a separator, the long date and time, and the
                // procedure name and operation separated by two spaces.
                msg = "====================";
                stmWriter.WriteLine(msg);
                msg = "Date: " + DateTime.Now.ToLongDateString() + " Time: " + DateTime.Now.ToLongTimeString();
                stmWriter.WriteLine(msg);
                msg = sProcName + "  " + sOperation;
                stmWriter.WriteLine(msg);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the StreamWriter flushes the text and closes fs as well, so the second
                // Close has no further effect.
                if (stmWriter != null)
                {
                    stmWriter.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Return Exception Messages
        /// </summary>
        private void ExceptionMessages(Exception ex, ref string sMessages)
        {
            // The recursion reaches the innermost exception first, so messages run from innermost
            // to outermost. Outer "A" with inner "B" and an empty start gives "B\nA". sMessages
            // must not be null, or reading Length throws.
            if (ex.InnerException != null)
            {
                ExceptionMessages(ex.InnerException, ref sMessages);
            }
            if (sMessages.Length > 0)
            {
                sMessages = sMessages + "\n";
            }
            sMessages = sMessages + ex.Message;
        }

		private void usb_OnDeviceArrived(object sender, System.EventArgs e)
		{
		}

		

		private void usb_OnDeviceRemoved(object sender, System.EventArgs e)
		{
			// On a worker thread the handler re-invokes itself on the UI thread; on the UI thread
			// it does nothing more.
			if (InvokeRequired)
				Invoke(new EventHandler (usb_OnDeviceRemoved), new object[] { sender, e });

		}

		private void usb_OnSpecifiedDeviceArrived(object sender, System.EventArgs e)
		{
			// Marks the device connected, with no InvokeRequired check in this handler.
			StatusConnectDisconnect(true);
		}

		private void usb_OnSpecifiedDeviceRemoved(object sender, System.EventArgs e)
		{
			// The removal is marshaled to the UI thread first, so StatusConnectDisconnect(false)
			// always runs there.
			if (InvokeRequired)
				Invoke(new EventHandler (usb_OnSpecifiedDeviceRemoved), new object[] { sender, e });
			else
			{
                StatusConnectDisconnect(false);
            }
		}

		private void usb_OnDataRecieved(object sender, UsbLibrary.DataRecievedEventArgs args)
		{
            if (InvokeRequired)
            {
                try
                {
                    // Invoke blocks until the UI thread has run the handler. This catch sees only
                    // failures of the Invoke itself, such as a form whose handle is gone, because
                    // errors inside the handler are caught in the else branch.
                    Invoke(new DataRecievedEventHandler(usb_OnDataRecieved), new object[] { sender, args });
                }
                catch(Exception ex)
                {
                    // The " N5" and " N1" suffixes tell which path failed: marshaling here,
                    // handling below.
                    MessageBox.Show(ex.Message + " N5");
                }
            }
            else
            {
               try
                {
                    // Every received report marks the device connected before its bytes go to
                    // SendReceveUSB.HandlerReceive.
                    StatusConnectDisconnect(true);
                    SendReceveUSB.HandlerReceive(args.data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + " N1");
                }
            }
        }

		private void usb_OnDataSend(object sender, EventArgs e)
		{
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			// Runs after base.OnHandleCreated so Handle is valid, and again whenever the form's
			// handle is recreated.
			usb.RegisterHandle(Handle);
		}

		protected override void WndProc(ref Message m)
		{
			// The usb port sees every window message before normal form processing.
			usb.ParseMessages(ref m);
			base.WndProc (ref m);
		}

		/// <summary>
		/// Fills Globals.CommandStructure.SendArray for the current CaptureStep. Some steps depend
		/// on state left by earlier steps (CaptureStepGood from step 4, oneToManyCheckSum across steps 12 to
		/// 14), so the steps must run in ascending order within each group.
		/// </summary>
		public void SendWriteConfigurationCard()
        {

			//What Step I am Doing in order to know when to ask for HID Report
			switch (Globals.CommandStructure.CaptureStep)
			{
                // Step 20 sends the sector range first and then key data with tKeyA as both old
                // and new. Step 21 sends key data first, with MifareManufacturerKey as old and tKeyA as new, and
                // then the range. The two differ only in the old key and call order.
                case 20:
                    // CaptureSteps with no case below (3, 5, 7, 9, 11 and any other value) leave
                    // SendArray and CommandLine untouched.
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyAAllSectors;
                    Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ChangeCardKeyA;
                    SendChangeCardKeyASectorData();
                    // The key pair passes the same value as both old and new key.
                    MainHelper.ChangeCardKeyAKeyDataString(tKeyA, tKeyA);
                    break;
                case 21:
                    Globals.CommandStructure.CommandLine = Enums.enCommandLine.ChangeCardKeyAAllSectors;
                    Globals.CommandStructure.SendArray[1] = (byte)Enums.enCommandLine.ChangeCardKeyA;
                    // Here the key data is written before the sector range, the reverse of step
                    // 20.
                    MainHelper.ChangeCardKeyAKeyDataString(MifareManufacturerKey, tKeyA);
                    SendChangeCardKeyASectorData();
                    break;
                case 1:

					//Step 0
					SendWriteConfigurationCardGeneral();

					break;
				case 2:
					//Step 1
					SendWriteConfigurationCardFingMif();
					break;
				case 4:
					//Step 3
					SendWriteConfigurationCardKeypad();


					// Reset first so that on any tab other than tabSectorReader, step 6 writes 0
					// into byte 18.
					Globals.CommandStructure.CaptureStepGood = 0;
					if (tabMain.SelectedTab.Name == "tabSectorReader")
					{
						Globals.CommandStructure.CaptureStepGood = CheckSum(Globals.CommandStructure.SendArray);
					}
					break;
				case 6:
					// Step 4 must run earlier in the same sequence, because it is the only step
					// that sets CaptureStepGood.
					Globals.CommandStructure.SendArray[18] = System.Byte.Parse(Globals.CommandStructure.CaptureStepGood.ToString());
					break;
				case 8:
					// Step 8 puts the ID location byte at index 11, and step 10 puts the same
					// value at index 18.
					Globals.CommandStructure.SendArray[11] = CLWriteConfigurationCardSectorCard();
					break;
				case 10:
					SendReceveUSB.BeepEnabled();
					// Step 10 is also where CommandLine switches to WriteConfigurationCard, after
					// beeping is turned on.
					Globals.CommandStructure.CommandLine = Enums.enCommandLine.WriteConfigurationCard;
					Globals.CommandStructure.SendArray[18] = CLWriteConfigurationCardSectorCard();
					break;


                #region oneToMany
                case 12:
                    // oneToManyCheckSum carries across steps 12, 13 and 14. It is reset here so that a new
                    // one-to-many sequence never inherits the sum of an earlier one.
                    oneToManyCheckSum = 0;
                    // SendWriteOneToManyValue writes only indices 3 to 5, so indices 6 to 18 still
                    // hold whatever the array had before and are included in the sum below.
                    SendWriteOneToManyValue();


                    // Sums the 16 bytes at indices 3 to 18.
                    for (int i = 1; i <= 16; i++)
                    {
                        oneToManyCheckSum = (byte)(oneToManyCheckSum + Globals.CommandStructure.SendArray[2 + i]);
                    }
                    
                    break;
                case 13:
                    SendWriteOneToManyNone();

                    
                    // oneToManyCheckSum is not reset here, so the sum keeps building on step 12's total.
                    for (int i = 1; i <= 16; i++)
                    {
                        oneToManyCheckSum = (byte)(oneToManyCheckSum + Globals.CommandStructure.SendArray[2 + i]);
                    }
                    break;
                case 14:
                    SendWriteOneToManyChecksum();
                    // Only indices 3 to 17 are summed, because index 18 gets the result. The value
                    // SendWriteOneToManyChecksum wrote there is overwritten on the next line.
                    for (int i = 1; i <= 15; i++)
                    {
                        oneToManyCheckSum = (byte)(oneToManyCheckSum + Globals.CommandStructure.SendArray[2 + i]);
                    }

                    Globals.CommandStructure.SendArray[18] = oneToManyCheckSum;
                    // This clears oneToManyCheckSum so the next sequence starts from zero even if step 12 is
                    // skipped.
                    oneToManyCheckSum = 0;
                    break;
                #endregion
            }
            
		}

		public byte CLWriteConfigurationCardSectorCard()
		{
			// Stays 0 if the selected tab is none of the three named below.
			int tmp = 0;
			switch (tabMain.SelectedTab.Name)
			{
				case "tabSectorReader":
					// On all three tabs the location comes from radSector: in_sector when it is
					// checked, serialNumber otherwise.
					tmp = radSector.Checked ? (int)Enums.enGetIDandTemplateLocation.in_sector : (int)Enums.enGetIDandTemplateLocation.serialNumber;
					break;
				case "tabSwipeReader":
					tmp = radSector.Checked ? (int)Enums.enGetIDandTemplateLocation.in_sector : (int)Enums.enGetIDandTemplateLocation.serialNumber;
					break;
				case "tabCapacityReader":
					tmp = radSector.Checked ? (int)Enums.enGetIDandTemplateLocation.in_sector : (int)Enums.enGetIDandTemplateLocation.serialNumber;
					break;
			}
			// Byte.Parse throws OverflowException if the enum value falls outside 0 to 255.
			return System.Byte.Parse(tmp.ToString());
		}

		public void SendChangeCardKeyASectorData()
		{
			// Starts as all sectors and becomes false only when the selected tab's operation is
			// ChangeUserCardKeyA.
			bool AllSectors = true;

			switch (tabMain.SelectedTab.Name)
			{
				case "tabSectorReader":
					// The combo's Tag must hold a SortedList. GetKey returns keys in sorted order,
					// so SelectedIndex indexes that order, and a SelectedIndex of -1 throws
					// ArgumentOutOfRangeException.
					if (((Enums.enOperationsOnCards)( cmbSectorOperations.Tag as SortedList).GetKey(cmbSectorOperations.SelectedIndex)) == Enums.enOperationsOnCards.ChangeUserCardKeyA)
					{
						AllSectors = false;
					}
					break;
				case "tabSwipeReader":
					if (((Enums.enOperationsOnCards)(cmbFingerOperations.Tag as SortedList).GetKey(cmbFingerOperations.SelectedIndex)) == Enums.enOperationsOnCards.ChangeUserCardKeyA)
					{
						AllSectors = false;
					}
					break;
				case "tabCapacityReader":
					if (((Enums.enOperationsOnCards)(cmbCapacityOperations.Tag as SortedList).GetKey(cmbCapacityOperations.SelectedIndex)) == Enums.enOperationsOnCards.ChangeUserCardKeyA)
					{
						AllSectors = false;
					}
					break;
			}
			// When panChangeSectors is shown, its radio buttons override the operation-based
			// choice either way.
			if (panChangeSectors.Visible)
			{
				if (radAllSectors.Checked)
				{
					AllSectors = true;
				}
				else
				{
					AllSectors = false;
				}
			}

			if (AllSectors)
			{
				// Bytes 14 and 15 are the first and last sector. The all-sectors case uses
				// numSector's Minimum and Maximum.
				Globals.CommandStructure.SendArray[14] = System.Byte.Parse(numSector.Minimum.ToString());
				Globals.CommandStructure.SendArray[15] = System.Byte.Parse(numSector.Maximum.ToString());
			}
			else
			{

				// An eChangeKeyA value not listed here leaves bytes 14 and 15 as they were.
				switch (Globals.CommandStructure.eChangeKeyA)
				{

					case Enums.enChangeKeyA.UserID:
						Globals.CommandStructure.SendArray[14] = System.Byte.Parse(numSector.Value.ToString());
						Globals.CommandStructure.SendArray[15] = System.Byte.Parse(numSector.Value.ToString());
						break;
					case Enums.enChangeKeyA.Finger1:
						Globals.CommandStructure.SendArray[14] = System.Byte.Parse(num1FingerSector.Value.ToString());
						// The last sector is the start sector plus the template length minus one:
						// start 5 with lblFingerLen "3" gives sectors 5 to 7. Int32.Parse throws
						// FormatException on non-numeric text, and the byte cast wraps totals
						// above 255.
						int lastSector = System.Int32.Parse(lblFingerLen.Text) + (int)num1FingerSector.Value - 1;
						Globals.CommandStructure.SendArray[15] = (byte)lastSector;
						break;
					case Enums.enChangeKeyA.Finger2:
						Globals.CommandStructure.SendArray[14] = System.Byte.Parse(num2FingerSector.Value.ToString());
						lastSector = System.Int32.Parse(lblFingerLen2.Text) + (int)num2FingerSector.Value - 1;
						Globals.CommandStructure.SendArray[15] = (byte)lastSector;
						break;
					case Enums.enChangeKeyA.SectorZero:
						Globals.CommandStructure.SendArray[14] = 0;
						Globals.CommandStructure.SendArray[15] = 0;
						break;
				}
			}
		}

		public void SendTestCard()
		{
			// Same range rules as SendChangeCardKeyASectorData, but written to bytes 2 and 3. Only
			// radAllSectors decides, and only the two finger cases set a sub-range.
			bool AllSectors = true;
			if (radAllSectors.Checked)
			{
				AllSectors = true;
			}
			else
			{
				AllSectors = false;
			}
			
			if (AllSectors)
			{
				Globals.CommandStructure.SendArray[2] = System.Byte.Parse(numSector.Minimum.ToString());
				Globals.CommandStructure.SendArray[3] = System.Byte.Parse(numSector.Maximum.ToString());
			}
			else
			{

				// UserID, SectorZero and any other value leave bytes 2 and 3 unchanged.
				switch (Globals.CommandStructure.eChangeKeyA)
				{
					case Enums.enChangeKeyA.Finger1:
						Globals.CommandStructure.SendArray[2] = System.Byte.Parse(num1FingerSector.Value.ToString());
						int lastSector = System.Int32.Parse(lblFingerLen.Text) + (int)num1FingerSector.Value - 1;
						Globals.CommandStructure.SendArray[3] = (byte)lastSector;
						break;
					case Enums.enChangeKeyA.Finger2:
						Globals.CommandStructure.SendArray[2] = System.Byte.Parse(num2FingerSector.Value.ToString());
						lastSector = System.Int32.Parse(lblFingerLen2.Text) + (int)num2FingerSector.Value - 1;
						Globals.CommandStructure.SendArray[3] = (byte)lastSector;
						break;
				}
			}
		}
				
		public void SendChangeCardKeyAKeyData(bool test)
		{
			// Both key text boxes and the test flag go to MainHelper.ChangeCardKeyAKeyData, which
			// does the conversion.
			MainHelper.ChangeCardKeyAKeyData(test, txtOldKey, txtNewKey);

		}

		public void SendWriteConfigurationCardGeneral()
		{
			int i = 0;
            // All three listed tabs choose txtNewKey. On any other tab the newly created Control
            // stays the source.
            System.Windows.Forms.Control control = new System.Windows.Forms.Control();

            switch (tabMain.SelectedTab.Name)
            {
                case "tabSectorReader":
                    control = txtNewKey;
                    break;
                case "tabSwipeReader":
                    control = txtNewKey;
                    break;
                case "tabCapacityReader":
                    control = txtNewKey;
                    break;
            }

            // When the new-key box is hidden, MifareManufacturerKey is sent as the key. Bytes go to index 3 onward,
            // one per converted hex pair.
            byte[] keyBytes = ConvertTextToHexaDecimal(control.Visible ? control.Text : MifareManufacturerKey);

            // Twelve hex characters give six bytes, which fill indices 3 to 8. SendArray must have
            // room for index 3 plus the key length.
            for (i = 0; i < keyBytes.Length; i++)
                Globals.CommandStructure.SendArray[i + 3] = keyBytes[i]; // key bytes from position 3 on

        }

		public void SendWriteConfigurationCardKeypad()
		{
			// Writes only on tabSectorReader with the keypad box checked. Otherwise bytes 3 to 9
			// keep whatever they already held.
			if (tabMain.SelectedTab.Name == "tabSectorReader")
			{
				if (chkSectorKeypad.Checked)
				{
					int i = 0;
					// Each program-code character becomes its own byte from index 3 onward, the
					// digit 0 as 10 (a zero byte ends the code; the read turns 10 back into 0).
					// Byte.Parse throws on any non-digit character.
					for (i = 0; i < txtSectorProgramCodeMiFire.TextLength; i++)
					{
						Globals.CommandStructure.SendArray[3 + i] = System.Byte.Parse(txtSectorProgramCodeMiFire.Text.Substring(i, 1).ToString());
						if (Globals.CommandStructure.SendArray[3 + i] == 0) Globals.CommandStructure.SendArray[3 + i] = 10;
					}
					if (numSectorPINLenght.Visible)
					{
						// Index 7 is written after the code loop, so it wins over a fifth
						// program-code character when the PIN length box is visible.
						Globals.CommandStructure.SendArray[7] = (byte)numSectorPINLenght.Value;
					}
					// The transmit format is its index plus one (index 0 sends 1, index 5 sends
					// 6), except index 6, which sends 8 instead of 7.
					Globals.CommandStructure.SendArray[8] = (byte)(cmbSectorTransmitFormatMiFire.SelectedIndex + 1);

					if (cmbSectorTransmitFormatMiFire.SelectedIndex == 6)
					{
						Globals.CommandStructure.SendArray[8] = 8;
					}
					// The reader option index is sent as is. An unselected combo gives -1, which
					// the unchecked byte cast turns into 255.
					Globals.CommandStructure.SendArray[9] = (byte)cmbSectorReaderOptionsMiFire.SelectedIndex;

				}
			}
		}

		#region "One To Many"

			public void SendWriteOneToManyValue()
			{
				// Cleared first so that any tab other than tabCapacityReader leaves Sum12 at 0 and
				// SendArray unchanged.
				Sum12 = 0;
				
				if (tabMain.SelectedTab.Name == "tabCapacityReader")
                {
                    // Mode 1 unless radMatch (3) or radOneToMany (2) is checked; radMatch is
                    // tested first.
                    byte mode = 1;
					if (radMatch.Checked)
					{
						mode = 3;
					}
					else if (radOneToMany.Checked)
					{
						mode = 2;
					}
					Globals.CommandStructure.SendArray[3] = mode;
					Globals.CommandStructure.SendArray[4] = (byte)cmbType.SelectedIndex;
					if (chkIdByLocDatabase.Checked)
					{
						Globals.CommandStructure.SendArray[5] = 1;
					}
					else
					{
						Globals.CommandStructure.SendArray[5] = 0;
					}
					// The database flag at index 5 is not part of Sum12. Example: radMatch with
					// type index 2 gives Sum12 = 3 + 2 = 5.
					Sum12 = mode + (byte)cmbType.SelectedIndex;
				}
			}

			public void SendWriteOneToManyNone()
			{
				Sum13 = 0;
				if (tabMain.SelectedTab.Name != "tabCapacityReader")
				{
					return;
				}
				// Clears indices 3 to 18, so only the fields set below are nonzero.
				for (int i = 1; i <= 16; i++)
				{
					Globals.CommandStructure.SendArray[2 + i] = 0;
				}
				if (chkDefault.Checked && chkDefault.Visible)
				{
					// Default reader puts the enDefaultReader.Default value at index 17 and 170 at
					// index 18.
					Globals.CommandStructure.SendArray[17] = (byte)Enums.enDefaultReader.Default;
					Globals.CommandStructure.SendArray[18] = 170;
				}
				// Type index 1 skips the lock time and auxiliary output bytes.
				if (cmbType.SelectedIndex != 1)
				{
					Globals.CommandStructure.SendArray[3] = (byte)numLock.Value;
					if (chkAuxInput.Checked)
					{
						Globals.CommandStructure.SendArray[4] = 1;
						if (radTime.Checked)
						{
							// Timed aux sends 1 and the duration at index 6; toggle sends 2 and
							// leaves index 6 at 0.
							Globals.CommandStructure.SendArray[5] = 1;
							Globals.CommandStructure.SendArray[6] = (byte)numAux.Value;
						}
						else
						{
							Globals.CommandStructure.SendArray[5] = 2;
						}
						if (chkBell.Checked)
						{
							Globals.CommandStructure.SendArray[7] = 1;
						}
					}
                }


                // Sum13 totals indices 3 to 18 without wrapping. Example: lock 5, aux on, timed,
                // duration 10, bell on gives bytes 5, 1, 1, 10, 1, so Sum13 = 18.
                for (int i = 1; i <= 16; i++)
				{
					Sum13 += Globals.CommandStructure.SendArray[2 + i];
				}
				
			}
		
			public void SendWriteOneToManyChecksum()
			{
				// Decimal.ToInt32 truncates toward zero before the count is split into two bytes.
				int nTmp = Decimal.ToInt32(numOfReaders.Value);
              
                // High byte goes to index 3 and low byte to index 4: 300 readers gives 1 and 44.
                Globals.CommandStructure.SendArray[3] = (byte)(nTmp >> 8);
				Globals.CommandStructure.SendArray[4] = (byte)(nTmp);

				int nTmp2 = Globals.CommandStructure.SendArray[3];
				nTmp2 += Globals.CommandStructure.SendArray[4];
				// Index 18 gets the low byte of Sum12 + Sum13 + the two count bytes. With Sum12 5,
				// Sum13 18 and 300 readers that is 5 + 18 + 45 = 68. Steps 12 and 13 must have run
				// first so the sums are current.
				nTmp = Sum12 + Sum13 + nTmp2;
				Globals.CommandStructure.SendArray[18] = (byte)nTmp;

            }
		#endregion
    }
}
