/*
 * Builds the quiz page as one string from the document. Its look comes from the s:styles part, and
 * each question anywhere in the document becomes a numbered fieldset whose data attributes hold
 * its answers, credit and feedback. An embedded script scores the form in the browser. PublishHtml
 * writes that page alone; PublishScorm writes it as index.html into a new zip, together with a
 * manifest naming index.html as its one SCO. Both send a line before and after writing when a
 * status handler is given.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using Shared;
using Shared.Miscellenous;
using TELRELOR.Writers;

namespace Export
{
    /// <summary>
    /// Publishes a document: one HTML page of the quiz, styled by the document's style, where a
    /// learner answers and on submit sees the score and each question's feedback; or that page and
    /// an imsmanifest.xml in a SCORM 1.2 package, the page reporting the score to the LMS.
    /// </summary>
    public static class Publisher
    {
        public static void PublishHtml(XmlDocument document, string path, ICompilationStatusHandler status)
        {
            Report(status, "Writing " + path);
            File.WriteAllText(path, BuildPage(document), Encoding.UTF8);
            Report(status, string.Format(Messages.GetString("Published"), path));
        }

        public static void PublishScorm(XmlDocument document, string path, ICompilationStatusHandler status)
        {
            Report(status, "Writing " + path);
            if (File.Exists(path))
            {
                // ZipFile.Open in Create mode fails on an existing file, so an older package at
                // path is removed first.
                File.Delete(path);
            }
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                Add(zip, "index.html", BuildPage(document));
                // The manifest's resource points at index.html, so these two entry names must stay
                // in step.
                Add(zip, "imsmanifest.xml", BuildManifest(Title(document)));
            }
            Report(status, string.Format(Messages.GetString("Published"), path));
        }

        private static void Report(ICompilationStatusHandler status, string message)
        {
            // A null handler is allowed: publishing then runs with no progress lines.
            if (status != null)
            {
                status.SendMessage(message);
            }
        }

        private static void Add(ZipArchive zip, string name, string content)
        {
            // UTF8Encoding(false) writes no byte order mark; disposing the writer closes the entry
            // stream before the next entry is made.
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write(content);
            }
        }

        private static string Title(XmlDocument document)
        {
            XmlNode title = document.SelectSingleNode("/quiz/section/title");
            // Gives the first section's title, or Quiz when there is none or it is empty; it names
            // the page, its heading and the manifest.
            return title != null && title.InnerText.Length > 0 ? title.InnerText : "Quiz";
        }

        private static string Style(XmlDocument document, string name, string fallback)
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("s", DocumentWriter.StylesNamespace);
            // XPath needs a prefix for namespaced elements, so the styles namespace is bound to s.
            // A missing or empty style gives the fallback; for example, no accent element gives
            // #336699.
            XmlNode node = document.SelectSingleNode("/quiz/s:styles/s:" + name, namespaces);
            return node != null && node.InnerText.Length > 0 ? node.InnerText : fallback;
        }

        private static string Html(string text)
        {
            // SecurityElement.Escape replaces <, >, ", ' and & with entities, so the result fits
            // both between tags and in double-quoted attributes; null gives an empty string.
            return System.Security.SecurityElement.Escape(text ?? "");
        }

        /// <summary>
        /// The page: each question as a fieldset; its key (answers, credit and feedback) in the
        /// fieldset's data attributes, read by the script on submit.
        /// </summary>
        internal static string BuildPage(XmlDocument document)
        {
            StringBuilder page = new StringBuilder();
            page.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(Html(Title(document))).Append("</title>\n<style>\n");
            // Doubled braces are literal braces for AppendFormat; only {0} to {2} are filled.
            page.AppendFormat("body {{ font-family: {0}; background: {1}; color: {2}; }}\n", Style(document, "font", "sans-serif"), Style(document, "background", "#ffffff"), Style(document, "color", "#000000"));
            page.AppendFormat("fieldset {{ border: 2px solid {0}; margin: 1em 0; }} .feedback {{ font-style: italic; }} button {{ background: {0}; color: #fff; }}\n", Style(document, "accent", "#336699"));
            page.Append("</style></head><body>\n<h1>").Append(Html(Title(document))).Append("</h1>\n<form id=\"quiz\" onsubmit=\"return check();\">\n");
            // number counts questions from 1 in document order over //question, so questions in
            // nested sections are included. It labels each legend and names the inputs q1, q2 and
            // so on, which keeps each question's radio group apart.
            int number = 0;
            foreach (XmlElement question in document.SelectNodes("//question"))
            {
                AppendQuestion(page, question, ++number);
            }
            page.Append("<button type=\"submit\">").Append(Html(Messages.GetString("Submit"))).Append("</button>\n</form>\n<p id=\"score\"></p>\n");
            // The localized Score text goes into scoreText; the script fills its {0} with the
            // score, rounded to two decimals, and {1} with the number of scored questions.
            // Explanation and Paragraph are not counted, and an LMS gets the rounded percentage,
            // passed from 50.
            page.Append("<script>\nvar scoreText = \"").Append(Html(Messages.GetString("Score"))).Append("\";\n").Append(Script).Append("</script>\n</body></html>\n");
            return page.ToString();
        }

        private static void AppendQuestion(StringBuilder page, XmlElement question, int number)
        {
            string type = question.GetAttribute("type");
            string name = "q" + number;
            page.AppendFormat("<fieldset class=\"question\" data-type=\"{0}\" data-correct=\"{1}\" data-incorrect=\"{2}\">\n<legend>{3}</legend>\n<p>{4}</p>\n",
                Html(type), Html(Text(question, "correctFeedback")), Html(Text(question, "incorrectFeedback")), Html(number + ". " + Text(question, "title")), Html(Text(question, "text")));
            int index = 0;
            switch (type)
            {
                case "MultipleChoice":
                case "MultipleResponse":
                case "PartialCredit":
                    // MultipleChoice takes one pick, so its inputs are radios; the other two types
                    // allow several picks as checkboxes.
                    string input = type == "MultipleChoice" ? "radio" : "checkbox";
                    foreach (XmlElement choice in question.SelectNodes("choice"))
                    {
                        // An explicit credit wins; otherwise correct="true" gives 1 and anything
                        // else 0. In the script, a PartialCredit question with credits 1, 0.5 and
                        // -0.5 and the first and last boxes picked scores 0.5 / 1.5, about 0.33.
                        // Being below 1, it shows the incorrect feedback, followed by the picked
                        // choices' feedback.
                        string credit = choice.HasAttribute("credit") ? choice.GetAttribute("credit") : (choice.GetAttribute("correct") == "true" ? "1" : "0");
                        page.AppendFormat("<label><input type=\"{0}\" name=\"{1}\" data-credit=\"{2}\" data-feedback=\"{3}\"> {4}</label><br>\n",
                            input, name, Html(credit), Html(choice.GetAttribute("feedback")), Html(choice.InnerText));
                    }
                    break;
                case "TrueFalse":
                    string value = Text(question, "value");
                    // Only the value "true" credits True; any other value, an empty one included,
                    // credits False.
                    page.AppendFormat("<label><input type=\"radio\" name=\"{0}\" data-credit=\"{1}\" data-feedback=\"{2}\"> True</label><br>\n", name, value == "true" ? 1 : 0, Html(Text(question, "trueFeedback")));
                    page.AppendFormat("<label><input type=\"radio\" name=\"{0}\" data-credit=\"{1}\" data-feedback=\"{2}\"> False</label><br>\n", name, value == "true" ? 0 : 1, Html(Text(question, "falseFeedback")));
                    break;
                case "ShortAnswer":
                    System.Collections.Generic.List<string> answers = new System.Collections.Generic.List<string>();
                    foreach (XmlElement answer in question.SelectNodes("answer"))
                    {
                        // Answers are trimmed and lowercased here, and the script does the same to
                        // the typed text, so matching ignores case and outer spaces. They are
                        // joined with newlines for the script to split.
                        answers.Add(answer.InnerText.Trim().ToLower());
                    }
                    page.AppendFormat("<input type=\"text\" name=\"{0}\" data-answers=\"{1}\">\n", name, Html(string.Join("\n", answers)));
                    break;
                case "Matching":
                    foreach (XmlElement pair in question.SelectNodes("pair"))
                    {
                        // Each pair gets a select named q{n}_{i} whose expected value is its own
                        // right text. After an empty first option, the select lists every pair's
                        // right text in document order.
                        page.AppendFormat("<label>{0} <select name=\"{1}_{2}\" data-answer=\"{3}\"><option></option>", Html(pair.GetAttribute("left")), name, index++, Html(pair.GetAttribute("right")));
                        foreach (XmlElement option in question.SelectNodes("pair"))
                        {
                            page.AppendFormat("<option>{0}</option>", Html(option.GetAttribute("right")));
                        }
                        page.Append("</select></label><br>\n");
                    }
                    break;
                case "Sequencing":
                    foreach (XmlElement item in question.SelectNodes("item"))
                    {
                        // index is read before it is incremented: the first item is q{n}_0
                        // expecting 1 and the third is q{n}_2 expecting 3, so the expected
                        // position is the item's document order.
                        page.AppendFormat("<label><input type=\"number\" name=\"{0}_{1}\" data-answer=\"{2}\" size=\"2\"> {3}</label><br>\n", name, index, ++index, Html(item.InnerText));
                    }
                    break;
                case "Paragraph":
                    // A paragraph has no key; the script skips it when scoring.
                    page.AppendFormat("<textarea name=\"{0}\" rows=\"4\" cols=\"60\"></textarea>\n", name);
                    break;
            }
            // Every fieldset ends with an empty feedback paragraph that the script fills after
            // submit.
            page.Append("<p class=\"feedback\"></p>\n</fieldset>\n");
        }

        private static string Text(XmlElement question, string name)
        {
            XmlNode node = question.SelectSingleNode(name);
            // Gives the first child of that name, or an empty string when there is none.
            return node == null ? "" : node.InnerText;
        }

        /// <summary>
        /// Scores each question (partial credit: the share of the credit picked; otherwise all or
        /// nothing),
        /// shows its feedback and the total, and reports the score to a SCORM 1.2 LMS when one is
        /// there.
        /// </summary>
        private const string Script = @"function findAPI(w) { for (var i = 0; w && i < 10; i++) { if (w.API) return w.API; if (w.parent == w) break; w = w.parent; } return (window.opener && window.opener.API) || null; }
var api = findAPI(window); if (api) api.LMSInitialize('');
function check() {
  var total = 0, score = 0, sets = document.querySelectorAll('fieldset.question');
  for (var i = 0; i < sets.length; i++) {
    var q = sets[i], type = q.getAttribute('data-type'), got = null, notes = [];
    if (type == 'Explanation' || type == 'Paragraph') continue;
    total++;
    if (type == 'ShortAnswer') {
      var box = q.querySelector('input'); got = box.getAttribute('data-answers').split('\n').indexOf(box.value.trim().toLowerCase()) >= 0 ? 1 : 0;
    } else if (type == 'Matching' || type == 'Sequencing') {
      var parts = q.querySelectorAll('select,input'), right = 0;
      for (var j = 0; j < parts.length; j++) if (parts[j].value == parts[j].getAttribute('data-answer')) right++;
      got = right == parts.length ? 1 : 0;
    } else {
      var boxes = q.querySelectorAll('input'), best = 0, sum = 0, exact = true;
      for (var j = 0; j < boxes.length; j++) {
        var c = parseFloat(boxes[j].getAttribute('data-credit')); if (c > 0) best += c;
        if (boxes[j].checked != (c > 0)) exact = false;
        if (boxes[j].checked) { sum += c; if (boxes[j].getAttribute('data-feedback')) notes.push(boxes[j].getAttribute('data-feedback')); }
      }
      got = type == 'PartialCredit' ? (best > 0 ? Math.max(0, Math.min(1, sum / best)) : 0) : (exact ? 1 : 0);
    }
    score += got;
    notes.unshift(q.getAttribute(got == 1 ? 'data-correct' : 'data-incorrect'));
    q.querySelector('.feedback').textContent = notes.join(' ');
  }
  document.getElementById('score').textContent = scoreText.replace('{0}', Math.round(score * 100) / 100).replace('{1}', total);
  if (api) {
    var percent = total ? Math.round(100 * score / total) : 0;
    api.LMSSetValue('cmi.core.score.raw', String(percent)); api.LMSSetValue('cmi.core.score.min', '0'); api.LMSSetValue('cmi.core.score.max', '100');
    api.LMSSetValue('cmi.core.lesson_status', percent >= 50 ? 'passed' : 'failed'); api.LMSCommit(''); api.LMSFinish('');
  }
  return false;
}
";

        private static string BuildManifest(string title)
        {
            // One organization with one item pointing at the single SCO resource index.html, the
            // page PublishScorm writes; the title is escaped for the XML.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<manifest identifier=\"QuestionWriterQuiz\" version=\"1.0\" xmlns=\"http://www.imsproject.org/xsd/imscp_rootv1p1p2\" xmlns:adlcp=\"http://www.adlnet.org/xsd/adlcp_rootv1p2\">\n" +
                "  <metadata><schema>ADL SCORM</schema><schemaversion>1.2</schemaversion></metadata>\n" +
                "  <organizations default=\"org1\"><organization identifier=\"org1\"><title>" + Html(title) + "</title>\n" +
                "    <item identifier=\"item1\" identifierref=\"res1\"><title>" + Html(title) + "</title></item></organization></organizations>\n" +
                "  <resources><resource identifier=\"res1\" type=\"webcontent\" adlcp:scormtype=\"sco\" href=\"index.html\"><file href=\"index.html\"/></resource></resources>\n" +
                "</manifest>\n";
        }
    }
}
