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
			Master = new ArrayList();
			Workspace4 = new ArrayList();
			Workspace2 = new ArrayList();
		}

		ArrayList Workspace1;
		ArrayList Master;
		ArrayList Workspace4;
		ArrayList Workspace2;
		static char[] cURLQueryStringSeparator = new char[] { ' ', '\n', '\r' };

		public int CountCorrectAnswers()
		{
			int result = 0;

			// Casts each entry to bool, so this relies on Workspace4 holding only flags built from
			// response scores above zero.
			foreach (bool u in Workspace4)
			{
				if (u == true)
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
							// Master, Workspace2 and Workspace4 are filled in step, one entry per
							// response, so the generators below can index them together.
							this.Master = GetBlankResponses(QuestionXML.SelectNodes("response"), out this.Workspace2, out this.Workspace4);
						}

						// matching type
						else
						{
							// Only Master is replaced here; Workspace2 and Workspace4 keep the
							// previous question's values, and the matching generators read Master
							// alone.
							this.Master = GetMatchingResponses(QuestionXML.SelectNodes("response"));
						}

						// Default when the type matches no case; such a question is built but never
						// added to the section.
						QuestionBase newQuestion = new Question_TrueFalse();

						switch (qType)
						{
							case ("multiple-choice"):
								// More than one response scoring above zero makes the question partial
								// credit, so Master is rebuilt as "text=score" strings.
								if (CountCorrectAnswers() > 1)
								{
									this.Master = GetPartialCreditResponses(QuestionXML.SelectNodes("response"), out this.Workspace2, out this.Workspace4);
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
			Question.AddQuestionCorrectFeedback(GetNodeText(QuestionXml, "correct") + " " + ((String)GetNodeText(QuestionXml, "correct_explanation")));
			Question.AddQuestionIncorrectFeedback(GetNodeText(QuestionXml, "correct") + " " + ((String)GetNodeText(QuestionXml, "incorrect_explanation")));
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
			foreach (string pair in Master)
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

			// Workspace2 must be at least as long as Master; GetBlankResponses adds one entry to
			// each list per response.
			for (int i = 0; i < Master.Count; i++)
			{
				result.AddCorrectAnswer((string)Master[i], (string)Workspace2[i]);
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

			for (int i = 0; i < Master.Count; i++)
			{
				result.AddAnswerChoice((string)Master[i], (string)Workspace2[i], (bool)Workspace4[i]);
			}

			return result;
		}

		private QuestionBase QuestionGenerator_MultipleResponse(XmlNode QuestionXml)
		{
			Question_MultipleResponse result = new Question_MultipleResponse();
			AddQuestionAttributes(QuestionXml, result);

			for (int i = 0; i < Master.Count; i++)
			{
				result.AddAnswerChoice((string)Master[i], (string)Workspace2[i], (bool)Workspace4[i]);
			}

			return result;
		}

		private QuestionBase QuestionGenerator_Partial(XmlNode QuestionXml)
		{
			Question_PartialCredit result = new Question_PartialCredit();
			AddQuestionAttributes(QuestionXml, result);
			// The maximum number of choices equals the number of responses.
			result.SetMaximumChoices(Master.Count);
			Char[] delimiterChars = { '=' };

			// Each entry is "text=score", split at its last '=' so the text may contain '='.
			foreach (string pair in Master)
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
		/// <param name="mynodelist">The nodes to grab the correct information from an XML Node list</param>
		/// <param name="correct">Correct as marked out in the correct xml code</param>
		/// <param name="incorret">Incorrect as marked out in the correct xml code</param>
		/// <returns>Text of Found Nodes</returns>
		private static ArrayList GetBlankResponses(XmlNodeList mynodelist, out ArrayList correct, out ArrayList incorret)
		{
			ArrayList blanks = new ArrayList();
			correct = new ArrayList();
			incorret = new ArrayList();
			int i = 0;

			try
			{
				if (mynodelist == null)
				{
					throw new System.Exception("Mynodelist is null in XML");
				}

				foreach (XmlNode myres in mynodelist)
				{
					try
					{
						// A response without a text node throws here and gets an empty entry,
						// keeping the lists aligned.
						blanks.Add(((XmlNode)myres.SelectSingleNode("text")).InnerText.Trim(cURLQueryStringSeparator));
					}
					catch (Exception)
					{
						blanks.Add("");
					}

					try
					{
						correct.Add(((XmlNode)myres.SelectSingleNode("stats")).InnerText.Trim(cURLQueryStringSeparator));
					}
					catch (Exception)
					{
						correct.Add("");
					}

					// A score attribute defaulting to 0 counts as not correct; only positive
					// scores set the flag.
					if (XmlAttributeReader.ReadDecimalAttribute(myres, "score", 0) > 0)
					{
						incorret.Add(true);
					}
					else
					{
						incorret.Add(false);
					}

					i++;
				}
			}
			catch (System.Exception ex)
			{
				ExceptionLog.vHandleException(ex);
			}

			return blanks;
		}

		private static ArrayList GetPartialCreditResponses(XmlNodeList mynodelist, out ArrayList correct, out ArrayList incorret)
		{
			ArrayList Responses = new ArrayList();
			correct = new ArrayList();
			incorret = new ArrayList();

			try
			{
				if (mynodelist == null)
				{
					throw new System.Exception("Mynodelist is null in XML");
				}

				bool PosNumCheck = true;
				decimal Tmp;

				// First pass: if any score is negative, negative scores are kept as they are;
				// otherwise a negative string becomes "0".
				foreach (XmlNode node in mynodelist)
				{
					Tmp = XmlAttributeReader.ReadDecimalAttribute(node, "score", 0);
					if (Tmp < 0)
					{
						PosNumCheck = false;
					}
				}

				foreach (XmlNode node in mynodelist)
				{
					// A response missing its text is logged and left out; one missing its stats
					// keeps its answer. The other responses are still read.
					try
					{
						String Number = node.SelectSingleNode("text").InnerText.Trim(cURLQueryStringSeparator);
						String value = XmlAttributeReader.ReadDecimalAttribute(node, "score", 0).ToString();
						//In this conversion when assigning correct and incorrect grades.  Any 0 are considered "wrong".  

						if (value.StartsWith("-"))
						{
							if (PosNumCheck == true)
							{
								value = "0";
							}
						}

						Responses.Add(string.Format("{0}={1}", Number, value));
						correct.Add(node.SelectSingleNode("stats").InnerText.Trim(cURLQueryStringSeparator));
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

		private static ArrayList GetMatchingResponses(XmlNodeList mynodelist)
		{
			ArrayList Responses = new ArrayList();
			int i = 0;

			try
			{
				if (mynodelist == null)
				{
					throw new System.Exception("Mynodelist is null in XML");
				}

				foreach (XmlNode node in mynodelist)
				{
					// A response missing its text or ident node is logged and left out; the other
					// pairs are still read.
					try
					{
						String Number = node.SelectSingleNode("text").InnerText.Trim(cURLQueryStringSeparator);

						String value = node.SelectSingleNode("ident").InnerText.Trim(cURLQueryStringSeparator);
						Responses.Add(string.Format("{0}={1}", Number, value));
					}
					catch (System.Exception ex)
					{
						ExceptionLog.vHandleException(ex);
					}

					i++;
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
