/*
 * End-to-end tests of the QuestionWriter document window and of the TELRELOR quiz model feeding
 * it. They cover saving a themed document and reopening it, opening a file written by
 * DocumentWriter, bringing an older structure up to date, batch publishing to an HTML page and a
 * SCORM package, and the preview toolbar button. The sample documents are copies of the
 * Templates\Question.qws template under new names, and the theme file uses the same styles
 * namespace that DocumentWriter writes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using QuestionWriter;
using Shared;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A new ui is created for each test and disposed after it.
    /// </summary>
    public class DocumentTests : IDisposable
    {
        private readonly Ui ui = new Ui();

        public void Dispose()
        {
            ui.Dispose();
        }

        private string Sample(string name)
        {
            return ui.File(name, File.ReadAllText(Constants.appPath + "Templates\\Question.qws"));
        }

        private string Theme()
        {
            // The root is styles in urn:questionwriter:styles, the namespace DocumentWriter gives
            // its styles element, so switchTheme puts it in place of the document's s:styles
            // element.
            return ui.File("Dark.xml", "<styles xmlns='urn:questionwriter:styles'><background>#111111</background><accent>#ff8800</accent></styles>");
        }

        [Fact]
        public void AThemedDocumentSavesAndReopensWithItsTheme()
        {
            string path = Sample("exam.qwz");
            MainForm main = ui.Start(path);
            SimpleChildForm child = (SimpleChildForm)main.MdiChildren.Single();
            child.switchTheme(Theme());
            Assert.False(child.DocumentSaved);
            // The document was opened from a file, so the save writes to it without a dialog.
            child.mnuSave_Click(null, null);
            Assert.True(child.DocumentSaved);
            // The theme's accent reached the saved file.
            Assert.Contains("<accent>#ff8800</accent>", File.ReadAllText(path));
            child.Dispose();

            // Without a licence (Basic edition) an opened document gets the Basic theme.
            ui.Start(path);
            NodeTreeView tree = ((SimpleChildForm)ui.Main.MdiChildren.Single()).SimpleView.NodeTreeView;
            // The accent is the Basic theme's #2a6ebb, not the #ff8800 the file was saved with.
            Assert.Equal("#2a6ebb", tree.XmlDocument.SelectSingleNode("/quiz/s:styles/s:accent", tree.StylesNamespaceManager).InnerText);
            // The first node's children are the template's three questions, in document order.
            Assert.Equal(new[] { "Capitals", "Water", "Sums" }, tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void ADocumentWrittenByTheQuizModelOpensAndShowsItsQuestions()
        {
            string path = Path.Combine(ui.Folder, "imported.qwz");
            TELRELOR.Quiz quiz = new TELRELOR.Quiz();
            TELRELOR.Question_Section section = new TELRELOR.Question_Section();
            TELRELOR.Question_MultipleChoice question = new TELRELOR.Question_MultipleChoice();
            question.AddQuestionText("Pick one");
            question.AddAnswerChoice("Yes", "Good", true);
            section.AddQuestion(question);
            quiz.AddQuestion(section);
            // DocumentWriter writes structure 2 with an empty styles element and numbered ids.
            Assert.True(quiz.Save(path));

            MainForm main = ui.Start(path);
            SimpleChildForm child = (SimpleChildForm)main.MdiChildren.Single();
            // Nodes[0] is the section and its first child the question; selecting it fills the
            // preview.
            child.SimpleView.NodeTreeView.SelectedNode = child.SimpleView.NodeTreeView.Nodes[0].Nodes[0];
            // The preview shows the question text, then its one choice, marked as correct, each on
            // its own line.
            Assert.Equal("Pick one" + Environment.NewLine + "(*) Yes" + Environment.NewLine, child.PagePreview.Text);
            // No dialog appears, unlike the older file in the next test, whose update is reported.
            Assert.Empty(ui.Dialogs);
        }

        [Fact]
        public void AnOlderDocumentIsBroughtUpToDateWhenOpened()
        {
            // Structure 1, with no styles element and no ids.
            string path = ui.File("old.qwz", "<quiz structure='1'><section><question type='Paragraph'><text>Discuss</text></question></section></quiz>");
            MainForm main = ui.Start(path);
            NodeTreeView tree = ((SimpleChildForm)main.MdiChildren.Single()).SimpleView.NodeTreeView;
            Assert.Equal("2", tree.XmlDocument.DocumentElement.GetAttribute("structure"));
            Assert.NotNull(tree.XmlDocument.SelectSingleNode("/quiz/s:styles", tree.StylesNamespaceManager));
            // The question gets id 2, as DocumentWriter's order would give it after its section's
            // 1.
            Assert.Equal("2", ((XmlElement)tree.XmlDocument.SelectSingleNode("//question")).GetAttribute("id"));
            Assert.Contains("StructureUpdater", ui.Dialogs);
        }

        [Fact]
        public void BatchPublishHtmlWritesAThemedQuizPageBesideTheDocument()
        {
            string path = Sample("exam.qwz");
            // In batch mode Publish writes beside the document with the extension swapped, so the
            // page is read as exam.html.
            ui.Start("/publishhtml", path, Theme());
            string page = File.ReadAllText(Path.ChangeExtension(path, ".html"));
            Assert.Contains("background: #111111", page);
            Assert.Contains("What is the capital of France?", page);
            Assert.Contains("<input type=\"radio\" name=\"q1\" data-credit=\"1\" data-feedback=\"Paris is the capital.\"> Paris", page);
            // The accepted short answers are joined by a line feed inside one attribute.
            Assert.Contains("data-answers=\"4\nfour\"", page);
            Assert.Contains("function check()", page);
        }

        [Fact]
        public void BatchAutoactivatePublishesAScormPackage()
        {
            string path = Sample("exam.qwz");
            // The package is expected beside the document as exam.zip.
            ui.Start("/autoactivate", path);
            using (ZipArchive zip = ZipFile.OpenRead(Path.ChangeExtension(path, ".zip")))
            {
                // The entries are sorted ordinally so the test does not depend on the order in the
                // archive; exactly these two are expected.
                Assert.Equal(new[] { "imsmanifest.xml", "index.html" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal));
                string manifest = new StreamReader(zip.GetEntry("imsmanifest.xml").Open()).ReadToEnd();
                Assert.Contains("<schemaversion>1.2</schemaversion>", manifest);
                Assert.Contains("adlcp:scormtype=\"sco\" href=\"index.html\"", manifest);
                Assert.Contains("cmi.core.score.raw", new StreamReader(zip.GetEntry("index.html").Open()).ReadToEnd());
            }
        }

        [Fact]
        public void ThePreviewButtonWritesThePageIntoTheTempFolderAndReportsWhatCannotOpenIt()
        {
            MainForm main = ui.Start();
            // The new document becomes the active child window.
            ui.Answering(() => main.mnuNew_Click(null, null));
            SimpleChildForm child = (SimpleChildForm)main.ActiveMdiChild;
            ToolBar bar = child.toolBar1;
            // The child's toolbar is hosted by the main window.
            Assert.Contains(bar, main.Controls.Cast<Control>());
            MethodInfo click = typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // OnButtonClick is not public; invoking it with the first button raises ButtonClick,
            // whose handler runs main.Preview.
            ui.Answering(() => click.Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) }));
            // The page has the name and folder btnPreview_Click also writes to, and holds the new
            // document's content.
            Assert.Contains("Sample quiz", File.ReadAllText(Path.Combine(Constants.tempPath, "Preview.html")));
            // Mono here cannot hand the page to a browser: the error is reported and the program goes on.
            Assert.Single(ui.Dialogs);
            Assert.False(main.IsDisposed);
            // The same child window is still the only one open.
            Assert.Same(child, main.MdiChildren.Single());
        }
    }
}
