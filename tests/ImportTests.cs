/*
 * Tests the import path from Moodle XML and QML quiz files to saved quiz documents. Each source is
 * loaded with the XML loader, parsed into a Quiz, saved as a .qws file and read back as XML for
 * the assertions. xUnit builds a new instance for each test, so every test gets its own temporary
 * folder: the constructor creates it and Dispose deletes it. Further tests check that the text
 * extractors return document text and that the converter entry points end in a licence refusal.
 */
using System;
using System.IO;
using System.Xml;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using TELRELOR;
using Xunit;

namespace Tests
{
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no hyphens, so the folder name is unique
        /// for each test instance.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "qwimport-" + Guid.NewGuid().ToString("N"));

        public ImportTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // A recursive delete removes every file that Write and SaveAndLoad left in the folder.
            Directory.Delete(folder, true);
        }

        private string Write(string name, string content)
        {
            // Write overwrites an existing file of the same name, so repeated ParseMoodle or
            // ParseQml calls within one test reuse "quiz.xml" or "quiz.qml".
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Saves the quiz as QWConverter does and reads the document back.</summary>
        private XmlDocument SaveAndLoad(Quiz quiz)
        {
            // Every save goes to the same path and replaces the previous file; documents returned
            // earlier stay valid because XmlDocument.Load holds them in memory.
            string path = Path.Combine(folder, "Imported.qws");
            // A false result from Save fails the test before a stale or missing file can be
            // loaded.
            Assert.True(quiz.Save(path));
            XmlDocument document = new XmlDocument();
            document.Load(path);
            return document;
        }

        private XmlDocument ParseMoodle(string xml)
        {
            // What QWConverter.Convert_MoodleXML does behind its licence check.
            XmlDocument source = new QuizXmlLoading.XmlDocumentLoader().LoadXmlDocument(Write("quiz.xml", xml));
            // ParseQuiz takes whatever the loader returns, including the null that non-XML input
            // produces.
            return SaveAndLoad(new QuizParsing.QuizParser().ParseQuiz(source));
        }

        private XmlDocument ParseQml(string xml)
        {
            XmlDocument source = new QuizXmlLoading.XmlDocumentLoader().LoadXmlDocument(Write("quiz.qml", xml));
            // QML sources go through the QTI package reader instead of the Moodle parser, but are
            // saved and reloaded the same way.
            return SaveAndLoad(new QuizImport2.QuizXmlReader().Import_QTI_Package(source));
        }

        /// <summary>
        /// Each question covers one case: a simple multiple choice, one with several positive
        /// scores, a fill-in-blank, a matching, a true-false, an essay, a non-numeric score, an
        /// info item and a hotspot type.
        /// </summary>
        private const string Moodle = @"<quiz>
  <question type='multiple-choice'><title>Capital</title><question type='html'><html>Capital of France?</html></question>
    <correct><html>Well done.</html></correct><correct_explanation><html>Paris it is.</html></correct_explanation>
    <incorrect_explanation><html>No.</html></incorrect_explanation>
    <response score='1'><text>Paris</text><stats>Right</stats></response>
    <response score='0'><text>Lyon</text><stats>Wrong</stats></response></question>
  <question type='multiple-choice'><title>Primes</title><question><html>Pick primes</html></question>
    <response score='50'><text>2</text><stats>a</stats></response>
    <response score='50'><text>1+2=3</text><stats>b</stats></response>
    <response score='0'><stats>d</stats></response>
    <response score='-10'><text>4</text><stats>c</stats></response></question>
  <question type='fill-in-blank'><question type='text'>2+2=</question>
    <response score='1'><text>4</text><stats>Yes</stats></response></question>
  <question type='matching'><question><html>Match</html></question>
    <response><text>Dog</text><ident>Bark</ident></response><response><text>x=1</text><ident>One</ident></response></question>
  <question type='true-false'><question><html>Sky is blue</html></question></question>
  <question type='multiple-essay'><question><html>Discuss</html></question></question>
  <question type='multiple-choice'><question><html>Broken</html></question><response score='many'><text>x</text></response></question>
  <question type='info'><question><html>Read this</html></question></question>
  <question type='hotspot'><question><html>Unknown</html></question></question>
</quiz>";

        [Fact]
        public void MoodleFileBecomesADocumentWithItsQuestions()
        {
            XmlDocument document = ParseMoodle(Moodle);
            // The saved root element carries structure "2".
            Assert.Equal("2", document.DocumentElement.GetAttribute("structure"));
            XmlNodeList questions = document.SelectNodes("/quiz/section/question");
            // Output follows input order. Of the nine inputs, the question with score 'many' and
            // the hotspot question are absent, leaving seven. The essay maps to Paragraph and the
            // info item maps to Explanation.
            Assert.Equal(new[] { "MultipleChoice", "PartialCredit", "ShortAnswer", "Matching", "TrueFalse", "Paragraph", "Explanation" },
                System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<XmlElement>(questions), q => q.GetAttribute("type")));

            XmlNode choice = questions[0];
            Assert.Equal("Capital", choice["title"].InnerText);
            Assert.Equal("Capital of France?", choice["text"].InnerText);
            // The correct text and the correct explanation are joined with one space into a single
            // feedback element.
            Assert.Equal("Well done. Paris it is.", choice["correctFeedback"].InnerText);
            // A response with score 1 becomes the choice marked correct, and its stats text
            // becomes that choice's feedback attribute.
            Assert.Equal("Paris", choice.SelectSingleNode("choice[@correct='true']").InnerText);
            Assert.Equal("Right", choice.SelectSingleNode("choice[@correct='true']/@feedback").Value);
            Assert.Equal("Lyon", choice.SelectSingleNode("choice[@correct='false']").InnerText);
            Assert.Equal("2+2=", questions[2]["text"].InnerText);
            Assert.Equal("4", questions[2]["answer"].InnerText);
            // In a matching question, each response's text becomes a pair's left side and its
            // ident becomes the right side.
            Assert.Equal("Bark", questions[3].SelectSingleNode("pair[@left='Dog']/@right").Value);
            Assert.Equal("One", questions[3].SelectSingleNode("pair[@left='x=1']/@right").Value);
        }

        [Fact]
        public void SeveralRightAnswersGivePartialCreditWithNegativeScoresKept()
        {
            XmlNode question = ParseMoodle(Moodle).SelectNodes("/quiz/section/question")[1];
            // The four responses score 50, 50, 0 and -10, and the last one has no text; the test
            // expects three choices allowed.
            Assert.Equal("3", ((XmlElement)question).GetAttribute("maxChoices"));
            // Credits are copied as the scores were given, so the negative -10 survives.
            Assert.Equal("50", question.SelectSingleNode("choice[.='2']/@credit").Value);
            Assert.Equal("50", question.SelectSingleNode("choice[.='1+2=3']/@credit").Value);
            Assert.Equal("-10", question.SelectSingleNode("choice[.='4']/@credit").Value);
        }

        [Fact]
        public void AFileThatIsNotXmlGivesAnEmptyQuiz()
        {
            XmlDocument source = new QuizXmlLoading.XmlDocumentLoader().LoadXmlDocument(Write("bad.xml", "not xml at all"));
            // The loader reports unparsable content with null instead of throwing.
            Assert.Null(source);
            XmlDocument document = SaveAndLoad(new QuizParsing.QuizParser().ParseQuiz(source));
            // Given null, the parser still produces a quiz that saves with one section and no
            // questions.
            Assert.Equal(1, document.SelectNodes("/quiz/section").Count);
            Assert.Equal(0, document.SelectNodes("//question").Count);
        }

        /// <summary>
        /// The Multiple Choice, True or False, Short Answer and Calculated items take their credits
        /// from the response_label whose ident matches a section. The Matching item has a response
        /// for only one of its two rows.
        /// </summary>
        private const string Qml = @"<questestinterop>
  <item><mattext>Largest planet?</mattext><qmd_itemtype Label='Multiple Choice'>
    <section ident='A'><mattext>Jupiter</mattext></section><section ident='B'><mattext>Mars</mattext></section></qmd_itemtype>
    <flow><response_label ident='A' percent_credit='100'><mattext>Yes</mattext></response_label>
    <response_label ident='B' percent_credit='0'><mattext>No</mattext></response_label></flow></item>
  <item><qmd_itemtype Label='True or False'><mattext>Water is wet</mattext>
    <section ident='T'><mattext>True</mattext></section><section ident='F'><mattext>False</mattext></section></qmd_itemtype>
    <flow><response_label ident='T' percent_credit='100'><mattext>Right</mattext></response_label>
    <response_label ident='F' percent_credit='0'><mattext>Wrong</mattext></response_label></flow></item>
  <item><mattext>Name a colour</mattext><qmd_itemtype Label='Short Answer'/>
    <flow><response_label ident='R1' percent_credit='100'><mattext>Good</mattext><userresponse>red</userresponse></response_label></flow></item>
  <item><mattext>Odd one</mattext><qmd_itemtype Label='Hotspot'/></item>
  <item><mattext>Capitals</mattext><qmd_itemtype Label='Matching'>
    <section ident='FR'><mattext>France</mattext><match_text>Paris</match_text><match_text>Rome</match_text></section>
    <section ident='IT'><mattext>Italy</mattext><match_text>Paris</match_text><match_text>Rome</match_text></section></qmd_itemtype>
    <flow><response_label ident='FR' percent_credit='100'><mattext>Yes</mattext><userresponse>FR""Paris""</userresponse></response_label></flow></item>
  <item><mattext>2+3?</mattext><qmd_itemtype Label='Calculated'>
    <section ident='A'><mattext>5</mattext></section><section ident='B'><mattext>6</mattext></section></qmd_itemtype>
    <flow><response_label ident='A' percent_credit='100'><mattext>Yes</mattext></response_label></flow></item>
</questestinterop>";

        [Fact]
        public void QmlFileBecomesADocumentWithItsQuestions()
        {
            XmlNodeList questions = ParseQml(Qml).SelectNodes("/quiz/section/question");
            // Five top-level questions remain because the Matching item becomes a nested section
            // rather than a question.
            Assert.Equal(5, questions.Count);
            // A QML Multiple Choice becomes PartialCredit with one allowed choice. Each choice's
            // credit is the percent_credit of the response_label with the same ident: A gives
            // Jupiter 100 and B gives Mars 0.
            Assert.Equal("PartialCredit", ((XmlElement)questions[0]).GetAttribute("type"));
            Assert.Equal(2, questions[0].SelectNodes("choice").Count);
            Assert.Equal("1", ((XmlElement)questions[0]).GetAttribute("maxChoices"));
            Assert.Equal("100", questions[0].SelectSingleNode("choice[.='Jupiter']/@credit").Value);
            Assert.Equal("0", questions[0].SelectSingleNode("choice[.='Mars']/@credit").Value);
            Assert.Equal("TrueFalse", ((XmlElement)questions[1]).GetAttribute("type"));
            Assert.Equal("Water is wet", questions[1]["text"].InnerText);
            // The value is true because section T's label has percent_credit 100, and that label's
            // text becomes the true feedback.
            Assert.Equal("true", questions[1]["value"].InnerText);
            Assert.Equal("Right", questions[1]["trueFeedback"].InnerText);
            // For Short Answer, userresponse gives the accepted answer and the label's mattext
            // gives its feedback attribute.
            Assert.Equal("red", questions[2]["answer"].InnerText);
            Assert.Equal("Good", questions[2].SelectSingleNode("answer/@feedback").Value);
        }

        [Fact]
        public void QmlRowsAndChoicesWithoutAResponseAreKept()
        {
            XmlDocument document = ParseQml(Qml);
            // Each matching row becomes its own question in a nested section, with text made of
            // the item text, "<br>" and the row text.
            Assert.Equal(2, document.SelectNodes("/quiz/section/section/question").Count);
            // The France row takes Paris as correct from the response text FR"Paris". The Italy
            // row has no response, yet it is kept with no choice marked correct.
            Assert.Equal("Paris", document.SelectSingleNode("//section/question[text='Capitals<br>France']/choice[@correct='true']").InnerText);
            Assert.Equal(0, document.SelectNodes("//section/question[text='Capitals<br>Italy']/choice[@correct='true']").Count);
            XmlNode calculated = document.SelectNodes("/quiz/section/question")[4];
            // Calculated is read as MultipleChoice; choice B, which has no response_label, is kept
            // as an incorrect choice.
            Assert.Equal("MultipleChoice", ((XmlElement)calculated).GetAttribute("type"));
            Assert.Equal("5", calculated.SelectSingleNode("choice[@correct='true']").InnerText);
            Assert.Equal("6", calculated.SelectSingleNode("choice[@correct='false']").InnerText);
        }

        [Fact]
        public void UnknownTypesAreDroppedFromMoodleButExplainedFromQml()
        {
            // The Moodle parser drops the hotspot question. The QML reader keeps it as an
            // Explanation whose text names the type and the original text.
            Assert.Equal(0, ParseMoodle(Moodle).SelectNodes("//question[text='Unknown']").Count);
            XmlNode unknown = ParseQml(Qml).SelectNodes("/quiz/section/question")[3];
            Assert.Equal("Explanation", ((XmlElement)unknown).GetAttribute("type"));
            Assert.Equal("Unknown question type: [Hotspot], with text: [Odd one]", unknown["text"].InnerText);
        }

        [Fact]
        public void AnEmptyQuizSavesOneEmptySection()
        {
            // A root with no items still saves one empty section.
            XmlDocument document = ParseQml("<questestinterop/>");
            Assert.Equal(1, document.SelectNodes("/quiz/section").Count);
            Assert.Equal(0, document.SelectNodes("//question").Count);
        }

        [Fact]
        public void ExtractorsGiveTheTextOfDocxRtfAndTxt()
        {
            string docx = Path.Combine(folder, "q.docx");
            using (WordprocessingDocument word = WordprocessingDocument.Create(docx, WordprocessingDocumentType.Document))
            {
                // The Word document is built on the spot with two one-run paragraphs.
                word.AddMainDocumentPart().Document = new Document(new Body(
                    new Paragraph(new Run(new Text("1. First?"))), new Paragraph(new Run(new Text("a) Yes")))));
            }
            // The Office extractor ends each paragraph, including the last, with
            // Environment.NewLine.
            Assert.Equal("1. First?" + Environment.NewLine + "a) Yes" + Environment.NewLine, new Extraction.Office.OfficeDocumentExtractor().Resolve(docx));
            Assert.Equal("plain text", new QuizTextReaders.TextFileReader().Resolve(Write("q.txt", "plain text")));
            Assert.Equal("plain text", new Extraction.PlainText.PlainTextExtractor().Resolve(Write("p.txt", "plain text")));
            // Only containment is asserted for RTF, so any extra text the extractor emits around
            // the bold run is accepted.
            Assert.Contains("Bold question", new Extraction.RichText.RichTextExtractor().Resolve(Write("q.rtf", @"{\rtf1\ansi {\b Bold question}\par}")));
        }

        [Fact]
        public void EveryConverterCallEndsInTheLicenceRefusal()
        {
            string xml = Write("quiz.xml", Moodle);
            Action[] calls =
            {
                () => QWImport.Front.QWConverter.Convert_MoodleXML(xml, Path.Combine(folder, "a.qws"), null),
                () => QWImport.Front.QWConverter.Convert_QML(xml, Path.Combine(folder, "b.qws"), null),
                () => QWImport.Front.QWConverter.Convert_StandardFormat(Write("q.txt", "1. Q"), Path.Combine(folder, "c.qws"), null, "", ""),
            };
            foreach (Action call in calls)
            {
                // The refusal arrives as a TypeInitializationException wrapping a
                // LicenseException, so a static initializer refuses before conversion begins.
                TypeInitializationException refusal = Assert.Throws<TypeInitializationException>(call);
                Assert.IsType<System.ComponentModel.LicenseException>(refusal.InnerException);
            }
            // Because of that refusal, no output file is written.
            Assert.False(File.Exists(Path.Combine(folder, "a.qws")));
        }
    }
}
