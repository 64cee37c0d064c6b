/*
 * Turns plain quiz text into one TELRELOR.Quiz whose questions all sit in a single
 * Question_Section. ParseQuiz runs three passes in a fixed order. SeparateQuestions groups the
 * lines into question blocks and collects the answer-key tail, ParseAnswers turns that tail into
 * number/value pairs, and only then is each block passed to ParseQuestion, because ParseQuestion
 * reads _answerKey. ParseQuestion fills shared instance fields and picks one Create* builder,
 * which reads those fields through AddCommonAttributes. A progress message for each block goes to
 * a StatusForm, which stays open if any step recorded an error.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace QuizImport
{
    /// <summary>
    /// Per-question state lives in instance fields that ParseQuestion resets, but
    /// _quizQuestionStrings, _answerKeyLines, _answerKey and _quiz are filled only once, in the
    /// constructor, and are never cleared. A second ParseQuiz call on the same instance therefore
    /// adds to what the first call left behind.
    /// </summary>
    [LicenseProvider(typeof(Licensing.LicenseKeyProvider))]
    class QuizParser
    {
        #region Members
        private const string RegexTypeTitleDelimiter = @"(^Type:|^Title:)";
        private const string RegexNumberDelimiter = @"^[0-9]*(\.|\))";
        private const string RegexAnswersDelimiter = @"(^Answers:)";
        private const string RegexAnswerOptionDelimiter = @"^\*?[a-zA-Z](\.|\))";
        private const string RegexImgTag = @"\[ *img *\: *.*? *\] *";

        /// <summary>
        /// Each element is an ArrayList of the raw lines for one question: up to two header lines,
        /// then the numbered line, then the lines after it.
        /// </summary>
        private ArrayList _quizQuestionStrings;
        /// <summary>
        /// Raw lines from the first answer-key match to the end of the data, in input order.
        /// </summary>
        private ArrayList _answerKeyLines;
        private Hashtable _numberOfTries;

        /// <summary>
        /// Built once per instance and returned by ParseQuiz.
        /// </summary>
        private TELRELOR.Quiz _quiz;
        private string _title;
        private string _questionType;
        private string _questionText;
        private string _imgUrl;
        private string _commonCorrectFeedback;
        private string _commonInCorrectFeedback;
        /// <summary>
        /// Question number parsed from the numbered line; it is 0 when a block yields none, and it
        /// is matched against _answerKey keys.
        /// </summary>
        private int _answerNumber;
        /// <summary>
        /// Only ever set to true; ParseQuiz reads it to decide whether the status window closes.
        /// </summary>
        private bool _hasErrors;
        /// <summary>
        /// Maps a lowercased option letter to the option text for the current question; answer-key
        /// values may add extra letters here.
        /// </summary>
        private Hashtable _answerHash;
        /// <summary>
        /// Holds DictionaryEntry items (int question number, string value). It is a list, so
        /// several entries for one number are all kept and each is applied.
        /// </summary>
        private ArrayList _answerKey;
        private Hashtable _correctAnswers;
        /// <summary>
        /// Maps option letter to feedback text; every letter added by the option branch gets an
        /// entry, empty when no feedback line follows.
        /// </summary>
        private Hashtable _answerFeedbackHash;
        /// <summary>
        /// Lowercased letters counted as correct, from option markers and from the answer key; the
        /// same letter can appear twice.
        /// </summary>
        private ArrayList _correctLetters;

        /// <summary>
        /// These statics are shared by all instances and replaced by every ParseQuiz call, so the
        /// last call's defaults apply everywhere.
        /// </summary>
        private static string DefaultCorrectFeedback;
        private static string DefaultIncorrectFeedback;
        private static string SourceFolder;
        #endregion

        /// <summary>
        /// Runs once before the type is first used. If LicenseManager.Validate throws, type
        /// initialization fails and the class cannot be used. The feedback defaults loaded here by
        /// key last only until the first ParseQuiz call overwrites them.
        /// </summary>
        static QuizParser()
        {
            LicenseManager.Validate(typeof(QuizParser));
            DefaultCorrectFeedback = StringLookup.KeyValidator.o97dDnWl2H(2340);
            DefaultIncorrectFeedback = StringLookup.KeyValidator.o97dDnWl2H(2358);
            SourceFolder = "";
        }

        /// <summary>
        /// Starts every string as empty and every collection as empty, so the builders and
        /// comparisons never meet a null field before the first question.
        /// </summary>
        public QuizParser()
        {
            _quizQuestionStrings = new ArrayList();
            _answerKeyLines = new ArrayList();
            _numberOfTries = new Hashtable();
            _quiz = new TELRELOR.Quiz();
            _questionType = "";
            _title = "";
            _questionText = "";
            _imgUrl = "";
            _commonCorrectFeedback = "";
            _commonInCorrectFeedback = "";
            _answerHash = new Hashtable();
            _answerFeedbackHash = new Hashtable();
            _correctLetters = new ArrayList();
            _correctAnswers = new Hashtable();
            _answerKey = new ArrayList();
        }

        /// <summary>
        /// Returns the same _quiz object each time, with one new section of parsed questions added
        /// to it. The feedback arguments become the fallbacks that AddCommonAttributes uses when a
        /// question has no feedback of its own.
        /// </summary>
        public TELRELOR.Quiz ParseQuiz(string data, string feedbackForCorrectAnswer, string feedbackForIncorrectAnswer, string sourceFolder)
        {
            SourceFolder = sourceFolder;
            DefaultCorrectFeedback = feedbackForCorrectAnswer;
            DefaultIncorrectFeedback = feedbackForIncorrectAnswer;

            //..Separating the questions..
            SeparateQuestions(data);
            // This must run after SeparateQuestions, which fills _answerKeyLines, and before the
            // loop, because ParseQuestion matches each question against _answerKey.
            ParseAnswers();

            TELRELOR.Question_Section qs = new TELRELOR.Question_Section();
            TELRELOR.StatusForm sf = new TELRELOR.StatusForm();

            // A failure in one block is caught here and does not stop the others; a block that
            // throws before reaching qs.AddQuestion adds no question.
            foreach (ArrayList al in _quizQuestionStrings)
            {
                string msgText = "";
                try
                {
                    ParseQuestion(al, qs, ref msgText);
                }
                catch (Exception)
                {
                    _hasErrors = true;
                    msgText = msgText + StringLookup.KeyValidator.o97dDnWl2H(1642);
                }

                // Each block's messages are sent as one chunk, including the partial text gathered
                // before any exception.
                sf.Addtext(msgText);

            }

            // Any error sets _hasErrors, which keeps the status window open so the messages can
            // be read. The flag is never cleared within this object.
            if (_hasErrors == false)
            {
                sf.CloseForm();
            }

            // The section is added even when it holds no questions.
            _quiz.AddQuestion(qs);

            return _quiz;
        }


        //This method will call the corresponding question type creation function based on the type.
        private void ParseQuestion(ArrayList al, TELRELOR.Question_Section qs, ref string msgText)
        {
            // All per-question state is reset here because each question is built from these
            // shared fields. Only _answerKey, which belongs to the whole quiz, survives between
            // questions.
            _questionType = "";
            _title = "";
            _questionText = "";
            _imgUrl = "";
            _commonCorrectFeedback = "";
            _commonInCorrectFeedback = "";
            _answerNumber = 0;
            _answerHash = new Hashtable();
            _answerFeedbackHash = new Hashtable();
            _correctLetters = new ArrayList();

            // Each line is handled by the first branch whose test matches. A repeated title or
            // type line overwrites the earlier value, and lines that match no branch are ignored.
            for (int i = 0; i < al.Count; i++)
            {
                if (al[i].ToString().Trim().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(1692)))
                {
                    // The line is trimmed before the prefix test, so indented header lines are
                    // still recognised; the value is what follows the prefix, trimmed.
                    _title = al[i].ToString().Trim().Substring(StringLookup.KeyValidator.o97dDnWl2H(1692).Length).Trim();
                }
                else if (al[i].ToString().Trim().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(1708)))
                {
                    _questionType = al[i].ToString().Trim().Substring(StringLookup.KeyValidator.o97dDnWl2H(1708).Length).Trim();
                }
                else if (Regex.IsMatch(al[i].ToString(), StringLookup.KeyValidator.o97dDnWl2H(1722))) //Number delimiter
                {
                    try
                    {
                        msgText = msgText + StringLookup.KeyValidator.o97dDnWl2H(1754);

                        // A count of 2 splits only at the first '.' or ')'. For example, "12. Is
                        // 3.5 > 3?" gives "12" and "Is 3.5 > 3?", so punctuation inside the
                        // question text survives.
                        string[] strAno = al[i].ToString().Split(new char[] { '.', ')' }, 2);
                        global::Utilities.StringHelper.TryParseInt(strAno[0].Trim(), out _answerNumber);
                        msgText = msgText + _answerNumber.ToString() + StringLookup.KeyValidator.o97dDnWl2H(1796);
                        _questionText = strAno[1].Trim();

                        try
                        {
                            // With RightToLeft the match taken is the last image tag in the text.
                            // Element 1 of its split becomes the URL, and Regex.Replace then
                            // removes every tag from the text. A tag that splits into fewer than
                            // two parts throws into the inner catch, so the question keeps its
                            // text but gets no image.
                            if (Regex.IsMatch(_questionText, StringLookup.KeyValidator.o97dDnWl2H(1810)))
                            {
                                msgText = msgText + StringLookup.KeyValidator.o97dDnWl2H(1858);
                                string[] imgParts = Regex.Match(_questionText, StringLookup.KeyValidator.o97dDnWl2H(1810), RegexOptions.RightToLeft).Value.Split(StringLookup.KeyValidator.o97dDnWl2H(1894).ToCharArray());
                                _imgUrl = imgParts[1];
                                _questionText = Regex.Replace(_questionText, StringLookup.KeyValidator.o97dDnWl2H(1810), "");
                            }
                        }
                        catch (Exception ex)
                        {
                            _hasErrors = true;
                            msgText = msgText + StringLookup.KeyValidator.o97dDnWl2H(1902) + ex.Message + StringLookup.KeyValidator.o97dDnWl2H(1968);
                        }

                        // Only the one or two lines right after the numbered line are checked for
                        // the two feedback prefixes, in either order; this block and the next one
                        // cover the two orders.
                        if ((al.Count > i + 1) && ((al[i + 1].ToString().Trim().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(1974)))))
                        {
                            _commonInCorrectFeedback = al[i + 1].ToString().Trim().Substring(StringLookup.KeyValidator.o97dDnWl2H(1974).Length).Trim();
                            if ((al.Count > i + 2) && ((al[i + 2].ToString().Trim().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(1980)))))
                            {
                                _commonCorrectFeedback = al[i + 2].ToString().Trim().Substring(StringLookup.KeyValidator.o97dDnWl2H(1980).Length).Trim();
                            }
                        }
                        if ((al.Count > i + 1) && ((al[i + 1].ToString().Trim().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(1980)))))
                        {
                            _commonCorrectFeedback = al[i + 1].ToString().Trim().Substring(StringLookup.KeyValidator.o97dDnWl2H(1980).Length).Trim();
                            if ((al.Count > i + 2) && ((al[i + 2].ToString().Trim().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(1974)))))
                            {
                                _commonInCorrectFeedback = al[i + 2].ToString().Trim().Substring(StringLookup.KeyValidator.o97dDnWl2H(1974).Length).Trim();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reports the failure together with whatever question number was parsed
                        // before it.
                        _hasErrors = true;
                        msgText = msgText + StringLookup.KeyValidator.o97dDnWl2H(1754) + _answerNumber.ToString() + StringLookup.KeyValidator.o97dDnWl2H(1986) + ex.Message + StringLookup.KeyValidator.o97dDnWl2H(1968);
                    }
                }
                else if (Regex.IsMatch(al[i].ToString(), StringLookup.KeyValidator.o97dDnWl2H(2022))) //Answer Option delimiter
                {
                    // Declared outside the try so the catch message can still name the option
                    // letter.
                    string iStr = "";

                    try
                    {
                        char[] charSep = new char[] { '.', ')' };
                        String tempString = "";

                        if (al[i].ToString().Trim().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(2064)))
                        {
                            // A leading marker character is removed before splitting. The same
                            // marker below records this option's letter as correct.
                            tempString = al[i].ToString().Trim().Substring(1);

                        }
                        else
                        {
                            tempString = al[i].ToString().Trim();
                        }

                        // For example, "*B) 3.5" becomes "B) 3.5" after the marker is removed
                        // (when that is the marker), then splits into "B" and " 3.5". The key is
                        // lowercased, so "B" and "b" are the same option.
                        string[] strAo = tempString.Split(charSep, 2);

                        iStr = strAo[0].Trim().ToLower();

                        // Hashtable.Add throws on a letter that already exists. The catch below
                        // then reports the option, and its feedback and correct flag are not
                        // recorded.
                        _answerHash.Add(strAo[0].Trim().ToLower(), strAo[1].Trim());

                        // Unlike the checks after the numbered line, this test runs on the
                        // untrimmed line, so the feedback line must start with the prefix to be
                        // attached.
                        if ((i + 1 < al.Count) && (al[i + 1].ToString().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(1974))))
                        {
                            string feedBackText = "";
                            feedBackText = al[i + 1].ToString().Trim().Substring(StringLookup.KeyValidator.o97dDnWl2H(1974).Length).Trim();
                            _answerFeedbackHash.Add(strAo[0].Trim().ToLower(), feedBackText);
                        }
                        else
                        {
                            _answerFeedbackHash.Add(strAo[0].Trim().ToLower(), "");
                        }

                        if (al[i].ToString().Trim().StartsWith(StringLookup.KeyValidator.o97dDnWl2H(2064)))
                        {
                            _correctLetters.Add(strAo[0].Trim().ToLower());
                        }

                        msgText = msgText + StringLookup.KeyValidator.o97dDnWl2H(2070) + iStr + StringLookup.KeyValidator.o97dDnWl2H(2126);
                    }
                    catch (Exception ex)
                    {
                        _hasErrors = true;
                        msgText = msgText + StringLookup.KeyValidator.o97dDnWl2H(2070) + iStr + StringLookup.KeyValidator.o97dDnWl2H(1986) + ex.Message + StringLookup.KeyValidator.o97dDnWl2H(1968);
                    }
                }
            }


            // Every entry whose key equals this question's number and whose value is not empty is
            // applied, so repeated key lines for one number add repeated letters or answers.
            foreach (DictionaryEntry de in _answerKey)
            {
                if ((!global::Utilities.StringHelper.IsNullOrEmpty((string)de.Value)) && ((int)de.Key == _answerNumber))
                {
                    // For choice-style types, the key value is treated as the letter of a correct
                    // option. For other types, it is added as an extra answer under the letter
                    // that follows the options ("a" when there are none), which the builders read.
                    if ((_questionType == "") || (_questionType == StringLookup.KeyValidator.o97dDnWl2H(1082)) || (_questionType == StringLookup.KeyValidator.o97dDnWl2H(2158)) || (_questionType == StringLookup.KeyValidator.o97dDnWl2H(1120)))
                    {
                        _correctLetters.Add(de.Value.ToString().ToLower());
                    }
                    else
                    {
                        // The new key is the letter after the current count. With options a, b and
                        // c it is "d"; with options a and c only it is "c", which already exists,
                        // so Add throws out of ParseQuestion and ParseQuiz drops the block.
                        _answerHash.Add(((char)('a' + _answerHash.Count)).ToString(), de.Value);
                    }
                }
            }

            // Type values are compared exactly, case-sensitively. A type that matches none of the
            // branches adds no question and gives no message.
            if (_questionType == StringLookup.KeyValidator.o97dDnWl2H(2158) || _questionType == StringLookup.KeyValidator.o97dDnWl2H(1082))
            {
                qs.AddQuestion(CreateMultipleResponseQuestion());
            }
            else if (_questionType == "" || _questionType == StringLookup.KeyValidator.o97dDnWl2H(1120))
            {
                // Duplicates count here: a letter that is both marked in the options and listed in
                // the key is counted twice, which gives multiple response.
                if (_correctLetters.Count > 1)
                {
                    qs.AddQuestion(CreateMultipleResponseQuestion());
                }
                else if (_correctLetters.Count == 1 && _answerHash.Count == 2
                    && (_answerHash.ContainsValue(StringLookup.KeyValidator.o97dDnWl2H(2224)) || _answerHash.ContainsValue(StringLookup.KeyValidator.o97dDnWl2H(2236))
                     || _answerHash.ContainsValue(StringLookup.KeyValidator.o97dDnWl2H(1576)) || _answerHash.ContainsValue(StringLookup.KeyValidator.o97dDnWl2H(1570))))
                {
                    qs.AddQuestion(CreateTrueFalseQuestion());
                }
                else
                {
                    qs.AddQuestion(CreateMultipleChoiceQuestion());
                }
            }
            else if (_questionType == StringLookup.KeyValidator.o97dDnWl2H(2166) || _questionType == StringLookup.KeyValidator.o97dDnWl2H(2172))
            {
                qs.AddQuestion(CreateParagraphQuestion());
            }
            else if (_questionType == StringLookup.KeyValidator.o97dDnWl2H(2178) || _questionType == StringLookup.KeyValidator.o97dDnWl2H(2184))
            {
                qs.AddQuestion(CreateShortAnswerQuestion());
            }
            else if (_questionType == StringLookup.KeyValidator.o97dDnWl2H(2190))
            {
                qs.AddQuestion(CreateMatchingQuestion());
            }
            else if (_questionType == StringLookup.KeyValidator.o97dDnWl2H(2198))
            {
                qs.AddQuestion(CreateExplanationQuestion());
            }
            else if (_questionType == StringLookup.KeyValidator.o97dDnWl2H(2206))
            {
                qs.AddQuestion(CreateSequencingQuestion());
            }
            else if (_questionType == StringLookup.KeyValidator.o97dDnWl2H(2216))
            {
                qs.AddQuestion(CreatePartialCreditQuestion());
            }
        }


        //Adding all common attribute values to the question.
        private void AddCommonAttributes(TELRELOR.QuestionBase qb)
        {
            // The image path is SourceFolder, a looked-up separator and the URL joined; the bare
            // URL is also stored as the image name.
            if (_imgUrl != null && _imgUrl.Length > 0)
            {
                qb.AddImage(SourceFolder + StringLookup.KeyValidator.o97dDnWl2H(2248) + _imgUrl);
                qb.AddImageName(_imgUrl);
            }
            qb.AddTitle(_title);
            qb.AddQuestionText(_questionText);

            // The fallbacks go in this order: a missing correct text copies the incorrect one,
            // then the reverse, and only when both are empty are the defaults used. For example,
            // with only an incorrect text "Try again", both feedbacks become "Try again".
            if (_commonCorrectFeedback == null || _commonCorrectFeedback.Length == 0)
                _commonCorrectFeedback = _commonInCorrectFeedback;

            if (_commonInCorrectFeedback == null || _commonInCorrectFeedback.Length == 0)
                _commonInCorrectFeedback = _commonCorrectFeedback;

            if (_commonCorrectFeedback == null || _commonCorrectFeedback.Length == 0)
            {
                _commonCorrectFeedback = DefaultCorrectFeedback;
                _commonInCorrectFeedback = DefaultIncorrectFeedback;
            }

            qb.AddQuestionCorrectFeedback(_commonCorrectFeedback);
            qb.AddQuestionIncorrectFeedback(_commonInCorrectFeedback);
        }






        //########################## Function Definitions for Common Question Structure ##########################//


        //Populate and return the question object for partial credit type of questions
        private TELRELOR.QuestionBase CreatePartialCreditQuestion()
        {
            TELRELOR.Question_PartialCredit qpc = new TELRELOR.Question_PartialCredit();
            AddCommonAttributes(qpc);


            // The text is read back from the object, where AddCommonAttributes has just set it.
            // The last '=' separates the question from a trailing setting.
            string txt = qpc.Question_Text;
            int index = txt.LastIndexOf('=');
            if (index != -1)
            {
                string strChoices = txt.Substring(index + 1);

                qpc.AddQuestionText(txt.Substring(0, index).Trim());

                index = strChoices.IndexOf(StringLookup.KeyValidator.o97dDnWl2H(2254));

                if (index > -1)
                {

                    // The maximum is parsed from the part between the first opening marker and the
                    // last closing marker after the '='. If the '=' part lacks the opening marker,
                    // no maximum is set at all, whereas text with no '=' gets 1.
                    strChoices = strChoices.Substring(index + StringLookup.KeyValidator.o97dDnWl2H(2254).Length, strChoices.LastIndexOf(StringLookup.KeyValidator.o97dDnWl2H(2266)) - index - StringLookup.KeyValidator.o97dDnWl2H(2254).Length);

                    int nofChoices;
                    global::Utilities.StringHelper.TryParseInt(strChoices, out nofChoices);

                    qpc.SetMaximumChoices(nofChoices);
                }
            }
            else
            {
                qpc.SetMaximumChoices(1);
            }

            double credit;

            // Letters are visited from a to z so the choices come out in letter order whatever the
            // Hashtable order; keys beyond "z" are skipped. The other builders use the same loop.
            for (int i = 'a'; i < 'z' + 1; i++)
            {
                if (_answerHash.ContainsKey(((char)i).ToString()))
                {
                    // The last '=' separates text from credit. For example, "x = y = 0.5" gives
                    // the choice "x = y" with credit 0.5; the double is cast to decimal.
                    index = _answerHash[((char)i).ToString()].ToString().LastIndexOf('=');
                    if (index > -1)
                    {
                        global::Utilities.StringHelper.TryParseDouble(_answerHash[((char)i).ToString()].ToString().Substring(index + 1).Trim(), out credit);

                    }
                    else
                    {
                        // An option without "=" is all text and carries no credit.
                        index = _answerHash[((char)i).ToString()].ToString().Length;
                        credit = 0.0;
                    }
                    qpc.AddAnswerChoice(_answerHash[((char)i).ToString()].ToString().Substring(0, index).Trim(), (decimal)credit);

                }
            }

            return qpc;
        }


        //Populate and return the question object for sequencing type of questions
        private TELRELOR.Question_Sequencing CreateSequencingQuestion()
        {
            TELRELOR.Question_Sequencing qs = new TELRELOR.Question_Sequencing();


            AddCommonAttributes(qs);


            // Each option's text is split on commas and the pieces are flattened in letter order.
            // For example, a "1,2" and b "3" give the sequence 1, 2, 3.
            ArrayList tempAl = new ArrayList();

            char[] sep = new char[] { ',' };

            for (int i = 'a'; i < 'z' + 1; i++)
            {

                if (_answerHash.ContainsKey(((char)i).ToString()))
                {
                    string[] temp = global::Utilities.StringHelper.SplitNonEmpty((string)_answerHash[((char)i).ToString()], sep);

                    foreach (string s in temp)
                    {
                        tempAl.Add(s);
                    }
                }
            }

            qs.AddSequencedAnswers(tempAl);

            return qs;
        }


        //populate and return the question object for explanation type of question.
        private TELRELOR.Question_Explanation CreateExplanationQuestion()
        {

            // Only the shared title, text, image and feedback are set; options are ignored.
            TELRELOR.Question_Explanation qe = new TELRELOR.Question_Explanation();
            AddCommonAttributes(qe);

            return qe;
        }


        //Populate and return the question object for matching type of question.
        private TELRELOR.Question_Matching CreateMatchingQuestion()
        {
            TELRELOR.Question_Matching qm = new TELRELOR.Question_Matching();
            AddCommonAttributes(qm);

            char[] sep = new char[] { '=' };

            for (int i = 'a'; i < 'z' + 1; i++)
            {
                if (_answerHash.ContainsKey(((char)i).ToString()))
                {
                    // The split is at the first '=' only, so "Paris = France" pairs "Paris" with
                    // "France". An option with no '=' is dropped.
                    string[] tempStr = _answerHash[((char)i).ToString()].ToString().Split(sep, 2);
                    if (tempStr.Length == 2)
                    {
                        qm.AddMatchingPair(tempStr[0].Trim(), tempStr[1].Trim());
                    }
                }
            }

            return qm;
        }


        //populate and return the question object for fill in the blanks type of question.
        private TELRELOR.Question_ShortAnswer CreateShortAnswerQuestion()
        {
            TELRELOR.Question_ShortAnswer qf = new TELRELOR.Question_ShortAnswer();
            AddCommonAttributes(qf);


            for (int i = 'a'; i < 'z' + 1; i++)
            {
                if (_answerHash.ContainsKey(((char)i).ToString()))
                {
                    // Every option becomes an accepted answer. Values added from the answer key
                    // have no feedback entry, so the Hashtable lookup gives null for them.
                    qf.AddCorrectAnswer((string)_answerHash[((char)i).ToString()], (string)_answerFeedbackHash[((char)i).ToString()]);
                }
            }

            return qf;
        }


        //populate and return the question object for essay type of question.
        private TELRELOR.Question_Paragraph CreateParagraphQuestion()
        {
            // Only the shared attributes are set; any options are ignored.
            TELRELOR.Question_Paragraph qp = new TELRELOR.Question_Paragraph();
            AddCommonAttributes(qp);

            return qp;
        }



        //Populate and return the question object for Multiple choice type of question.
        private TELRELOR.Question_MultipleChoice CreateMultipleChoiceQuestion()
        {
            TELRELOR.Question_MultipleChoice qmc = new TELRELOR.Question_MultipleChoice();
            AddCommonAttributes(qmc);



            for (int i = 'a'; i < 'z' + 1; i++)
            {
                if (_answerHash.ContainsKey(((char)i).ToString()))
                {
                    // Correctness is membership of the letter in _correctLetters; key values that
                    // match no option letter have no effect.
                    qmc.AddAnswerChoice((string)_answerHash[((char)i).ToString()], (string)_answerFeedbackHash[((char)i).ToString()], _correctLetters.Contains(((char)i).ToString()));

                }
            }
            return qmc;
        }


        //populate and return the question object for true or false type of question
        private TELRELOR.Question_TrueFalse CreateTrueFalseQuestion()
        {
            TELRELOR.Question_TrueFalse qtf = new TELRELOR.Question_TrueFalse();
            AddCommonAttributes(qtf);

            // Only the first correct letter is compared, and it is the letter that is compared,
            // not the option text. No correct letter means false.
            if (_correctLetters.Count > 0 && _correctLetters[0].ToString().ToLower() == StringLookup.KeyValidator.o97dDnWl2H(2272))
            {
                qtf.SetCorrectValue(true);
            }
            else
            {
                qtf.SetCorrectValue(false);
            }

            return qtf;
        }


        //populate and return the question object for multiple response type of question
        private TELRELOR.Question_MultipleResponse CreateMultipleResponseQuestion()
        {
            TELRELOR.Question_MultipleResponse qmr = new TELRELOR.Question_MultipleResponse();
            AddCommonAttributes(qmr);



            for (int i = 'a'; i < 'z' + 1; i++)
            {
                if (_answerHash.ContainsKey(((char)i).ToString()))
                {
                    // Built the same way as multiple choice; any number of options, including
                    // none, may be marked correct.
                    qmr.AddAnswerChoice((string)_answerHash[((char)i).ToString()], (string)_answerFeedbackHash[((char)i).ToString()], _correctLetters.Contains(((char)i).ToString()));
                }
            }

            return qmr;
        }



        //########################## Function Definitions for Common Question Structure ##########################//










        //Separate out all the question type strings from input data and place those strings in the "_quizQuestionStrings" list
        private void SeparateQuestions(string data)
        {
            char[] charSep = new char[] { '\n', '\r' };

            string[] tempData = global::Utilities.StringHelper.SplitNonEmpty(data, charSep);

            //..Separates out the question strings from the file..
            for (int i = 0; i < tempData.Length; i++)
            {
                // A block starts only at a line that matches the number pattern. Lines before it
                // that are not header lines belong to no question.
                if (!global::Utilities.StringHelper.IsNullOrEmpty(tempData[i]) && Regex.IsMatch(tempData[i], StringLookup.KeyValidator.o97dDnWl2H(1722)))
                {
                    ArrayList temp = new ArrayList();


                    // The two lines before it are checked separately, so a header two lines back
                    // is kept even when the line just before it is not a header; their input order
                    // is kept.
                    if (i - 2 > -1 && (!global::Utilities.StringHelper.IsNullOrEmpty(tempData[i - 2]) && Regex.IsMatch(tempData[i - 2], StringLookup.KeyValidator.o97dDnWl2H(2278))))
                    {
                        temp.Add(tempData[i - 2]);
                    }
                    if (i - 1 > -1 && (!global::Utilities.StringHelper.IsNullOrEmpty(tempData[i - 1]) && Regex.IsMatch(tempData[i - 1], StringLookup.KeyValidator.o97dDnWl2H(2278))))
                    {
                        temp.Add(tempData[i - 1]);
                    }

                    temp.Add(tempData[i]);

                    int j;

                    // A question block runs until the first empty line,
                    // or that matches the header, number or answer-key patterns. A header line
                    // therefore ends the previous question and is picked up again by the next one
                    // through the look-back above.
                    for (j = i + 1; j < tempData.Length && (!global::Utilities.StringHelper.IsNullOrEmpty(tempData[j]) && (!Regex.IsMatch(tempData[j], StringLookup.KeyValidator.o97dDnWl2H(2278))) && (!Regex.IsMatch(tempData[j], StringLookup.KeyValidator.o97dDnWl2H(1722))) && (!Regex.IsMatch(tempData[j], StringLookup.KeyValidator.o97dDnWl2H(2314)))); j++)
                    {
                        temp.Add(tempData[j]);
                    }

                    //..we send all the data after we got one type(after description) till we get another type i.e. list all the available options of a question type
                    _quizQuestionStrings.Add(temp);
                    // The loop's i++ then resumes at j, the line that ended the block, so a
                    // following numbered or answer-key line is handled on the next pass.
                    i = j - 1;
                }
                else if (!global::Utilities.StringHelper.IsNullOrEmpty(tempData[i]) && Regex.IsMatch(tempData[i], StringLookup.KeyValidator.o97dDnWl2H(2314)))
                {

                    // Every line from the first answer-key match to the end of the data goes to
                    // _answerKeyLines. The break means any numbered line after that point is never parsed
                    // as a question.
                    for (int j = i; j < tempData.Length; j++)
                    {
                        _answerKeyLines.Add(tempData[j]);
                    }
                    break;
                }
            }
        }


        //Parsing the answer strings by seperating those by '.', ')' char and populating a list with the correct answers. 
        private void ParseAnswers()
        {
            char[] sep = new char[] { '.', ')' };
            foreach (string s in _answerKeyLines)
            {
                // Only key lines that match the number pattern count. For example, "3. b" splits
                // at the first '.' into (3, "b"). Lines whose prefix does not parse as an integer
                // are skipped, and entries with empty values are ignored later in ParseQuestion.
                if (s != null && s != "" && Regex.IsMatch(s, StringLookup.KeyValidator.o97dDnWl2H(1722)))
                {
                    string[] tempStr = s.Split(sep, 2);
                    int val;
                    if (tempStr.Length == 2 && global::Utilities.StringHelper.TryParseInt(tempStr[0], out val))
                    {
                        _answerKey.Add(new DictionaryEntry(val, tempStr[1].Trim()));
                    }
                }
            }
        }
    }
}
