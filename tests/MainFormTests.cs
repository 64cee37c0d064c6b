/*
 * Drives QuestionWriter's main window through the Ui helper and checks its menus, documents,
 * recent files, language setting, exit clean-up and converter errors. Each test gets a fresh Ui,
 * with its own settings and temp folder, which is disposed after the test. Modal dialogs are
 * answered automatically and their messages collected in ui.Dialogs. Non-public members are
 * reached through reflection.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Crownwood.Magic.Menus;
using QuestionWriter;
using Shared;
using Xunit;

namespace Tests
{
    public class MainFormTests : IDisposable
    {
        private readonly Ui ui = new Ui();

        public void Dispose()
        {
            ui.Dispose();
        }

        private static string[] Texts(MenuCommandCollection commands)
        {
            return commands.Select(c => c.Text).ToArray();
        }

        private MenuCommand Toolbox
        {
            // The first top-level command of the main window's menu is the Toolbox menu.
            get { return ui.Main.menuControl.MenuCommands[0]; }
        }

        private string[] RecentEntries
        {
            // Recent-file entries are the only Toolbox commands carrying a Tag, which is how they
            // are told apart from the fixed items.
            get { return Toolbox.MenuCommands.Where(c => c.Tag != null).Select(c => c.Text).ToArray(); }
        }

        private string Template
        {
            get { return Constants.appPath + "Templates\\Question.qws"; }
        }

        [Fact]
        public void StartEndsInTheLicenceRefusal()
        {
            MethodInfo main = typeof(MainForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // Reflection wraps the licence refusal thrown by Main in a TargetInvocationException.
            TargetInvocationException refusal = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new string[0] }));
            Assert.IsType<LicenseException>(refusal.InnerException);
        }

        [Fact]
        public void WindowOpensWithTheBasicEditionsMenusAndToolbar()
        {
            MainForm main = ui.Start();
            Assert.Equal(new[] { "&Toolbox", "&Language", "&Help" }, Texts(main.menuControl.MenuCommands));
            Assert.Equal(new[] { "&New quiz", "&Open quiz...", "-", "-", "E&xit" }, Texts(Toolbox.MenuCommands));
            Assert.Contains("&Purchase...", Texts(main.menuControl.MenuCommands[2].MenuCommands));
            // Only the visible toolbar counts, and the basic edition shows just New and Open on
            // it.
            Assert.True(main.Controls.OfType<ToolBar>().Single(t => t.Visible).Buttons.Cast<ToolBarButton>().Select(b => b.Text).SequenceEqual(new[] { "&New quiz", "&Open quiz..." }));
            Assert.True(Shared.Miscellenous.Utilities.IsBasicLicense());
            Assert.False(Shared.Miscellenous.Utilities.IsStandardLicense());
            Assert.False(ApplicationInitializer.isActivated());
        }

        [Fact]
        public void NewOpensTheTemplateAsAnUntitledDocumentWithTheBasicTheme()
        {
            MainForm main = ui.Start();
            // New opens the template, titled "untitled quiz" and with no file path, and its child
            // menu replaces the main one.
            ui.Answering(() => main.mnuNew_Click(null, null));
            SimpleChildForm child = (SimpleChildForm)main.MdiChildren.Single();
            Assert.Equal("untitled quiz", child.Text);
            Assert.Null(child.SimpleView.NodeTreeView.FilePath);
            Assert.Equal("Capitals", child.SimpleView.NodeTreeView.Nodes[0].Nodes[0].Text);
            // The accent colour is read through the namespace manager that resolves the "s" styles
            // prefix.
            Assert.Equal("#2a6ebb", child.SimpleView.NodeTreeView.XmlDocument.SelectSingleNode("//s:accent", child.SimpleView.NodeTreeView.StylesNamespaceManager).InnerText);
            Assert.Same(child.menuControl, main.currentMenuControl);
            Assert.Equal(new[] { "&New quiz", "&Open quiz...", "&Save", "-", "Publish as &HTML...", "Publish as &SCORM...", "-", "E&xit" }, Texts(child.menuControl.MenuCommands[0].MenuCommands));
            Assert.Equal(Template, ProgramSettings.lastQwsPath);
        }

        [Fact]
        public void OpenOnTheToolbarOpensTheChosenDocument()
        {
            MainForm main = ui.Start();
            // The open dialog is given this path, and Answering accepts the dialog with it.
            ProgramSettings.lastQwfLoadPath = ui.File("exam.qwz", File.ReadAllText(Template));
            ToolBar toolBar = main.Controls.OfType<ToolBar>().Single(t => t.Visible);
            // Invoking the toolbar's protected OnButtonClick for the second button behaves like a
            // click on Open.
            ui.Answering(() => typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(toolBar.Buttons[1]) }));
            Assert.EndsWith("exam.qwz", main.MdiChildren.Single().Text);
            Assert.Equal(new[] { "&1 " + ProgramSettings.lastQwfLoadPath }, RecentEntries);
        }

        [Fact]
        public void OpenFromTheCommandLineAddsItToTheRecentFiles()
        {
            string path = ui.File("exam.qwz", File.ReadAllText(Template));
            MainForm main = ui.Start(path);
            SimpleChildForm child = (SimpleChildForm)main.MdiChildren.Single();
            Assert.Equal(path, child.SimpleView.NodeTreeView.FilePath);
            Assert.Equal(new[] { "&1 " + path }, RecentEntries);
            Assert.Empty(ui.Dialogs);
        }

        [Fact]
        public void RecentFilesAreMostRecentFirstShortenedAndKeptAcrossRuns()
        {
            MainForm main = ui.Start();
            string longPath = @"C:\" + new string('x', 50) + @"\exam.qwz";
            ProgramSettings.recentFiles.Clear();
            // Starting from a:, the list goes: a; long, a; b, long, a; a, b, long; c, a, b, long;
            // d, c, a, b. The repeated a moves to the front, and the fifth entry, the long path,
            // drops off.
            foreach (string file in new[] { @"C:\a.qwz", longPath, @"C:\b.qwz", @"C:\a.qwz", @"C:\c.qwz", @"C:\d.qwz" })
            {
                typeof(MainForm).GetMethod("addRecentFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { file });
            }
            Assert.Equal(new[] { @"&1 C:\d.qwz", @"&2 C:\c.qwz", @"&3 C:\a.qwz", @"&4 C:\b.qwz" }, RecentEntries);
            ProgramSettings.recentFiles.Insert(0, longPath);
            main.AddRecentList();
            // The long path is shortened in the menu text, but the full path stays in the settings
            // list.
            Assert.Equal(@"&1 C:\....\exam.qwz", RecentEntries[0]);
            // Entries start after New, Open and a separator, so the item after the last entry is
            // the separator that is shown while the list has entries.
            Assert.True(Toolbox.MenuCommands[3 + RecentEntries.Length].Visible);

            // Exit saves the settings, and the next Start reloads them: the long path is still
            // first and the menu still shows four entries.
            ui.Answering(() => main.mnuExit_Click(null, null));
            ui.Start();
            Assert.Equal(longPath, ProgramSettings.recentFiles[0]);
            Assert.Equal(4, RecentEntries.Length);
        }

        [Fact]
        public void AMissingRecentFileIsRemovedWithAMessage()
        {
            MainForm main = ui.Start();
            string gone = Path.Combine(ui.Folder, "gone.qwz");
            ProgramSettings.recentFiles.Insert(0, gone);
            main.AddRecentList();
            // Clicking an entry whose file is missing shows the message, empties the list and
            // hides the separator again.
            ui.Answering(() => Toolbox.MenuCommands.First(c => c.Tag != null).PerformClick());
            Assert.Equal(new[] { "The file could not be found. It has been removed from the list of recent files." }, ui.Dialogs);
            Assert.Empty(RecentEntries);
            Assert.False(Toolbox.MenuCommands[3].Visible);
        }

        [Fact]
        public void LanguageIsStoredAndUsedAtTheNextStart()
        {
            MainForm main = ui.Start();
            // The language choice is stored and announced; the second Start reads it back and
            // checks French.
            ui.Answering(() => main.menuControl.MenuCommands[1].MenuCommands.First(c => c.Text == "&French").PerformClick());
            Assert.Equal("The change takes effect when Question Writer starts again. It will now close.", ui.Dialogs.Single());
            ui.Start();
            Assert.Equal("fr", ProgramSettings.systemCulture.TwoLetterISOLanguageName);
            Assert.True(ui.Main.menuControl.MenuCommands[1].MenuCommands.First(c => c.Text == "&French").Checked);
            Assert.False(ui.Main.menuControl.MenuCommands[1].MenuCommands.First(c => c.Text == "&English").Checked);
            // The UI culture is reset so later tests in the same process are not shown in French.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
        }

        [Fact]
        public void AboutAndDeactivateAnswerTheUser()
        {
            MainForm main = ui.Start();
            MenuCommandCollection help = main.menuControl.MenuCommands[2].MenuCommands;
            ui.Answering(() => help.First(c => c.Text == "&About...").PerformClick());
            Assert.Equal(new[] { "About" }, ui.Dialogs);
            ui.Answering(() => main.cmdDeactivate_Click(null, null));
            Assert.Equal("Question Writer is not activated.", ui.Dialogs.Last());
        }

        [Fact]
        public void ExitSavesTheSettingsAndClearsTempAndCacheFiles()
        {
            MainForm main = ui.Start();
            Directory.CreateDirectory(Path.Combine(Constants.tempPath, "Cache"));
            // Both the Cache folder and the imported file in the temp path must be gone after
            // exit.
            File.WriteAllText(Path.Combine(Constants.tempPath, "Imported1.qws"), "");
            ProgramSettings.lastQwsPath = "kept.qws";
            main.mnuExit_Click(null, null);
            Assert.Empty(Directory.GetFileSystemEntries(Constants.tempPath));
            Assert.Contains("<lastQwsPath>kept.qws</lastQwsPath>", File.ReadAllText(ProgramSettings.settingsPath));
        }

        [Fact]
        public void ImportsReachTheConverterAndReportItsRefusal()
        {
            MainForm main = ui.Start();
            // The minimal Moodle file gets as far as the converter, whose refusal appears as the
            // import failure message.
            ProgramSettings.lastImportPath = ui.File("quiz.xml", "<quiz/>");
            ui.Answering(() => main.mnuImportMoodleFormat_Click(null, null));
            Assert.Equal("Oops.. The import was unsuccessfull. Please check the input is in valid Moodle XML format.", ui.Dialogs.Last());
            ui.Dialogs.Clear();
            ui.Answering(() => main.mnuImportTextFormat_Click(null, null));
            // The text import reports its error with a message that names the converter type.
            Assert.Contains(ui.Dialogs, d => d.Contains("QWImport.Front.QWConverter"));
            Assert.Empty(main.MdiChildren);
        }

        [Fact]
        public void ACopyDataMessageFromASecondCopyOpensItsFile()
        {
            // The non-ASCII name makes its byte count under Encoding.Default differ from its
            // character count in general.
            string path = ui.File("prüfung.qwz", File.ReadAllText(Template));
            MainForm main = ui.Start();
            IntPtr text = Marshal.StringToHGlobalAnsi(path);
            // The block follows the COPYDATASTRUCT layout: dwData, cbData and lpData, each in a
            // pointer-sized slot.
            IntPtr data = Marshal.AllocHGlobal(3 * IntPtr.Size);
            Marshal.WriteIntPtr(data, 0, IntPtr.Zero);
            // What the second copy sends: the length of the name in bytes.
            Marshal.WriteIntPtr(data, IntPtr.Size, (IntPtr)System.Text.Encoding.Default.GetByteCount(path));
            Marshal.WriteIntPtr(data, 2 * IntPtr.Size, text);
            // 74 is WM_COPYDATA, with the block's address passed as lParam.
            Message message = Message.Create(main.Handle, 74, IntPtr.Zero, data);
            typeof(MainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { message });
            // The memory is freed only after WndProc returns, since the handler reads the path
            // from it during the call.
            Marshal.FreeHGlobal(data);
            Marshal.FreeHGlobal(text);
            Assert.Equal(path, ((SimpleChildForm)main.MdiChildren.Single()).SimpleView.NodeTreeView.FilePath);
        }
    }
}
