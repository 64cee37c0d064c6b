/*
 * Runs the main window of a question-authoring desktop program: it enforces a single running
 * instance, hosts each open document as an MDI child, and builds the shared menu and toolbar. Main
 * validates the license and checks for a running instance. If one exists, it sends that window the
 * file path through WM_COPYDATA and returns. Otherwise it creates the form and tags its handle so
 * later instances can find it. OnLoad docks this form's toolbar and menu, then handles
 * command-line arguments. New, open, import and recent-file actions all create SimpleChildForm
 * children through newDocument or openDocument. OnMdiChildActivate swaps the docked menu and
 * toolbar for those of whichever child is active.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using Crownwood.Magic.Menus;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using Shared;
using Shared.BaseForms;
using Shared.Controls;
using Shared.Miscellenous;



namespace QuestionWriter
{
    // 004's namespace Utilities would hide the shared one.
    using Utilities = Shared.Miscellenous.Utilities;

    /// <summary>
    /// Main calls LicenseManager.Validate on this type before its try block, so this provider's
    /// check runs first and a failure is not handled by Main's catch.
    /// </summary>
    [LicenseProvider(typeof(Licensing.LicenseKeyProvider))]
	public class MainForm : BaseForm
	{
        /// <summary>
        /// Win32 message id used both to send a path from a second instance in bringToFront and to
        /// receive it in WndProc.
        /// </summary>
        private const int WM_COPYDATA = 74;

        #region windows app
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer menu holding the File item and menuItem4, whose child items are created in
        /// InitializeComponent without text or handlers.
        /// </summary>
        private AdMainMenu mainMenu;
        
        /// <summary>
        /// The File menu is set to MergeItems, so its children merge with a child form's File items
        /// by their MergeOrder values (1, 2, 12, 13, 14).
        /// </summary>
        private MenuItem menuItem1;
        private MenuItem editMenuItem;
        private MenuItem openMenuItem;
        private MenuItem importMenu;
        private MenuItem menuItem3;
        private MenuItem menuItem2;

        private MenuItem menuItem4;
        private MenuItem menuItem5;
        private MenuItem menuItem6;
        private MenuItem menuItem7;
        private MenuItem menuItem8;
        private MenuItem menuItem9;
        private MenuItem menuItem10;
        private MenuItem menuItem11;
        private MenuItem menuItem12;
        private MenuItem menuItem13;
        private MenuItem menuItem14;
        private MenuItem menuItem15;
        private MenuItem menuItem16;
        private MenuItem menuItem17;
        private MenuItem menuItem18;
        private MenuItem menuItem19;
        
        private SaveFileDialog saveFileDialog1;        

        #endregion
        
        private MenuItem miSep;
        private OpenFileDialog openTemplate;
        private OpenFileDialog importFile;
        /// <summary>
        /// Docked on the right and created hidden; nothing in this form shows it.
        /// </summary>
        private CurrentDocuments currentDocuments;
        private AdToolBar toolBar1;
        private Label label1;
        /// <summary>
        /// Its designer filter is replaced in the constructor by MainForm.FileFilter.
        /// </summary>
        private OpenFileDialog openDocumentFile;
		
		/// <summary>
		/// This form's own command menu, built in InitializeMenus and docked in OnLoad; it is shown
		/// again whenever no SimpleChildForm is active.
		/// </summary>
		public MenuControl menuControl;
        /// <summary>
        /// Whichever MenuControl is docked now, either menuControl or the active child's;
        /// OnMdiChildActivate compares against it to avoid re-docking the same menu.
        /// </summary>
        public MenuControl currentMenuControl;
        /// <summary>
        /// Separator placed after the recent-file entries; AddRecentList hides it when there are no
        /// entries.
        /// </summary>
        private MenuCommand cmdRecentList;
        private MenuCommand cmdOpen;
        /// <summary>
        /// Top "Toolbox" command; recent-file entries are inserted into its children starting at
        /// index 3.
        /// </summary>
        private MenuCommand cmdTop;
        /// <summary>
        /// Set by Main after construction and read in setupWindow during OnLoad, so it must be
        /// assigned before Application.Run.
        /// </summary>
        private string[] args;
        /// <summary>
        /// Cleared only in command-line batch mode in setupWindow; suppressDialog reports its
        /// inverse.
        /// </summary>
        private bool loadDialog = true;
        private ToolBar toolBar;
        /// <summary>
        /// Toolbar currently docked, tracked in step with currentMenuControl.
        /// </summary>
        private ToolBar currentToolBar;
        private ImageList imageList;
        private ToolBarButton newButton;
        private ToolBarButton openButton;

        /// <summary>
        /// Suffix appended to message keys, for example "New" + "Question" gives "NewQuestion", and
        /// "untitledDocument" + "Question" gives "untitledDocumentQuestion".
        /// </summary>
        public static string typeOfDocument = "Question";
        public static string FileFilter = "QWZ Document|*.qwz|QWS Document|*.qws";
        /// <summary>
        /// Compared against a lowercased extension in mnuOpen_File, so it must stay lowercase to
        /// match.
        /// </summary>
        public static string fileExtension = ".qwz";
        /// <summary>
        /// The four page addresses are opened through the shell by the Help menu handlers.
        /// </summary>
        public static string HelpPage = "http://www.quizauthor.example/help.html";
        public static string QuickGuidePage = "http://www.quizauthor.example/quickguide.html";
        public static string TrackerPage = "http://www.quizauthor.example/tracker.html";
        public static string BuyPage = "http://www.quizauthor.example/buy.html";

        #region Main Menu
        /// <summary>
        /// Designer-style setup between SuspendLayout and ResumeLayout(false). toolBar and the
        /// MenuControl are not added to Controls here; OnLoad adds them. The new and open buttons
        /// get image indexes 0 and 1 and sit at button positions 0 and 1, which
        /// toolBar1_ButtonClick relies on. Button texts come from the same message keys as the menu
        /// commands.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.mainMenu = new AdMainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.editMenuItem = new System.Windows.Forms.MenuItem();
            this.openMenuItem = new System.Windows.Forms.MenuItem();
            this.importMenu = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.miSep = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openDocumentFile = new System.Windows.Forms.OpenFileDialog();
            this.openTemplate = new System.Windows.Forms.OpenFileDialog();
            this.importFile = new System.Windows.Forms.OpenFileDialog();
            this.currentDocuments = new Shared.Controls.CurrentDocuments();
            this.toolBar1 = new Shared.Controls.AdToolBar();
            this.label1 = new System.Windows.Forms.Label();
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.newButton = new System.Windows.Forms.ToolBarButton();
            this.openButton = new System.Windows.Forms.ToolBarButton();	
            this.SuspendLayout();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4});
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem5,
            this.menuItem13,
            this.menuItem6,
            this.menuItem7,
            this.menuItem17,
            this.menuItem8,
            this.menuItem9,
            this.menuItem14,
            this.menuItem16,
            this.menuItem10,
            this.menuItem15,
            this.menuItem11,
            this.menuItem12,
            this.menuItem18});
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.editMenuItem,
            this.openMenuItem,
            this.importMenu,
            this.menuItem3,
            this.miSep,
            this.menuItem2});
            this.menuItem1.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.menuItem1.Text = "&File";
            this.editMenuItem.Index = 0;
            this.editMenuItem.MergeOrder = 1;
            this.editMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.editMenuItem.Text = "&New document";
            this.editMenuItem.Click += new System.EventHandler(this.mnuNew_Click);
            this.openMenuItem.Index = 1;
            this.openMenuItem.MergeOrder = 2;
            this.openMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.openMenuItem.Text = "&Open document";
            this.openMenuItem.Click += new System.EventHandler(this.mnuOpen_Click);
            this.menuItem3.Index = 2;
            this.menuItem3.MergeOrder = 12;
            this.menuItem3.Text = "-";
            this.miSep.Index = 3;
            this.miSep.MergeOrder = 13;
            this.miSep.Text = "-";
            this.menuItem2.Index = 4;
            this.menuItem2.MergeOrder = 14;
            this.menuItem2.Text = "E&xit";
            this.menuItem2.Click += new System.EventHandler(this.mnuExit_Click);
            this.openDocumentFile.Filter = "QWZ Document|*.qwz|QWS Document|*.qws";
            this.openTemplate.Filter = "QWS Template|*.qws";
            this.openTemplate.Title = "Select a template";
            this.importFile.Filter = "QWS Document|*.qws|QWZ Document|*.qwz";

            this.currentDocuments.Dock = System.Windows.Forms.DockStyle.Right;
            this.currentDocuments.Location = new System.Drawing.Point(458, 0);
            this.currentDocuments.Name = "currentDocuments";
            this.currentDocuments.Size = new System.Drawing.Size(150, 353);
            this.currentDocuments.TabIndex = 1;
            this.currentDocuments.Visible = false;

            // 
            // toolBar1
            // 
            this.toolBar1.Divider = false;
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(39, 353);
            this.toolBar1.TabIndex = 5;
            this.toolBar1.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(39, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(419, 104);
            this.label1.TabIndex = 7;
            this.label1.Text = "Drag and drop a qws or qwz file here to open the document";
            this.label1.Visible = false;
            // 
            // toolBar
            // 
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {this.newButton,this.openButton});
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.imageList;
            this.toolBar.Location = new System.Drawing.Point(39, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(419, 54);
            this.toolBar.TabIndex = 9;
            
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(28, 28);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;

            this.newButton.Text = Shared.Miscellenous.Messages.GetString("New" + typeOfDocument);
            this.openButton.Text = Shared.Miscellenous.Messages.GetString("Open" + typeOfDocument);
            
            this.newButton.ImageIndex = 0;
            this.openButton.ImageIndex = 1;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(608, 353);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.currentDocuments);
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.Text = "Question Writer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the command tree for this form's MenuControl. The control is configured here but
        /// only added to Controls in OnLoad. The top-level commands depend on the license: Basic
        /// and Standard get Toolbox, Language and Help, while any other license also gets Import
        /// and the license submenu. The Toolbox submenu ends with the recent-file list, which is
        /// filled by AddRecentList.
        /// </summary>
        private void InitializeMenus(){

			// MenuControl
			menuControl = new MenuControl();
			
			// Menu Docking
			menuControl.Dock = System.Windows.Forms.DockStyle.Top;
			
			// Associate MenuControl with the Form it is to control
			menuControl.MdiContainer = this;
			
			// Make sure it is above everything else
			menuControl.BringToFront();

			// Repaints the form before the command tree is built.
			this.Refresh();

			// Setup the command tree
			
			cmdTop = new MenuCommand (Shared.Miscellenous.Messages.GetString("Toolbox"),Shared.Constants.menuIconsList,-1);

            // Import menu
            MenuCommand mnuImport = new MenuCommand(Shared.Miscellenous.Messages.GetString("ImportDocument"));
            // Each import format is its own child command of the Import menu, added one at a time.
            MenuCommand mnuImportTextFormat = new MenuCommand(Shared.Miscellenous.Messages.GetString("ImportDocumentTextFormat"));
            mnuImportTextFormat.Click += new System.EventHandler(this.mnuImportTextFormat_Click);
            mnuImport.MenuCommands.AddRange(new MenuCommand[] { mnuImportTextFormat });
            MenuCommand mnuImportMoodleFormat = new MenuCommand(Shared.Miscellenous.Messages.GetString("ImportDocumentMoodleFormat"));
            mnuImportMoodleFormat.Click += new System.EventHandler(this.mnuImportMoodleFormat_Click);
            mnuImport.MenuCommands.AddRange(new MenuCommand[] { mnuImportMoodleFormat });

            // Language menu
            MenuCommand mnuLanguage = new MenuCommand(Shared.Miscellenous.Messages.GetString("Language"));
            // Language names are fixed English labels, not message lookups, so they read the same
            // in every UI language.
            MenuCommand mnuEnglish = new MenuCommand("&English");
            mnuEnglish.Click += new System.EventHandler(this.mnuEnglish_Click);
            MenuCommand mnuDanish = new MenuCommand("&Danish");
            mnuDanish.Click += new System.EventHandler(this.mnuDanish_Click);
            MenuCommand mnuFrench = new MenuCommand("&French");
            mnuFrench.Click += new System.EventHandler(this.mnuFrench_Click);
            MenuCommand mnuGerman = new MenuCommand("&German");
            mnuGerman.Click += new System.EventHandler(this.mnuGerman_Click);
            MenuCommand mnuPolish = new MenuCommand("&Polish");
            mnuPolish.Click += new System.EventHandler(this.mnuPolish_Click);
            MenuCommand mnuIcelandic = new MenuCommand("&Icelandic");
            mnuIcelandic.Click += new System.EventHandler(this.mnuIcelandic_Click);
            MenuCommand mnuSpanish = new MenuCommand("&Spanish");
            mnuSpanish.Click += new System.EventHandler(this.mnuSpanish_Click);
            MenuCommand mnuTurkish = new MenuCommand("&Turkish");
            mnuTurkish.Click += new System.EventHandler(this.mnuTurkish_Click);
            MenuCommand mnuJapanese = new MenuCommand("&Japanese");
            mnuJapanese.Click += new System.EventHandler(this.mnuJapanese_Click);
            MenuCommand mnuPortuguese = new MenuCommand("&Portuguese");
            mnuPortuguese.Click += new System.EventHandler(this.mnuPortuguese_Click);
            MenuCommand mnuSwedish = new MenuCommand("&Swedish");
            mnuSwedish.Click += new System.EventHandler(this.mnuSwedish_Click);
            MenuCommand mnuNorwegian = new MenuCommand("&Norwegian");
            mnuNorwegian.Click += new System.EventHandler(this.mnuNorwegian_Click);
            MenuCommand mnuItalian = new MenuCommand("&Italian");
            mnuItalian.Click += new System.EventHandler(this.mnuItalian_Click);
            MenuCommand mnuKorean = new MenuCommand("&Korean");
            mnuKorean.Click += new System.EventHandler(this.mnuKorean_Click);
            MenuCommand mnuDutch = new MenuCommand("&Dutch");
            mnuDutch.Click += new System.EventHandler(this.mnuDutch_Click);

            // Ticks the command matching the current culture's two-letter code; any code not
            // listed, for example "zh", leaves English ticked.
            string language = Shared.ProgramSettings.systemCulture.TwoLetterISOLanguageName;
            if (language.Equals("ja"))
            {
                mnuJapanese.Checked = true;
            }
            else if (language.Equals("fr"))
            {
                mnuFrench.Checked = true;
            }
            else if (language.Equals("de"))
            {
                mnuGerman.Checked = true;
            }
            else if (language.Equals("pl"))
            {
                mnuPolish.Checked = true;
            }
            else if (language.Equals("es"))
            {
                mnuSpanish.Checked = true;
            }
            else if (language.Equals("is"))
            {
                mnuIcelandic.Checked = true;
            }
            else if (language.Equals("tr"))
            {
                mnuTurkish.Checked = true;
            }
            else if (language.Equals("da"))
            {
                mnuDanish.Checked = true;
            }
            else if (language.Equals("pt"))
            {
                mnuPortuguese.Checked = true;
            }
            else if (language.Equals("sv"))
            {
                mnuSwedish.Checked = true;
            }
            else if (language.Equals("it"))
            {
                mnuItalian.Checked = true;
            }
            else if (language.Equals("nb"))
            {
                mnuNorwegian.Checked = true;
            }
            else if (language.Equals("nl"))
            {
                mnuDutch.Checked = true;
            }
            else if (language.Equals("ko"))
            {
                mnuKorean.Checked = true;
            }
            else
            {
                mnuEnglish.Checked = true;
            }

            // Display order is English first, then alphabetical, with Japanese and Korean last; it
            // differs from the order of the checks above.
            mnuLanguage.MenuCommands.AddRange(new MenuCommand[] { mnuEnglish, mnuDanish, mnuDutch, mnuFrench, mnuGerman, mnuIcelandic, mnuItalian, mnuNorwegian, mnuPolish, mnuPortuguese, mnuSpanish, mnuSwedish, mnuTurkish, mnuJapanese, mnuKorean });
            
            // Version Menu
            MenuCommand mnuBasic = new MenuCommand("Basic");
            mnuBasic.Click += new System.EventHandler(this.mnuBasic_Click);
            MenuCommand mnuStandard = new MenuCommand("Standard");
            mnuStandard.Click += new System.EventHandler(this.mnuStandard_Click);
            MenuCommand mnuPro = new MenuCommand("Professional");
            mnuPro.Click += new System.EventHandler(this.mnuPro_Click);

            // Only one of the three is ticked, chosen by an exact string match; any other version
            // value ticks none.
            if (Shared.ProgramSettings.version.Equals("Basic"))
            {
                mnuBasic.Checked = true;
            }
            else if (Shared.ProgramSettings.version.Equals("Standard"))
            {
                mnuStandard.Checked = true;
            }
            else if (Shared.ProgramSettings.version.Equals("Pro"))
            {
                mnuPro.Checked = true;
            }

            // Help submenu; the buy command is included only under a Basic license.
            MenuCommand helpCommand = new MenuCommand(Shared.Miscellenous.Messages.GetString("Help"));

            MenuCommand aboutCommand = new MenuCommand(Shared.Miscellenous.Messages.GetString("About"));
            aboutCommand.Click += new System.EventHandler(this.cmdAbout_Click);

            MenuCommand manualCommand = new MenuCommand(Shared.Miscellenous.Messages.GetString("UserManual"));
            manualCommand.Click += new System.EventHandler(this.cmdManual_Click);

            MenuCommand quickGuideCommand = new MenuCommand(Shared.Miscellenous.Messages.GetString("QuickHelpGuide"));
            quickGuideCommand.Click += new System.EventHandler(this.cmdQuickGuide_Click);
            quickGuideCommand.Shortcut = System.Windows.Forms.Shortcut.F1;

            MenuCommand trackerCommand = new MenuCommand(Shared.Miscellenous.Messages.GetString("Tracker"));
            trackerCommand.Click += new System.EventHandler(this.cmdTracker_Click);

            // Holds only the deactivate command, and is shown only when the license is neither
            // Basic nor Standard.
            MenuCommand proLicenseCommand = new MenuCommand(Shared.Miscellenous.Messages.GetString("LicenseProMenu"));

            MenuCommand deactivateCommand = new MenuCommand(Shared.Miscellenous.Messages.GetString("Deactivate"));
            deactivateCommand.Click += new System.EventHandler(this.cmdDeactivate_Click);

            MenuCommand buyCommand = new MenuCommand(Shared.Miscellenous.Messages.GetString("PurchasenewVersion"));
            buyCommand.Click += new System.EventHandler(this.cmdBuy_Click);

            if (Shared.Miscellenous.Utilities.IsBasicLicense())
            {
                helpCommand.MenuCommands.AddRange(new MenuCommand[] {aboutCommand, manualCommand, quickGuideCommand, trackerCommand, buyCommand});
            }
            else
            {
                helpCommand.MenuCommands.AddRange(new MenuCommand[] { aboutCommand, manualCommand,quickGuideCommand, trackerCommand });
            }
            proLicenseCommand.MenuCommands.AddRange(new MenuCommand[] { deactivateCommand });
            // The two license checks together select the shorter top-level menu.
            if (Shared.Miscellenous.Utilities.IsBasicLicense() || Shared.Miscellenous.Utilities.IsStandardLicense())
			{
				menuControl.MenuCommands.AddRange(new
					MenuCommand[]{cmdTop,mnuLanguage,helpCommand});
			}
			else
			{
				menuControl.MenuCommands.AddRange(new
					MenuCommand[]{cmdTop,mnuImport,mnuLanguage,helpCommand,proLicenseCommand});
			}
          

            // Texts come from the same keys as the toolbar buttons, so both read alike.
            MenuCommand cmdNew = new MenuCommand(Shared.Miscellenous.Messages.GetString("New" + typeOfDocument));
			cmdOpen = new MenuCommand(Shared.Miscellenous.Messages.GetString("Open" + typeOfDocument));
           
            cmdNew.ImageList=Shared.Constants.menuIconsList;
            // The icon index is unboxed from the htMenuIcons table, so a missing key yields null
            // and the cast throws during construction.
            cmdNew.ImageIndex=(int)Shared.Constants.htMenuIcons["New"];
            cmdNew.Shortcut=System.Windows.Forms.Shortcut.CtrlN;
            cmdNew.Click += new System.EventHandler(mnuNew_Click);
            cmdOpen.ImageList=Shared.Constants.menuIconsList;
            cmdOpen.ImageIndex=(int)Shared.Constants.htMenuIcons["Open"];
            cmdOpen.Shortcut=System.Windows.Forms.Shortcut.CtrlO;
            cmdOpen.Click += new System.EventHandler(mnuOpen_Click);

			MenuCommand cmdExit = new MenuCommand(Shared.Miscellenous.Messages.GetString("Exit"));
            cmdExit.ImageList=Shared.Constants.menuIconsList;
            cmdExit.ImageIndex=(int)Shared.Constants.htMenuIcons["Exit"];
            cmdExit.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            cmdExit.Click += new System.EventHandler(mnuExit_Click);

            // A separator command that must exist before AddRecentList runs, since AddRecentList
            // sets its Visible flag.
            cmdRecentList = new MenuCommand("-");

            // cmdRecentList sits at index 3, and recent entries are inserted from index 3 onward,
            // ahead of it. With two recent files the children become New, Open, -, &1 …, &2 …, -,
            // Exit.
            cmdTop.MenuCommands.AddRange(new MenuCommand[] { cmdNew, cmdOpen, new MenuCommand("-"), cmdRecentList, cmdExit });
            AddRecentList();
        }
        #endregion
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Throws if the license provider rejects this type; the exception is outside the try
            // below.
            System.ComponentModel.LicenseManager.Validate(typeof(MainForm));
            try
            {
                // When another instance owns a window, only a path to an existing file is
                // forwarded. Otherwise an empty string is sent, which the receiver treats as
                // "restore and show" only, because cbData is 0.
                if (Shared.Miscellenous.SingleInstanceHandler.IsInstanceAlreadyRunning(typeof(MainForm)))
                {
                    if (args.Length >= 1 && File.Exists(args[0]))
                    {
                        bringToFront(args[0]);
                    }
                    else
                    {
                        bringToFront("");
                    }
                    return;
                }

                // Visual styles must be enabled before any window is created for them to apply.
                Application.EnableVisualStyles();
                Application.DoEvents();
                ApplicationInitializer initializer = new ApplicationInitializer();
                initializer.sharedInit();

                // The splash is modal, so startup waits until it closes.
                if (Shared.Constants.showSplash)
                {
                    SplashScreen ss = new SplashScreen();
                    ss.ShowDialog();
                    ss.Refresh();
                }

                // Leftover temporary and cache files are cleared before the form is created;
                // MainForm_Closing does the same on exit.
                Utilities.DeleteTempFiles();
                Utilities.DeleteCacheFiles(false);
                Constants.loadingComplete = true;
                MainForm main = new MainForm();
                main.args = args;
                // Stores the window's own handle as the "QW" window property; EnumWindowsProc in a
                // later instance finds the window by it. SetProp returns zero on failure.
                if (MsgHook.SetProp(main.Handle, "QW", (int)main.Handle) == 0)
                {
                    throw new ApplicationException("ERROR: RegisterProp of QW failed!");
                }
                Application.Run(main);
               
            }
            catch (Exception ex)
            {
                // Messages may not be ready if the failure came early in startup, so a plain
                // message box is used instead.
                if (Shared.Miscellenous.Messages.IsInitialized)
                {
                    Shared.Miscellenous.Messages.exitOnException = true;
                    Shared.Miscellenous.Messages.ThrowGeneralError(ex);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
                }
            }

        }
        /// <summary>
        /// With no active child, this form's toolbar and menu are docked and recorded as current,
        /// then command-line arguments are handled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.ActiveMdiChild == null)
            {
                this.Controls.Add(toolBar);
                this.Controls.Add(menuControl);
                currentMenuControl = menuControl;
                currentToolBar = toolBar;
            }

            setupWindow();
        }
        /// <summary>
        /// InitializeComponent must run first because the filter, the toolbar handler and
        /// InitializeMenus all use controls it creates. The final title replaces the designer's
        /// "Question Writer" text.
        /// </summary>
        public MainForm()
        {
            loadDialog = true;
            InitializeComponent();
            openDocumentFile.Filter = MainForm.FileFilter;
            toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(toolBar1_ButtonClick);
            InitializeMenus();
            this.Text = Shared.Constants.productName;
        }
        /// <summary>
        /// Two modes. With one argument naming an existing file, it is opened. With two or more
        /// arguments and an existing second file, the form runs as a batch job. For example
        /// "/publishhtml C:\q\a.qwz theme.xml" opens a.qwz, applies theme.xml, publishes HTML, then
        /// exits; a flag in args[0] is not an existing file, so the first branch skips it.
        /// </summary>
        private void setupWindow()
        {
            if (args.Length >= 1 && File.Exists(args[0]))
            {
                mnuOpen_File(args[0]);
            }
            if (args.Length >= 2 && File.Exists(args[1]))
            {
                try
                {
                    // Tells child forms through suppressDialog that no dialogs should appear
                    // during the batch run.
                    loadDialog = false;
                    mnuOpen_File(args[1]);
                    // This relies on mnuOpen_File having made the new document the active child.
                    // The surrounding catch turns the cast or null error into a failed exit code.
                    SimpleChildForm form = (SimpleChildForm)this.ActiveMdiChild;
                    if (args.Length >= 3 && File.Exists(args[2]))
                    {
                        form.switchTheme(args[2]);
                    }
                    // Any other first argument just opens the file and exits without publishing.
                    if (args[0].ToLower().Equals("/autoactivate"))
                    {
                        form.mnuPublishScorm_Click(null, null);
                    }
                    else if (args[0].ToLower().Equals("/publishhtml"))
                    {
                        form.mnuPublishHtml_Click(null, null);
                    }
                }
                catch { Environment.ExitCode = 1; }
                finally
                {
                    // Batch mode always exits, successful or not; failures leave exit code 1.
                    mnuExit_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Returns true only during a command-line batch run.
        /// </summary>
        public bool suppressDialog()
        {
            if (loadDialog)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Dispatches by extension, ignoring case. For example "A.QWS" becomes ".qws" and starts a
        /// new document from it as a template, while ".qwz" opens the file and adds it to the
        /// recent list. Any other extension is ignored.
        /// </summary>
        private void mnuOpen_File(string path)
        {
            string ext = System.IO.Path.GetExtension(path);
            if (ext.ToLower() == MainForm.fileExtension)
            {
                openFile(cmdOpen, path);
            }
            else if (ext.ToLower() == ".qws")
            {
                newDocument(path);
            }
        }



        /// <summary>
        /// Filled by EnumWindowsProc with the handle stored under "QW"; it stays IntPtr.Zero if no
        /// such window is found.
        /// </summary>
        private static IntPtr targetWindowHandle = IntPtr.Zero;
        /// <summary>
        /// Runs in the second instance, which has no window of its own. SendMessage waits until the
        /// receiver has handled the message, so the unmanaged buffer can be freed right after it
        /// returns.
        /// </summary>
        private static void bringToFront(string fileName)
        {
            InitializeMessageHook();
            // The receiver reads cbData bytes of ANSI text. For example, "C:\q\a.qwz" is sent
            // with cbData = 10.
            IntPtr dataPtr = Marshal.StringToHGlobalAnsi(fileName);
            MsgHook.CopyDataStruct cds = new MsgHook.CopyDataStruct();
            cds.dwData = IntPtr.Zero;
            cds.cbData = Encoding.Default.GetByteCount(fileName);
            cds.lpData = dataPtr;

            MsgHook.SendMessage(targetWindowHandle, WM_COPYDATA, 0, ref cds);
            Marshal.FreeHGlobal(dataPtr);


        }

        /// <summary>
        /// EnumWindows calls back for each top-level window and returns only after enumeration
        /// ends, so the local delegate stays alive for every callback.
        /// </summary>
        private static void InitializeMessageHook()
        {
            MsgHook.EnumWindowsProc cb = new MsgHook.EnumWindowsProc(EnumWindowsProc);
            MsgHook.EnumWindows(cb, 0);
        }

        /// <summary>
        /// Returning 0 stops enumeration at the first window whose "QW" property is nonzero, and
        /// returning 1 continues. The property value is the handle that Main stored, so it is used
        /// directly as the target.
        /// </summary>
        private static int EnumWindowsProc(IntPtr hwnd, int lParam)
        {
            IntPtr prop = MsgHook.GetProp(hwnd, "QW");
            if (prop.ToInt32() != 0)
            {
                targetWindowHandle = prop;
                return 0;
            }
            return 1;
        }
        // this one is important for detecting the copydata
        protected override void WndProc(ref Message m)
        {
            // Restores the window to Normal, even if it was maximized, and shows it before opening
            // the forwarded file.
            switch (m.Msg)
            {
                case WM_COPYDATA:
                    MsgHook.CopyDataStruct cds = (MsgHook.CopyDataStruct)Marshal.PtrToStructure(m.LParam, typeof(MsgHook.CopyDataStruct));
                    this.WindowState = FormWindowState.Normal;
                    this.Show();
                    if (cds.cbData > 0)
                    {
                        // Only the bytes the sender declared are read. mnuOpen_File then ignores
                        // any extension other than .qwz or .qws.
                        mnuOpen_File(Marshal.PtrToStringAnsi(cds.lpData, cds.cbData));
                    }
 
                    break;
                default:
                    break;
            }
            // Every message, WM_COPYDATA included, still goes through the base form's handling.
            base.WndProc(ref m); // resend to the appropriate WndProc
        }

        /// <summary>
        /// Keeps exactly one menu and toolbar docked, belonging to the active SimpleChildForm or,
        /// when there is none, to this form. Each exit path pairs the SuspendLayout with a
        /// ResumeLayout.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);
            this.SuspendLayout();
            if (this.ActiveMdiChild is SimpleChildForm)
            {
                SimpleChildForm simpleChildForm = (SimpleChildForm)this.ActiveMdiChild;
                // Activating the same child again needs no swap.
                if (simpleChildForm.menuControl == currentMenuControl)
                {
                    this.ResumeLayout();
                    return;
                }

                this.Controls.Remove(currentToolBar);
                this.Controls.Remove(currentMenuControl);
                this.Controls.Add(simpleChildForm.toolBar1);
                this.Controls.Add(simpleChildForm.menuControl);
                currentMenuControl = simpleChildForm.menuControl;
                currentToolBar = simpleChildForm.toolBar1;
            }
            else
            {
                // Reached when the last child closes or the active child is not a SimpleChildForm;
                // this form's own controls are restored.
                this.Controls.Remove(currentToolBar);
                this.Controls.Remove(currentMenuControl);
                this.Controls.Add(toolBar);
                this.Controls.Add(menuControl);
                currentMenuControl = menuControl;
                currentToolBar = toolBar;
            }

            this.ResumeLayout();
            currentMenuControl.Focus();
            currentToolBar.Focus();
        }
        /// <summary>
        /// Previews the active document; it does nothing with no child, and the cast throws, then
        /// gets reported, if the active child is another form type.
        /// </summary>
        public void Preview(){
            try{
              

                SimpleChildForm form = (SimpleChildForm)this.ActiveMdiChild;
                if (form != null)
                {
                    form.btnPreview_Click(null,null);
                }
            }
            catch(Exception ex){
                Messages.ThrowGeneralError(ex, this);
            }
        }

        
        /// <summary>
        /// Every change to the recent list rebuilds the menu entries from
        /// ProgramSettings.recentFiles.
        /// </summary>
        private void removeRecentFile(string filename)
        {
            if (Shared.ProgramSettings.recentFiles.Contains(filename))
            {
                Shared.ProgramSettings.recentFiles.Remove(filename);
            }
            AddRecentList();
        }

        /// <summary>
        /// Moves a path to the front so it appears once. For example, adding a to [b, a, c] gives
        /// [a, b, c].
        /// </summary>
        private void addRecentFile(string filename)
        {
            removeRecentFile(filename);
            Shared.ProgramSettings.recentFiles.Insert(0, filename);
            AddRecentList();
        }

        #region Menu Events
        /// <summary>
        /// Shows at most n entries, where n is parsed from the settings element "recent"; a
        /// non-numeric value makes int.Parse throw. Null or empty slots are skipped but still use
        /// up a number, so numbering can have gaps. Paths longer than 50 characters keep only the
        /// text up to the first backslash, then "....\" and the file name; a 60-character
        /// "C:\…\quiz.qwz" in slot 0 shows as "&amp;1 C:\....\quiz.qwz". Tag holds the full path,
        /// which is what ClearRecentList uses to find these entries. Returns the number inserted.
        /// </summary>
        public int AddRecentList(MenuCommand parent, int idx)
        {
                ArrayList recentFilesList = new ArrayList();
                int n = int.Parse(Shared.ProgramSettings.settingsDocument.DocumentElement.SelectSingleNode("recent").InnerText);
                for (int j = 0; j < n && j < Shared.ProgramSettings.recentFiles.Count; j++)
                {
                    if (Shared.ProgramSettings.recentFiles[j] != null && Shared.ProgramSettings.recentFiles[j].ToString().Length > 0)
                    {
                        MenuCommand mi;
                        mi = new MenuCommand();
                        string full = Shared.ProgramSettings.recentFiles[j].ToString();
                        string num = string.Format("&{0} ", (j + 1));
                        if (full.Length > 50)
                        {
                            mi.Text = num + full.Substring(0, full.IndexOf("\\") + 1) + "....\\" + System.IO.Path.GetFileName(full);
                        }
                        else
                            mi.Text = num + full;
                        mi.Tag = Shared.ProgramSettings.recentFiles[j].ToString();
                        mi.Click += new System.EventHandler(this.RecentFile_Click);
                        recentFilesList.Add(mi);
                    }
                }
                MenuCommand[] recentFilesArray = (MenuCommand[])recentFilesList.ToArray(typeof(MenuCommand));
                foreach (MenuCommand menuItem in recentFilesArray)
                {
                    parent.MenuCommands.Insert(idx++, menuItem);
                }
                return recentFilesArray.Length;
            }
        /// <summary>
        /// Clears the old entries, reinserts them at index 3, and shows the separator only if at
        /// least one entry was added.
        /// </summary>
        public void AddRecentList()
        {
            ClearRecentList(cmdTop);
            cmdRecentList.Visible = AddRecentList(cmdTop, 3)>0;
        }
        
        /// <summary>
        /// Removes every child whose Tag is set, so only recent-file entries may carry a Tag. i is
        /// stepped back after a removal because later items shift down; the loop still runs the
        /// original count times. For [A(tagged), B], A is removed at i = 0, and B is then checked
        /// at i = 0 and kept.
        /// </summary>
        public void ClearRecentList(MenuCommand parent)
        {
            int p=parent.MenuCommands.Count;
            MenuCommand mi;
            int i=0;
            for (int j = 0; j < p; j++)
            {
                mi = parent.MenuCommands[i];
                if (mi.Tag != null)
                {
                    parent.MenuCommands.Remove(mi);
                    i--;
                }
                i++;
            }
        }

        #region File Menu
        /// <summary>
        /// Creates an unsaved document from a template path. The path is stored as lastQwsPath
        /// before the try, so the next New reuses it even if this one fails. The window state
        /// copies the first existing child, or is maximized. The tree starts with no file, takes
        /// its styles from the template and gets unique ids. Menus are built before MdiParent is
        /// set. A Basic license forces the Basic theme, and any failure to apply it is ignored.
        /// </summary>
        private void newDocument(string templatePath)
        {
            Shared.ProgramSettings.lastQwsPath = templatePath;
            try
            {
                this.SuspendLayout();
                SimpleChildForm form = new SimpleChildForm();
                FormWindowState windowState = this.MdiChildren.Length > 0 ? this.MdiChildren[0].WindowState : FormWindowState.Maximized;
                try
                {
                    form.WindowState = windowState;
                }
                catch (Exception) { }
                form.SimpleView.NodeTreeView.Initialize(null, form.PagePreview);
                NodeShared.SetStyle(form.SimpleView.NodeTreeView, templatePath, form.SimpleView.NodeTreeView.StylesNamespaceManager);
                NodeShared.SetUniqueID(form.SimpleView.NodeTreeView.XmlDocument);
                form.DocumentSaved = false;
                form.InitializeMenus(this);
                form.MdiParent = this;
                form.Text = Shared.Miscellenous.Messages.GetString("untitledDocument" + typeOfDocument);
                if (Shared.Miscellenous.Utilities.IsBasicLicense())
                {
                    try
                    {
                        form.switchTheme(Shared.Constants.appPath + "Themes\\Basic.xml");
                    }
                    catch (Exception) { }
                }
                form.Show();
                // Cascading is done only once two or more children exist, so a single document
                // keeps its window state.
                if (this.MdiChildren.Length > 1)
                {
                    this.LayoutMdi(MdiLayout.Cascade);
                }
                form.Show();
            }
            catch (COMException ex)
            {
                // COM failures get their own error message; any other failure gets the general
                // new-document error.
                Messages.ThrowFlashPlayerError(ex);
            }
            catch (Exception ex)
            {
                Messages.ThrowEmailError(ex, Messages.GetString("NewDocumentError"), null);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns null when the file is missing (it is then removed from the recent list and a
        /// warning is shown), when it is already open (the open copy is focused; the comparison is
        /// an exact string match) and when a required structure update is refused or fails. Other
        /// exceptions reach the caller. The cursor and layout are reset in finally on every path.
        /// </summary>
        private SimpleChildForm openDocument(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    removeRecentFile(path);
                    MessageBox.Show(Messages.GetString("FileNotFound"), Messages.GetString("FileNotFoundTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return null;
                }
                foreach (Form child in this.MdiChildren)
                {
                    if (child is SimpleChildForm && ((SimpleChildForm)child).SimpleView.NodeTreeView.FilePath == path)
                    {
                        child.Focus();
                        return null;
                    }
                }
                this.SuspendLayout();
                this.Cursor = Cursors.WaitCursor;
                SimpleChildForm form = new SimpleChildForm();
                FormWindowState windowState = this.MdiChildren.Length > 0 ? this.MdiChildren[0].WindowState : FormWindowState.Maximized;
                try
                {
                    form.WindowState = windowState;
                }
                catch (Exception) { }
                form.SimpleView.NodeTreeView.Initialize(path, form.PagePreview);
                // Older file structures are upgraded before the form is shown; if Update returns
                // false, the form is disposed unshown.
                FileStructureUpdater fileUpdater = new FileStructureUpdater(form.SimpleView.NodeTreeView, StructureUpdateType.Open);
                if (fileUpdater.RequiresUpdate())
                {
                    StructureUpdater updater = new StructureUpdater(fileUpdater);
                    if (!updater.Update(this))
                    {
                        form.Dispose();
                        return null;
                    }
                }
                form.InitializeMenus(this);
                // Freshly loaded documents start as saved, unlike newDocument's.
                form.DocumentSaved = true;
                form.MdiParent = this;
                // The title is the file name after the last backslash.
                form.Text = path.Substring(path.LastIndexOf("\\") + 1);
                form.Show();
                if (this.MdiChildren.Length > 1)
                {
                    this.LayoutMdi(MdiLayout.Cascade);
                }
                // As in newDocument, a Basic license forces the Basic theme and failures are
                // ignored.
                if (Shared.Miscellenous.Utilities.IsBasicLicense())
                {
                    try
                    {
                        form.switchTheme(Shared.Constants.appPath + "Themes\\Basic.xml");
                    }
                    catch (Exception) { }
                }
                form.BringToFront();
                return form;
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Converts the chosen file into a temporary .qws, opens it, then detaches it from that
        /// file so it shows as an untitled, unsaved document. The temporary file is deleted
        /// afterwards whether or not opening worked, and deletion errors are ignored.
        /// </summary>
        public void mnuImportTextFormat_Click(object sender, EventArgs e)
        {
            try
            {
                importFile.Filter = "QWS Document|*.qws|QWZ Document|*.qwz";
                importFile.FileName = Shared.ProgramSettings.lastImportPath;
                // When a previous import path exists, the dialog starts in its folder.
                if (!importFile.FileName.Equals(""))
                {
                    importFile.InitialDirectory = Directory.GetParent(importFile.FileName).FullName;
                }
                DialogResult res = importFile.ShowDialog();
                if (res == DialogResult.OK)
                {
                    Shared.ProgramSettings.lastImportPath = importFile.FileName;
                    // The random part of the name runs from 0 to 99999, for example tempPath +
                    // "\Imported48213.qws".
                    string importedFileName = Shared.Constants.tempPath + @"\Imported" + new Random().Next(100000) + ".qws";
                    
                    try
                    {
                        string fieldValues = Messages.GetString("ImportFormatedTextFormat");
                        // The localized string is split on ';' and fields 1 and 2 are passed to
                        // the converter; a string with fewer than three fields throws here and is
                        // reported by the catch below.
                        string[] fieldsInfo = fieldValues.Split(';');
                        QWImport.Front.QWConverter.Convert_StandardFormat(importFile.FileName, importedFileName, null, fieldsInfo[1], fieldsInfo[2]);
                        SimpleChildForm childForm = openDocument(importedFileName);
                        childForm.DocumentSaved = false;
                        // Clearing FilePath and DocumentSaved makes the document behave as a new
                        // one rather than as the temporary file.
                        childForm.SimpleView.NodeTreeView.FilePath = null;
                        childForm.Text = Shared.Miscellenous.Messages.GetString("untitledDocument" + typeOfDocument);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        MessageBox.Show("Oops.. The import was successfull, but document is faulty.");
                        Messages.ThrowGeneralError(ex, this);
                    }

                    try
                    {
                        if (File.Exists(importedFileName))
                        {
                            File.Delete(importedFileName);
                        }
                    }
                    catch
                    { }
                }
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }

        #region Import Moodle
        /// <summary>
        /// Same flow as the text import, but for XML input. A conversion failure shows a message
        /// and returns before anything is opened, and the temporary file is deleted right after
        /// opening, before the document is relabelled untitled.
        /// </summary>
        public void mnuImportMoodleFormat_Click(object sender, EventArgs e)
        {
            try
            {
                importFile.Filter = "Moodle XML File|*.xml";
                importFile.FileName = Shared.ProgramSettings.lastImportPath;
                if (!importFile.FileName.Equals(""))
                {
                    importFile.InitialDirectory = Directory.GetParent(Shared.ProgramSettings.lastImportPath).FullName;
                }
                System.Windows.Forms.DialogResult result = importFile.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Shared.ProgramSettings.lastImportPath = importFile.FileName;
                    string importedFileName = Shared.Constants.tempPath + @"\Imported" + new Random().Next(100000) + ".qws";
                    try
                    {
                        QWImport.Front.QWConverter.Convert_MoodleXML(importFile.FileName, importedFileName, null);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Oops.. The import was unsuccessfull. Please check the input is in valid Moodle XML format.");
                        return;
                    }
                    SimpleChildForm childForm = openDocument(importedFileName);
                    try
                    {

                        if (File.Exists(importedFileName))
                        {
                            File.Delete(importedFileName);
                        }
                    }
                    catch
                    { }
                    childForm.DocumentSaved = false;
                    childForm.SimpleView.NodeTreeView.FilePath = null;
                    childForm.Text = Shared.Miscellenous.Messages.GetString("untitledDocument" + typeOfDocument);
                }
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }
        #endregion
        #endregion

        #region Version Menu

        /// <summary>
        /// Each edition choice stores the version and then exits through mnuExit_Click, which saves
        /// settings by calling MainForm_Closing.
        /// </summary>
        public void mnuBasic_Click(object sender, EventArgs e)
        {
            ProgramSettings.version = "Basic";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null); 
        }

        public void mnuStandard_Click(object sender, EventArgs e)
        {
            ProgramSettings.version = "Standard";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null); 
        }

        public void mnuPro_Click(object sender, EventArgs e)
        {
            ProgramSettings.version = "Pro";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null); 
        }

        #endregion

        #region Language Menu
        /// <summary>
        /// Each language handler stores a culture code and exits the same way, saving the setting
        /// first; the codes match those tested in InitializeMenus.
        /// </summary>
        public void mnuEnglish_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "en";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuFrench_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "fr";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuGerman_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "de";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null); 
        }

        public void mnuPolish_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "pl";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuIcelandic_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "is";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuSpanish_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "es";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuTurkish_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "tr";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuPortuguese_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "pt";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuDanish_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "da";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuJapanese_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "ja";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuSwedish_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "sv";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuNorwegian_Click(object sender, EventArgs e)
        {
            // "nb" is also the code InitializeMenus tests when it ticks Norwegian.
            ProgramSettings.cultureSetting = "nb";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }

        public void mnuItalian_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "it";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null); 
        }

        public void mnuKorean_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "ko";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null); 
        }

        public void mnuDutch_Click(object sender, EventArgs e)
        {
            ProgramSettings.cultureSetting = "nl";
            MessageBox.Show(Messages.GetString("ClickTo"));
            mnuExit_Click(null, null);
        }
        #endregion

        /// <summary>
        /// Only an existing file is moved to the front. A missing one goes to openDocument, which
        /// removes it from the list and warns.
        /// </summary>
        public void RecentFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                string path = ((MenuCommand)sender).Tag.ToString();
                if (System.IO.File.Exists(path))
                {
                    addRecentFile(path);
                }
                openDocument(path);
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }

        /// <summary>
        /// The first dialog attempt starts at the last opened file. If that path is null or empty,
        /// Directory.GetParent throws, and the dialog is shown again with no preset name.
        /// </summary>
        public void mnuOpen_Click(object sender, EventArgs e)
        {
            DialogResult result;
            try
            {
                openDocumentFile.FileName = Shared.ProgramSettings.lastQwfLoadPath;
                openDocumentFile.InitialDirectory = Directory.GetParent(Shared.ProgramSettings.lastQwfLoadPath).FullName;
                result = openDocumentFile.ShowDialog();
            }
            catch (Exception)
            {
                openDocumentFile.FileName = null;
                result = openDocumentFile.ShowDialog();
            }
            try
            {
                if (result == DialogResult.OK)
                {
                    openFile(sender, openDocumentFile.FileName);
                }
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }
        /// <summary>
        /// The path is added to the recent list and stored as lastQwfLoadPath before opening, so
        /// even a file that is already open or fails to load moves to the top. A full collection
        /// runs after each open.
        /// </summary>
        private void openFile(object sender, string path)
        {
            try
            {
                addRecentFile(path);
                Shared.ProgramSettings.lastQwfLoadPath = path;
                openDocument(path);
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
            catch (COMException ex)
            {
                Messages.ThrowFlashPlayerError(ex);
            }
            catch (Exception ex)
            {
                Messages.ThrowEmailError(ex, Messages.GetString("OpenDocumentError"), path);
            }
        }
        /// <summary>
        /// Template choice in order: the last template used, then Templates\Question.qws under the
        /// application path, then a file dialog starting in that folder.
        /// </summary>
        public void mnuNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(Shared.ProgramSettings.lastQwsPath))
                {
                    newDocument(Shared.ProgramSettings.lastQwsPath);
                }
                else if (File.Exists(Shared.Constants.appPath + "Templates\\Question.qws"))
                {
                    newDocument(Shared.Constants.appPath + "Templates\\Question.qws");

                }
                else
                {
                    openTemplate.FileName = Shared.Constants.appPath + "Templates\\Question.qws";
                    openTemplate.InitialDirectory = Directory.GetParent(Shared.Constants.appPath + "Templates\\Question.qws").FullName;
                    DialogResult result = this.openTemplate.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        newDocument(openTemplate.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }


        /// <summary>
        /// Settings are saved and temporary files cleared by calling the closing handler directly,
        /// with null event arguments, before the application exits.
        /// </summary>
        public void mnuExit_Click(object sender, EventArgs e)
        {
            try
            {
                MainForm_Closing(sender, null);
                Application.Exit();
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }

        #region Help Menu
        public void cmdAbout_Click(object sender, EventArgs e)
        {
            try
            {
                About aboutDialog = new About();
                aboutDialog.ShowDialog();

            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }

        /// <summary>
        /// Opens HelpPage through the shell; a failure to start it is reported, not thrown.
        /// </summary>
        public void cmdManual_Click(object sender, EventArgs e)
        {
            try
            {

                 System.Diagnostics.Process.Start(MainForm.HelpPage);

            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }

        
        public void cmdTracker_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(TrackerPage);
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }

        /// <summary>
        /// Deactivation is tried only when activated; if it fails, the program exits after the
        /// message.
        /// </summary>
        public void cmdDeactivate_Click(object sender, EventArgs e)
        {
            if (Shared.ApplicationInitializer.isActivated())
            {
                bool retVal = Shared.ApplicationInitializer.Deactivate();
                if (retVal)
                {
                    MessageBox.Show(Messages.GetString("DeactivateSuccessMessage"));
                }
                else
                {
                    MessageBox.Show(Messages.GetString("DeactivateFailMessage"));
                    mnuExit_Click(null, null);
                }
            }
            else
            {
                MessageBox.Show(Messages.GetString("NotActivatedErrorMessage"));
            }
        }

        public void cmdBuy_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(BuyPage);
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }

        public void cmdQuickGuide_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(QuickGuidePage);
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }
        #endregion

        protected void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            
            try
            {
                // Button positions 0 and 1 are the new and open buttons added in
                // InitializeComponent; other positions do nothing.
                switch (toolBar.Buttons.IndexOf(e.Button))
                {
                    case 0:
                        mnuNew_Click(sender, e);
                        break;
                    case 1:
                        mnuOpen_Click(sender, e);
                        break;
                  
                }
            }
            catch (Exception ex)
            {
                Shared.Miscellenous.Messages.ThrowGeneralError(ex, this);
            }
        }


        /// <summary>
        /// Saves settings and clears temporary and cache files; it never cancels closing, and
        /// errors are reported rather than thrown.
        /// </summary>
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                Shared.ProgramSettings.SaveSettings();
                Utilities.DeleteTempFiles();
                Utilities.DeleteCacheFiles(false);
            }
            catch (Exception ex)
            {
                Messages.ThrowGeneralError(ex, this);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container, which owns imageList.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Calling ToString previews the active document as a side effect before returning the base
        /// text.
        /// </summary>
        public override string ToString()
        {
            Preview();
            return base.ToString();
        }

        /// <summary>
        /// user32 imports for finding the running instance's window by property and sending it a
        /// WM_COPYDATA message.
        /// </summary>
        private class MsgHook
        {
            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            public static extern long SendMessage(IntPtr hWnd, uint msg, uint wParam, ref CopyDataStruct lParam);
            [DllImport("user32", EntryPoint = "GetProp")]
            public static extern IntPtr GetProp(IntPtr hWnd, string name);
            [DllImport("user32", EntryPoint = "SetProp")]
            public static extern int SetProp(IntPtr hWnd, string name, int value);
            [DllImport("user32", EntryPoint = "RemoveProp")]
            public static extern IntPtr RemoveProp(IntPtr hWnd, string name);
            [DllImport("user32", EntryPoint = "GetWindowText")]
            public static extern int GetWindowText(int hWnd, StringBuilder text, uint maxCount);
            [DllImport("user32.dll", EntryPoint = "EnumWindows")]
            public static extern int EnumWindows(EnumWindowsProc callback, int lParam);

            /// <summary>
            /// A nonzero return continues enumeration, and zero stops it.
            /// </summary>
            public delegate int EnumWindowsProc(IntPtr hwnd, int lParam);

            /// <summary>
            /// Field order follows the Win32 COPYDATASTRUCT layout (dwData, cbData, lpData), which
            /// marshalling depends on in both SendMessage and PtrToStructure.
            /// </summary>
            public struct CopyDataStruct
            {
                public IntPtr dwData;
                /// <summary>
                /// Byte count of the data at lpData, not a character count; 0 means no path was
                /// sent.
                /// </summary>
                public int cbData;
                public IntPtr lpData;
            }
        }
   }
}
