/*
 * Builds a Quiz from a QTI-style XmlDocument, putting one question per item element into a single
 * Question_Section. For each item, Import_QTI_Package reads the type label and the text, then
 * calls ProcessImportedQuestion, which refills static Hashtables with choices, credits, feedback,
 * expected responses and matching rows. The builder picked by the label then reads those tables,
 * so ProcessImportedQuestion must run before every builder call. Choice tables are keyed by a
 * section's ident and response tables by the first word of a response_label's ident, and the
 * builders join the two on those keys. Exceptions are logged through ExceptionLog, and processing
 * goes on with the next step or item.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using TELRELOR;

namespace QuizImport2
{
	/// <summary>
	/// Class QuizXmlReader.
	/// </summary>
	internal class QuizXmlReader 
	{
		public QuizXmlReader()
		{

		}


		#region Private Methods

		/// <summary>
		/// Every imported item goes into one section, which is added to the quiz only after the
		/// loop. A document with no items still returns a quiz holding one empty section.
		/// </summary>
		public Quiz Import_QTI_Package(XmlDocument inXmlDoc)
		{
			Quiz importQuiz = new Quiz();

			//Create a single section that we will add all questions to
			Question_Section importSection = new Question_Section();

			//Get nodes for each question
			XmlNodeList importedQuestions = null;

			try
			{
				if (inXmlDoc == null)
					throw new Exception("XmlDocument provided to the Springboard importer was null");

				// The leading "//" finds item elements at any depth in the document.
				importedQuestions = inXmlDoc.SelectNodes("//item");

				if (importedQuestions == null)
					throw new Exception("XmlNodeList containing the questions to be imported is empty");
			}
			catch (Exception e)
			{
				ExceptionLog.vHandleException(e);
			}

			//Process and add each question
			foreach (XmlNode importedQuestion in importedQuestions)
			{
				try
				{
					// The ".//" paths stay inside this item.
					XmlNode questionNode = importedQuestion.SelectSingleNode(".//qmd_itemtype");

					string questionText = "";
					// The Label attribute of the first qmd_itemtype under the item picks the
					// builder in the switch below. A label that matches no case goes to
					// UnknownQuestionType.
					string questionType = App.Configuration.XmlAttributeReader.ReadStringAttribute(questionNode, "Label");
					// A bare "mattext" path matches only a direct child of the item, not deeper
					// text.
					XmlNode questionTextNode = importedQuestion.SelectSingleNode("mattext");

					if (questionTextNode != null)
					{
						questionText = questionTextNode.InnerText.Trim(m_TrimChars);

						// The reference is cleared so that, when the item has no qmd_itemtype, the
						// check below does not append the item's own text a second time.
						questionTextNode = null;
					}

					if (questionNode != null)
						questionTextNode = questionNode.SelectSingleNode("mattext");

					if (questionTextNode != null)
					{
						// For example, item text "Capital?" and type text "Pick one" give
						// "Capital?<br><br>Pick one". With only one of the two present, no
						// separator is added.
						if (questionText.Length > 0)
							questionText += "<br><br>";

						questionText += questionTextNode.InnerText.Trim(m_TrimChars);
					}

					XmlNodeList answerNodes = null;
					XmlNodeList questionResponses = null;

					// Choices come from section elements under qmd_itemtype, and responses from
					// flow/response_label anywhere under the item.
					if (questionNode != null)
						answerNodes = questionNode.SelectNodes(".//section");

					if (importedQuestion != null)
						questionResponses = importedQuestion.SelectNodes(".//flow/response_label");

					// This refills the shared tables for this item only. The builder called in the
					// switch reads them.
					ProcessImportedQuestion(answerNodes, questionResponses);

					switch (questionType)
					{
						case "Multiple Response":
						case "Multi Response":
							QuestionBase newQuestion = MultipleResponseQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						// "Multiple Choice" gets a partial-credit question capped at one
						// selection. The calculated and numeric labels below use
						// MultipleChoiceQuestion, where several choices can be marked correct.
						case "Multiple Choice":
							newQuestion = SingleResponseQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						case "Calculated":
						case "Calc":
						case "Numeric":
							newQuestion = MultipleChoiceQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						case "True or False":
							newQuestion = TrueFalseQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						case "Essay":
							newQuestion = EssayQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						case "Short Answer":
							newQuestion = ShortAnswerQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						case "Matching":
						case "Fill In Multiple Blanks":
							newQuestion = MatchingQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						case "Dropdown":
							newQuestion = DropdownQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						case "Text":
							newQuestion = TextQuestion(questionText);

							importSection.AddQuestion(newQuestion);
							break;
						default:
							newQuestion = UnknownQuestionType(questionText, questionType);

							importSection.AddQuestion(newQuestion);
							break;
					}
				}
				catch (Exception e)
				{
					// If the exception comes before AddQuestion, this item is left out and the
					// loop moves on to the next one.
					ExceptionLog.vHandleException(e);
				}
			}

			importQuiz.AddQuestion(importSection);

			return importQuiz;
		}
		#endregion

		#region Helper Methods

		/// <summary>
		/// Produces an explanation block with text and no answer choices.
		/// </summary>
		private QuestionBase TextQuestion(string questionText)
		{
			Question_Explanation returnQuestion = new Question_Explanation();

			try
			{
				returnQuestion.AddQuestionText(questionText);
			}
			catch (Exception e)
			{
				ExceptionLog.vHandleException(e);
			}

			return returnQuestion;
		}

		/// <summary>
		/// Keeps the unrecognised label and the text visible in the quiz, so the item is not
		/// silently dropped.
		/// </summary>
		private QuestionBase UnknownQuestionType(string questionText, string questionType)
		{
			Question_Explanation returnQuestion = new Question_Explanation();

			try
			{
				returnQuestion.AddTitle("Unknown Question Type");

				returnQuestion.AddQuestionText(string.Format("Unknown question type: [{0}], with text: [{1}]", questionType, questionText));
			}
			catch (Exception e)
			{
				ExceptionLog.vHandleException(e);
			}

			return returnQuestion;
		}

		/// <summary>
		/// Produces a section with one multiple-choice sub-question per matching row. Rows come
		/// from questionDetailsTable in Hashtable order, which need not follow the document order.
		/// </summary>
		private QuestionBase MatchingQuestion(string questionText)
		{
			Question_Section returnQuestion = new Question_Section();
			char[] splitChars = { '"'};
			
			try
			{
				foreach (DictionaryEntry tableRow in questionDetailsTable)
				{
					int perCentCredit = 0;
					string correctAnswer = "";
					Question_MultipleChoice newQuestion = new Question_MultipleChoice();

					// The row's own text is appended under the shared question text when the row
					// has one.
					if (questionRowTexts != null && questionRowTexts.ContainsKey(tableRow.Key) && questionRowTexts[tableRow.Key] != null)
					{
						newQuestion.AddQuestionText(questionText + "<br>" + questionRowTexts[tableRow.Key].ToString());
					}
					else
					{
						newQuestion.AddQuestionText(questionText);
					}
					
					// The correct answer is the last non-empty piece after splitting on double
					// quotes, trimmed. For example, a response of x"Paris" gives Paris. A row with
					// no userresponse entry has no correct answer.
					String[] answerText = Convert.ToString(questionCorrectResponseNoSplit[tableRow.Key]).Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
					// A row has a correct answer only when its percent_credit parses to a number
					// above zero. A missing or non-numeric credit leaves correctAnswer empty, so
					// no choice is marked correct.
					if (answerText != null && answerText.Length > 0 && questionsAnswerCheck.ContainsKey(tableRow.Key) && questionsAnswerCheck[tableRow.Key] != null &&
						Int32.TryParse(questionsAnswerCheck[tableRow.Key].ToString(), out perCentCredit) && perCentCredit > 0)
					{
						correctAnswer = answerText[answerText.Length-1].Trim();
					}

					// The match is exact and case-sensitive, so " Paris" or "paris" would not
					// match Paris.
					foreach (object choice in (ArrayList)tableRow.Value)
					{
						if (correctAnswer == choice.ToString())
						{
							newQuestion.AddAnswerChoice(choice.ToString(), "", true);
						}
                        else
                        {
							newQuestion.AddAnswerChoice(choice.ToString(), "", false);
						}
					}
					
					returnQuestion.AddQuestion(newQuestion);
				}				
			}
			catch (Exception e)
			{
				ExceptionLog.vHandleException(e);
			}

			return returnQuestion;
		}

		/// <summary>
		/// Builds one multiple-choice question that merges the choices of every row. Only one
		/// answer text is treated as correct.
		/// </summary>
		private QuestionBase DropdownQuestion(string questionText)
		{
			char[] splitChars = { '"'};
			string correctAnswer = "";
			int perCentCredit = 0;

			Question_MultipleChoice returnQuestion = new Question_MultipleChoice();

			try
			{
				returnQuestion.AddQuestionText(questionText);

				// Each credited response overwrites correctAnswer, so with several of them the one
				// enumerated last in Hashtable order wins.
				foreach (DictionaryEntry aChoice in questionCorrectResponseNoSplit)
				{
					String[] answerText = aChoice.Value.ToString().Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
					if (answerText != null && answerText.Length > 0 && questionsAnswerCheck.ContainsKey(aChoice.Key) && questionsAnswerCheck[aChoice.Key] != null &&
						Int32.TryParse(questionsAnswerCheck[aChoice.Key].ToString(), out perCentCredit) && perCentCredit > 0)
					{
						correctAnswer = answerText[answerText.Length - 1].Trim();
					}
				}

				// Choices from all rows are flattened into one list, and any choice equal to
				// correctAnswer is marked correct, including repeats.
				foreach (DictionaryEntry tableRow in questionDetailsTable)
				{
					ArrayList choices = (ArrayList)tableRow.Value;

					foreach (object choice in choices)
					{
						if (choice.ToString() == correctAnswer)
						{
							returnQuestion.AddAnswerChoice(choice.ToString(), "", true);
						}
						else
						{
							returnQuestion.AddAnswerChoice(choice.ToString(), "", false);
						}
					}
				}
			}
			catch (Exception e)
			{
				ExceptionLog.vHandleException(e);
			}

			return returnQuestion;
		}

		/// <summary>
		/// Each credited response with a userresponse becomes one accepted answer, so a question
		/// can accept several texts.
		/// </summary>
		private QuestionBase ShortAnswerQuestion(string questionText)
		{
			Question_ShortAnswer returnQuestion = new Question_ShortAnswer();

			try
			{
				returnQuestion.AddQuestionText(questionText);

                char[] splitChars = { '"'};
            
                int perCentCredit = 0;
            
                foreach (DictionaryEntry aChoice in questionCorrectResponseNoSplit)
                {
                    // The values are InnerText strings, so the cast holds. Unlike the matching and
                    // dropdown paths, the last piece is not trimmed here.
                    String[] answerText = ((String)aChoice.Value).Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                    if (answerText != null && answerText.Length > 0 && questionsAnswerCheck.ContainsKey(aChoice.Key) && 
                        Int32.TryParse(questionsAnswerCheck[aChoice.Key].ToString(), out perCentCredit) && perCentCredit > 0)
                    {
                        // ProcessImportedQuestion adds the feedback entry before the userresponse
                        // entry under the same key, so any key found here also has feedback.
                        returnQuestion.AddCorrectAnswer(answerText[answerText.Length-1], questionFeedback[aChoice.Key].ToString());
                    }
                }
			}
			catch (Exception e)
			{
				ExceptionLog.vHandleException(e);
			}

			return returnQuestion;
		}

		/// <summary>
		/// An essay keeps only its text and reads none of the collected tables.
		/// </summary>
		private QuestionBase EssayQuestion(string questionText)
		{
			Question_Paragraph returnQuestion = new Question_Paragraph();

			returnQuestion.AddQuestionText(questionText);

			return returnQuestion;
		}

		/// <summary>
		/// The cast holds because MultipleResponseQuestion always creates a Question_PartialCredit.
		/// Setting the cap to one makes it a single-selection question that keeps the per-choice
		/// credits.
		/// </summary>
		private QuestionBase SingleResponseQuestion(string questionText)
		{
			Question_PartialCredit returnQuestion = (Question_PartialCredit)MultipleResponseQuestion(questionText);

			returnQuestion.SetMaximumChoices(1);

			return returnQuestion;
		}

		/// <summary>
		/// This method has no try block, so an exception here goes up to the per-item catch, and
		/// the item is not added.
		/// </summary>
		private QuestionBase TrueFalseQuestion(string questionText)
		{
			Question_TrueFalse returnQuestion = new Question_TrueFalse();

			returnQuestion.AddQuestionText(questionText);

			//Determine which answer is marked correct

			Boolean isTrue = false;

			String feedbackWhenTrue = "";
			String feedbackWhenFalse = "";

			int perCentCredit = 0;

			// Credits are keyed by the response ident, and the choice text is looked up under the
			// same key in questionChoice. For example, a credit of 100 on the key of a choice
			// reading "True" makes the correct value true.
			foreach (DictionaryEntry aChoice in questionsAnswerCheck)
			{
				Int32.TryParse(aChoice.Value.ToString(), out perCentCredit);

				if (perCentCredit > 0)
				{
					// The test ignores case, and "t" already covers "true". Any other text is
					// treated as false.
					if (questionChoice[aChoice.Key].ToString().Trim().ToLower().StartsWith("true") ||
						questionChoice[aChoice.Key].ToString().Trim().ToLower().StartsWith("t"))
					{
						isTrue = true;
					}
				}
			}

			// With no credited choice, or only credited choices that don't start with "t", the
			// correct value stays false.
			returnQuestion.SetCorrectValue(isTrue);

			// Feedback goes to the true or false side by the same "t" test. If several choices
			// land on one side, the last one enumerated wins, and a choice without a response
			// gives empty feedback.
			foreach (DictionaryEntry aChoice in questionChoice)
			{
				if (aChoice.Value.ToString().Trim().ToLower().StartsWith("true") ||
					aChoice.Value.ToString().Trim().ToLower().StartsWith("t"))
				{
					feedbackWhenTrue = Convert.ToString(questionFeedback[aChoice.Key]);
				}
				else
				{
					feedbackWhenFalse = Convert.ToString(questionFeedback[aChoice.Key]);
				}
			}

			returnQuestion.SetAnswerFeedbacks(feedbackWhenTrue, feedbackWhenFalse);

			return returnQuestion;
		}

		/// <summary>
		/// Any choice whose credit parses above zero is marked correct, so more than one choice can
		/// be correct.
		/// </summary>
		private QuestionBase MultipleChoiceQuestion(string questionText)
		{
			Question_MultipleChoice returnQuestion = new Question_MultipleChoice();

            returnQuestion.AddQuestionText(questionText);
			
			bool isCorrect;

			foreach (DictionaryEntry aChoice in questionChoice)
			{
				isCorrect = false;

				if (questionFeedback.ContainsKey(aChoice.Key))
				{
					(questionFeedback[aChoice.Key]).ToString();
				}

				if (questionsAnswerCheck.ContainsKey(aChoice.Key))
				{
					int perCentCredit = 0;

					Int32.TryParse(questionsAnswerCheck[aChoice.Key].ToString(), out perCentCredit);

					if (perCentCredit > 0)
					{
						isCorrect = true;
					}
				}

				// A choice without a response has no feedback entry and gets empty feedback.
				returnQuestion.AddAnswerChoice(aChoice.Value.ToString(), Convert.ToString(questionFeedback[aChoice.Key]), isCorrect);
			}

			return returnQuestion;
		}

		/// <summary>
		/// Each choice keeps its numeric percent_credit. A missing or non-numeric credit becomes 0,
		/// and a negative value such as "-25" is passed through as it is.
		/// </summary>
		private QuestionBase MultipleResponseQuestion(string questionText)
		{
			Question_PartialCredit returnQuestion = new Question_PartialCredit();

            returnQuestion.AddQuestionText(questionText);

			// The selection cap equals the number of choices, so every choice may be selected.
			// SingleResponseQuestion lowers it to one afterwards.
			returnQuestion.SetMaximumChoices(questionChoice.Count);

			int perCentCredit = 0;

			foreach (DictionaryEntry aChoice in questionChoice)
			{

				if (questionsAnswerCheck.ContainsKey(aChoice.Key))
				{
					if (Int32.TryParse(questionsAnswerCheck[aChoice.Key].ToString(), out perCentCredit))
					{
						returnQuestion.AddAnswerChoice(aChoice.Value.ToString(), perCentCredit);
					}
					else
					{
						returnQuestion.AddAnswerChoice(aChoice.Value.ToString(), 0);
					}
				}
				else
				{
					returnQuestion.AddAnswerChoice(aChoice.Value.ToString(), 0);
				}
			}

			return returnQuestion;
		}

		#endregion

		#region Utility Methods

		/// <summary>
		/// Only spaces and line breaks are trimmed. Tabs are kept.
		/// </summary>
		static char[] m_TrimChars = new char[] { ' ', '\n', '\r' };

		//hashtable for saving values When collecting questions
		static Hashtable questionChoice = new Hashtable();
		/// <summary>
		/// Because these tables are static, every QuizXmlReader instance shares them, and they
		/// always hold whatever the latest ProcessImportedQuestion call left.
		/// </summary>
		static Hashtable questionFeedback = new Hashtable();
		static Hashtable questionsAnswerCheck = new Hashtable();
		static Hashtable questionCorrectResponseNoSplit = new Hashtable();
		static Hashtable questionDetailsTable = new Hashtable();
		static Hashtable questionRowTexts = new Hashtable();

		private static void ProcessImportedQuestion(XmlNodeList questionAnswers, XmlNodeList questionResponses)
		{
			char[] splitChars = { ' '};

			// The tables are replaced before either early return, so an item with no choices or no
			// responses gets empty tables instead of the previous item's data.
			try
			{
				//create localised hashtable for collected question elements
				questionChoice = new Hashtable();
				questionsAnswerCheck = new Hashtable();
				questionFeedback = new Hashtable();
				questionCorrectResponseNoSplit = new Hashtable();
			
				questionDetailsTable = new Hashtable();
				questionRowTexts = new Hashtable();

				//////////////////////////////////
				// Collect all question choices //
				//////////////////////////////////
				if (questionAnswers == null)
					return;

				foreach (XmlNode questionAnswer in questionAnswers)
				{
					// Keys are section idents. A duplicate ident makes Hashtable.Add throw, and
					// the catch below then stops collecting for this item.
					questionChoice.Add(App.Configuration.XmlAttributeReader.ReadStringAttribute(questionAnswer, "ident"), questionAnswer.SelectSingleNode("mattext").InnerText.Trim(m_TrimChars));

					XmlNodeList possibleAnswers = questionAnswer.SelectNodes("match_text");
    
					// Each section gets a row list, which may be empty, so questionDetailsTable
					// ends up with an entry for every choice.
					if (possibleAnswers != null)
                    {
						ArrayList anArrayList = new ArrayList();

						foreach (XmlNode node in possibleAnswers)
						{
                            anArrayList.Add(node.InnerText);
						}

						questionDetailsTable.Add(App.Configuration.XmlAttributeReader.ReadStringAttribute(questionAnswer, "ident"), anArrayList);

						XmlNode rowTextNode = questionAnswer.SelectSingleNode("mattext");

						if (rowTextNode != null)
						{
							// The row text is the same trimmed mattext that was stored as the
							// choice text above.
							questionRowTexts.Add(App.Configuration.XmlAttributeReader.ReadStringAttribute(questionAnswer, "ident"), rowTextNode.InnerText.Trim(m_TrimChars));
						}
					}
				}

				/////////////////////////////////////////////////////
				// Collect all correct answers check and responses //
				/////////////////////////////////////////////////////

				if (questionResponses == null)
				    return;

                foreach (XmlNode questionResponseTag in questionResponses)
                {
					// Only the first space-separated word of the ident is used as the key. For
					// example, "ans1 extra" is stored under "ans1", so it joins with the section
					// whose ident is "ans1".
					questionsAnswerCheck.Add(App.Configuration.XmlAttributeReader.ReadStringAttribute(questionResponseTag, "ident").Split(splitChars)[0], App.Configuration.XmlAttributeReader.ReadStringAttribute(questionResponseTag, "percent_credit"));

					questionFeedback.Add(App.Configuration.XmlAttributeReader.ReadStringAttribute(questionResponseTag, "ident").Split(splitChars)[0], questionResponseTag.SelectSingleNode("mattext").InnerText.Trim(m_TrimChars));

					// The expected response is stored untrimmed, and only for responses that
					// contain a userresponse element.
					XmlNode correctResponseNode = questionResponseTag.SelectSingleNode(".//userresponse");

					if (correctResponseNode != null)
                        questionCorrectResponseNoSplit.Add(App.Configuration.XmlAttributeReader.ReadStringAttribute(questionResponseTag, "ident").Split(splitChars)[0], correctResponseNode.InnerText);
                }
			}
			catch (Exception e)
			{
				ExceptionLog.vHandleException(e);
			}
		}


		#endregion
	}
}
