namespace UsbApp
{
  partial class Sniffer
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sniffer));
      this.StatusBarMain = new System.Windows.Forms.StatusStrip();
      this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.lbl = new System.Windows.Forms.ToolStripStatusLabel();
      this.MainMenu = new System.Windows.Forms.MenuStrip();
      this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFirmwareProgramming = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuChangePassword = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuCardOverwrite = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.tmrAsk = new System.Windows.Forms.Timer(this.components);
      this.lstRep = new System.Windows.Forms.DataGridView();
      this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tabMain = new System.Windows.Forms.TabControl();
      this.tabSectorReader = new System.Windows.Forms.TabPage();
      this.grpSectorOperations = new System.Windows.Forms.GroupBox();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.radSectorProgram = new System.Windows.Forms.RadioButton();
      this.radSectorCard = new System.Windows.Forms.RadioButton();
      this.label34 = new System.Windows.Forms.Label();
      this.btnSectorStart = new System.Windows.Forms.Button();
      this.cmbSectorOperations = new System.Windows.Forms.ComboBox();
      this.panSectorCardID = new System.Windows.Forms.Panel();
      this.numSectorSeparateFacility = new System.Windows.Forms.NumericUpDown();
      this.chkSectorSeparateFacility = new System.Windows.Forms.CheckBox();
      this.numSectorCardID = new System.Windows.Forms.NumericUpDown();
      this.panSectorSerialNumber = new System.Windows.Forms.Panel();
      this.txtSectorSerial = new System.Windows.Forms.TextBox();
      this.lblSectorSerial = new System.Windows.Forms.Label();
      this.grpServerGeneralReaderConfig = new System.Windows.Forms.GroupBox();
      this.grpSectorReaderSpecificConf = new System.Windows.Forms.GroupBox();
      this.groupBox8 = new System.Windows.Forms.GroupBox();
      this.chkSectorBuzzer = new System.Windows.Forms.CheckBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.chkSectorLED = new System.Windows.Forms.CheckBox();
      this.chkSectorKeypad = new System.Windows.Forms.CheckBox();
      this.grpKeypad = new System.Windows.Forms.GroupBox();
      this.cmbSectorReaderOptionsMiFire = new System.Windows.Forms.ComboBox();
      this.label27 = new System.Windows.Forms.Label();
      this.cmbSectorTransmitFormatMiFire = new System.Windows.Forms.ComboBox();
      this.label25 = new System.Windows.Forms.Label();
      this.numSectorPINLenght = new System.Windows.Forms.NumericUpDown();
      this.lblPINLenght = new System.Windows.Forms.Label();
      this.txtSectorProgramCodeMiFire = new System.Windows.Forms.TextBox();
      this.lblProgramming = new System.Windows.Forms.Label();
      this.tabSwipeReader = new System.Windows.Forms.TabPage();
      this.grpFingerReaderSpecificConf = new System.Windows.Forms.GroupBox();
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.chkFingerLockoutTries = new System.Windows.Forms.CheckBox();
      this.label23 = new System.Windows.Forms.Label();
      this.numFingerprintLockoutDuration = new System.Windows.Forms.NumericUpDown();
      this.numFingerLockoutTries = new System.Windows.Forms.NumericUpDown();
      this.grpFingerFailedOperation = new System.Windows.Forms.GroupBox();
      this.chkFingerprintFailedOperation = new System.Windows.Forms.CheckBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.chkFingerprintBuzzer = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.chkFingerprintLED = new System.Windows.Forms.CheckBox();
      this.grpFingerOperations = new System.Windows.Forms.GroupBox();
      this.groupBox7 = new System.Windows.Forms.GroupBox();
      this.radFingerProgram = new System.Windows.Forms.RadioButton();
      this.radFingerFinger = new System.Windows.Forms.RadioButton();
      this.radFingerCard = new System.Windows.Forms.RadioButton();
      this.lblFingerOperations = new System.Windows.Forms.Label();
      this.btnFingerStart = new System.Windows.Forms.Button();
      this.cmbFingerOperations = new System.Windows.Forms.ComboBox();
      this.panFingerCardID = new System.Windows.Forms.Panel();
      this.numFingerprintSeparateFacility = new System.Windows.Forms.NumericUpDown();
      this.chkFingerprintSeparateFacility = new System.Windows.Forms.CheckBox();
      this.numFingerCardID = new System.Windows.Forms.NumericUpDown();
      this.panFingerSerialNumber = new System.Windows.Forms.Panel();
      this.txtFingerSerial = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.grpFingerGeneralReaderConfig = new System.Windows.Forms.GroupBox();
      this.grpFingerFromTo = new System.Windows.Forms.GroupBox();
      this.cmbFingerTo = new System.Windows.Forms.ComboBox();
      this.cmbFingerFrom = new System.Windows.Forms.ComboBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.tabCapacityReader = new System.Windows.Forms.TabPage();
      this.groupBox19 = new System.Windows.Forms.GroupBox();
      this.radMatch = new System.Windows.Forms.RadioButton();
      this.radOneToMany = new System.Windows.Forms.RadioButton();
      this.radOneToOne = new System.Windows.Forms.RadioButton();
      this.grpCapacityReaderSpecificConf = new System.Windows.Forms.GroupBox();
      this.chkDefault = new System.Windows.Forms.CheckBox();
      this.grpController = new System.Windows.Forms.GroupBox();
      this.chkBell = new System.Windows.Forms.CheckBox();
      this.label16 = new System.Windows.Forms.Label();
      this.numLock = new System.Windows.Forms.NumericUpDown();
      this.label11 = new System.Windows.Forms.Label();
      this.grpAuxOutput = new System.Windows.Forms.GroupBox();
      this.radToggle = new System.Windows.Forms.RadioButton();
      this.radTime = new System.Windows.Forms.RadioButton();
      this.label12 = new System.Windows.Forms.Label();
      this.numAux = new System.Windows.Forms.NumericUpDown();
      this.chkAuxInput = new System.Windows.Forms.CheckBox();
      this.grpReader = new System.Windows.Forms.GroupBox();
      this.chkCapacityLED = new System.Windows.Forms.CheckBox();
      this.chkCapacityBuzzer = new System.Windows.Forms.CheckBox();
      this.chkCapacityFailedOperation = new System.Windows.Forms.CheckBox();
      this.chkIdByLocDatabase = new System.Windows.Forms.CheckBox();
      this.lblType = new System.Windows.Forms.Label();
      this.cmbType = new System.Windows.Forms.ComboBox();
      this.groupBox10 = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.chkCapacityLockoutTries = new System.Windows.Forms.CheckBox();
      this.label5 = new System.Windows.Forms.Label();
      this.numCapacityLockoutDuration = new System.Windows.Forms.NumericUpDown();
      this.numCapacityLockoutTries = new System.Windows.Forms.NumericUpDown();
      this.groupBox15 = new System.Windows.Forms.GroupBox();
      this.panAuxilaryCards = new System.Windows.Forms.Panel();
      this.numCounter = new System.Windows.Forms.NumericUpDown();
      this.lblCounter = new System.Windows.Forms.Label();
      this.cmbAux = new System.Windows.Forms.ComboBox();
      this.label33 = new System.Windows.Forms.Label();
      this.groupBox17 = new System.Windows.Forms.GroupBox();
      this.radCapacityProgram = new System.Windows.Forms.RadioButton();
      this.radCapacityFinger = new System.Windows.Forms.RadioButton();
      this.radCapacityCard = new System.Windows.Forms.RadioButton();
      this.label13 = new System.Windows.Forms.Label();
      this.btnCapacityStart = new System.Windows.Forms.Button();
      this.cmbCapacityOperations = new System.Windows.Forms.ComboBox();
      this.panCapacityCardID = new System.Windows.Forms.Panel();
      this.numCapacitySeparateFacility = new System.Windows.Forms.NumericUpDown();
      this.chkCapacitySeparateFacility = new System.Windows.Forms.CheckBox();
      this.numCapacityCardID = new System.Windows.Forms.NumericUpDown();
      this.panCapacitySerialNumber = new System.Windows.Forms.Panel();
      this.txtCapacitySerial = new System.Windows.Forms.TextBox();
      this.label15 = new System.Windows.Forms.Label();
      this.grpCapacityGeneralReaderConfig = new System.Windows.Forms.GroupBox();
      this.groupBox24 = new System.Windows.Forms.GroupBox();
      this.comboBox4 = new System.Windows.Forms.ComboBox();
      this.comboBox5 = new System.Windows.Forms.ComboBox();
      this.label22 = new System.Windows.Forms.Label();
      this.label26 = new System.Windows.Forms.Label();
      this.tabCNReader = new System.Windows.Forms.TabPage();
      this.grpOperationMode = new System.Windows.Forms.GroupBox();
      this.radCardSerialNumber = new System.Windows.Forms.RadioButton();
      this.radSector = new System.Windows.Forms.RadioButton();
      this.tmrFindHard = new System.Windows.Forms.Timer(this.components);
      this.label8 = new System.Windows.Forms.Label();
      this.panFingerprints = new System.Windows.Forms.Panel();
      this.groupBox12 = new System.Windows.Forms.GroupBox();
      this.chkIgnore = new System.Windows.Forms.CheckBox();
      this.chkDuress = new System.Windows.Forms.CheckBox();
      this.grpFinger = new System.Windows.Forms.GroupBox();
      this.lblFingerLen2 = new System.Windows.Forms.TextBox();
      this.lblFingerLen = new System.Windows.Forms.TextBox();
      this.label9 = new System.Windows.Forms.Label();
      this.label14 = new System.Windows.Forms.Label();
      this.num2FingerSector = new System.Windows.Forms.NumericUpDown();
      this.rad2PerCard = new System.Windows.Forms.RadioButton();
      this.num1FingerSector = new System.Windows.Forms.NumericUpDown();
      this.rad1PerCard = new System.Windows.Forms.RadioButton();
      this.chkVerify = new System.Windows.Forms.CheckBox();
      this.grpCardType = new System.Windows.Forms.GroupBox();
      this.radMifare4K = new System.Windows.Forms.RadioButton();
      this.radMifare1K = new System.Windows.Forms.RadioButton();
      this.label37 = new System.Windows.Forms.Label();
      this.label36 = new System.Windows.Forms.Label();
      this.numBlock = new System.Windows.Forms.NumericUpDown();
      this.numSector = new System.Windows.Forms.NumericUpDown();
      this.label35 = new System.Windows.Forms.Label();
      this.numByteNumber = new System.Windows.Forms.NumericUpDown();
      this.grpIDLocation = new System.Windows.Forms.GroupBox();
      this.panKeyA = new System.Windows.Forms.Panel();
      this.panChangeSectors = new System.Windows.Forms.GroupBox();
      this.radAllSectors = new System.Windows.Forms.RadioButton();
      this.radRelevantSectors = new System.Windows.Forms.RadioButton();
      this.grpKeyA = new System.Windows.Forms.GroupBox();
      this.txtVerKey = new System.Windows.Forms.TextBox();
      this.txtNewKey = new System.Windows.Forms.TextBox();
      this.txtOldKey = new System.Windows.Forms.TextBox();
      this.lblNewKey = new System.Windows.Forms.Label();
      this.lblVerKey = new System.Windows.Forms.Label();
      this.lblOldKey = new System.Windows.Forms.Label();
      this.numFacility = new System.Windows.Forms.NumericUpDown();
      this.cmbFormat = new System.Windows.Forms.ComboBox();
      this.lblFacil = new System.Windows.Forms.Label();
      this.lblFormat = new System.Windows.Forms.Label();
      this.lblUserCardID = new System.Windows.Forms.Label();
      this.panNumReaders = new System.Windows.Forms.Panel();
      this.label39 = new System.Windows.Forms.Label();
      this.numOfReaders = new System.Windows.Forms.NumericUpDown();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.label17 = new System.Windows.Forms.Label();
      this.txtIdSerial = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.lblIdSerial = new System.Windows.Forms.Label();
      this.textBox2 = new System.Windows.Forms.TextBox();
      this.lblf = new System.Windows.Forms.Label();
      this.usb = new UsbLibrary.UsbHidPort(this.components);
      this.StatusBarMain.SuspendLayout();
      this.MainMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lstRep)).BeginInit();
      this.tabMain.SuspendLayout();
      this.tabSectorReader.SuspendLayout();
      this.grpSectorOperations.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.panSectorCardID.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSectorSeparateFacility)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSectorCardID)).BeginInit();
      this.panSectorSerialNumber.SuspendLayout();
      this.grpSectorReaderSpecificConf.SuspendLayout();
      this.groupBox8.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.grpKeypad.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSectorPINLenght)).BeginInit();
      this.tabSwipeReader.SuspendLayout();
      this.grpFingerReaderSpecificConf.SuspendLayout();
      this.groupBox6.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numFingerprintLockoutDuration)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFingerLockoutTries)).BeginInit();
      this.grpFingerFailedOperation.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.grpFingerOperations.SuspendLayout();
      this.groupBox7.SuspendLayout();
      this.panFingerCardID.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numFingerprintSeparateFacility)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFingerCardID)).BeginInit();
      this.panFingerSerialNumber.SuspendLayout();
      this.grpFingerGeneralReaderConfig.SuspendLayout();
      this.grpFingerFromTo.SuspendLayout();
      this.tabCapacityReader.SuspendLayout();
      this.groupBox19.SuspendLayout();
      this.grpCapacityReaderSpecificConf.SuspendLayout();
      this.grpController.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numLock)).BeginInit();
      this.grpAuxOutput.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numAux)).BeginInit();
      this.grpReader.SuspendLayout();
      this.groupBox10.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCapacityLockoutDuration)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCapacityLockoutTries)).BeginInit();
      this.groupBox15.SuspendLayout();
      this.panAuxilaryCards.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCounter)).BeginInit();
      this.groupBox17.SuspendLayout();
      this.panCapacityCardID.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCapacitySeparateFacility)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCapacityCardID)).BeginInit();
      this.panCapacitySerialNumber.SuspendLayout();
      this.grpCapacityGeneralReaderConfig.SuspendLayout();
      this.groupBox24.SuspendLayout();
      this.grpOperationMode.SuspendLayout();
      this.panFingerprints.SuspendLayout();
      this.groupBox12.SuspendLayout();
      this.grpFinger.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.num2FingerSector)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.num1FingerSector)).BeginInit();
      this.grpCardType.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numBlock)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSector)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numByteNumber)).BeginInit();
      this.grpIDLocation.SuspendLayout();
      this.panKeyA.SuspendLayout();
      this.panChangeSectors.SuspendLayout();
      this.grpKeyA.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numFacility)).BeginInit();
      this.panNumReaders.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numOfReaders)).BeginInit();
      this.SuspendLayout();
      // 
      // StatusBarMain
      // 
      this.StatusBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lbl});
      resources.ApplyResources(this.StatusBarMain, "StatusBarMain");
      this.StatusBarMain.Name = "StatusBarMain";
      // 
      // lblStatus
      // 
      resources.ApplyResources(this.lblStatus, "lblStatus");
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Tag = "p";
      // 
      // lbl
      // 
      resources.ApplyResources(this.lbl, "lbl");
      this.lbl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.lbl.Name = "lbl";
      // 
      // MainMenu
      // 
      this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuOptions,
            this.mnuHelp});
      resources.ApplyResources(this.MainMenu, "MainMenu");
      this.MainMenu.Name = "MainMenu";
      // 
      // mnuFile
      // 
      this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileExit});
      this.mnuFile.Name = "mnuFile";
      resources.ApplyResources(this.mnuFile, "mnuFile");
      // 
      // mnuFileExit
      // 
      this.mnuFileExit.Name = "mnuFileExit";
      resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
      this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
      // 
      // mnuOptions
      // 
      this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFirmwareProgramming,
            this.mnuChangePassword,
            this.mnuCardOverwrite});
      this.mnuOptions.Name = "mnuOptions";
      resources.ApplyResources(this.mnuOptions, "mnuOptions");
      // 
      // mnuFirmwareProgramming
      // 
      this.mnuFirmwareProgramming.Name = "mnuFirmwareProgramming";
      resources.ApplyResources(this.mnuFirmwareProgramming, "mnuFirmwareProgramming");
      this.mnuFirmwareProgramming.Click += new System.EventHandler(this.mnuFirmwareProgramming_Click);
      // 
      // mnuChangePassword
      // 
      this.mnuChangePassword.Name = "mnuChangePassword";
      resources.ApplyResources(this.mnuChangePassword, "mnuChangePassword");
      this.mnuChangePassword.Click += new System.EventHandler(this.mnuChangePassword_Click);
      // 
      // mnuCardOverwrite
      // 
      this.mnuCardOverwrite.Name = "mnuCardOverwrite";
      resources.ApplyResources(this.mnuCardOverwrite, "mnuCardOverwrite");
      this.mnuCardOverwrite.Click += new System.EventHandler(this.mnuCardOverwrite_Click);
      // 
      // mnuHelp
      // 
      this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpAbout});
      this.mnuHelp.Name = "mnuHelp";
      resources.ApplyResources(this.mnuHelp, "mnuHelp");
      // 
      // mnuHelpAbout
      // 
      this.mnuHelpAbout.Name = "mnuHelpAbout";
      resources.ApplyResources(this.mnuHelpAbout, "mnuHelpAbout");
      this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "OFFLINE");
      this.imageList1.Images.SetKeyName(1, "ONLINE");
      // 
      // tmrAsk
      // 
      this.tmrAsk.Interval = 5000;
      this.tmrAsk.Tick += new System.EventHandler(this.tmrAsk_Tick);
      // 
      // lstRep
      // 
      this.lstRep.AllowUserToAddRows = false;
      this.lstRep.AllowUserToDeleteRows = false;
      this.lstRep.AllowUserToResizeRows = false;
      this.lstRep.BackgroundColor = System.Drawing.SystemColors.Window;
      this.lstRep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.lstRep.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTime,
            this.colDescription});
      this.lstRep.GridColor = System.Drawing.SystemColors.GrayText;
      resources.ApplyResources(this.lstRep, "lstRep");
      this.lstRep.MultiSelect = false;
      this.lstRep.Name = "lstRep";
      this.lstRep.ReadOnly = true;
      this.lstRep.RowHeadersVisible = false;
      // 
      // colTime
      // 
      this.colTime.Frozen = true;
      resources.ApplyResources(this.colTime, "colTime");
      this.colTime.Name = "colTime";
      this.colTime.ReadOnly = true;
      this.colTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      // 
      // colDescription
      // 
      this.colDescription.Frozen = true;
      resources.ApplyResources(this.colDescription, "colDescription");
      this.colDescription.Name = "colDescription";
      this.colDescription.ReadOnly = true;
      this.colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // tabMain
      // 
      this.tabMain.Controls.Add(this.tabSectorReader);
      this.tabMain.Controls.Add(this.tabSwipeReader);
      this.tabMain.Controls.Add(this.tabCapacityReader);
      this.tabMain.Controls.Add(this.tabCNReader);
      resources.ApplyResources(this.tabMain, "tabMain");
      this.tabMain.Name = "tabMain";
      this.tabMain.SelectedIndex = 0;
      this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
      // 
      // tabSectorReader
      // 
      this.tabSectorReader.BackColor = System.Drawing.SystemColors.Control;
      this.tabSectorReader.Controls.Add(this.grpSectorOperations);
      this.tabSectorReader.Controls.Add(this.grpServerGeneralReaderConfig);
      this.tabSectorReader.Controls.Add(this.grpSectorReaderSpecificConf);
      resources.ApplyResources(this.tabSectorReader, "tabSectorReader");
      this.tabSectorReader.Name = "tabSectorReader";
      // 
      // grpSectorOperations
      // 
      this.grpSectorOperations.Controls.Add(this.groupBox4);
      this.grpSectorOperations.Controls.Add(this.label34);
      this.grpSectorOperations.Controls.Add(this.btnSectorStart);
      this.grpSectorOperations.Controls.Add(this.cmbSectorOperations);
      this.grpSectorOperations.Controls.Add(this.panSectorCardID);
      this.grpSectorOperations.Controls.Add(this.panSectorSerialNumber);
      resources.ApplyResources(this.grpSectorOperations, "grpSectorOperations");
      this.grpSectorOperations.Name = "grpSectorOperations";
      this.grpSectorOperations.TabStop = false;
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.radSectorProgram);
      this.groupBox4.Controls.Add(this.radSectorCard);
      resources.ApplyResources(this.groupBox4, "groupBox4");
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.TabStop = false;
      // 
      // radSectorProgram
      // 
      resources.ApplyResources(this.radSectorProgram, "radSectorProgram");
      this.radSectorProgram.Checked = true;
      this.radSectorProgram.Name = "radSectorProgram";
      this.radSectorProgram.TabStop = true;
      this.radSectorProgram.UseVisualStyleBackColor = true;
      this.radSectorProgram.CheckedChanged += new System.EventHandler(this.radSectorProgram_CheckedChanged);
      // 
      // radSectorCard
      // 
      resources.ApplyResources(this.radSectorCard, "radSectorCard");
      this.radSectorCard.Name = "radSectorCard";
      this.radSectorCard.UseVisualStyleBackColor = true;
      this.radSectorCard.CheckedChanged += new System.EventHandler(this.radSectorCard_CheckedChanged);
      // 
      // label34
      // 
      resources.ApplyResources(this.label34, "label34");
      this.label34.Name = "label34";
      // 
      // btnSectorStart
      // 
      resources.ApplyResources(this.btnSectorStart, "btnSectorStart");
      this.btnSectorStart.Name = "btnSectorStart";
      this.btnSectorStart.UseVisualStyleBackColor = true;
      this.btnSectorStart.Click += new System.EventHandler(this.btnSectorStart_Click);
      // 
      // cmbSectorOperations
      // 
      this.cmbSectorOperations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSectorOperations.FormattingEnabled = true;
      this.cmbSectorOperations.Items.AddRange(new object[] {
            resources.GetString("cmbSectorOperations.Items"),
            resources.GetString("cmbSectorOperations.Items1"),
            resources.GetString("cmbSectorOperations.Items2"),
            resources.GetString("cmbSectorOperations.Items3"),
            resources.GetString("cmbSectorOperations.Items4"),
            resources.GetString("cmbSectorOperations.Items5"),
            resources.GetString("cmbSectorOperations.Items6")});
      resources.ApplyResources(this.cmbSectorOperations, "cmbSectorOperations");
      this.cmbSectorOperations.Name = "cmbSectorOperations";
      this.cmbSectorOperations.SelectedIndexChanged += new System.EventHandler(this.cmbSectorOperations_SelectedIndexChanged);
      // 
      // panSectorCardID
      // 
      this.panSectorCardID.Controls.Add(this.numSectorSeparateFacility);
      this.panSectorCardID.Controls.Add(this.chkSectorSeparateFacility);
      this.panSectorCardID.Controls.Add(this.numSectorCardID);
      resources.ApplyResources(this.panSectorCardID, "panSectorCardID");
      this.panSectorCardID.Name = "panSectorCardID";
      // 
      // numSectorSeparateFacility
      // 
      this.numSectorSeparateFacility.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.numSectorSeparateFacility, "numSectorSeparateFacility");
      this.numSectorSeparateFacility.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numSectorSeparateFacility.Name = "numSectorSeparateFacility";
      // 
      // chkSectorSeparateFacility
      // 
      resources.ApplyResources(this.chkSectorSeparateFacility, "chkSectorSeparateFacility");
      this.chkSectorSeparateFacility.Name = "chkSectorSeparateFacility";
      this.chkSectorSeparateFacility.Tag = "1";
      this.chkSectorSeparateFacility.UseVisualStyleBackColor = true;
      this.chkSectorSeparateFacility.CheckedChanged += new System.EventHandler(this.chkSectorSeparateFacility_CheckedChanged);
      // 
      // numSectorCardID
      // 
      this.numSectorCardID.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.numSectorCardID, "numSectorCardID");
      this.numSectorCardID.Maximum = new decimal(new int[] {
            65300,
            0,
            0,
            0});
      this.numSectorCardID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numSectorCardID.Name = "numSectorCardID";
      this.numSectorCardID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numSectorCardID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numSectorCardID_KeyDown);
      this.numSectorCardID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numSectorCardID_KeyPress);
      this.numSectorCardID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numSectorCardID_KeyUp);
      // 
      // panSectorSerialNumber
      // 
      this.panSectorSerialNumber.Controls.Add(this.txtSectorSerial);
      this.panSectorSerialNumber.Controls.Add(this.lblSectorSerial);
      resources.ApplyResources(this.panSectorSerialNumber, "panSectorSerialNumber");
      this.panSectorSerialNumber.Name = "panSectorSerialNumber";
      // 
      // txtSectorSerial
      // 
      this.txtSectorSerial.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.txtSectorSerial, "txtSectorSerial");
      this.txtSectorSerial.Name = "txtSectorSerial";
      // 
      // lblSectorSerial
      // 
      resources.ApplyResources(this.lblSectorSerial, "lblSectorSerial");
      this.lblSectorSerial.Name = "lblSectorSerial";
      // 
      // grpServerGeneralReaderConfig
      // 
      resources.ApplyResources(this.grpServerGeneralReaderConfig, "grpServerGeneralReaderConfig");
      this.grpServerGeneralReaderConfig.Name = "grpServerGeneralReaderConfig";
      this.grpServerGeneralReaderConfig.TabStop = false;
      // 
      // grpSectorReaderSpecificConf
      // 
      this.grpSectorReaderSpecificConf.Controls.Add(this.groupBox8);
      this.grpSectorReaderSpecificConf.Controls.Add(this.groupBox3);
      this.grpSectorReaderSpecificConf.Controls.Add(this.chkSectorKeypad);
      this.grpSectorReaderSpecificConf.Controls.Add(this.grpKeypad);
      resources.ApplyResources(this.grpSectorReaderSpecificConf, "grpSectorReaderSpecificConf");
      this.grpSectorReaderSpecificConf.Name = "grpSectorReaderSpecificConf";
      this.grpSectorReaderSpecificConf.TabStop = false;
      // 
      // groupBox8
      // 
      this.groupBox8.Controls.Add(this.chkSectorBuzzer);
      resources.ApplyResources(this.groupBox8, "groupBox8");
      this.groupBox8.Name = "groupBox8";
      this.groupBox8.TabStop = false;
      // 
      // chkSectorBuzzer
      // 
      resources.ApplyResources(this.chkSectorBuzzer, "chkSectorBuzzer");
      this.chkSectorBuzzer.Name = "chkSectorBuzzer";
      this.chkSectorBuzzer.Tag = "2";
      this.chkSectorBuzzer.UseVisualStyleBackColor = true;
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.chkSectorLED);
      resources.ApplyResources(this.groupBox3, "groupBox3");
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.TabStop = false;
      // 
      // chkSectorLED
      // 
      resources.ApplyResources(this.chkSectorLED, "chkSectorLED");
      this.chkSectorLED.Name = "chkSectorLED";
      this.chkSectorLED.Tag = "1";
      this.chkSectorLED.UseVisualStyleBackColor = true;
      // 
      // chkSectorKeypad
      // 
      resources.ApplyResources(this.chkSectorKeypad, "chkSectorKeypad");
      this.chkSectorKeypad.Name = "chkSectorKeypad";
      this.chkSectorKeypad.UseVisualStyleBackColor = true;
      this.chkSectorKeypad.CheckedChanged += new System.EventHandler(this.chkSectorKeypad_CheckedChanged);
      // 
      // grpKeypad
      // 
      this.grpKeypad.Controls.Add(this.cmbSectorReaderOptionsMiFire);
      this.grpKeypad.Controls.Add(this.label27);
      this.grpKeypad.Controls.Add(this.cmbSectorTransmitFormatMiFire);
      this.grpKeypad.Controls.Add(this.label25);
      this.grpKeypad.Controls.Add(this.numSectorPINLenght);
      this.grpKeypad.Controls.Add(this.lblPINLenght);
      this.grpKeypad.Controls.Add(this.txtSectorProgramCodeMiFire);
      this.grpKeypad.Controls.Add(this.lblProgramming);
      resources.ApplyResources(this.grpKeypad, "grpKeypad");
      this.grpKeypad.Name = "grpKeypad";
      this.grpKeypad.TabStop = false;
      // 
      // cmbSectorReaderOptionsMiFire
      // 
      this.cmbSectorReaderOptionsMiFire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSectorReaderOptionsMiFire.FormattingEnabled = true;
      this.cmbSectorReaderOptionsMiFire.Items.AddRange(new object[] {
            resources.GetString("cmbSectorReaderOptionsMiFire.Items"),
            resources.GetString("cmbSectorReaderOptionsMiFire.Items1"),
            resources.GetString("cmbSectorReaderOptionsMiFire.Items2"),
            resources.GetString("cmbSectorReaderOptionsMiFire.Items3")});
      resources.ApplyResources(this.cmbSectorReaderOptionsMiFire, "cmbSectorReaderOptionsMiFire");
      this.cmbSectorReaderOptionsMiFire.Name = "cmbSectorReaderOptionsMiFire";
      // 
      // label27
      // 
      resources.ApplyResources(this.label27, "label27");
      this.label27.Name = "label27";
      // 
      // cmbSectorTransmitFormatMiFire
      // 
      this.cmbSectorTransmitFormatMiFire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSectorTransmitFormatMiFire.FormattingEnabled = true;
      this.cmbSectorTransmitFormatMiFire.Items.AddRange(new object[] {
            resources.GetString("cmbSectorTransmitFormatMiFire.Items"),
            resources.GetString("cmbSectorTransmitFormatMiFire.Items1"),
            resources.GetString("cmbSectorTransmitFormatMiFire.Items2"),
            resources.GetString("cmbSectorTransmitFormatMiFire.Items3"),
            resources.GetString("cmbSectorTransmitFormatMiFire.Items4"),
            resources.GetString("cmbSectorTransmitFormatMiFire.Items5"),
            resources.GetString("cmbSectorTransmitFormatMiFire.Items6"),
            resources.GetString("cmbSectorTransmitFormatMiFire.Items7"),
            resources.GetString("cmbSectorTransmitFormatMiFire.Items8")});
      resources.ApplyResources(this.cmbSectorTransmitFormatMiFire, "cmbSectorTransmitFormatMiFire");
      this.cmbSectorTransmitFormatMiFire.Name = "cmbSectorTransmitFormatMiFire";
      this.cmbSectorTransmitFormatMiFire.SelectedIndexChanged += new System.EventHandler(this.cmbSectorTransmitFormatMiFire_SelectedIndexChanged);
      // 
      // label25
      // 
      resources.ApplyResources(this.label25, "label25");
      this.label25.Name = "label25";
      // 
      // numSectorPINLenght
      // 
      resources.ApplyResources(this.numSectorPINLenght, "numSectorPINLenght");
      this.numSectorPINLenght.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
      this.numSectorPINLenght.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numSectorPINLenght.Name = "numSectorPINLenght";
      this.numSectorPINLenght.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // lblPINLenght
      // 
      resources.ApplyResources(this.lblPINLenght, "lblPINLenght");
      this.lblPINLenght.Name = "lblPINLenght";
      // 
      // txtSectorProgramCodeMiFire
      // 
      resources.ApplyResources(this.txtSectorProgramCodeMiFire, "txtSectorProgramCodeMiFire");
      this.txtSectorProgramCodeMiFire.Name = "txtSectorProgramCodeMiFire";
      this.txtSectorProgramCodeMiFire.TextChanged += new System.EventHandler(this.txtSectorProgramCodeMiFire_TextChanged);
      // 
      // lblProgramming
      // 
      resources.ApplyResources(this.lblProgramming, "lblProgramming");
      this.lblProgramming.Name = "lblProgramming";
      // 
      // tabSwipeReader
      // 
      this.tabSwipeReader.BackColor = System.Drawing.SystemColors.Control;
      this.tabSwipeReader.Controls.Add(this.grpFingerReaderSpecificConf);
      this.tabSwipeReader.Controls.Add(this.grpFingerOperations);
      this.tabSwipeReader.Controls.Add(this.grpFingerGeneralReaderConfig);
      resources.ApplyResources(this.tabSwipeReader, "tabSwipeReader");
      this.tabSwipeReader.Name = "tabSwipeReader";
      // 
      // grpFingerReaderSpecificConf
      // 
      this.grpFingerReaderSpecificConf.Controls.Add(this.groupBox6);
      this.grpFingerReaderSpecificConf.Controls.Add(this.grpFingerFailedOperation);
      this.grpFingerReaderSpecificConf.Controls.Add(this.groupBox2);
      this.grpFingerReaderSpecificConf.Controls.Add(this.groupBox1);
      resources.ApplyResources(this.grpFingerReaderSpecificConf, "grpFingerReaderSpecificConf");
      this.grpFingerReaderSpecificConf.Name = "grpFingerReaderSpecificConf";
      this.grpFingerReaderSpecificConf.TabStop = false;
      // 
      // groupBox6
      // 
      this.groupBox6.Controls.Add(this.label2);
      this.groupBox6.Controls.Add(this.label1);
      this.groupBox6.Controls.Add(this.chkFingerLockoutTries);
      this.groupBox6.Controls.Add(this.label23);
      this.groupBox6.Controls.Add(this.numFingerprintLockoutDuration);
      this.groupBox6.Controls.Add(this.numFingerLockoutTries);
      resources.ApplyResources(this.groupBox6, "groupBox6");
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.TabStop = false;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // chkFingerLockoutTries
      // 
      resources.ApplyResources(this.chkFingerLockoutTries, "chkFingerLockoutTries");
      this.chkFingerLockoutTries.Name = "chkFingerLockoutTries";
      this.chkFingerLockoutTries.Tag = "1";
      this.chkFingerLockoutTries.UseVisualStyleBackColor = true;
      this.chkFingerLockoutTries.CheckedChanged += new System.EventHandler(this.chkFingerLockoutTries_CheckedChanged);
      // 
      // label23
      // 
      resources.ApplyResources(this.label23, "label23");
      this.label23.Name = "label23";
      // 
      // numFingerprintLockoutDuration
      // 
      resources.ApplyResources(this.numFingerprintLockoutDuration, "numFingerprintLockoutDuration");
      this.numFingerprintLockoutDuration.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.numFingerprintLockoutDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numFingerprintLockoutDuration.Name = "numFingerprintLockoutDuration";
      this.numFingerprintLockoutDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // numFingerLockoutTries
      // 
      resources.ApplyResources(this.numFingerLockoutTries, "numFingerLockoutTries");
      this.numFingerLockoutTries.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numFingerLockoutTries.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numFingerLockoutTries.Name = "numFingerLockoutTries";
      this.numFingerLockoutTries.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // grpFingerFailedOperation
      // 
      this.grpFingerFailedOperation.Controls.Add(this.chkFingerprintFailedOperation);
      resources.ApplyResources(this.grpFingerFailedOperation, "grpFingerFailedOperation");
      this.grpFingerFailedOperation.Name = "grpFingerFailedOperation";
      this.grpFingerFailedOperation.TabStop = false;
      // 
      // chkFingerprintFailedOperation
      // 
      resources.ApplyResources(this.chkFingerprintFailedOperation, "chkFingerprintFailedOperation");
      this.chkFingerprintFailedOperation.Name = "chkFingerprintFailedOperation";
      this.chkFingerprintFailedOperation.Tag = "8";
      this.chkFingerprintFailedOperation.UseVisualStyleBackColor = true;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.chkFingerprintBuzzer);
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // chkFingerprintBuzzer
      // 
      resources.ApplyResources(this.chkFingerprintBuzzer, "chkFingerprintBuzzer");
      this.chkFingerprintBuzzer.Name = "chkFingerprintBuzzer";
      this.chkFingerprintBuzzer.Tag = "4";
      this.chkFingerprintBuzzer.UseVisualStyleBackColor = true;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.chkFingerprintLED);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // chkFingerprintLED
      // 
      resources.ApplyResources(this.chkFingerprintLED, "chkFingerprintLED");
      this.chkFingerprintLED.Name = "chkFingerprintLED";
      this.chkFingerprintLED.Tag = "1";
      this.chkFingerprintLED.UseVisualStyleBackColor = true;
      // 
      // grpFingerOperations
      // 
      this.grpFingerOperations.Controls.Add(this.groupBox7);
      this.grpFingerOperations.Controls.Add(this.lblFingerOperations);
      this.grpFingerOperations.Controls.Add(this.btnFingerStart);
      this.grpFingerOperations.Controls.Add(this.cmbFingerOperations);
      this.grpFingerOperations.Controls.Add(this.panFingerCardID);
      this.grpFingerOperations.Controls.Add(this.panFingerSerialNumber);
      resources.ApplyResources(this.grpFingerOperations, "grpFingerOperations");
      this.grpFingerOperations.Name = "grpFingerOperations";
      this.grpFingerOperations.TabStop = false;
      // 
      // groupBox7
      // 
      this.groupBox7.Controls.Add(this.radFingerProgram);
      this.groupBox7.Controls.Add(this.radFingerFinger);
      this.groupBox7.Controls.Add(this.radFingerCard);
      resources.ApplyResources(this.groupBox7, "groupBox7");
      this.groupBox7.Name = "groupBox7";
      this.groupBox7.TabStop = false;
      // 
      // radFingerProgram
      // 
      resources.ApplyResources(this.radFingerProgram, "radFingerProgram");
      this.radFingerProgram.Checked = true;
      this.radFingerProgram.Name = "radFingerProgram";
      this.radFingerProgram.TabStop = true;
      this.radFingerProgram.UseVisualStyleBackColor = true;
      this.radFingerProgram.CheckedChanged += new System.EventHandler(this.radFingerProgram_CheckedChanged);
      // 
      // radFingerFinger
      // 
      resources.ApplyResources(this.radFingerFinger, "radFingerFinger");
      this.radFingerFinger.Name = "radFingerFinger";
      this.radFingerFinger.UseVisualStyleBackColor = true;
      this.radFingerFinger.CheckedChanged += new System.EventHandler(this.radFingerFinger_CheckedChanged);
      // 
      // radFingerCard
      // 
      resources.ApplyResources(this.radFingerCard, "radFingerCard");
      this.radFingerCard.Name = "radFingerCard";
      this.radFingerCard.UseVisualStyleBackColor = true;
      this.radFingerCard.CheckedChanged += new System.EventHandler(this.radFingerCard_CheckedChanged);
      // 
      // lblFingerOperations
      // 
      resources.ApplyResources(this.lblFingerOperations, "lblFingerOperations");
      this.lblFingerOperations.Name = "lblFingerOperations";
      // 
      // btnFingerStart
      // 
      resources.ApplyResources(this.btnFingerStart, "btnFingerStart");
      this.btnFingerStart.Name = "btnFingerStart";
      this.btnFingerStart.UseVisualStyleBackColor = true;
      this.btnFingerStart.Click += new System.EventHandler(this.btnFingerStart_Click);
      // 
      // cmbFingerOperations
      // 
      this.cmbFingerOperations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFingerOperations.FormattingEnabled = true;
      this.cmbFingerOperations.Items.AddRange(new object[] {
            resources.GetString("cmbFingerOperations.Items"),
            resources.GetString("cmbFingerOperations.Items1"),
            resources.GetString("cmbFingerOperations.Items2"),
            resources.GetString("cmbFingerOperations.Items3"),
            resources.GetString("cmbFingerOperations.Items4")});
      resources.ApplyResources(this.cmbFingerOperations, "cmbFingerOperations");
      this.cmbFingerOperations.Name = "cmbFingerOperations";
      this.cmbFingerOperations.SelectedIndexChanged += new System.EventHandler(this.cmbFingerOperations_SelectedIndexChanged);
      // 
      // panFingerCardID
      // 
      this.panFingerCardID.Controls.Add(this.numFingerprintSeparateFacility);
      this.panFingerCardID.Controls.Add(this.chkFingerprintSeparateFacility);
      this.panFingerCardID.Controls.Add(this.numFingerCardID);
      resources.ApplyResources(this.panFingerCardID, "panFingerCardID");
      this.panFingerCardID.Name = "panFingerCardID";
      // 
      // numFingerprintSeparateFacility
      // 
      resources.ApplyResources(this.numFingerprintSeparateFacility, "numFingerprintSeparateFacility");
      this.numFingerprintSeparateFacility.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numFingerprintSeparateFacility.Name = "numFingerprintSeparateFacility";
      // 
      // chkFingerprintSeparateFacility
      // 
      resources.ApplyResources(this.chkFingerprintSeparateFacility, "chkFingerprintSeparateFacility");
      this.chkFingerprintSeparateFacility.Name = "chkFingerprintSeparateFacility";
      this.chkFingerprintSeparateFacility.Tag = "1";
      this.chkFingerprintSeparateFacility.UseVisualStyleBackColor = true;
      this.chkFingerprintSeparateFacility.CheckedChanged += new System.EventHandler(this.chkFingerprintSeparateFacility_CheckedChanged);
      // 
      // numFingerCardID
      // 
      resources.ApplyResources(this.numFingerCardID, "numFingerCardID");
      this.numFingerCardID.Maximum = new decimal(new int[] {
            65300,
            0,
            0,
            0});
      this.numFingerCardID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numFingerCardID.Name = "numFingerCardID";
      this.numFingerCardID.Tag = "";
      this.numFingerCardID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numFingerCardID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numFingerCardID_KeyDown);
      this.numFingerCardID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numFingerCardID_KeyPress);
      this.numFingerCardID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numFingerCardID_KeyUp);
      // 
      // panFingerSerialNumber
      // 
      this.panFingerSerialNumber.Controls.Add(this.txtFingerSerial);
      this.panFingerSerialNumber.Controls.Add(this.label10);
      resources.ApplyResources(this.panFingerSerialNumber, "panFingerSerialNumber");
      this.panFingerSerialNumber.Name = "panFingerSerialNumber";
      // 
      // txtFingerSerial
      // 
      this.txtFingerSerial.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.txtFingerSerial, "txtFingerSerial");
      this.txtFingerSerial.Name = "txtFingerSerial";
      // 
      // label10
      // 
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // 
      // grpFingerGeneralReaderConfig
      // 
      this.grpFingerGeneralReaderConfig.Controls.Add(this.grpFingerFromTo);
      resources.ApplyResources(this.grpFingerGeneralReaderConfig, "grpFingerGeneralReaderConfig");
      this.grpFingerGeneralReaderConfig.Name = "grpFingerGeneralReaderConfig";
      this.grpFingerGeneralReaderConfig.TabStop = false;
      // 
      // grpFingerFromTo
      // 
      this.grpFingerFromTo.Controls.Add(this.cmbFingerTo);
      this.grpFingerFromTo.Controls.Add(this.cmbFingerFrom);
      this.grpFingerFromTo.Controls.Add(this.label6);
      this.grpFingerFromTo.Controls.Add(this.label7);
      resources.ApplyResources(this.grpFingerFromTo, "grpFingerFromTo");
      this.grpFingerFromTo.Name = "grpFingerFromTo";
      this.grpFingerFromTo.TabStop = false;
      // 
      // cmbFingerTo
      // 
      this.cmbFingerTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFingerTo.FormattingEnabled = true;
      this.cmbFingerTo.Items.AddRange(new object[] {
            resources.GetString("cmbFingerTo.Items")});
      resources.ApplyResources(this.cmbFingerTo, "cmbFingerTo");
      this.cmbFingerTo.Name = "cmbFingerTo";
      // 
      // cmbFingerFrom
      // 
      this.cmbFingerFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFingerFrom.FormattingEnabled = true;
      this.cmbFingerFrom.Items.AddRange(new object[] {
            resources.GetString("cmbFingerFrom.Items")});
      resources.ApplyResources(this.cmbFingerFrom, "cmbFingerFrom");
      this.cmbFingerFrom.Name = "cmbFingerFrom";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // tabCapacityReader
      // 
      this.tabCapacityReader.BackColor = System.Drawing.SystemColors.Control;
      this.tabCapacityReader.Controls.Add(this.groupBox19);
      this.tabCapacityReader.Controls.Add(this.grpCapacityReaderSpecificConf);
      this.tabCapacityReader.Controls.Add(this.groupBox15);
      this.tabCapacityReader.Controls.Add(this.grpCapacityGeneralReaderConfig);
      resources.ApplyResources(this.tabCapacityReader, "tabCapacityReader");
      this.tabCapacityReader.Name = "tabCapacityReader";
      // 
      // groupBox19
      // 
      this.groupBox19.Controls.Add(this.radMatch);
      this.groupBox19.Controls.Add(this.radOneToMany);
      this.groupBox19.Controls.Add(this.radOneToOne);
      resources.ApplyResources(this.groupBox19, "groupBox19");
      this.groupBox19.Name = "groupBox19";
      this.groupBox19.TabStop = false;
      // 
      // radMatch
      // 
      resources.ApplyResources(this.radMatch, "radMatch");
      this.radMatch.Checked = true;
      this.radMatch.Name = "radMatch";
      this.radMatch.TabStop = true;
      this.radMatch.UseVisualStyleBackColor = true;
      this.radMatch.CheckedChanged += new System.EventHandler(this.radMatch_CheckedChanged);
      // 
      // radOneToMany
      // 
      resources.ApplyResources(this.radOneToMany, "radOneToMany");
      this.radOneToMany.Name = "radOneToMany";
      this.radOneToMany.UseVisualStyleBackColor = true;
      this.radOneToMany.CheckedChanged += new System.EventHandler(this.radOneToMany_CheckedChanged);
      // 
      // radOneToOne
      // 
      resources.ApplyResources(this.radOneToOne, "radOneToOne");
      this.radOneToOne.Name = "radOneToOne";
      this.radOneToOne.UseVisualStyleBackColor = true;
      this.radOneToOne.CheckedChanged += new System.EventHandler(this.radOneToOne_CheckedChanged);
      // 
      // grpCapacityReaderSpecificConf
      // 
      this.grpCapacityReaderSpecificConf.Controls.Add(this.chkDefault);
      this.grpCapacityReaderSpecificConf.Controls.Add(this.grpController);
      this.grpCapacityReaderSpecificConf.Controls.Add(this.grpReader);
      this.grpCapacityReaderSpecificConf.Controls.Add(this.lblType);
      this.grpCapacityReaderSpecificConf.Controls.Add(this.cmbType);
      this.grpCapacityReaderSpecificConf.Controls.Add(this.groupBox10);
      resources.ApplyResources(this.grpCapacityReaderSpecificConf, "grpCapacityReaderSpecificConf");
      this.grpCapacityReaderSpecificConf.Name = "grpCapacityReaderSpecificConf";
      this.grpCapacityReaderSpecificConf.TabStop = false;
      // 
      // chkDefault
      // 
      resources.ApplyResources(this.chkDefault, "chkDefault");
      this.chkDefault.Name = "chkDefault";
      this.chkDefault.Tag = "8";
      this.chkDefault.UseVisualStyleBackColor = true;
      // 
      // grpController
      // 
      this.grpController.Controls.Add(this.chkBell);
      this.grpController.Controls.Add(this.label16);
      this.grpController.Controls.Add(this.numLock);
      this.grpController.Controls.Add(this.label11);
      this.grpController.Controls.Add(this.grpAuxOutput);
      this.grpController.Controls.Add(this.chkAuxInput);
      resources.ApplyResources(this.grpController, "grpController");
      this.grpController.Name = "grpController";
      this.grpController.TabStop = false;
      // 
      // chkBell
      // 
      resources.ApplyResources(this.chkBell, "chkBell");
      this.chkBell.Checked = true;
      this.chkBell.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkBell.Name = "chkBell";
      this.chkBell.Tag = "1";
      this.chkBell.UseVisualStyleBackColor = true;
      // 
      // label16
      // 
      resources.ApplyResources(this.label16, "label16");
      this.label16.Name = "label16";
      // 
      // numLock
      // 
      resources.ApplyResources(this.numLock, "numLock");
      this.numLock.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
      this.numLock.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numLock.Name = "numLock";
      this.numLock.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // 
      // grpAuxOutput
      // 
      this.grpAuxOutput.Controls.Add(this.radToggle);
      this.grpAuxOutput.Controls.Add(this.radTime);
      this.grpAuxOutput.Controls.Add(this.label12);
      this.grpAuxOutput.Controls.Add(this.numAux);
      resources.ApplyResources(this.grpAuxOutput, "grpAuxOutput");
      this.grpAuxOutput.Name = "grpAuxOutput";
      this.grpAuxOutput.TabStop = false;
      // 
      // radToggle
      // 
      resources.ApplyResources(this.radToggle, "radToggle");
      this.radToggle.Name = "radToggle";
      this.radToggle.UseVisualStyleBackColor = true;
      // 
      // radTime
      // 
      resources.ApplyResources(this.radTime, "radTime");
      this.radTime.Checked = true;
      this.radTime.Name = "radTime";
      this.radTime.TabStop = true;
      this.radTime.UseVisualStyleBackColor = true;
      this.radTime.CheckedChanged += new System.EventHandler(this.radTime_CheckedChanged);
      // 
      // label12
      // 
      resources.ApplyResources(this.label12, "label12");
      this.label12.Name = "label12";
      // 
      // numAux
      // 
      resources.ApplyResources(this.numAux, "numAux");
      this.numAux.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
      this.numAux.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numAux.Name = "numAux";
      this.numAux.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // chkAuxInput
      // 
      resources.ApplyResources(this.chkAuxInput, "chkAuxInput");
      this.chkAuxInput.Checked = true;
      this.chkAuxInput.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkAuxInput.Name = "chkAuxInput";
      this.chkAuxInput.Tag = "1";
      this.chkAuxInput.UseVisualStyleBackColor = true;
      this.chkAuxInput.CheckedChanged += new System.EventHandler(this.chkAuxInput_CheckedChanged);
      // 
      // grpReader
      // 
      this.grpReader.Controls.Add(this.chkCapacityLED);
      this.grpReader.Controls.Add(this.chkCapacityBuzzer);
      this.grpReader.Controls.Add(this.chkCapacityFailedOperation);
      this.grpReader.Controls.Add(this.chkIdByLocDatabase);
      resources.ApplyResources(this.grpReader, "grpReader");
      this.grpReader.Name = "grpReader";
      this.grpReader.TabStop = false;
      // 
      // chkCapacityLED
      // 
      resources.ApplyResources(this.chkCapacityLED, "chkCapacityLED");
      this.chkCapacityLED.Name = "chkCapacityLED";
      this.chkCapacityLED.Tag = "1";
      this.chkCapacityLED.UseVisualStyleBackColor = true;
      // 
      // chkCapacityBuzzer
      // 
      resources.ApplyResources(this.chkCapacityBuzzer, "chkCapacityBuzzer");
      this.chkCapacityBuzzer.Name = "chkCapacityBuzzer";
      this.chkCapacityBuzzer.Tag = "4";
      this.chkCapacityBuzzer.UseVisualStyleBackColor = true;
      // 
      // chkCapacityFailedOperation
      // 
      resources.ApplyResources(this.chkCapacityFailedOperation, "chkCapacityFailedOperation");
      this.chkCapacityFailedOperation.Name = "chkCapacityFailedOperation";
      this.chkCapacityFailedOperation.Tag = "8";
      this.chkCapacityFailedOperation.UseVisualStyleBackColor = true;
      // 
      // chkIdByLocDatabase
      // 
      resources.ApplyResources(this.chkIdByLocDatabase, "chkIdByLocDatabase");
      this.chkIdByLocDatabase.Name = "chkIdByLocDatabase";
      this.chkIdByLocDatabase.Tag = "8";
      this.chkIdByLocDatabase.UseVisualStyleBackColor = true;
      // 
      // lblType
      // 
      resources.ApplyResources(this.lblType, "lblType");
      this.lblType.Name = "lblType";
      // 
      // cmbType
      // 
      this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmbType, "cmbType");
      this.cmbType.FormattingEnabled = true;
      this.cmbType.Items.AddRange(new object[] {
            resources.GetString("cmbType.Items"),
            resources.GetString("cmbType.Items1")});
      this.cmbType.Name = "cmbType";
      this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
      // 
      // groupBox10
      // 
      this.groupBox10.Controls.Add(this.label3);
      this.groupBox10.Controls.Add(this.label4);
      this.groupBox10.Controls.Add(this.chkCapacityLockoutTries);
      this.groupBox10.Controls.Add(this.label5);
      this.groupBox10.Controls.Add(this.numCapacityLockoutDuration);
      this.groupBox10.Controls.Add(this.numCapacityLockoutTries);
      resources.ApplyResources(this.groupBox10, "groupBox10");
      this.groupBox10.Name = "groupBox10";
      this.groupBox10.TabStop = false;
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // chkCapacityLockoutTries
      // 
      resources.ApplyResources(this.chkCapacityLockoutTries, "chkCapacityLockoutTries");
      this.chkCapacityLockoutTries.Name = "chkCapacityLockoutTries";
      this.chkCapacityLockoutTries.Tag = "1";
      this.chkCapacityLockoutTries.UseVisualStyleBackColor = true;
      this.chkCapacityLockoutTries.CheckedChanged += new System.EventHandler(this.chkCapacityLockoutTries_CheckedChanged);
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // numCapacityLockoutDuration
      // 
      resources.ApplyResources(this.numCapacityLockoutDuration, "numCapacityLockoutDuration");
      this.numCapacityLockoutDuration.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.numCapacityLockoutDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numCapacityLockoutDuration.Name = "numCapacityLockoutDuration";
      this.numCapacityLockoutDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // numCapacityLockoutTries
      // 
      resources.ApplyResources(this.numCapacityLockoutTries, "numCapacityLockoutTries");
      this.numCapacityLockoutTries.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numCapacityLockoutTries.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numCapacityLockoutTries.Name = "numCapacityLockoutTries";
      this.numCapacityLockoutTries.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // groupBox15
      // 
      this.groupBox15.Controls.Add(this.panAuxilaryCards);
      this.groupBox15.Controls.Add(this.groupBox17);
      this.groupBox15.Controls.Add(this.label13);
      this.groupBox15.Controls.Add(this.btnCapacityStart);
      this.groupBox15.Controls.Add(this.cmbCapacityOperations);
      this.groupBox15.Controls.Add(this.panCapacityCardID);
      this.groupBox15.Controls.Add(this.panCapacitySerialNumber);
      resources.ApplyResources(this.groupBox15, "groupBox15");
      this.groupBox15.Name = "groupBox15";
      this.groupBox15.TabStop = false;
      // 
      // panAuxilaryCards
      // 
      this.panAuxilaryCards.Controls.Add(this.numCounter);
      this.panAuxilaryCards.Controls.Add(this.lblCounter);
      this.panAuxilaryCards.Controls.Add(this.cmbAux);
      this.panAuxilaryCards.Controls.Add(this.label33);
      resources.ApplyResources(this.panAuxilaryCards, "panAuxilaryCards");
      this.panAuxilaryCards.Name = "panAuxilaryCards";
      // 
      // numCounter
      // 
      resources.ApplyResources(this.numCounter, "numCounter");
      this.numCounter.Maximum = new decimal(new int[] {
            16777100,
            0,
            0,
            0});
      this.numCounter.Name = "numCounter";
      // 
      // lblCounter
      // 
      resources.ApplyResources(this.lblCounter, "lblCounter");
      this.lblCounter.Name = "lblCounter";
      // 
      // cmbAux
      // 
      this.cmbAux.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbAux.FormattingEnabled = true;
      this.cmbAux.Items.AddRange(new object[] {
            resources.GetString("cmbAux.Items"),
            resources.GetString("cmbAux.Items1"),
            resources.GetString("cmbAux.Items2"),
            resources.GetString("cmbAux.Items3"),
            resources.GetString("cmbAux.Items4")});
      resources.ApplyResources(this.cmbAux, "cmbAux");
      this.cmbAux.Name = "cmbAux";
      this.cmbAux.SelectedIndexChanged += new System.EventHandler(this.cmbAux_SelectedIndexChanged);
      // 
      // label33
      // 
      resources.ApplyResources(this.label33, "label33");
      this.label33.Name = "label33";
      // 
      // groupBox17
      // 
      this.groupBox17.Controls.Add(this.radCapacityProgram);
      this.groupBox17.Controls.Add(this.radCapacityFinger);
      this.groupBox17.Controls.Add(this.radCapacityCard);
      resources.ApplyResources(this.groupBox17, "groupBox17");
      this.groupBox17.Name = "groupBox17";
      this.groupBox17.TabStop = false;
      // 
      // radCapacityProgram
      // 
      resources.ApplyResources(this.radCapacityProgram, "radCapacityProgram");
      this.radCapacityProgram.Checked = true;
      this.radCapacityProgram.Name = "radCapacityProgram";
      this.radCapacityProgram.TabStop = true;
      this.radCapacityProgram.UseVisualStyleBackColor = true;
      this.radCapacityProgram.CheckedChanged += new System.EventHandler(this.radCapacityProgram_CheckedChanged);
      // 
      // radCapacityFinger
      // 
      resources.ApplyResources(this.radCapacityFinger, "radCapacityFinger");
      this.radCapacityFinger.Name = "radCapacityFinger";
      this.radCapacityFinger.UseVisualStyleBackColor = true;
      this.radCapacityFinger.CheckedChanged += new System.EventHandler(this.radCapacityFinger_CheckedChanged);
      // 
      // radCapacityCard
      // 
      resources.ApplyResources(this.radCapacityCard, "radCapacityCard");
      this.radCapacityCard.Name = "radCapacityCard";
      this.radCapacityCard.UseVisualStyleBackColor = true;
      this.radCapacityCard.CheckedChanged += new System.EventHandler(this.radCapacityCard_CheckedChanged);
      // 
      // label13
      // 
      resources.ApplyResources(this.label13, "label13");
      this.label13.Name = "label13";
      // 
      // btnCapacityStart
      // 
      resources.ApplyResources(this.btnCapacityStart, "btnCapacityStart");
      this.btnCapacityStart.Name = "btnCapacityStart";
      this.btnCapacityStart.UseVisualStyleBackColor = true;
      this.btnCapacityStart.Click += new System.EventHandler(this.btnCapacityStart_Click);
      // 
      // cmbCapacityOperations
      // 
      this.cmbCapacityOperations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbCapacityOperations.FormattingEnabled = true;
      this.cmbCapacityOperations.Items.AddRange(new object[] {
            resources.GetString("cmbCapacityOperations.Items"),
            resources.GetString("cmbCapacityOperations.Items1"),
            resources.GetString("cmbCapacityOperations.Items2"),
            resources.GetString("cmbCapacityOperations.Items3"),
            resources.GetString("cmbCapacityOperations.Items4")});
      resources.ApplyResources(this.cmbCapacityOperations, "cmbCapacityOperations");
      this.cmbCapacityOperations.Name = "cmbCapacityOperations";
      this.cmbCapacityOperations.SelectedIndexChanged += new System.EventHandler(this.cmbCapacityOperations_SelectedIndexChanged);
      // 
      // panCapacityCardID
      // 
      this.panCapacityCardID.Controls.Add(this.numCapacitySeparateFacility);
      this.panCapacityCardID.Controls.Add(this.chkCapacitySeparateFacility);
      this.panCapacityCardID.Controls.Add(this.numCapacityCardID);
      resources.ApplyResources(this.panCapacityCardID, "panCapacityCardID");
      this.panCapacityCardID.Name = "panCapacityCardID";
      // 
      // numCapacitySeparateFacility
      // 
      resources.ApplyResources(this.numCapacitySeparateFacility, "numCapacitySeparateFacility");
      this.numCapacitySeparateFacility.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numCapacitySeparateFacility.Name = "numCapacitySeparateFacility";
      // 
      // chkCapacitySeparateFacility
      // 
      resources.ApplyResources(this.chkCapacitySeparateFacility, "chkCapacitySeparateFacility");
      this.chkCapacitySeparateFacility.Name = "chkCapacitySeparateFacility";
      this.chkCapacitySeparateFacility.Tag = "1";
      this.chkCapacitySeparateFacility.UseVisualStyleBackColor = true;
      this.chkCapacitySeparateFacility.CheckedChanged += new System.EventHandler(this.chkCapacitySeparateFacility_CheckedChanged);
      // 
      // numCapacityCardID
      // 
      resources.ApplyResources(this.numCapacityCardID, "numCapacityCardID");
      this.numCapacityCardID.Maximum = new decimal(new int[] {
            65300,
            0,
            0,
            0});
      this.numCapacityCardID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numCapacityCardID.Name = "numCapacityCardID";
      this.numCapacityCardID.Tag = "";
      this.numCapacityCardID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // panCapacitySerialNumber
      // 
      this.panCapacitySerialNumber.Controls.Add(this.txtCapacitySerial);
      this.panCapacitySerialNumber.Controls.Add(this.label15);
      resources.ApplyResources(this.panCapacitySerialNumber, "panCapacitySerialNumber");
      this.panCapacitySerialNumber.Name = "panCapacitySerialNumber";
      // 
      // txtCapacitySerial
      // 
      this.txtCapacitySerial.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.txtCapacitySerial, "txtCapacitySerial");
      this.txtCapacitySerial.Name = "txtCapacitySerial";
      // 
      // label15
      // 
      resources.ApplyResources(this.label15, "label15");
      this.label15.Name = "label15";
      // 
      // grpCapacityGeneralReaderConfig
      // 
      this.grpCapacityGeneralReaderConfig.Controls.Add(this.groupBox24);
      resources.ApplyResources(this.grpCapacityGeneralReaderConfig, "grpCapacityGeneralReaderConfig");
      this.grpCapacityGeneralReaderConfig.Name = "grpCapacityGeneralReaderConfig";
      this.grpCapacityGeneralReaderConfig.TabStop = false;
      // 
      // groupBox24
      // 
      this.groupBox24.Controls.Add(this.comboBox4);
      this.groupBox24.Controls.Add(this.comboBox5);
      this.groupBox24.Controls.Add(this.label22);
      this.groupBox24.Controls.Add(this.label26);
      resources.ApplyResources(this.groupBox24, "groupBox24");
      this.groupBox24.Name = "groupBox24";
      this.groupBox24.TabStop = false;
      // 
      // comboBox4
      // 
      this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox4.FormattingEnabled = true;
      this.comboBox4.Items.AddRange(new object[] {
            resources.GetString("comboBox4.Items")});
      resources.ApplyResources(this.comboBox4, "comboBox4");
      this.comboBox4.Name = "comboBox4";
      // 
      // comboBox5
      // 
      this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox5.FormattingEnabled = true;
      this.comboBox5.Items.AddRange(new object[] {
            resources.GetString("comboBox5.Items")});
      resources.ApplyResources(this.comboBox5, "comboBox5");
      this.comboBox5.Name = "comboBox5";
      // 
      // label22
      // 
      resources.ApplyResources(this.label22, "label22");
      this.label22.Name = "label22";
      // 
      // label26
      // 
      resources.ApplyResources(this.label26, "label26");
      this.label26.Name = "label26";
      // 
      // tabCNReader
      // 
      this.tabCNReader.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.tabCNReader, "tabCNReader");
      this.tabCNReader.Name = "tabCNReader";
      // 
      // grpOperationMode
      // 
      this.grpOperationMode.BackColor = System.Drawing.SystemColors.Control;
      this.grpOperationMode.Controls.Add(this.radCardSerialNumber);
      this.grpOperationMode.Controls.Add(this.radSector);
      resources.ApplyResources(this.grpOperationMode, "grpOperationMode");
      this.grpOperationMode.Name = "grpOperationMode";
      this.grpOperationMode.TabStop = false;
      // 
      // radCardSerialNumber
      // 
      resources.ApplyResources(this.radCardSerialNumber, "radCardSerialNumber");
      this.radCardSerialNumber.Name = "radCardSerialNumber";
      this.radCardSerialNumber.UseVisualStyleBackColor = true;
      this.radCardSerialNumber.CheckedChanged += new System.EventHandler(this.radSectorCardSerialNumber_CheckedChanged);
      // 
      // radSector
      // 
      resources.ApplyResources(this.radSector, "radSector");
      this.radSector.Checked = true;
      this.radSector.Name = "radSector";
      this.radSector.TabStop = true;
      this.radSector.UseVisualStyleBackColor = true;
      this.radSector.CheckedChanged += new System.EventHandler(this.radSectorSector_CheckedChanged);
      // 
      // tmrFindHard
      // 
      this.tmrFindHard.Interval = 500;
      this.tmrFindHard.Tick += new System.EventHandler(this.tmrFindHard_Tick);
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // panFingerprints
      // 
      this.panFingerprints.BackColor = System.Drawing.SystemColors.Control;
      this.panFingerprints.Controls.Add(this.groupBox12);
      resources.ApplyResources(this.panFingerprints, "panFingerprints");
      this.panFingerprints.Name = "panFingerprints";
      // 
      // groupBox12
      // 
      this.groupBox12.Controls.Add(this.chkIgnore);
      this.groupBox12.Controls.Add(this.chkDuress);
      this.groupBox12.Controls.Add(this.grpFinger);
      this.groupBox12.Controls.Add(this.chkVerify);
      resources.ApplyResources(this.groupBox12, "groupBox12");
      this.groupBox12.Name = "groupBox12";
      this.groupBox12.TabStop = false;
      // 
      // chkIgnore
      // 
      resources.ApplyResources(this.chkIgnore, "chkIgnore");
      this.chkIgnore.Name = "chkIgnore";
      this.chkIgnore.Tag = "1";
      this.chkIgnore.UseVisualStyleBackColor = true;
      this.chkIgnore.CheckedChanged += new System.EventHandler(this.chkIgnore_CheckedChanged);
      // 
      // chkDuress
      // 
      resources.ApplyResources(this.chkDuress, "chkDuress");
      this.chkDuress.Name = "chkDuress";
      this.chkDuress.Tag = "1";
      this.chkDuress.UseVisualStyleBackColor = true;
      // 
      // grpFinger
      // 
      this.grpFinger.Controls.Add(this.lblFingerLen2);
      this.grpFinger.Controls.Add(this.lblFingerLen);
      this.grpFinger.Controls.Add(this.label9);
      this.grpFinger.Controls.Add(this.label14);
      this.grpFinger.Controls.Add(this.num2FingerSector);
      this.grpFinger.Controls.Add(this.rad2PerCard);
      this.grpFinger.Controls.Add(this.num1FingerSector);
      this.grpFinger.Controls.Add(this.rad1PerCard);
      resources.ApplyResources(this.grpFinger, "grpFinger");
      this.grpFinger.Name = "grpFinger";
      this.grpFinger.TabStop = false;
      // 
      // lblFingerLen2
      // 
      resources.ApplyResources(this.lblFingerLen2, "lblFingerLen2");
      this.lblFingerLen2.Name = "lblFingerLen2";
      // 
      // lblFingerLen
      // 
      resources.ApplyResources(this.lblFingerLen, "lblFingerLen");
      this.lblFingerLen.Name = "lblFingerLen";
      // 
      // label9
      // 
      resources.ApplyResources(this.label9, "label9");
      this.label9.Name = "label9";
      // 
      // label14
      // 
      resources.ApplyResources(this.label14, "label14");
      this.label14.Name = "label14";
      // 
      // num2FingerSector
      // 
      resources.ApplyResources(this.num2FingerSector, "num2FingerSector");
      this.num2FingerSector.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.num2FingerSector.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.num2FingerSector.Name = "num2FingerSector";
      this.num2FingerSector.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.num2FingerSector.ValueChanged += new System.EventHandler(this.num2FingerSector_ValueChanged);
      // 
      // rad2PerCard
      // 
      resources.ApplyResources(this.rad2PerCard, "rad2PerCard");
      this.rad2PerCard.Name = "rad2PerCard";
      this.rad2PerCard.UseVisualStyleBackColor = true;
      this.rad2PerCard.CheckedChanged += new System.EventHandler(this.rad2PerCard_CheckedChanged);
      // 
      // num1FingerSector
      // 
      resources.ApplyResources(this.num1FingerSector, "num1FingerSector");
      this.num1FingerSector.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.num1FingerSector.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.num1FingerSector.Name = "num1FingerSector";
      this.num1FingerSector.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // rad1PerCard
      // 
      resources.ApplyResources(this.rad1PerCard, "rad1PerCard");
      this.rad1PerCard.Checked = true;
      this.rad1PerCard.Name = "rad1PerCard";
      this.rad1PerCard.TabStop = true;
      this.rad1PerCard.UseVisualStyleBackColor = true;
      // 
      // chkVerify
      // 
      resources.ApplyResources(this.chkVerify, "chkVerify");
      this.chkVerify.Checked = true;
      this.chkVerify.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkVerify.Name = "chkVerify";
      this.chkVerify.UseVisualStyleBackColor = true;
      // 
      // grpCardType
      // 
      this.grpCardType.BackColor = System.Drawing.SystemColors.Control;
      this.grpCardType.Controls.Add(this.radMifare4K);
      this.grpCardType.Controls.Add(this.radMifare1K);
      resources.ApplyResources(this.grpCardType, "grpCardType");
      this.grpCardType.Name = "grpCardType";
      this.grpCardType.TabStop = false;
      // 
      // radMifare4K
      // 
      resources.ApplyResources(this.radMifare4K, "radMifare4K");
      this.radMifare4K.Name = "radMifare4K";
      this.radMifare4K.Tag = "39";
      this.radMifare4K.UseVisualStyleBackColor = true;
      this.radMifare4K.CheckedChanged += new System.EventHandler(this.radMifare4K_CheckedChanged);
      // 
      // radMifare1K
      // 
      resources.ApplyResources(this.radMifare1K, "radMifare1K");
      this.radMifare1K.Name = "radMifare1K";
      this.radMifare1K.Tag = "15";
      this.radMifare1K.UseVisualStyleBackColor = true;
      this.radMifare1K.CheckedChanged += new System.EventHandler(this.radMifare1K_CheckedChanged);
      // 
      // label37
      // 
      resources.ApplyResources(this.label37, "label37");
      this.label37.Name = "label37";
      // 
      // label36
      // 
      resources.ApplyResources(this.label36, "label36");
      this.label36.Name = "label36";
      // 
      // numBlock
      // 
      resources.ApplyResources(this.numBlock, "numBlock");
      this.numBlock.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
      this.numBlock.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numBlock.Name = "numBlock";
      this.numBlock.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numBlock.ValueChanged += new System.EventHandler(this.numBlock_ValueChanged);
      // 
      // numSector
      // 
      resources.ApplyResources(this.numSector, "numSector");
      this.numSector.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
      this.numSector.Name = "numSector";
      this.numSector.ValueChanged += new System.EventHandler(this.numSector_ValueChanged);
      // 
      // label35
      // 
      resources.ApplyResources(this.label35, "label35");
      this.label35.Name = "label35";
      // 
      // numByteNumber
      // 
      resources.ApplyResources(this.numByteNumber, "numByteNumber");
      this.numByteNumber.Maximum = new decimal(new int[] {
            13,
            0,
            0,
            0});
      this.numByteNumber.Name = "numByteNumber";
      // 
      // grpIDLocation
      // 
      this.grpIDLocation.BackColor = System.Drawing.SystemColors.Control;
      this.grpIDLocation.Controls.Add(this.numByteNumber);
      this.grpIDLocation.Controls.Add(this.label35);
      this.grpIDLocation.Controls.Add(this.numSector);
      this.grpIDLocation.Controls.Add(this.numBlock);
      this.grpIDLocation.Controls.Add(this.label36);
      this.grpIDLocation.Controls.Add(this.label37);
      resources.ApplyResources(this.grpIDLocation, "grpIDLocation");
      this.grpIDLocation.Name = "grpIDLocation";
      this.grpIDLocation.TabStop = false;
      // 
      // panKeyA
      // 
      this.panKeyA.BackColor = System.Drawing.SystemColors.Control;
      this.panKeyA.Controls.Add(this.panChangeSectors);
      this.panKeyA.Controls.Add(this.grpKeyA);
      resources.ApplyResources(this.panKeyA, "panKeyA");
      this.panKeyA.Name = "panKeyA";
      // 
      // panChangeSectors
      // 
      this.panChangeSectors.Controls.Add(this.radAllSectors);
      this.panChangeSectors.Controls.Add(this.radRelevantSectors);
      resources.ApplyResources(this.panChangeSectors, "panChangeSectors");
      this.panChangeSectors.Name = "panChangeSectors";
      this.panChangeSectors.TabStop = false;
      // 
      // radAllSectors
      // 
      resources.ApplyResources(this.radAllSectors, "radAllSectors");
      this.radAllSectors.Checked = true;
      this.radAllSectors.Name = "radAllSectors";
      this.radAllSectors.TabStop = true;
      this.radAllSectors.UseVisualStyleBackColor = true;
      // 
      // radRelevantSectors
      // 
      resources.ApplyResources(this.radRelevantSectors, "radRelevantSectors");
      this.radRelevantSectors.Name = "radRelevantSectors";
      this.radRelevantSectors.UseVisualStyleBackColor = true;
      // 
      // grpKeyA
      // 
      this.grpKeyA.Controls.Add(this.txtVerKey);
      this.grpKeyA.Controls.Add(this.txtNewKey);
      this.grpKeyA.Controls.Add(this.txtOldKey);
      this.grpKeyA.Controls.Add(this.lblNewKey);
      this.grpKeyA.Controls.Add(this.lblVerKey);
      this.grpKeyA.Controls.Add(this.lblOldKey);
      resources.ApplyResources(this.grpKeyA, "grpKeyA");
      this.grpKeyA.Name = "grpKeyA";
      this.grpKeyA.TabStop = false;
      // 
      // txtVerKey
      // 
      this.txtVerKey.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.txtVerKey, "txtVerKey");
      this.txtVerKey.Name = "txtVerKey";
      this.txtVerKey.TextChanged += new System.EventHandler(this.txtVerKey_TextChanged);
      this.txtVerKey.LostFocus += new System.EventHandler(this.txtVerKey_LostFocus);
      // 
      // txtNewKey
      // 
      this.txtNewKey.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.txtNewKey, "txtNewKey");
      this.txtNewKey.Name = "txtNewKey";
      this.txtNewKey.TextChanged += new System.EventHandler(this.txtNewKey_TextChanged);
      this.txtNewKey.LostFocus += new System.EventHandler(this.txtNewKey_LostFocus);
      // 
      // txtOldKey
      // 
      this.txtOldKey.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.txtOldKey, "txtOldKey");
      this.txtOldKey.Name = "txtOldKey";
      this.txtOldKey.TextChanged += new System.EventHandler(this.txtOldKey_TextChanged);
      this.txtOldKey.LostFocus += new System.EventHandler(this.txtOldKey_LostFocus);
      // 
      // lblNewKey
      // 
      resources.ApplyResources(this.lblNewKey, "lblNewKey");
      this.lblNewKey.Name = "lblNewKey";
      // 
      // lblVerKey
      // 
      resources.ApplyResources(this.lblVerKey, "lblVerKey");
      this.lblVerKey.Name = "lblVerKey";
      // 
      // lblOldKey
      // 
      resources.ApplyResources(this.lblOldKey, "lblOldKey");
      this.lblOldKey.Name = "lblOldKey";
      // 
      // numFacility
      // 
      this.numFacility.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.numFacility, "numFacility");
      this.numFacility.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numFacility.Name = "numFacility";
      // 
      // cmbFormat
      // 
      this.cmbFormat.BackColor = System.Drawing.SystemColors.Control;
      this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFormat.FormattingEnabled = true;
      this.cmbFormat.Items.AddRange(new object[] {
            resources.GetString("cmbFormat.Items"),
            resources.GetString("cmbFormat.Items1"),
            resources.GetString("cmbFormat.Items2"),
            resources.GetString("cmbFormat.Items3"),
            resources.GetString("cmbFormat.Items4"),
            resources.GetString("cmbFormat.Items5"),
            resources.GetString("cmbFormat.Items6"),
            resources.GetString("cmbFormat.Items7")});
      resources.ApplyResources(this.cmbFormat, "cmbFormat");
      this.cmbFormat.Name = "cmbFormat";
      this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
      // 
      // lblFacil
      // 
      resources.ApplyResources(this.lblFacil, "lblFacil");
      this.lblFacil.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lblFacil.Name = "lblFacil";
      // 
      // lblFormat
      // 
      resources.ApplyResources(this.lblFormat, "lblFormat");
      this.lblFormat.BackColor = System.Drawing.SystemColors.Control;
      this.lblFormat.Name = "lblFormat";
      // 
      // lblUserCardID
      // 
      resources.ApplyResources(this.lblUserCardID, "lblUserCardID");
      this.lblUserCardID.BackColor = System.Drawing.SystemColors.Control;
      this.lblUserCardID.Name = "lblUserCardID";
      // 
      // panNumReaders
      // 
      this.panNumReaders.BackColor = System.Drawing.SystemColors.Control;
      this.panNumReaders.Controls.Add(this.label39);
      this.panNumReaders.Controls.Add(this.numOfReaders);
      resources.ApplyResources(this.panNumReaders, "panNumReaders");
      this.panNumReaders.Name = "panNumReaders";
      // 
      // label39
      // 
      resources.ApplyResources(this.label39, "label39");
      this.label39.Name = "label39";
      // 
      // numOfReaders
      // 
      this.numOfReaders.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.numOfReaders, "numOfReaders");
      this.numOfReaders.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
      this.numOfReaders.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numOfReaders.Name = "numOfReaders";
      this.numOfReaders.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // textBox1
      // 
      this.textBox1.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.textBox1, "textBox1");
      this.textBox1.Name = "textBox1";
      // 
      // label17
      // 
      resources.ApplyResources(this.label17, "label17");
      this.label17.Name = "label17";
      // 
      // txtIdSerial
      // 
      resources.ApplyResources(this.txtIdSerial, "txtIdSerial");
      this.txtIdSerial.Name = "txtIdSerial";
      // 
      // label18
      // 
      resources.ApplyResources(this.label18, "label18");
      this.label18.BackColor = System.Drawing.SystemColors.Control;
      this.label18.Name = "label18";
      // 
      // lblIdSerial
      // 
      resources.ApplyResources(this.lblIdSerial, "lblIdSerial");
      this.lblIdSerial.Name = "lblIdSerial";
      // 
      // textBox2
      // 
      this.textBox2.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.textBox2, "textBox2");
      this.textBox2.Name = "textBox2";
      // 
      // lblf
      // 
      resources.ApplyResources(this.lblf, "lblf");
      this.lblf.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lblf.Name = "lblf";
      // 
      // usb
      // 
      this.usb.ProductId = 81;
      this.usb.VendorId = 1105;
      this.usb.OnSpecifiedDeviceArrived += new System.EventHandler(this.usb_OnSpecifiedDeviceArrived);
      this.usb.OnSpecifiedDeviceRemoved += new System.EventHandler(this.usb_OnSpecifiedDeviceRemoved);
      this.usb.OnDeviceArrived += new System.EventHandler(this.usb_OnDeviceArrived);
      this.usb.OnDeviceRemoved += new System.EventHandler(this.usb_OnDeviceRemoved);
      this.usb.OnDataRecieved += new UsbLibrary.DataRecievedEventHandler(this.usb_OnDataRecieved);
      this.usb.OnDataSend += new System.EventHandler(this.usb_OnDataSend);
      // 
      // Sniffer
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.lblf);
      this.Controls.Add(this.textBox2);
      this.Controls.Add(this.label18);
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.panNumReaders);
      this.Controls.Add(this.lblUserCardID);
      this.Controls.Add(this.numFacility);
      this.Controls.Add(this.cmbFormat);
      this.Controls.Add(this.lblFacil);
      this.Controls.Add(this.lblFormat);
      this.Controls.Add(this.panKeyA);
      this.Controls.Add(this.grpOperationMode);
      this.Controls.Add(this.grpCardType);
      this.Controls.Add(this.panFingerprints);
      this.Controls.Add(this.grpIDLocation);
      this.Controls.Add(this.lstRep);
      this.Controls.Add(this.StatusBarMain);
      this.Controls.Add(this.MainMenu);
      this.Controls.Add(this.tabMain);
      this.MainMenuStrip = this.MainMenu;
      this.MaximizeBox = false;
      this.Name = "Sniffer";
      this.ResizeBegin += new System.EventHandler(this.Sniffer_ResizeBegin);
      this.Resize += new System.EventHandler(this.Sniffer_Resize);
      this.StatusBarMain.ResumeLayout(false);
      this.StatusBarMain.PerformLayout();
      this.MainMenu.ResumeLayout(false);
      this.MainMenu.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lstRep)).EndInit();
      this.tabMain.ResumeLayout(false);
      this.tabSectorReader.ResumeLayout(false);
      this.grpSectorOperations.ResumeLayout(false);
      this.grpSectorOperations.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.panSectorCardID.ResumeLayout(false);
      this.panSectorCardID.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSectorSeparateFacility)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSectorCardID)).EndInit();
      this.panSectorSerialNumber.ResumeLayout(false);
      this.panSectorSerialNumber.PerformLayout();
      this.grpSectorReaderSpecificConf.ResumeLayout(false);
      this.grpSectorReaderSpecificConf.PerformLayout();
      this.groupBox8.ResumeLayout(false);
      this.groupBox8.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.grpKeypad.ResumeLayout(false);
      this.grpKeypad.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSectorPINLenght)).EndInit();
      this.tabSwipeReader.ResumeLayout(false);
      this.grpFingerReaderSpecificConf.ResumeLayout(false);
      this.groupBox6.ResumeLayout(false);
      this.groupBox6.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numFingerprintLockoutDuration)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFingerLockoutTries)).EndInit();
      this.grpFingerFailedOperation.ResumeLayout(false);
      this.grpFingerFailedOperation.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.grpFingerOperations.ResumeLayout(false);
      this.grpFingerOperations.PerformLayout();
      this.groupBox7.ResumeLayout(false);
      this.groupBox7.PerformLayout();
      this.panFingerCardID.ResumeLayout(false);
      this.panFingerCardID.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numFingerprintSeparateFacility)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFingerCardID)).EndInit();
      this.panFingerSerialNumber.ResumeLayout(false);
      this.panFingerSerialNumber.PerformLayout();
      this.grpFingerGeneralReaderConfig.ResumeLayout(false);
      this.grpFingerFromTo.ResumeLayout(false);
      this.grpFingerFromTo.PerformLayout();
      this.tabCapacityReader.ResumeLayout(false);
      this.groupBox19.ResumeLayout(false);
      this.groupBox19.PerformLayout();
      this.grpCapacityReaderSpecificConf.ResumeLayout(false);
      this.grpCapacityReaderSpecificConf.PerformLayout();
      this.grpController.ResumeLayout(false);
      this.grpController.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numLock)).EndInit();
      this.grpAuxOutput.ResumeLayout(false);
      this.grpAuxOutput.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numAux)).EndInit();
      this.grpReader.ResumeLayout(false);
      this.grpReader.PerformLayout();
      this.groupBox10.ResumeLayout(false);
      this.groupBox10.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCapacityLockoutDuration)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCapacityLockoutTries)).EndInit();
      this.groupBox15.ResumeLayout(false);
      this.groupBox15.PerformLayout();
      this.panAuxilaryCards.ResumeLayout(false);
      this.panAuxilaryCards.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCounter)).EndInit();
      this.groupBox17.ResumeLayout(false);
      this.groupBox17.PerformLayout();
      this.panCapacityCardID.ResumeLayout(false);
      this.panCapacityCardID.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCapacitySeparateFacility)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCapacityCardID)).EndInit();
      this.panCapacitySerialNumber.ResumeLayout(false);
      this.panCapacitySerialNumber.PerformLayout();
      this.grpCapacityGeneralReaderConfig.ResumeLayout(false);
      this.groupBox24.ResumeLayout(false);
      this.groupBox24.PerformLayout();
      this.grpOperationMode.ResumeLayout(false);
      this.grpOperationMode.PerformLayout();
      this.panFingerprints.ResumeLayout(false);
      this.groupBox12.ResumeLayout(false);
      this.groupBox12.PerformLayout();
      this.grpFinger.ResumeLayout(false);
      this.grpFinger.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.num2FingerSector)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.num1FingerSector)).EndInit();
      this.grpCardType.ResumeLayout(false);
      this.grpCardType.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numBlock)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSector)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numByteNumber)).EndInit();
      this.grpIDLocation.ResumeLayout(false);
      this.grpIDLocation.PerformLayout();
      this.panKeyA.ResumeLayout(false);
      this.panChangeSectors.ResumeLayout(false);
      this.panChangeSectors.PerformLayout();
      this.grpKeyA.ResumeLayout(false);
      this.grpKeyA.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numFacility)).EndInit();
      this.panNumReaders.ResumeLayout(false);
      this.panNumReaders.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numOfReaders)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
