using System.Collections;
using System.Globalization;
using System.Xml;
using TELRELOR.Writers;

namespace TELRELOR
{
	/// <summary>
	/// A group of questions; sections may hold sections.
	/// </summary>
	public class Question_Section : QuestionBase
	{
		internal ArrayList Questions = new ArrayList();

		public void AddQuestion(QuestionBase question)
		{
			Questions.Add(question);
		}
	}

	/// <summary>
	/// One answer to pick; each choice has its feedback and whether it is correct.
	/// </summary>
	public class Question_MultipleChoice : QuestionBase
	{
		private ArrayList choices = new ArrayList();

		public void AddAnswerChoice(string text, string feedback, bool isCorrect)
		{
			choices.Add(new object[] { text, feedback, isCorrect });
		}

		internal override void WriteAnswers(XmlElement question)
		{
			foreach (object[] choice in choices)
			{
				XmlElement element = DocumentWriter.AddText(question, "choice", (string)choice[0]);
				element.SetAttribute("correct", XmlConvert.ToString((bool)choice[2]));
				element.SetAttribute("feedback", (string)choice[1] ?? "");
			}
		}
	}

	/// <summary>
	/// Like multiple choice, but several choices may be correct.
	/// </summary>
	public class Question_MultipleResponse : Question_MultipleChoice
	{
	}

	/// <summary>
	/// Up to a maximum number of choices may be picked; each choice carries its credit.
	/// </summary>
	public class Question_PartialCredit : QuestionBase
	{
		private int maximumChoices;
		private ArrayList choices = new ArrayList();

		public void SetMaximumChoices(int maximum)
		{
			maximumChoices = maximum;
		}

		public void AddAnswerChoice(string text, decimal credit)
		{
			choices.Add(new object[] { text, credit });
		}

		internal override void WriteAnswers(XmlElement question)
		{
			question.SetAttribute("maxChoices", XmlConvert.ToString(maximumChoices));
			foreach (object[] choice in choices)
			{
				XmlElement element = DocumentWriter.AddText(question, "choice", (string)choice[0]);
				element.SetAttribute("credit", ((decimal)choice[1]).ToString(CultureInfo.InvariantCulture));
				element.SetAttribute("correct", XmlConvert.ToString((decimal)choice[1] > 0));
			}
		}
	}

	/// <summary>
	/// True or false; the correct value is false until it is set.
	/// </summary>
	public class Question_TrueFalse : QuestionBase
	{
		private bool correctValue;
		private string feedbackWhenTrue = "";
		private string feedbackWhenFalse = "";

		public void SetCorrectValue(bool value)
		{
			correctValue = value;
		}

		public void SetAnswerFeedbacks(string whenTrue, string whenFalse)
		{
			feedbackWhenTrue = whenTrue ?? "";
			feedbackWhenFalse = whenFalse ?? "";
		}

		internal override void WriteAnswers(XmlElement question)
		{
			DocumentWriter.AddText(question, "value", XmlConvert.ToString(correctValue));
			DocumentWriter.AddText(question, "trueFeedback", feedbackWhenTrue);
			DocumentWriter.AddText(question, "falseFeedback", feedbackWhenFalse);
		}
	}

	/// <summary>
	/// The learner types the answer; any accepted answer is right.
	/// </summary>
	public class Question_ShortAnswer : QuestionBase
	{
		private ArrayList answers = new ArrayList();

		public void AddCorrectAnswer(string answer, string feedback)
		{
			answers.Add(new string[] { answer, feedback });
		}

		internal override void WriteAnswers(XmlElement question)
		{
			foreach (string[] answer in answers)
			{
				DocumentWriter.AddText(question, "answer", answer[0]).SetAttribute("feedback", answer[1] ?? "");
			}
		}
	}

	/// <summary>
	/// Each left item is matched with its right item.
	/// </summary>
	public class Question_Matching : QuestionBase
	{
		private ArrayList pairs = new ArrayList();

		public void AddMatchingPair(string left, string right)
		{
			pairs.Add(new string[] { left, right });
		}

		internal override void WriteAnswers(XmlElement question)
		{
			foreach (string[] pair in pairs)
			{
				XmlElement element = DocumentWriter.AddText(question, "pair", null);
				element.SetAttribute("left", pair[0] ?? "");
				element.SetAttribute("right", pair[1] ?? "");
			}
		}
	}

	/// <summary>
	/// The items are to be put in the order given.
	/// </summary>
	public class Question_Sequencing : QuestionBase
	{
		private ArrayList items = new ArrayList();

		public void AddSequencedAnswers(ArrayList sequence)
		{
			items.AddRange(sequence);
		}

		internal override void WriteAnswers(XmlElement question)
		{
			foreach (object item in items)
			{
				DocumentWriter.AddText(question, "item", item.ToString());
			}
		}
	}

	/// <summary>
	/// An essay; the learner writes a paragraph.
	/// </summary>
	public class Question_Paragraph : QuestionBase
	{
	}

	/// <summary>
	/// Information only; nothing to answer.
	/// </summary>
	public class Question_Explanation : QuestionBase
	{
	}
}
