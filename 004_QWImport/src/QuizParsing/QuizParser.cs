using System;
using System.Xml;
using TELRELOR;
using System.Collections;
using App.Configuration;

namespace QuizParsing
{
	internal class QuizParser
	{
		public QuizParser()
			: base()
		{
			Workspace1 = new ArrayList();
			Answers = new ArrayList();
			CorrectFlags = new ArrayList();
			Feedbacks = new ArrayList();
		}

		ArrayList Workspace1;
		ArrayList Answers;
		ArrayList CorrectFlags;
		ArrayList Feedbacks;
		static char[] WhitespaceChars = new char[] { ' ', '\n', '\r' };

		public int CountCorrectAnswers()
		{
			int result = 0;

			// Casts each entry to bool, so this relies on CorrectFlags holding only flags built from
			// response scores above zero.
			foreach (bool isCorrect in CorrectFlags)
			{
				if (isCorrect == true)
				{
					result++;
				}
			}

			return result;
		}

		/// <summary>
		/// This method when given a QuizXML creates the Quiz file that works with the given Question Types.
		/// </summary>
		/// <param name="QuizXML">Quiz XML document</param>
		/// <returns>Exciting parsed Quiz Object</returns>
		public Quiz ParseQuiz(XmlDocument QuizXML)
		{
			Quiz quiz = new Quiz();
			Question_Section section = new Question_Section();

			try
			{
				if (QuizXML == null)
				{
					throw new System.Exception("QuizGenerator encountered a null object when trying to use the XML Document.");
				}

				XmlNodeList QuestionsXML = QuizXML.SelectNodes("/quiz/question");

				if (QuestionsXML == null)
				{
					throw new System.Exception("QuizGenerator was unable to find any questions with /quiz/question.");
				}

				foreach (XmlNode QuestionXML in QuestionsXML)
				{
					// A question that fails to build is logged and left out; the others are still read.
					try
					{
						string qType = XmlAttributeReader.ReadStringAttribute(QuestionXML, "type");

						// use Fill-in-the-Blank datatype for converting all but matching questions/answers
						if (qType != "matching" && qType != "drag-and-drop")
						{
							// Answers, Feedbacks and CorrectFlags are filled in step, one entry per
							// response, so the generators below can index them together.
							this.Answers = GetBlankResponses(QuestionXML.SelectNodes("response"), out this.Feedbacks, out this.CorrectFlags);
						}

						// matching type
						else
						{
							// Only Answers is replaced here; Feedbacks and CorrectFlags keep the
							// previous question's values, and the matching generators read Answers
							// alone.
							this.Answers = GetMatchingResponses(QuestionXML.SelectNodes("response"));
						}

						// Default when the type matches no case; such a question is built but never
						// added to the section.
						QuestionBase newQuestion = new Question_TrueFalse();

						switch (qType)
						{
							case ("multiple-choice"):
								// More than one response scoring above zero makes the question partial
								// credit, so Answers is rebuilt as "text=score" strings.
								if (CountCorrectAnswers() > 1)
								{
									this.Answers = GetPartialCreditResponses(QuestionXML.SelectNodes("response"), out this.Feedbacks, out this.CorrectFlags);
									newQuestion = QuestionGenerator_Partial(QuestionXML);
									section.AddQuestion((Question_PartialCredit)newQuestion);
								}
								else
								{
									newQuestion = QuestionGenerator_Multiple(QuestionXML);
									section.AddQuestion((Question_MultipleChoice)newQuestion);
								}
								break;

							case ("true-false"):
								newQuestion = QuestionGenerator_TrueFalse(QuestionXML);
								section.AddQuestion((Question_TrueFalse)newQuestion);
								break;

							case ("fill-in-blank"):
								newQuestion = QuestionGenerator_ShortAnswer(QuestionXML);
								section.AddQuestion((Question_ShortAnswer)newQuestion);
								break;

							case ("matching"):
								newQuestion = QuestionGenerator_Matching(QuestionXML);
								section.AddQuestion((Question_Matching)newQuestion);
								break;

							case ("drag-and-drop"):
								newQuestion = QuestionGenerator_Matching(QuestionXML);
								section.AddQuestion((Question_Matching)newQuestion);
								break;

							case ("multiple-essay"):
								newQuestion = QuestionGenerator_Paragraph(QuestionXML);
								section.AddQuestion((Question_Paragraph)newQuestion);
								break;

							case ("fill-in-multiple-blanks"):
								newQuestion = QuestionGenerator_ShortAnswer(QuestionXML);
								section.AddQuestion((Question_ShortAnswer)newQuestion);
								break;

							case ("info"):
								newQuestion = QuestionGenerator_Explanation(QuestionXML);
								section.AddQuestion((Question_Explanation)newQuestion);
								break;
						}
					}
					catch (System.Exception ex)
					{
						ExceptionLog.vHandleException(ex);
					}
				}
			}
			catch (System.Exception ex)
			{
				ExceptionLog.vHandleException(ex);
			}

			// The section is always added, even when empty or when parsing stopped early.
			quiz.AddQuestion(section);

			return quiz;
		}

		private void AddQuestionAttributes(XmlNode QuestionXml, QuestionBase Question)
		{
			Question.AddTitle(GetQuestionTitle(QuestionXml));
			Question.AddQuestionText(GetNodeText(QuestionXml, "question"));
			// Both feedback strings start with the "correct" node text; a missing node yields
			// null, which concatenates as empty text.
			Question.AddQuestionCorrectFeedback(GetNodeText(QuestionXml, "correct") + " " + GetNodeText(QuestionXml, "correct_explanation"));
			Question.AddQuestionIncorrectFeedback(GetNodeText(QuestionXml, "correct") + " " + GetNodeText(QuestionXml, "incorrect_explanation"));
		}

		private Question_Paragraph QuestionGenerator_Paragraph(XmlNode QuestionXml)
		{
			Question_Paragraph result = new Question_Paragraph();

			AddQuestionAttributes(QuestionXml, result);

			return result;
		}

		private Question_Matching QuestionGenerator_Matching(XmlNode QuestionXml)
		{
			Question_Matching result = new Question_Matching();
			AddQuestionAttributes(QuestionXml, result);

			Char[] delimiterChars = { '=' };

			// Each entry is "text=ident", split at its last '=' so the text may contain '='.
			foreach (string pair in Answers)
			{
				int splitAt = pair.LastIndexOfAny(delimiterChars);
				result.AddMatchingPair(pair.Substring(0, splitAt).Trim(), pair.Substring(splitAt + 1).Trim());
			}

			return result;
		}

		private QuestionBase QuestionGenerator_ShortAnswer(XmlNode QuestionXml)
		{
			Question_ShortAnswer result = new Question_ShortAnswer();
			AddQuestionAttributes(QuestionXml, result);

			// Feedbacks must be at least as long as Answers; GetBlankResponses adds one entry to
			// each list per response.
			for (int i = 0; i < Answers.Count; i++)
			{
				result.AddCorrectAnswer((string)Answers[i], (string)Feedbacks[i]);
			}

			return result;
		}

		private QuestionBase QuestionGenerator_TrueFalse(XmlNode QuestionXml)
		{
			Question_TrueFalse result = new Question_TrueFalse();
			AddQuestionAttributes(QuestionXml, result);

			return result;
		}

		private QuestionBase QuestionGenerator_Multiple(XmlNode QuestionXml)
		{
			Question_MultipleChoice result = new Question_MultipleChoice();
			AddQuestionAttributes(QuestionXml, result);

			for (int i = 0; i < Answers.Count; i++)
			{
				result.AddAnswerChoice((string)Answers[i], (string)Feedbacks[i], (bool)CorrectFlags[i]);
			}

			return result;
		}

		private QuestionBase QuestionGenerator_MultipleResponse(XmlNode QuestionXml)
		{
			Question_MultipleResponse result = new Question_MultipleResponse();
			AddQuestionAttributes(QuestionXml, result);

			for (int i = 0; i < Answers.Count; i++)
			{
				result.AddAnswerChoice((string)Answers[i], (string)Feedbacks[i], (bool)CorrectFlags[i]);
			}

			return result;
		}

		private QuestionBase QuestionGenerator_Partial(XmlNode QuestionXml)
		{
			Question_PartialCredit result = new Question_PartialCredit();
			AddQuestionAttributes(QuestionXml, result);
			// The maximum number of choices equals the number of responses.
			result.SetMaximumChoices(Answers.Count);
			Char[] delimiterChars = { '=' };

			// Each entry is "text=score", split at its last '=' so the text may contain '='.
			foreach (string pair in Answers)
			{
				int splitAt = pair.LastIndexOfAny(delimiterChars);
				// Decimal.Parse uses the current culture, so the score string is read with the
				// same culture that ToString wrote it in.
				decimal splitPairValue = Decimal.Parse(pair.Substring(splitAt + 1).Trim());
				result.AddAnswerChoice(pair.Substring(0, splitAt).Trim(), splitPairValue);
			}
			return result;
		}

		private QuestionBase QuestionGenerator_Explanation(XmlNode QuestionXml)
		{
			Question_Explanation result = new Question_Explanation();
			AddQuestionAttributes(QuestionXml, result);

			return result;
		}

		/// <summary>
		/// Get Question Title from given Question
		/// </summary>
		/// <param name="QuestionXml">XML question item</param>
		/// <returns>Found text</returns>
		private static string GetQuestionTitle(XmlNode QuestionXml)
		{
			if (QuestionXml != null)
			{
				XmlNode RequestedNode = QuestionXml.SelectSingleNode("title");
				if (RequestedNode != null)
				{
					return RequestedNode.InnerText;
				}
				else
				{
					return "";
				}
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Gets the inner text of a specified node.
		/// </summary>
		/// <param name="QuestionXml">The XML root node to search.</param>
		/// <param name="NodeName">The name of the node in the XML document.</param>
		/// <returns>Returns string containing inner text if found.  Otherwise null.</returns>
		private static string GetNodeText(XmlNode QuestionXml, string NodeName)
		{
			try
			{
				if (QuestionXml != null)
				{
					// An "html" or "both" node gives its html child's text; any other node gives
					// its own text.
					if ((XmlAttributeReader.ReadStringAttribute(QuestionXml.SelectSingleNode(NodeName), "type") == "html") || (XmlAttributeReader.ReadStringAttribute(QuestionXml.SelectSingleNode(NodeName), "type") == "both"))
					{
						XmlNode HtmlNode = QuestionXml.SelectSingleNode(NodeName + "/html");

						if (HtmlNode != null)
						{
							// InnerText on a node is not null, so this check always passes.
							if (HtmlNode.InnerText != null)
							{
								return HtmlNode.InnerText;
							}
							return null;
						}
						else
						{
							return null;
						}
					}
					else
					{
						XmlNode HtmlNode = QuestionXml.SelectSingleNode(NodeName);
						if (HtmlNode != null)
						{
							if (HtmlNode.InnerText != null)
							{
								return HtmlNode.InnerText;
							}
							return null;
						}
						else
						{
							return null;
						}
					}
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.vHandleException(ex);
			}

			return null;
		}

		/// <summary>
		/// Generates Answer and Score from for use in Fill-in-the-Blank and Multiple-Dropdown-Plus questions
		/// </summary>
		/// <param name="responses">The response nodes of the question</param>
		/// <param name="feedbacks">The feedback (stats) text of each response</param>
		/// <param name="correctFlags">Whether each response scores above zero</param>
		/// <returns>Text of Found Nodes</returns>
		private static ArrayList GetBlankResponses(XmlNodeList responses, out ArrayList feedbacks, out ArrayList correctFlags)
		{
			ArrayList blanks = new ArrayList();
			feedbacks = new ArrayList();
			correctFlags = new ArrayList();

			try
			{
				if (responses == null)
				{
					throw new System.Exception("Mynodelist is null in XML");
				}

				foreach (XmlNode response in responses)
				{
					try
					{
						// A response without a text node throws here and gets an empty entry,
						// keeping the lists aligned.
						blanks.Add(response.SelectSingleNode("text").InnerText.Trim(WhitespaceChars));
					}
					catch (Exception)
					{
						blanks.Add("");
					}

					try
					{
						feedbacks.Add(response.SelectSingleNode("stats").InnerText.Trim(WhitespaceChars));
					}
					catch (Exception)
					{
						feedbacks.Add("");
					}

					// A score attribute defaulting to 0 counts as not correct; only positive
					// scores set the flag.
					if (XmlAttributeReader.ReadDecimalAttribute(response, "score", 0) > 0)
					{
						correctFlags.Add(true);
					}
					else
					{
						correctFlags.Add(false);
					}
				}
			}
			catch (System.Exception ex)
			{
				ExceptionLog.vHandleException(ex);
			}

			return blanks;
		}

		private static ArrayList GetPartialCreditResponses(XmlNodeList responses, out ArrayList feedbacks, out ArrayList correctFlags)
		{
			ArrayList Responses = new ArrayList();
			feedbacks = new ArrayList();
			correctFlags = new ArrayList();

			try
			{
				if (responses == null)
				{
					throw new System.Exception("Mynodelist is null in XML");
				}

				bool noNegativeScores = true;
				decimal score;

				// First pass: if any score is negative, negative scores are kept as they are;
				// otherwise a negative string becomes "0".
				foreach (XmlNode node in responses)
				{
					score = XmlAttributeReader.ReadDecimalAttribute(node, "score", 0);
					if (score < 0)
					{
						noNegativeScores = false;
					}
				}

				foreach (XmlNode node in responses)
				{
					// A response missing its text is logged and left out; one missing its stats
					// keeps its answer. The other responses are still read.
					try
					{
						String answerText = node.SelectSingleNode("text").InnerText.Trim(WhitespaceChars);
						String value = XmlAttributeReader.ReadDecimalAttribute(node, "score", 0).ToString();
						//In this conversion when assigning correct and incorrect grades.  Any 0 are considered "wrong".  

						if (value.StartsWith("-"))
						{
							if (noNegativeScores == true)
							{
								value = "0";
							}
						}

						Responses.Add(string.Format("{0}={1}", answerText, value));
						feedbacks.Add(node.SelectSingleNode("stats").InnerText.Trim(WhitespaceChars));
					}
					catch (System.Exception ex)
					{
						ExceptionLog.vHandleException(ex);
					}
				}
			}
			catch (System.Exception ex)
			{
				ExceptionLog.vHandleException(ex);
			}

			return Responses;
		}

		private static ArrayList GetMatchingResponses(XmlNodeList responses)
		{
			ArrayList Responses = new ArrayList();

			try
			{
				if (responses == null)
				{
					throw new System.Exception("Mynodelist is null in XML");
				}

				foreach (XmlNode node in responses)
				{
					// A response missing its text or ident node is logged and left out; the other
					// pairs are still read.
					try
					{
						String answerText = node.SelectSingleNode("text").InnerText.Trim(WhitespaceChars);

						String value = node.SelectSingleNode("ident").InnerText.Trim(WhitespaceChars);
						Responses.Add(string.Format("{0}={1}", answerText, value));
					}
					catch (System.Exception ex)
					{
						ExceptionLog.vHandleException(ex);
					}
				}

				return Responses;
			}
			catch (System.Exception ex)
			{
				ExceptionLog.vHandleException(ex);
			}

			return Responses;
		}
	}
}
