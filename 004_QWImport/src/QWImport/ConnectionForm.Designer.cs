using System;

namespace QWImport
{
    partial class ConnectionForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionForm));
            this.cmdOK = new System.Windows.Forms.Button();
            this.grpInputControls = new System.Windows.Forms.GroupBox();
            this.btnAbout = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.lblExtraVar = new System.Windows.Forms.Label();
            this.txtExtraVar = new System.Windows.Forms.TextBox();
            this.optExtraVar = new System.Windows.Forms.RadioButton();
            this.optCustNumber = new System.Windows.Forms.RadioButton();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.optTenderID = new System.Windows.Forms.RadioButton();
            this.txtTenderID = new System.Windows.Forms.TextBox();
            this.optCRNumber = new System.Windows.Forms.RadioButton();
            this.txtCRNumber = new System.Windows.Forms.TextBox();
            this.optQuoteNumber = new System.Windows.Forms.RadioButton();
            this.txtQuote = new System.Windows.Forms.TextBox();
            this.optOrderNumber = new System.Windows.Forms.RadioButton();
            this.txtOrder = new System.Windows.Forms.TextBox();
            this.lblOr = new System.Windows.Forms.Label();
            this.cboConnectType = new System.Windows.Forms.ComboBox();
            this.cboDBName = new System.Windows.Forms.ComboBox();
            this.lblDBName = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.lblConnectType = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.cboLogin = new System.Windows.Forms.ComboBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.chkShowCreds = new System.Windows.Forms.CheckBox();
            this.grpActionURLs = new System.Windows.Forms.GroupBox();
            this.btnOpenPdf = new System.Windows.Forms.Button();
            this.txtActionURLs = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblEndsWith = new System.Windows.Forms.Label();
            this.verticalSeparator2 = new System.Windows.Forms.Label();
            this.txtMultiFileSearch = new System.Windows.Forms.TextBox();
            this.cboIterationOrder = new System.Windows.Forms.ComboBox();
            this.lblIterationOrder = new System.Windows.Forms.Label();
            this.chkIsKeepFirstMulti = new System.Windows.Forms.CheckBox();
            this.txtMultiFileMax = new System.Windows.Forms.TextBox();
            this.lblMultiFileMax = new System.Windows.Forms.Label();
            this.txtMultiFileSortRegex = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkIsMultiFile = new System.Windows.Forms.CheckBox();
            this.lblFilterList = new System.Windows.Forms.Label();
            this.txtFilterList = new System.Windows.Forms.TextBox();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.txtExitURL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtErrorURL = new System.Windows.Forms.TextBox();
            this.txtExportDataFormat = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lblExportDataFormat = new System.Windows.Forms.Label();
            this.lblCompareFiles = new System.Windows.Forms.Label();
            this.cboProcessingMode = new System.Windows.Forms.ComboBox();
            this.optOrders = new System.Windows.Forms.TextBox();
            this.lblOptOrders = new System.Windows.Forms.Label();
            this.verticalSeparator = new System.Windows.Forms.Label();
            this.cboEnvironment = new System.Windows.Forms.ComboBox();
            this.ttipQuoteWerksUnc = new System.Windows.Forms.ToolTip(this.components);
            this.grpInputControls.SuspendLayout();
            this.grpActionURLs.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(416, 582);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 12;
            this.cmdOK.Text = "Execute";
            this.cmdOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpInputControls
            // 
            this.grpInputControls.AutoSize = true;
            this.grpInputControls.Controls.Add(this.btnAbout);
            this.grpInputControls.Controls.Add(this.label3);
            this.grpInputControls.Controls.Add(this.txtAmount);
            this.grpInputControls.Controls.Add(this.lblExtraVar);
            this.grpInputControls.Controls.Add(this.txtExtraVar);
            this.grpInputControls.Controls.Add(this.optExtraVar);
            this.grpInputControls.Controls.Add(this.optCustNumber);
            this.grpInputControls.Controls.Add(this.txtCustomer);
            this.grpInputControls.Controls.Add(this.optTenderID);
            this.grpInputControls.Controls.Add(this.txtTenderID);
            this.grpInputControls.Controls.Add(this.optCRNumber);
            this.grpInputControls.Controls.Add(this.txtCRNumber);
            this.grpInputControls.Controls.Add(this.optQuoteNumber);
            this.grpInputControls.Controls.Add(this.txtQuote);
            this.grpInputControls.Controls.Add(this.optOrderNumber);
            this.grpInputControls.Controls.Add(this.txtOrder);
            this.grpInputControls.Controls.Add(this.lblOr);
            this.grpInputControls.Controls.Add(this.cboConnectType);
            this.grpInputControls.Controls.Add(this.cboDBName);
            this.grpInputControls.Controls.Add(this.lblDBName);
            this.grpInputControls.Controls.Add(this.lblServerName);
            this.grpInputControls.Controls.Add(this.txtServerName);
            this.grpInputControls.Controls.Add(this.lblConnectType);
            this.grpInputControls.Controls.Add(this.txtPassword);
            this.grpInputControls.Controls.Add(this.lblPassword);
            this.grpInputControls.Controls.Add(this.cboLogin);
            this.grpInputControls.Controls.Add(this.lblLogin);
            this.grpInputControls.Controls.Add(this.chkShowCreds);
            this.grpInputControls.Controls.Add(this.grpActionURLs);
            this.grpInputControls.Controls.Add(this.groupBox1);
            this.grpInputControls.Controls.Add(this.lblFilterList);
            this.grpInputControls.Controls.Add(this.txtFilterList);
            this.grpInputControls.Controls.Add(this.lblFilePath);
            this.grpInputControls.Controls.Add(this.txtFilePath);
            this.grpInputControls.Controls.Add(this.txtExitURL);
            this.grpInputControls.Controls.Add(this.label2);
            this.grpInputControls.Controls.Add(this.txtErrorURL);
            this.grpInputControls.Controls.Add(this.txtExportDataFormat);
            this.grpInputControls.Controls.Add(this.label15);
            this.grpInputControls.Controls.Add(this.lblExportDataFormat);
            this.grpInputControls.Controls.Add(this.lblCompareFiles);
            this.grpInputControls.Controls.Add(this.cboProcessingMode);
            this.grpInputControls.Location = new System.Drawing.Point(9, -4);
            this.grpInputControls.Name = "grpInputControls";
            this.grpInputControls.Size = new System.Drawing.Size(1203, 919);
            this.grpInputControls.TabIndex = 1;
            this.grpInputControls.TabStop = false;
            this.grpInputControls.Enter += new System.EventHandler(this.grpInputControls_Enter_1);
            // 
            // btnAbout
            // 
            this.btnAbout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAbout.Location = new System.Drawing.Point(1098, 870);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(81, 23);
            this.btnAbout.TabIndex = 49;
            this.btnAbout.Text = "About...";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 17);
            this.label3.TabIndex = 48;
            this.label3.Text = "Source Directory or File";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(177, 311);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.ReadOnly = true;
            this.txtAmount.Size = new System.Drawing.Size(536, 25);
            this.txtAmount.TabIndex = 43;
            // 
            // lblExtraVar
            // 
            this.lblExtraVar.AutoSize = true;
            this.lblExtraVar.Location = new System.Drawing.Point(10, 280);
            this.lblExtraVar.Name = "lblExtraVar";
            this.lblExtraVar.Size = new System.Drawing.Size(177, 17);
            this.lblExtraVar.TabIndex = 30;
            this.lblExtraVar.Text = "Additional Import Instructions";
            // 
            // txtExtraVar
            // 
            this.txtExtraVar.Location = new System.Drawing.Point(177, 275);
            this.txtExtraVar.Name = "txtExtraVar";
            this.txtExtraVar.Size = new System.Drawing.Size(1005, 25);
            this.txtExtraVar.TabIndex = 6;
            this.ttipQuoteWerksUnc.SetToolTip(this.txtExtraVar, "<FILE=^.xlsx|\"Select File\"> opens OpenFileDialog on matching files in the Source " +
                    "Directory or File.\r\n<FILENAME> allows selection of a file to import into the " +
                    "field.\r\n<FOLDER> - allows selection of a directory");
            // 
            // optExtraVar
            // 
            this.optExtraVar.AutoSize = true;
            this.optExtraVar.Location = new System.Drawing.Point(729, 313);
            this.optExtraVar.Name = "optExtraVar";
            this.optExtraVar.Size = new System.Drawing.Size(129, 21);
            this.optExtraVar.TabIndex = 44;
            this.optExtraVar.TabStop = true;
            this.optExtraVar.Text = "Import to Field";
            this.optExtraVar.UseVisualStyleBackColor = true;
            // 
            // optCustNumber
            // 
            this.optCustNumber.AutoSize = true;
            this.optCustNumber.Location = new System.Drawing.Point(393, 313);
            this.optCustNumber.Name = "optCustNumber";
            this.optCustNumber.Size = new System.Drawing.Size(124, 21);
            this.optCustNumber.TabIndex = 6;
            this.optCustNumber.Text = "Qt to Customer:";
            this.optCustNumber.UseVisualStyleBackColor = true;
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(555, 311);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.ReadOnly = true;
            this.txtCustomer.Size = new System.Drawing.Size(168, 25);
            this.txtCustomer.TabIndex = 6;
            // 
            // optTenderID
            // 
            this.optTenderID.AutoSize = true;
            this.optTenderID.Location = new System.Drawing.Point(12, 313);
            this.optTenderID.Name = "optTenderID";
            this.optTenderID.Size = new System.Drawing.Size(117, 21);
            this.optTenderID.TabIndex = 6;
            this.optTenderID.Text = "Total to Tender:";
            this.optTenderID.UseVisualStyleBackColor = true;
            // 
            // txtTenderID
            // 
            this.txtTenderID.Location = new System.Drawing.Point(177, 311);
            this.txtTenderID.Name = "txtTenderID";
            this.txtTenderID.ReadOnly = true;
            this.txtTenderID.Size = new System.Drawing.Size(536, 25);
            this.txtTenderID.TabIndex = 6;
            // 
            // optCRNumber
            // 
            this.optCRNumber.AutoSize = true;
            this.optCRNumber.Location = new System.Drawing.Point(12, 313);
            this.optCRNumber.Name = "optCRNumber";
            this.optCRNumber.Size = new System.Drawing.Size(145, 21);
            this.optCRNumber.TabIndex = 7;
            this.optCRNumber.TabStop = true;
            this.optCRNumber.Text = "Sales Rep or CR#:";
            this.ttipQuoteWerksUnc.SetToolTip(this.optCRNumber, "Select this option if this workflow will apply to CRs assigned to a Sales Rep and" +
                    " you intend to import this Comment Record Number.");
            this.optCRNumber.UseVisualStyleBackColor = true;
            this.optCRNumber.CheckedChanged += new System.EventHandler(this.optCRNumber_CheckedChanged);
            this.optCRNumber.Click += new System.EventHandler(this.optCRNumber_Click);
            // 
            // txtCRNumber
            // 
            this.txtCRNumber.Location = new System.Drawing.Point(177, 311);
            this.txtCRNumber.Name = "txtCRNumber";
            this.txtCRNumber.ReadOnly = true;
            this.txtCRNumber.Size = new System.Drawing.Size(536, 25);
            this.txtCRNumber.TabIndex = 7;
            this.txtCRNumber.Visible = false;
            // 
            // optQuoteNumber
            // 
            this.optQuoteNumber.AutoSize = true;
            this.optQuoteNumber.Checked = true;
            this.optQuoteNumber.Location = new System.Drawing.Point(12, 313);
            this.optQuoteNumber.Name = "optQuoteNumber";
            this.optQuoteNumber.Size = new System.Drawing.Size(124, 21);
            this.optQuoteNumber.TabIndex = 5;
            this.optQuoteNumber.TabStop = true;
            this.optQuoteNumber.Text = "Quote number:";
            this.ttipQuoteWerksUnc.SetToolTip(this.optQuoteNumber, "Select this option if this workflow will be used on a primary Linked Quote and yo" +
                    "u intend to import this Linked Quote Number.");
            this.optQuoteNumber.UseVisualStyleBackColor = true;
            this.optQuoteNumber.CheckedChanged += new System.EventHandler(this.optQuoteNumber_CheckedChanged);
            // 
            // txtQuote
            // 
            this.txtQuote.Location = new System.Drawing.Point(177, 311);
            this.txtQuote.Name = "txtQuote";
            this.txtQuote.ReadOnly = true;
            this.txtQuote.Size = new System.Drawing.Size(536, 25);
            this.txtQuote.TabIndex = 5;
            // 
            // optOrderNumber
            // 
            this.optOrderNumber.AutoSize = true;
            this.optOrderNumber.Location = new System.Drawing.Point(412, 313);
            this.optOrderNumber.Name = "optOrderNumber";
            this.optOrderNumber.Size = new System.Drawing.Size(105, 21);
            this.optOrderNumber.TabIndex = 8;
            this.optOrderNumber.Text = "Order number:";
            this.ttipQuoteWerksUnc.SetToolTip(this.optOrderNumber, "Select this option if this workflow will be used on a posted Quote and you need t" +
                    "o import the assigned Order Number.");
            this.optOrderNumber.UseVisualStyleBackColor = true;
            this.optOrderNumber.CheckedChanged += new System.EventHandler(this.optOrderNumber_CheckedChanged);
            this.optOrderNumber.Click += new System.EventHandler(this.optOrderNumber_Click);
            // 
            // txtOrder
            // 
            this.txtOrder.Location = new System.Drawing.Point(555, 311);
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.ReadOnly = true;
            this.txtOrder.Size = new System.Drawing.Size(167, 25);
            this.txtOrder.TabIndex = 8;
            // 
            // lblOr
            // 
            this.lblOr.AutoSize = true;
            this.lblOr.Location = new System.Drawing.Point(737, 313);
            this.lblOr.Name = "lblOr";
            this.lblOr.Size = new System.Drawing.Size(18, 17);
            this.lblOr.TabIndex = 42;
            this.lblOr.Text = "or";
            // 
            // cboConnectType
            // 
            this.cboConnectType.FormattingEnabled = true;
            this.cboConnectType.Items.AddRange(new object[] {
            "Native",
            "OLEDB"});
            this.cboConnectType.Location = new System.Drawing.Point(180, 89);
            this.cboConnectType.Name = "cboConnectType";
            this.cboConnectType.Size = new System.Drawing.Size(195, 25);
            this.cboConnectType.TabIndex = 1;
            // 
            // cboDBName
            // 
            this.cboDBName.FormattingEnabled = true;
            this.cboDBName.Location = new System.Drawing.Point(722, 89);
            this.cboDBName.Name = "cboDBName";
            this.cboDBName.Size = new System.Drawing.Size(460, 25);
            this.cboDBName.TabIndex = 3;
            // 
            // lblDBName
            // 
            this.lblDBName.AutoSize = true;
            this.lblDBName.Location = new System.Drawing.Point(716, 64);
            this.lblDBName.Name = "lblDBName";
            this.lblDBName.Size = new System.Drawing.Size(191, 17);
            this.lblDBName.TabIndex = 34;
            this.lblDBName.Text = "Integration Login  => Database";
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(379, 64);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(228, 17);
            this.lblServerName.TabIndex = 32;
            this.lblServerName.Text = "in Environment on SQL Server Path";
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(381, 89);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.ReadOnly = true;
            this.txtServerName.Size = new System.Drawing.Size(201, 25);
            this.txtServerName.TabIndex = 2;
            // 
            // lblConnectType
            // 
            this.lblConnectType.AutoSize = true;
            this.lblConnectType.Location = new System.Drawing.Point(181, 64);
            this.lblConnectType.Name = "lblConnectType";
            this.lblConnectType.Size = new System.Drawing.Size(89, 17);
            this.lblConnectType.TabIndex = 30;
            this.lblConnectType.Text = "Connection";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(181, 117);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(172, 25);
            this.txtPassword.TabIndex = 4;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(183, 143);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(70, 17);
            this.lblPassword.TabIndex = 27;
            this.lblPassword.Text = "Password";
            // 
            // cboLogin
            // 
            this.cboLogin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLogin.FormattingEnabled = true;
            this.cboLogin.Items.AddRange(new object[] {
            "QuoteWerks",
            "NEW"});
            this.cboLogin.Location = new System.Drawing.Point(4, 89);
            this.cboLogin.Name = "cboLogin";
            this.cboLogin.Size = new System.Drawing.Size(172, 25);
            this.cboLogin.TabIndex = 0;
            this.cboLogin.TextChanged += new System.EventHandler(this.cboLogin_TextChanged);
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(4, 64);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(39, 17);
            this.lblLogin.TabIndex = 22;
            this.lblLogin.Text = "Login";
            // 
            // chkShowCreds
            // 
            this.chkShowCreds.AutoSize = true;
            this.chkShowCreds.Location = new System.Drawing.Point(359, 118);
            this.chkShowCreds.Name = "chkShowCreds";
            this.chkShowCreds.Size = new System.Drawing.Size(126, 21);
            this.chkShowCreds.TabIndex = 5;
            this.chkShowCreds.Text = "Show Credential";
            this.chkShowCreds.UseVisualStyleBackColor = true;
            this.chkShowCreds.CheckedChanged += new System.EventHandler(this.chkShowCreds_CheckedChanged);
            // 
            // grpActionURLs
            // 
            this.grpActionURLs.Controls.Add(this.btnOpenPdf);
            this.grpActionURLs.Controls.Add(this.txtActionURLs);
            this.grpActionURLs.Location = new System.Drawing.Point(177, 547);
            this.grpActionURLs.Name = "grpActionURLs";
            this.grpActionURLs.Size = new System.Drawing.Size(1000, 92);
            this.grpActionURLs.TabIndex = 21;
            this.grpActionURLs.TabStop = false;
            this.grpActionURLs.Text = "Action URL(s) - Used in Command";
            // 
            // btnOpenPdf
            // 
            this.btnOpenPdf.Enabled = false;
            this.btnOpenPdf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenPdf.Location = new System.Drawing.Point(661, 51);
            this.btnOpenPdf.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOpenPdf.Name = "btnOpenPdf";
            this.btnOpenPdf.Size = new System.Drawing.Size(172, 25);
            this.btnOpenPdf.TabIndex = 9;
            this.btnOpenPdf.Text = "&Open PDF (Opt. in Orders)";
            this.btnOpenPdf.Click += new System.EventHandler(this.btnOpenPdf_Click);
            // 
            // txtActionURLs
            // 
            this.txtActionURLs.AcceptsReturn = true;
            this.txtActionURLs.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtActionURLs.Location = new System.Drawing.Point(6, 22);
            this.txtActionURLs.Name = "txtActionURLs";
            this.txtActionURLs.Size = new System.Drawing.Size(986, 25);
            this.txtActionURLs.TabIndex = 10;
            this.ttipQuoteWerksUnc.SetToolTip(this.txtActionURLs, "<FILE=^.xlsx|\"Select File\"> opens OpenFileDialog on matching files in the Source " +
                    "Directory or File.\r\n<STOREDFILE> must be preceded by a repositioning action. ex" +
                    ". QW,QuoteHome,ChooseQuoteByNumber,$QUOTE_ID");
            this.txtActionURLs.TextChanged += new System.EventHandler(this.optOrders_TextChanged);
            this.txtActionURLs.LostFocus += new System.EventHandler(this.txtActionURLs_LostFocus);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblEndsWith);
            this.groupBox1.Controls.Add(this.verticalSeparator2);
            this.groupBox1.Controls.Add(this.txtMultiFileSearch);
            this.groupBox1.Controls.Add(this.cboIterationOrder);
            this.groupBox1.Controls.Add(this.lblIterationOrder);
            this.groupBox1.Controls.Add(this.chkIsKeepFirstMulti);
            this.groupBox1.Controls.Add(this.txtMultiFileMax);
            this.groupBox1.Controls.Add(this.lblMultiFileMax);
            this.groupBox1.Controls.Add(this.txtMultiFileSortRegex);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkIsMultiFile);
            this.groupBox1.Location = new System.Drawing.Point(177, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1008, 135);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // lblEndsWith
            // 
            this.lblEndsWith.AutoSize = true;
            this.lblEndsWith.Location = new System.Drawing.Point(467, 84);
            this.lblEndsWith.Name = "lblEndsWith";
            this.lblEndsWith.Size = new System.Drawing.Size(184, 17);
            this.lblEndsWith.TabIndex = 31;
            this.lblEndsWith.Text = "matching this Ending Pattern";
            // 
            // verticalSeparator2
            // 
            this.verticalSeparator2.BackColor = System.Drawing.Color.DarkGray;
            this.verticalSeparator2.Location = new System.Drawing.Point(450, 18);
            this.verticalSeparator2.Name = "verticalSeparator2";
            this.verticalSeparator2.Size = new System.Drawing.Size(1, 100);
            this.verticalSeparator2.TabIndex = 30;
            // 
            // txtMultiFileSearch
            // 
            this.txtMultiFileSearch.Location = new System.Drawing.Point(657, 80);
            this.txtMultiFileSearch.Name = "txtMultiFileSearch";
            this.txtMultiFileSearch.Size = new System.Drawing.Size(339, 25);
            this.txtMultiFileSearch.TabIndex = 1;
            // 
            // cboIterationOrder
            // 
            this.cboIterationOrder.FormattingEnabled = true;
            this.cboIterationOrder.Location = new System.Drawing.Point(324, 44);
            this.cboIterationOrder.Name = "cboIterationOrder";
            this.cboIterationOrder.Size = new System.Drawing.Size(120, 25);
            this.cboIterationOrder.TabIndex = 225;
            // 
            // lblIterationOrder
            // 
            this.lblIterationOrder.AutoSize = true;
            this.lblIterationOrder.Location = new System.Drawing.Point(199, 46);
            this.lblIterationOrder.Name = "lblIterationOrder";
            this.lblIterationOrder.Size = new System.Drawing.Size(104, 17);
            this.lblIterationOrder.TabIndex = 34;
            this.lblIterationOrder.Text = "Iteration Order:";
            // 
            // chkIsKeepFirstMulti
            // 
            this.chkIsKeepFirstMulti.AutoSize = true;
            this.chkIsKeepFirstMulti.Location = new System.Drawing.Point(660, 110);
            this.chkIsKeepFirstMulti.Name = "chkIsKeepFirstMulti";
            this.chkIsKeepFirstMulti.Size = new System.Drawing.Size(245, 21);
            this.chkIsKeepFirstMulti.TabIndex = 2;
            this.chkIsKeepFirstMulti.Text = "retain only one instance of matches";
            this.chkIsKeepFirstMulti.UseVisualStyleBackColor = true;
            // 
            // txtMultiFileMax
            // 
            this.txtMultiFileMax.Location = new System.Drawing.Point(324, 12);
            this.txtMultiFileMax.Name = "txtMultiFileMax";
            this.txtMultiFileMax.Size = new System.Drawing.Size(120, 25);
            this.txtMultiFileMax.TabIndex = 0;
            // 
            // lblMultiFileMax
            // 
            this.lblMultiFileMax.AutoSize = true;
            this.lblMultiFileMax.Location = new System.Drawing.Point(199, 15);
            this.lblMultiFileMax.Name = "lblMultiFileMax";
            this.lblMultiFileMax.Size = new System.Drawing.Size(122, 17);
            this.lblMultiFileMax.TabIndex = 30;
            this.lblMultiFileMax.Text = "Max Instances:";
            // 
            // txtMultiFileSortRegex
            // 
            this.txtMultiFileSortRegex.Location = new System.Drawing.Point(661, 44);
            this.txtMultiFileSortRegex.Name = "txtMultiFileSortRegex";
            this.txtMultiFileSortRegex.Size = new System.Drawing.Size(335, 25);
            this.txtMultiFileSortRegex.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(469, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 17);
            this.label1.TabIndex = 31;
            this.label1.Text = "Order files by this RegEx";
            // 
            // chkIsMultiFile
            // 
            this.chkIsMultiFile.AutoSize = true;
            this.chkIsMultiFile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsMultiFile.Location = new System.Drawing.Point(6, 49);
            this.chkIsMultiFile.Name = "chkIsMultiFile";
            this.chkIsMultiFile.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.chkIsMultiFile.Size = new System.Drawing.Size(187, 21);
            this.chkIsMultiFile.TabIndex = 0;
            this.chkIsMultiFile.Text = "Multi File Import Wizard";
            this.chkIsMultiFile.UseVisualStyleBackColor = true;
            this.chkIsMultiFile.CheckedChanged += new System.EventHandler(this.chkIsMultiFile_CheckedChanged);
            // 
            // lblFilterList
            // 
            this.lblFilterList.AutoSize = true;
            this.lblFilterList.Location = new System.Drawing.Point(27, 94);
            this.lblFilterList.Name = "lblFilterList";
            this.lblFilterList.Size = new System.Drawing.Size(149, 17);
            this.lblFilterList.TabIndex = 15;
            this.lblFilterList.Text = "Appropriate File Types";
            // 
            // txtFilterList
            // 
            this.txtFilterList.Location = new System.Drawing.Point(13, 111);
            this.txtFilterList.Name = "txtFilterList";
            this.txtFilterList.ReadOnly = true;
            this.txtFilterList.Size = new System.Drawing.Size(164, 25);
            this.txtFilterList.TabIndex = 14;
            // 
            // lblFilePath
            // 
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.Location = new System.Drawing.Point(180, 19);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(165, 17);
            this.lblFilePath.TabIndex = 13;
            this.lblFilePath.Text = "Input File or Directory Path";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(178, 36);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(1005, 25);
            this.txtFilePath.TabIndex = 3;
            this.ttipQuoteWerksUnc.SetToolTip(this.txtFilePath, resources.GetString("txtFilePath.ToolTip"));
            // 
            // txtExitURL
            // 
            this.txtExitURL.Location = new System.Drawing.Point(849, 873);
            this.txtExitURL.Name = "txtExitURL";
            this.txtExitURL.Size = new System.Drawing.Size(176, 25);
            this.txtExitURL.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(849, 849);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 17);
            this.label2.TabIndex = 13;
            // 
            // txtErrorURL
            // 
            this.txtErrorURL.Location = new System.Drawing.Point(661, 873);
            this.txtErrorURL.Name = "txtErrorURL";
            this.txtErrorURL.Size = new System.Drawing.Size(180, 25);
            this.txtErrorURL.TabIndex = 1;
            // 
            // txtExportDataFormat
            // 
            this.txtExportDataFormat.Location = new System.Drawing.Point(511, 873);
            this.txtExportDataFormat.Name = "txtExportDataFormat";
            this.txtExportDataFormat.Size = new System.Drawing.Size(142, 25);
            this.txtExportDataFormat.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(661, 849);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(175, 17);
            this.label15.TabIndex = 8;
            // 
            // lblExportDataFormat
            // 
            this.lblExportDataFormat.AutoSize = true;
            this.lblExportDataFormat.Location = new System.Drawing.Point(511, 849);
            this.lblExportDataFormat.Name = "lblExportDataFormat";
            this.lblExportDataFormat.Size = new System.Drawing.Size(140, 17);
            this.lblExportDataFormat.TabIndex = 7;
            // 
            // lblCompareFiles
            // 
            this.lblCompareFiles.AutoSize = true;
            this.lblCompareFiles.Location = new System.Drawing.Point(180, 849);
            this.lblCompareFiles.Name = "lblCompareFiles";
            this.lblCompareFiles.Size = new System.Drawing.Size(123, 17);
            this.lblCompareFiles.TabIndex = 5;
            this.lblCompareFiles.Text = "Operation Mode";
            // 
            // cboProcessingMode
            // 
            this.cboProcessingMode.FormattingEnabled = true;
            this.cboProcessingMode.Items.AddRange(new object[] {
            "error",
            "audit",
            "alert",
            "normal"});
            this.cboProcessingMode.Location = new System.Drawing.Point(178, 873);
            this.cboProcessingMode.Name = "cboProcessingMode";
            this.cboProcessingMode.Size = new System.Drawing.Size(325, 25);
            this.cboProcessingMode.TabIndex = 0;
            // 
            // optOrders
            // 
            this.optOrders.AcceptsReturn = true;
            this.optOrders.Location = new System.Drawing.Point(12, 678);
            this.optOrders.Name = "optOrders";
            this.optOrders.Size = new System.Drawing.Size(163, 25);
            this.optOrders.TabIndex = 48;
            this.optOrders.Visible = false;
            // 
            // lblOptOrders
            // 
            this.lblOptOrders.AutoSize = true;
            this.lblOptOrders.Location = new System.Drawing.Point(10, 660);
            this.lblOptOrders.Name = "lblOptOrders";
            this.lblOptOrders.Size = new System.Drawing.Size(155, 17);
            this.lblOptOrders.TabIndex = 24;
            this.lblOptOrders.Text = "Optorder String Clipboard";
            this.lblOptOrders.Visible = false;
            // 
            // verticalSeparator
            // 
            this.verticalSeparator.BackColor = System.Drawing.Color.DarkGray;
            this.verticalSeparator.Location = new System.Drawing.Point(623, 12);
            this.verticalSeparator.Name = "verticalSeparator";
            this.verticalSeparator.Size = new System.Drawing.Size(1, 30);
            this.verticalSeparator.TabIndex = 26;
            // 
            // cboEnvironment
            // 
            this.cboEnvironment.FormattingEnabled = true;
            this.cboEnvironment.Items.AddRange(new object[] {
            "Sandbox",
            "Staging",
            "Production",
            "External"});
            this.cboEnvironment.Location = new System.Drawing.Point(633, 12);
            this.cboEnvironment.Name = "cboEnvironment";
            this.cboEnvironment.Size = new System.Drawing.Size(180, 25);
            this.cboEnvironment.TabIndex = 2;
            this.cboEnvironment.Visible = false;
            this.cboEnvironment.SelectedIndexChanged += new System.EventHandler(this.cboEnvironment_SelectedIndexChanged);
            // 
            // ttipQuoteWerksUnc
            // 
            this.ttipQuoteWerksUnc.AutoPopDelay = 10000;
            this.ttipQuoteWerksUnc.InitialDelay = 500;
            this.ttipQuoteWerksUnc.IsBalloon = true;
            this.ttipQuoteWerksUnc.ReshowDelay = 100;
            // 
            // ConnectionForm
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1230, 918);
            this.Controls.Add(this.lblOptOrders);
            this.Controls.Add(this.optOrders);
            this.Controls.Add(this.verticalSeparator);
            this.Controls.Add(this.grpInputControls);
            this.Controls.Add(this.cboEnvironment);
            this.Controls.Add(this.cmdOK);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuoteWerks Workflow Maker";
            this.Load += new System.EventHandler(this.ConnectionForm_Load);
            this.ResizeEnd += new System.EventHandler(this.ConnectionForm_ResizeEnd);
            this.grpInputControls.ResumeLayout(false);
            this.grpInputControls.PerformLayout();
            this.grpActionURLs.ResumeLayout(false);
            this.grpActionURLs.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.GroupBox grpInputControls;
        private System.Windows.Forms.ComboBox cboProcessingMode;
        private System.Windows.Forms.Label lblCompareFiles;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtErrorURL;
        private System.Windows.Forms.TextBox txtExportDataFormat;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblExportDataFormat;
        private System.Windows.Forms.TextBox optOrders;
        private System.Windows.Forms.Label lblOptOrders;
        private System.Windows.Forms.Label verticalSeparator;
        private System.Windows.Forms.ComboBox cboEnvironment;
        private System.Windows.Forms.Label lblFilterList;
        private System.Windows.Forms.TextBox txtFilterList;
        private System.Windows.Forms.Label lblFilePath;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.TextBox txtExitURL;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblEndsWith;
        private System.Windows.Forms.Label verticalSeparator2;
        private System.Windows.Forms.TextBox txtMultiFileSearch;
        private System.Windows.Forms.ComboBox cboIterationOrder;
        private System.Windows.Forms.Label lblIterationOrder;
        private System.Windows.Forms.CheckBox chkIsKeepFirstMulti;
        private System.Windows.Forms.TextBox txtMultiFileMax;
        private System.Windows.Forms.Label lblMultiFileMax;
        private System.Windows.Forms.TextBox txtMultiFileSortRegex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkIsMultiFile;
        private System.Windows.Forms.GroupBox grpActionURLs;
        private System.Windows.Forms.Button btnOpenPdf;
        private System.Windows.Forms.TextBox txtActionURLs;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.CheckBox chkShowCreds;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.ComboBox cboLogin;
        public System.Windows.Forms.ComboBox cboConnectType;
        public System.Windows.Forms.Label lblConnectType;
        public System.Windows.Forms.ComboBox cboDBName;
        public System.Windows.Forms.Label lblDBName;
        public System.Windows.Forms.Label lblServerName;
        public System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.RadioButton optExtraVar;
        private System.Windows.Forms.RadioButton optCustNumber;
        public System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.RadioButton optTenderID;
        public System.Windows.Forms.TextBox txtTenderID;
        private System.Windows.Forms.RadioButton optCRNumber;
        public System.Windows.Forms.TextBox txtCRNumber;
        private System.Windows.Forms.RadioButton optQuoteNumber;
        public System.Windows.Forms.TextBox txtQuote;
        private System.Windows.Forms.RadioButton optOrderNumber;
        public System.Windows.Forms.TextBox txtOrder;
        public System.Windows.Forms.Label lblOr;
        public System.Windows.Forms.Label lblExtraVar;
        public System.Windows.Forms.TextBox txtExtraVar;
        private System.Windows.Forms.ToolTip ttipQuoteWerksUnc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Button btnAbout;
    }
}
