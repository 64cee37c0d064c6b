/*
 * Shows one quiz document as a tree on the left and a preview filling the rest, and carries out
 * that document's commands: saving, applying a theme, publishing to HTML or a SCORM package, and
 * previewing. Every command reads the XmlDocument held by the tree's NodeTreeView through the
 * Document property, so they all act on whatever the tree holds at that moment. InitializeMenus
 * wires New, Open and Exit to the main window's handlers and Save and the two publish commands to
 * this form. Until InitializeMenus has run, mainForm is null and Publish always takes the dialog
 * path. DocumentSaved is cleared by a theme change and set by a save that completes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Crownwood.Magic.Menus;
using Shared;
using Shared.BaseForms;
using Shared.Miscellenous;

namespace QuestionWriter
{
    /// <summary>
    /// The document window: the tree of the document's sections and questions beside the preview
    /// of the selected one. Its menu bar and toolbar replace the main window's while it is active.
    /// </summary>
    public class SimpleChildForm : BaseForm
    {
        public MenuControl menuControl;
        public ToolBar toolBar1;
        /// <summary>
        /// Set only by InitializeMenus; while it is null, Publish treats the window as not in batch
        /// mode.
        /// </summary>
        private MainForm mainForm;

        public SimpleChildForm()
        {
            SimpleView = new SimpleView();
            SimpleView.Dock = DockStyle.Left;
            SimpleView.Width = 250;
            PagePreview = new PagePreview();
            PagePreview.Dock = DockStyle.Fill;
            // The order of adding matters: WinForms docks controls in reverse order of the
            // collection, so SimpleView, added last, takes its 250 pixels on the left first and
            // PagePreview fills what remains; swapped, the preview would take the whole area.
            Controls.Add(PagePreview);
            Controls.Add(SimpleView);
        }

        public SimpleView SimpleView { get; private set; }
        public PagePreview PagePreview { get; private set; }
        public bool DocumentSaved { get; set; }

        /// <summary>
        /// Nothing is cached here: each call reads the tree's current document, so save, theme and
        /// publish always see the same object the tree shows.
        /// </summary>
        private XmlDocument Document
        {
            get { return SimpleView.NodeTreeView.XmlDocument; }
        }

        /// <summary>
        /// Builds the menu bar (the main window's commands and the document's own) and the toolbar.
        /// </summary>
        public void InitializeMenus(MainForm main)
        {
            mainForm = main;
            menuControl = new MenuControl();
            menuControl.Dock = DockStyle.Top;
            menuControl.MdiContainer = main;
            // An image index of -1 gives the top menu no icon.
            MenuCommand cmdTop = new MenuCommand(Messages.GetString("Toolbox"), Constants.menuIconsList, -1);
            // The label's message key is "New" followed by MainForm.typeOfDocument, so the text
            // follows the kind of document; the icon index is looked up by name in
            // Constants.htMenuIcons.
            MenuCommand cmdNew = new MenuCommand(Messages.GetString("New" + MainForm.typeOfDocument), Constants.menuIconsList, (int)Constants.htMenuIcons["New"]);
            cmdNew.Click += main.mnuNew_Click;
            MenuCommand cmdOpen = new MenuCommand(Messages.GetString("Open" + MainForm.typeOfDocument), Constants.menuIconsList, (int)Constants.htMenuIcons["Open"]);
            cmdOpen.Click += main.mnuOpen_Click;
            MenuCommand cmdSave = new MenuCommand(Messages.GetString("Save"));
            cmdSave.Shortcut = Shortcut.CtrlS;
            cmdSave.Click += mnuSave_Click;
            MenuCommand cmdHtml = new MenuCommand(Messages.GetString("PublishHtml"));
            cmdHtml.Click += mnuPublishHtml_Click;
            MenuCommand cmdScorm = new MenuCommand(Messages.GetString("PublishScorm"));
            cmdScorm.Click += mnuPublishScorm_Click;
            MenuCommand cmdExit = new MenuCommand(Messages.GetString("Exit"), Constants.menuIconsList, (int)Constants.htMenuIcons["Exit"]);
            cmdExit.Click += main.mnuExit_Click;
            // The entries "-" are separators, so Exit sits at index 7 (New 0, Open 1, Save 2,
            // separator 3, the publish pair 4 and 5, separator 6).
            cmdTop.MenuCommands.AddRange(new MenuCommand[] { cmdNew, cmdOpen, cmdSave, new MenuCommand("-"), cmdHtml, cmdScorm, new MenuCommand("-"), cmdExit });
            // Called with the position of Exit in the list just built, so it has to follow the
            // AddRange above.
            main.AddRecentList(cmdTop, 7);
            menuControl.MenuCommands.AddRange(new MenuCommand[] { cmdTop });

            toolBar1 = new ToolBar();
            toolBar1.Buttons.Add(Messages.GetString("Preview"));
            // The handler ignores which button was clicked: any button of this toolbar runs
            // main.Preview.
            toolBar1.ButtonClick += delegate { main.Preview(); };
        }

        /// <summary>
        /// Replaces the document's style with the theme's.
        /// </summary>
        public void switchTheme(string path)
        {
            XmlDocument theme = new XmlDocument();
            // The whole theme file is loaded first, so a missing or malformed file throws before
            // the document is touched and DocumentSaved keeps its value.
            theme.Load(path);
            // The document must already hold an s:styles element; without one, styles is null and
            // ReplaceChild fails.
            XmlNode styles = Document.DocumentElement.SelectSingleNode("s:styles", SimpleView.NodeTreeView.StylesNamespaceManager);
            // ImportNode with deep true copies the theme's root and all its children into this
            // document, since a node from another XmlDocument cannot be inserted directly; the
            // theme root's name is not checked and it takes the old element's place whatever it
            // is.
            Document.DocumentElement.ReplaceChild(Document.ImportNode(theme.DocumentElement, true), styles);
            DocumentSaved = false;
        }

        /// <summary>
        /// Saves to the document's file; an untitled or imported one asks where.
        /// </summary>
        public void mnuSave_Click(object sender, EventArgs e)
        {
            // A document with no file path yet opens the save dialog with an empty file name;
            // cancelling gives null.
            string path = SimpleView.NodeTreeView.FilePath ?? AskPath(MainForm.FileFilter, "");
            if (path == null)
            {
                return;
            }
            Document.Save(path);
            // Storing the path makes the next save write straight to the file without asking.
            SimpleView.NodeTreeView.FilePath = path;
            Text = Path.GetFileName(path);
            DocumentSaved = true;
        }

        public void mnuPublishHtml_Click(object sender, EventArgs e)
        {
            // Both publish commands differ only in extension, dialog filter and publisher method,
            // which Publish receives as a delegate.
            Publish(".html", "HTML page|*.html", Export.Publisher.PublishHtml);
        }

        public void mnuPublishScorm_Click(object sender, EventArgs e)
        {
            Publish(".zip", "SCORM package|*.zip", Export.Publisher.PublishScorm);
        }

        /// <summary>
        /// Writes the page into the temp folder and opens it.
        /// </summary>
        public void btnPreview_Click(object sender, EventArgs e)
        {
            // The name is fixed, so each preview overwrites the last; CreateDirectory does nothing
            // when the folder exists.
            string path = Path.Combine(Constants.tempPath, "Preview.html");
            Directory.CreateDirectory(Constants.tempPath);
            // Null for the status handler: no progress window is shown for a preview.
            Export.Publisher.PublishHtml(Document, path, null);
            Process.Start(path);
        }

        /// <summary>
        /// In batch mode (dialogs suppressed) the file is written beside the document; otherwise the
        /// user says where, and the progress shows while it is written.
        /// </summary>
        private void Publish(string extension, string filter, Action<XmlDocument, string, ICompilationStatusHandler> publish)
        {
            // The output path beside the document swaps only the extension, e.g. C:\q\exam.qwz
            // with ".zip" gives C:\q\exam.zip; an untitled document gives null.
            string beside = SimpleView.NodeTreeView.FilePath == null ? null : Path.ChangeExtension(SimpleView.NodeTreeView.FilePath, extension);
            if (mainForm != null && mainForm.suppressDialog())
            {
                // Batch mode writes beside the document with no dialog, no progress window and no
                // closing message.
                publish(Document, beside, null);
                return;
            }
            // The dialog suggests only the file name, e.g. exam.html, or an empty name for an
            // untitled document.
            string path = AskPath(filter, beside == null ? "" : Path.GetFileName(beside));
            if (path == null)
            {
                return;
            }
            CompilationForm progress = new CompilationForm();
            ((ICompilationStatusHandler)progress).Show();
            try
            {
                // If publishing throws, the finally block still closes the progress window, the
                // exception leaves this method and the success message is not shown.
                publish(Document, path, progress);
            }
            finally
            {
                progress.Close();
            }
            // The chosen path is formatted into the localized success message, shown over this
            // window with its title as caption.
            MessageBox.Show(this, string.Format(Messages.GetString("Published"), path), Text);
        }

        private string AskPath(string filter, string fileName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filter;
                dialog.FileName = fileName;
                // Callers read null as a cancelled dialog; the using block disposes the dialog
                // after its result has been read.
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }

    /// <summary>
    /// The document's tree.
    /// </summary>
    public class SimpleView : UserControl
    {
        public SimpleView()
        {
            NodeTreeView = new NodeTreeView();
            NodeTreeView.Dock = DockStyle.Fill;
            // Keeps the selected node highlighted while focus is in the preview.
            NodeTreeView.HideSelection = false;
            Controls.Add(NodeTreeView);
        }

        public NodeTreeView NodeTreeView { get; private set; }
    }
}
