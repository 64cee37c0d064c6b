using System.Collections;
using TELRELOR.Writers;

namespace TELRELOR
{
	/// <summary>
	/// A quiz: its sections in order and its display settings. Save writes it as a document.
	/// </summary>
	public class Quiz
	{
		internal ArrayList Sections = new ArrayList();
		internal QuizProperties Properties;

		public void AddQuestion(QuestionBase section)
		{
			Sections.Add(section);
		}

		/// <summary>
		/// Null leaves the quiz without display settings.
		/// </summary>
		public void SetProperties(QuizProperties properties)
		{
			Properties = properties;
		}

		public bool Save(string filename)
		{
			return new DocumentWriter().Save(filename, this, Properties);
		}
	}

	/// <summary>
	/// Display settings of a quiz; none is set by the importers.
	/// </summary>
	public class QuizProperties
	{
	}
}
