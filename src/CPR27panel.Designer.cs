namespace UsbApp
{
    partial class CPR27panel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpProgrammingReader = new System.Windows.Forms.GroupBox();
            this.lblNewAESKey = new System.Windows.Forms.Label();
            this.txtNewAESKey = new System.Windows.Forms.TextBox();
            this.lblOldAESKey = new System.Windows.Forms.Label();
            this.txtOldAESKey = new System.Windows.Forms.TextBox();
            this.lblReaderWiegand = new System.Windows.Forms.Label();
            this.cmbReaderWiegand = new System.Windows.Forms.ComboBox();
            this.lblCustomWiegandLength = new System.Windows.Forms.Label();
            this.numCustomWiegandLength = new System.Windows.Forms.NumericUpDown();
            this.lblKeypadFormat = new System.Windows.Forms.Label();
            this.cmbKeypadFormat = new System.Windows.Forms.ComboBox();
            this.lblKeypadBacklight = new System.Windows.Forms.Label();
            this.cmbKeypadBacklight = new System.Windows.Forms.ComboBox();
            this.lblReaderAppID = new System.Windows.Forms.Label();
            this.txtReaderAppID = new System.Windows.Forms.TextBox();
            this.lblReaderFile = new System.Windows.Forms.Label();
            this.numReaderFile = new System.Windows.Forms.NumericUpDown();
            this.lblMifareKeyA = new System.Windows.Forms.Label();
            this.txtMifareKeyA = new System.Windows.Forms.TextBox();
            this.lblMifareSector = new System.Windows.Forms.Label();
            this.numMifareSector = new System.Windows.Forms.NumericUpDown();
            this.lblMifareBlock = new System.Windows.Forms.Label();
            this.numMifareBlock = new System.Windows.Forms.NumericUpDown();
            this.lblMifareByteOffset = new System.Windows.Forms.Label();
            this.numMifareByteOffset = new System.Windows.Forms.NumericUpDown();
            this.chkLED = new System.Windows.Forms.CheckBox();
            this.chkBuzzer = new System.Windows.Forms.CheckBox();
            this.chkO2S = new System.Windows.Forms.CheckBox();
            this.chkCSN = new System.Windows.Forms.CheckBox();
            this.chkReaderReverse = new System.Windows.Forms.CheckBox();
            this.chkHostControl = new System.Windows.Forms.CheckBox();
            this.btnCreateConfigCard = new System.Windows.Forms.Button();
            this.grpCardProgramming = new System.Windows.Forms.GroupBox();
            this.lblUserKey = new System.Windows.Forms.Label();
            this.txtUserKey = new System.Windows.Forms.TextBox();
            this.lblUserCurrentKey = new System.Windows.Forms.Label();
            this.txtUserCurrentKey = new System.Windows.Forms.TextBox();
            this.lblUserAppID = new System.Windows.Forms.Label();
            this.txtUserAppID = new System.Windows.Forms.TextBox();
            this.lblUserFile = new System.Windows.Forms.Label();
            this.numUserFile = new System.Windows.Forms.NumericUpDown();
            this.lblUserWiegand = new System.Windows.Forms.Label();
            this.cmbUserWiegand = new System.Windows.Forms.ComboBox();
            this.lblUserID = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblUserFC = new System.Windows.Forms.Label();
            this.numUserFC = new System.Windows.Forms.NumericUpDown();
            this.chkUserReverse = new System.Windows.Forms.CheckBox();
            this.btnCreateUserCard = new System.Windows.Forms.Button();
            this.grpProgrammingReader.SuspendLayout();
            this.grpCardProgramming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCustomWiegandLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReaderFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMifareSector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMifareBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMifareByteOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUserFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUserFC)).BeginInit();
            this.SuspendLayout();
            // 
            // grpProgrammingReader
            // 
            this.grpProgrammingReader.Controls.Add(this.lblNewAESKey);
            this.grpProgrammingReader.Controls.Add(this.txtNewAESKey);
            this.grpProgrammingReader.Controls.Add(this.lblOldAESKey);
            this.grpProgrammingReader.Controls.Add(this.txtOldAESKey);
            this.grpProgrammingReader.Controls.Add(this.lblReaderWiegand);
            this.grpProgrammingReader.Controls.Add(this.cmbReaderWiegand);
            this.grpProgrammingReader.Controls.Add(this.lblCustomWiegandLength);
            this.grpProgrammingReader.Controls.Add(this.numCustomWiegandLength);
            this.grpProgrammingReader.Controls.Add(this.lblKeypadFormat);
            this.grpProgrammingReader.Controls.Add(this.cmbKeypadFormat);
            this.grpProgrammingReader.Controls.Add(this.lblKeypadBacklight);
            this.grpProgrammingReader.Controls.Add(this.cmbKeypadBacklight);
            this.grpProgrammingReader.Controls.Add(this.lblReaderAppID);
            this.grpProgrammingReader.Controls.Add(this.txtReaderAppID);
            this.grpProgrammingReader.Controls.Add(this.lblReaderFile);
            this.grpProgrammingReader.Controls.Add(this.numReaderFile);
            this.grpProgrammingReader.Controls.Add(this.lblMifareKeyA);
            this.grpProgrammingReader.Controls.Add(this.txtMifareKeyA);
            this.grpProgrammingReader.Controls.Add(this.lblMifareSector);
            this.grpProgrammingReader.Controls.Add(this.numMifareSector);
            this.grpProgrammingReader.Controls.Add(this.lblMifareBlock);
            this.grpProgrammingReader.Controls.Add(this.numMifareBlock);
            this.grpProgrammingReader.Controls.Add(this.lblMifareByteOffset);
            this.grpProgrammingReader.Controls.Add(this.numMifareByteOffset);
            this.grpProgrammingReader.Controls.Add(this.chkLED);
            this.grpProgrammingReader.Controls.Add(this.chkBuzzer);
            this.grpProgrammingReader.Controls.Add(this.chkO2S);
            this.grpProgrammingReader.Controls.Add(this.chkCSN);
            this.grpProgrammingReader.Controls.Add(this.chkReaderReverse);
            this.grpProgrammingReader.Controls.Add(this.chkHostControl);
            this.grpProgrammingReader.Controls.Add(this.btnCreateConfigCard);
            this.grpProgrammingReader.Location = new System.Drawing.Point(6, 6);
            this.grpProgrammingReader.Name = "grpProgrammingReader";
            this.grpProgrammingReader.Size = new System.Drawing.Size(420, 420);
            this.grpProgrammingReader.TabIndex = 0;
            this.grpProgrammingReader.TabStop = false;
            this.grpProgrammingReader.Text = StringsResource.ProgrammingReader;
            // 
            // lblNewAESKey
            // 
            this.lblNewAESKey.AutoSize = true;
            this.lblNewAESKey.Location = new System.Drawing.Point(10, 25);
            this.lblNewAESKey.Name = "lblNewAESKey";
            this.lblNewAESKey.Text = "New AES key";
            // 
            // txtNewAESKey
            // 
            this.txtNewAESKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNewAESKey.MaxLength = 32;
            this.txtNewAESKey.Location = new System.Drawing.Point(120, 22);
            this.txtNewAESKey.Name = "txtNewAESKey";
            this.txtNewAESKey.Size = new System.Drawing.Size(280, 20);
            this.txtNewAESKey.TabIndex = 0;
            // 
            // lblOldAESKey
            // 
            this.lblOldAESKey.AutoSize = true;
            this.lblOldAESKey.Location = new System.Drawing.Point(10, 51);
            this.lblOldAESKey.Name = "lblOldAESKey";
            this.lblOldAESKey.Text = "Old AES key";
            // 
            // txtOldAESKey
            // 
            this.txtOldAESKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOldAESKey.MaxLength = 32;
            this.txtOldAESKey.Location = new System.Drawing.Point(120, 48);
            this.txtOldAESKey.Name = "txtOldAESKey";
            this.txtOldAESKey.Size = new System.Drawing.Size(280, 20);
            this.txtOldAESKey.TabIndex = 1;
            // 
            // lblReaderWiegand
            // 
            this.lblReaderWiegand.AutoSize = true;
            this.lblReaderWiegand.Location = new System.Drawing.Point(10, 77);
            this.lblReaderWiegand.Name = "lblReaderWiegand";
            this.lblReaderWiegand.Text = "Reader Wiegand";
            // 
            // cmbReaderWiegand
            // 
            this.cmbReaderWiegand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReaderWiegand.Items.AddRange(new object[] {
            StringsResource.Wiegand26bits,
            StringsResource.Wiegand32,
            StringsResource.Wiegand34,
            StringsResource.Wiegand40,
            StringsResource.Wiegand56,
            StringsResource.Wiegand64,
            StringsResource.Wiegand128,
            StringsResource.CustomWiegand});
            this.cmbReaderWiegand.Location = new System.Drawing.Point(120, 74);
            this.cmbReaderWiegand.Name = "cmbReaderWiegand";
            this.cmbReaderWiegand.Size = new System.Drawing.Size(200, 20);
            this.cmbReaderWiegand.TabIndex = 2;
            this.cmbReaderWiegand.SelectedIndexChanged += new System.EventHandler(this.cmbReaderWiegand_SelectedIndexChanged);
            // 
            // lblCustomWiegandLength
            // 
            this.lblCustomWiegandLength.AutoSize = true;
            this.lblCustomWiegandLength.Location = new System.Drawing.Point(10, 103);
            this.lblCustomWiegandLength.Name = "lblCustomWiegandLength";
            this.lblCustomWiegandLength.Text = "Custom length";
            // 
            // numCustomWiegandLength
            // 
            this.numCustomWiegandLength.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.numCustomWiegandLength.Location = new System.Drawing.Point(120, 100);
            this.numCustomWiegandLength.Name = "numCustomWiegandLength";
            this.numCustomWiegandLength.Size = new System.Drawing.Size(60, 20);
            this.numCustomWiegandLength.TabIndex = 3;
            // 
            // lblKeypadFormat
            // 
            this.lblKeypadFormat.AutoSize = true;
            this.lblKeypadFormat.Location = new System.Drawing.Point(10, 129);
            this.lblKeypadFormat.Name = "lblKeypadFormat";
            this.lblKeypadFormat.Text = "Keypad format";
            // 
            // cmbKeypadFormat
            // 
            this.cmbKeypadFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKeypadFormat.Items.AddRange(new object[] {
            StringsResource.KeypadRosslare,
            StringsResource.Keypad6bit,
            StringsResource.Keypad8bit,
            StringsResource.Keypad4KeysBinary,
            StringsResource.Keypad1to5,
            StringsResource.Keypad6Keys,
            StringsResource.KeypadSingleKeysMatrix,
            StringsResource.Keypad1to8ClockAnd_Data,
            StringsResource.KeypadSingelKey4byt});
            this.cmbKeypadFormat.Location = new System.Drawing.Point(120, 126);
            this.cmbKeypadFormat.Name = "cmbKeypadFormat";
            this.cmbKeypadFormat.Size = new System.Drawing.Size(200, 20);
            this.cmbKeypadFormat.TabIndex = 4;
            // 
            // lblKeypadBacklight
            // 
            this.lblKeypadBacklight.AutoSize = true;
            this.lblKeypadBacklight.Location = new System.Drawing.Point(10, 155);
            this.lblKeypadBacklight.Name = "lblKeypadBacklight";
            this.lblKeypadBacklight.Text = "Keypad backlight";
            // 
            // cmbKeypadBacklight
            // 
            this.cmbKeypadBacklight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKeypadBacklight.Items.AddRange(new object[] {
            StringsResource.KeypadBacklightDefault,
            StringsResource.KeypadBacklightOff,
            StringsResource.KeypadBacklight10sec,
            StringsResource.KeypadBacklight10Dimm});
            this.cmbKeypadBacklight.Location = new System.Drawing.Point(120, 152);
            this.cmbKeypadBacklight.Name = "cmbKeypadBacklight";
            this.cmbKeypadBacklight.Size = new System.Drawing.Size(200, 20);
            this.cmbKeypadBacklight.TabIndex = 5;
            // 
            // lblReaderAppID
            // 
            this.lblReaderAppID.AutoSize = true;
            this.lblReaderAppID.Location = new System.Drawing.Point(10, 181);
            this.lblReaderAppID.Name = "lblReaderAppID";
            this.lblReaderAppID.Text = "Application ID";
            // 
            // txtReaderAppID
            // 
            this.txtReaderAppID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReaderAppID.MaxLength = 6;
            this.txtReaderAppID.Location = new System.Drawing.Point(120, 178);
            this.txtReaderAppID.Name = "txtReaderAppID";
            this.txtReaderAppID.Size = new System.Drawing.Size(80, 20);
            this.txtReaderAppID.TabIndex = 6;
            // 
            // lblReaderFile
            // 
            this.lblReaderFile.AutoSize = true;
            this.lblReaderFile.Location = new System.Drawing.Point(10, 207);
            this.lblReaderFile.Name = "lblReaderFile";
            this.lblReaderFile.Text = StringsResource.file;
            // 
            // numReaderFile
            // 
            this.numReaderFile.Maximum = new decimal(new int[] {31, 0, 0, 0});
            this.numReaderFile.Location = new System.Drawing.Point(120, 204);
            this.numReaderFile.Name = "numReaderFile";
            this.numReaderFile.Size = new System.Drawing.Size(60, 20);
            this.numReaderFile.TabIndex = 7;
            // 
            // lblMifareKeyA
            // 
            this.lblMifareKeyA.AutoSize = true;
            this.lblMifareKeyA.Location = new System.Drawing.Point(10, 233);
            this.lblMifareKeyA.Name = "lblMifareKeyA";
            this.lblMifareKeyA.Text = "MIFARE key A";
            // 
            // txtMifareKeyA
            // 
            this.txtMifareKeyA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMifareKeyA.MaxLength = 12;
            this.txtMifareKeyA.Location = new System.Drawing.Point(120, 230);
            this.txtMifareKeyA.Name = "txtMifareKeyA";
            this.txtMifareKeyA.Size = new System.Drawing.Size(120, 20);
            this.txtMifareKeyA.TabIndex = 8;
            // 
            // lblMifareSector
            // 
            this.lblMifareSector.AutoSize = true;
            this.lblMifareSector.Location = new System.Drawing.Point(10, 259);
            this.lblMifareSector.Name = "lblMifareSector";
            this.lblMifareSector.Text = "Sector";
            // 
            // numMifareSector
            // 
            this.numMifareSector.Maximum = new decimal(new int[] {39, 0, 0, 0});
            this.numMifareSector.Location = new System.Drawing.Point(120, 256);
            this.numMifareSector.Name = "numMifareSector";
            this.numMifareSector.Size = new System.Drawing.Size(60, 20);
            this.numMifareSector.TabIndex = 9;
            // 
            // lblMifareBlock
            // 
            this.lblMifareBlock.AutoSize = true;
            this.lblMifareBlock.Location = new System.Drawing.Point(10, 285);
            this.lblMifareBlock.Name = "lblMifareBlock";
            this.lblMifareBlock.Text = StringsResource.block;
            // 
            // numMifareBlock
            // 
            this.numMifareBlock.Maximum = new decimal(new int[] {15, 0, 0, 0});
            this.numMifareBlock.Location = new System.Drawing.Point(120, 282);
            this.numMifareBlock.Name = "numMifareBlock";
            this.numMifareBlock.Size = new System.Drawing.Size(60, 20);
            this.numMifareBlock.TabIndex = 10;
            // 
            // lblMifareByteOffset
            // 
            this.lblMifareByteOffset.AutoSize = true;
            this.lblMifareByteOffset.Location = new System.Drawing.Point(10, 311);
            this.lblMifareByteOffset.Name = "lblMifareByteOffset";
            this.lblMifareByteOffset.Text = "Byte offset";
            // 
            // numMifareByteOffset
            // 
            this.numMifareByteOffset.Maximum = new decimal(new int[] {15, 0, 0, 0});
            this.numMifareByteOffset.Location = new System.Drawing.Point(120, 308);
            this.numMifareByteOffset.Name = "numMifareByteOffset";
            this.numMifareByteOffset.Size = new System.Drawing.Size(60, 20);
            this.numMifareByteOffset.TabIndex = 11;
            // 
            // chkLED
            // 
            this.chkLED.AutoSize = true;
            this.chkLED.Location = new System.Drawing.Point(10, 334);
            this.chkLED.Name = "chkLED";
            this.chkLED.TabIndex = 12;
            this.chkLED.Text = "LED";
            this.chkLED.UseVisualStyleBackColor = true;
            // 
            // chkBuzzer
            // 
            this.chkBuzzer.AutoSize = true;
            this.chkBuzzer.Location = new System.Drawing.Point(80, 334);
            this.chkBuzzer.Name = "chkBuzzer";
            this.chkBuzzer.TabIndex = 13;
            this.chkBuzzer.Text = "Buzzer";
            this.chkBuzzer.UseVisualStyleBackColor = true;
            // 
            // chkO2S
            // 
            this.chkO2S.AutoSize = true;
            this.chkO2S.Location = new System.Drawing.Point(160, 334);
            this.chkO2S.Name = "chkO2S";
            this.chkO2S.TabIndex = 14;
            this.chkO2S.Text = "O2S";
            this.chkO2S.UseVisualStyleBackColor = true;
            // 
            // chkCSN
            // 
            this.chkCSN.AutoSize = true;
            this.chkCSN.Location = new System.Drawing.Point(230, 334);
            this.chkCSN.Name = "chkCSN";
            this.chkCSN.TabIndex = 15;
            this.chkCSN.Text = "CSN";
            this.chkCSN.UseVisualStyleBackColor = true;
            // 
            // chkReaderReverse
            // 
            this.chkReaderReverse.AutoSize = true;
            this.chkReaderReverse.Location = new System.Drawing.Point(10, 358);
            this.chkReaderReverse.Name = "chkReaderReverse";
            this.chkReaderReverse.TabIndex = 16;
            this.chkReaderReverse.Text = "Reverse";
            this.chkReaderReverse.UseVisualStyleBackColor = true;
            // 
            // chkHostControl
            // 
            this.chkHostControl.AutoSize = true;
            this.chkHostControl.Location = new System.Drawing.Point(100, 358);
            this.chkHostControl.Name = "chkHostControl";
            this.chkHostControl.TabIndex = 17;
            this.chkHostControl.Text = "Host control";
            this.chkHostControl.UseVisualStyleBackColor = true;
            // 
            // btnCreateConfigCard
            // 
            this.btnCreateConfigCard.Location = new System.Drawing.Point(120, 385);
            this.btnCreateConfigCard.Name = "btnCreateConfigCard";
            this.btnCreateConfigCard.Size = new System.Drawing.Size(280, 26);
            this.btnCreateConfigCard.TabIndex = 18;
            this.btnCreateConfigCard.Text = StringsResource.CreateDESFireConfiguraitonCard;
            this.btnCreateConfigCard.UseVisualStyleBackColor = true;
            this.btnCreateConfigCard.Click += new System.EventHandler(this.btnCreateConfigCard_Click);
            // 
            // grpCardProgramming
            // 
            this.grpCardProgramming.Controls.Add(this.lblUserKey);
            this.grpCardProgramming.Controls.Add(this.txtUserKey);
            this.grpCardProgramming.Controls.Add(this.lblUserCurrentKey);
            this.grpCardProgramming.Controls.Add(this.txtUserCurrentKey);
            this.grpCardProgramming.Controls.Add(this.lblUserAppID);
            this.grpCardProgramming.Controls.Add(this.txtUserAppID);
            this.grpCardProgramming.Controls.Add(this.lblUserFile);
            this.grpCardProgramming.Controls.Add(this.numUserFile);
            this.grpCardProgramming.Controls.Add(this.lblUserWiegand);
            this.grpCardProgramming.Controls.Add(this.cmbUserWiegand);
            this.grpCardProgramming.Controls.Add(this.lblUserID);
            this.grpCardProgramming.Controls.Add(this.txtUserID);
            this.grpCardProgramming.Controls.Add(this.lblUserFC);
            this.grpCardProgramming.Controls.Add(this.numUserFC);
            this.grpCardProgramming.Controls.Add(this.chkUserReverse);
            this.grpCardProgramming.Controls.Add(this.btnCreateUserCard);
            this.grpCardProgramming.Location = new System.Drawing.Point(6, 432);
            this.grpCardProgramming.Name = "grpCardProgramming";
            this.grpCardProgramming.Size = new System.Drawing.Size(420, 262);
            this.grpCardProgramming.TabIndex = 1;
            this.grpCardProgramming.TabStop = false;
            this.grpCardProgramming.Text = StringsResource.CardProgramming;
            // 
            // lblUserKey
            // 
            this.lblUserKey.AutoSize = true;
            this.lblUserKey.Location = new System.Drawing.Point(10, 25);
            this.lblUserKey.Name = "lblUserKey";
            this.lblUserKey.Text = "AES key";
            // 
            // txtUserKey
            // 
            this.txtUserKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserKey.MaxLength = 32;
            this.txtUserKey.Location = new System.Drawing.Point(120, 22);
            this.txtUserKey.Name = "txtUserKey";
            this.txtUserKey.Size = new System.Drawing.Size(280, 20);
            this.txtUserKey.TabIndex = 0;
            // 
            // lblUserCurrentKey
            // 
            this.lblUserCurrentKey.AutoSize = true;
            this.lblUserCurrentKey.Location = new System.Drawing.Point(10, 51);
            this.lblUserCurrentKey.Name = "lblUserCurrentKey";
            this.lblUserCurrentKey.Text = "Current AES key";
            // 
            // txtUserCurrentKey
            // 
            this.txtUserCurrentKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserCurrentKey.MaxLength = 32;
            this.txtUserCurrentKey.Location = new System.Drawing.Point(120, 48);
            this.txtUserCurrentKey.Name = "txtUserCurrentKey";
            this.txtUserCurrentKey.Size = new System.Drawing.Size(280, 20);
            this.txtUserCurrentKey.TabIndex = 1;
            // 
            // lblUserAppID
            // 
            this.lblUserAppID.AutoSize = true;
            this.lblUserAppID.Location = new System.Drawing.Point(10, 77);
            this.lblUserAppID.Name = "lblUserAppID";
            this.lblUserAppID.Text = "Application ID";
            // 
            // txtUserAppID
            // 
            this.txtUserAppID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserAppID.MaxLength = 6;
            this.txtUserAppID.Location = new System.Drawing.Point(120, 74);
            this.txtUserAppID.Name = "txtUserAppID";
            this.txtUserAppID.Size = new System.Drawing.Size(80, 20);
            this.txtUserAppID.TabIndex = 2;
            // 
            // lblUserFile
            // 
            this.lblUserFile.AutoSize = true;
            this.lblUserFile.Location = new System.Drawing.Point(10, 103);
            this.lblUserFile.Name = "lblUserFile";
            this.lblUserFile.Text = StringsResource.file;
            // 
            // numUserFile
            // 
            this.numUserFile.Maximum = new decimal(new int[] {31, 0, 0, 0});
            this.numUserFile.Location = new System.Drawing.Point(120, 100);
            this.numUserFile.Name = "numUserFile";
            this.numUserFile.Size = new System.Drawing.Size(60, 20);
            this.numUserFile.TabIndex = 3;
            // 
            // lblUserWiegand
            // 
            this.lblUserWiegand.AutoSize = true;
            this.lblUserWiegand.Location = new System.Drawing.Point(10, 129);
            this.lblUserWiegand.Name = "lblUserWiegand";
            this.lblUserWiegand.Text = "Wiegand format";
            // 
            // cmbUserWiegand
            // 
            this.cmbUserWiegand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserWiegand.Items.AddRange(new object[] {
            StringsResource.Wiegand26bits,
            StringsResource.Wiegand32,
            StringsResource.Wiegand34,
            StringsResource.Wiegand40,
            StringsResource.Wiegand56,
            StringsResource.Wiegand64,
            StringsResource.Wiegand128,
            StringsResource.CustomWiegand});
            this.cmbUserWiegand.Location = new System.Drawing.Point(120, 126);
            this.cmbUserWiegand.Name = "cmbUserWiegand";
            this.cmbUserWiegand.Size = new System.Drawing.Size(200, 20);
            this.cmbUserWiegand.TabIndex = 4;
            this.cmbUserWiegand.SelectedIndexChanged += new System.EventHandler(this.cmbUserWiegand_SelectedIndexChanged);
            // 
            // lblUserID
            // 
            this.lblUserID.AutoSize = true;
            this.lblUserID.Location = new System.Drawing.Point(10, 155);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Text = "User ID";
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(120, 152);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(200, 20);
            this.txtUserID.TabIndex = 5;
            // 
            // lblUserFC
            // 
            this.lblUserFC.AutoSize = true;
            this.lblUserFC.Location = new System.Drawing.Point(10, 181);
            this.lblUserFC.Name = "lblUserFC";
            this.lblUserFC.Text = "Facility code";
            // 
            // numUserFC
            // 
            this.numUserFC.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.numUserFC.Location = new System.Drawing.Point(120, 178);
            this.numUserFC.Name = "numUserFC";
            this.numUserFC.Size = new System.Drawing.Size(60, 20);
            this.numUserFC.TabIndex = 6;
            // 
            // chkUserReverse
            // 
            this.chkUserReverse.AutoSize = true;
            this.chkUserReverse.Location = new System.Drawing.Point(10, 204);
            this.chkUserReverse.Name = "chkUserReverse";
            this.chkUserReverse.TabIndex = 7;
            this.chkUserReverse.Text = "Reverse";
            this.chkUserReverse.UseVisualStyleBackColor = true;
            // 
            // btnCreateUserCard
            // 
            this.btnCreateUserCard.Location = new System.Drawing.Point(120, 228);
            this.btnCreateUserCard.Name = "btnCreateUserCard";
            this.btnCreateUserCard.Size = new System.Drawing.Size(280, 26);
            this.btnCreateUserCard.TabIndex = 8;
            this.btnCreateUserCard.Text = StringsResource.CreateDESfireUserCard;
            this.btnCreateUserCard.UseVisualStyleBackColor = true;
            this.btnCreateUserCard.Click += new System.EventHandler(this.btnCreateUserCard_Click);
            // 
            // CPR27panel
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.grpProgrammingReader);
            this.Controls.Add(this.grpCardProgramming);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "CPR27panel";
            this.Size = new System.Drawing.Size(432, 700);
            this.grpProgrammingReader.ResumeLayout(false);
            this.grpProgrammingReader.PerformLayout();
            this.grpCardProgramming.ResumeLayout(false);
            this.grpCardProgramming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCustomWiegandLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReaderFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMifareSector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMifareBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMifareByteOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUserFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUserFC)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpProgrammingReader;
        private System.Windows.Forms.Label lblNewAESKey;
        private System.Windows.Forms.TextBox txtNewAESKey;
        private System.Windows.Forms.Label lblOldAESKey;
        private System.Windows.Forms.TextBox txtOldAESKey;
        private System.Windows.Forms.Label lblReaderWiegand;
        private System.Windows.Forms.ComboBox cmbReaderWiegand;
        private System.Windows.Forms.Label lblCustomWiegandLength;
        private System.Windows.Forms.NumericUpDown numCustomWiegandLength;
        private System.Windows.Forms.Label lblKeypadFormat;
        private System.Windows.Forms.ComboBox cmbKeypadFormat;
        private System.Windows.Forms.Label lblKeypadBacklight;
        private System.Windows.Forms.ComboBox cmbKeypadBacklight;
        private System.Windows.Forms.Label lblReaderAppID;
        private System.Windows.Forms.TextBox txtReaderAppID;
        private System.Windows.Forms.Label lblReaderFile;
        private System.Windows.Forms.NumericUpDown numReaderFile;
        private System.Windows.Forms.Label lblMifareKeyA;
        private System.Windows.Forms.TextBox txtMifareKeyA;
        private System.Windows.Forms.Label lblMifareSector;
        private System.Windows.Forms.NumericUpDown numMifareSector;
        private System.Windows.Forms.Label lblMifareBlock;
        private System.Windows.Forms.NumericUpDown numMifareBlock;
        private System.Windows.Forms.Label lblMifareByteOffset;
        private System.Windows.Forms.NumericUpDown numMifareByteOffset;
        private System.Windows.Forms.CheckBox chkLED;
        private System.Windows.Forms.CheckBox chkBuzzer;
        private System.Windows.Forms.CheckBox chkO2S;
        private System.Windows.Forms.CheckBox chkCSN;
        private System.Windows.Forms.CheckBox chkReaderReverse;
        private System.Windows.Forms.CheckBox chkHostControl;
        private System.Windows.Forms.Button btnCreateConfigCard;
        private System.Windows.Forms.GroupBox grpCardProgramming;
        private System.Windows.Forms.Label lblUserKey;
        private System.Windows.Forms.TextBox txtUserKey;
        private System.Windows.Forms.Label lblUserCurrentKey;
        private System.Windows.Forms.TextBox txtUserCurrentKey;
        private System.Windows.Forms.Label lblUserAppID;
        private System.Windows.Forms.TextBox txtUserAppID;
        private System.Windows.Forms.Label lblUserFile;
        private System.Windows.Forms.NumericUpDown numUserFile;
        private System.Windows.Forms.Label lblUserWiegand;
        private System.Windows.Forms.ComboBox cmbUserWiegand;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblUserFC;
        private System.Windows.Forms.NumericUpDown numUserFC;
        private System.Windows.Forms.CheckBox chkUserReverse;
        private System.Windows.Forms.Button btnCreateUserCard;
    }
}
