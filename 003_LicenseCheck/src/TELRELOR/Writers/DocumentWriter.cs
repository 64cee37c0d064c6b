using System.Xml;

namespace TELRELOR.Writers
{
	/// <summary>
	/// Writes a quiz as a QuestionWriter document (.qwz/.qws): a root with the structure version,
	/// a style part in its own namespace (empty here; the document window fills it from a theme),
	/// and sections holding questions, each node with a unique id.
	/// </summary>
	public class DocumentWriter : Writer
	{
		public const string RootName = "quiz";
		public const string StructureVersion = "2";
		public const string StylesNamespace = "urn:questionwriter:styles";

		private int nextId;

		public override bool Save(string filename, Quiz quiz, QuizProperties qpProps)
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement(RootName);
			root.SetAttribute("structure", StructureVersion);
			document.AppendChild(root);
			root.AppendChild(document.CreateElement("styles", StylesNamespace));
			nextId = 0;
			foreach (QuestionBase section in quiz.Sections)
			{
				WriteQuestion(root, section);
			}
			document.Save(filename);
			return true;
		}

		private void WriteQuestion(XmlElement parent, QuestionBase question)
		{
			Question_Section section = question as Question_Section;
			XmlElement element = AddText(parent, section != null ? "section" : "question", null);
			element.SetAttribute("id", (++nextId).ToString());
			if (section == null)
			{
				element.SetAttribute("type", question.TypeName);
			}
			AddText(element, "title", question.Title);
			AddText(element, "text", question.Question_Text);
			if (question.Image.Length > 0 || question.ImageName.Length > 0)
			{
				AddText(element, "image", question.Image).SetAttribute("name", question.ImageName);
			}
			AddText(element, "correctFeedback", question.CorrectFeedback);
			AddText(element, "incorrectFeedback", question.IncorrectFeedback);
			question.WriteAnswers(element);
			if (section != null)
			{
				foreach (QuestionBase child in section.Questions)
				{
					WriteQuestion(element, child);
				}
			}
		}

		/// <summary>
		/// Appends a child element holding the text (none when null) and returns it.
		/// </summary>
		internal static XmlElement AddText(XmlElement parent, string name, string text)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(name);
			if (text != null)
			{
				element.InnerText = text;
			}
			parent.AppendChild(element);
			return element;
		}
	}
}
