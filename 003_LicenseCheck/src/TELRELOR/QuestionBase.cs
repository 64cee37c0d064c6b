using System.Xml;

namespace TELRELOR
{
	/// <summary>
	/// What every question (and a section) has: title, text, image and question feedback.
	/// </summary>
	public abstract class QuestionBase
	{
		internal string Title = "";
		internal string Image = "";
		internal string ImageName = "";
		internal string CorrectFeedback = "";
		internal string IncorrectFeedback = "";
		private string questionText = "";

		public string Question_Text
		{
			get { return questionText; }
		}

		public void AddTitle(string title)
		{
			Title = title ?? "";
		}

		/// <summary>
		/// Replaces the text; null counts as empty.
		/// </summary>
		public void AddQuestionText(string text)
		{
			questionText = text ?? "";
		}

		public void AddQuestionCorrectFeedback(string feedback)
		{
			CorrectFeedback = feedback ?? "";
		}

		public void AddQuestionIncorrectFeedback(string feedback)
		{
			IncorrectFeedback = feedback ?? "";
		}

		public void AddImage(string path)
		{
			Image = path ?? "";
		}

		public void AddImageName(string name)
		{
			ImageName = name ?? "";
		}

		/// <summary>
		/// The type name written to the document, e.g. "MultipleChoice" for Question_MultipleChoice.
		/// </summary>
		internal string TypeName
		{
			get { return GetType().Name.Substring("Question_".Length); }
		}

		/// <summary>
		/// Writes the answers of this type into its question element.
		/// </summary>
		internal virtual void WriteAnswers(XmlElement question)
		{
		}
	}
}
