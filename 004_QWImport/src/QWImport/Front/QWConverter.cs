/*
 * Turns a quiz source file into a saved quiz in one of three ways. Document and text sources are
 * converted to plain text by an extractor chosen by file extension, then parsed. The two XML entry
 * points instead load an XmlDocument and pass it to different parsers. Each path applies the
 * caller's QuizProperties, saves to saveFileName and returns a looked-up status string.
 */
using System;
using System.Management;
using System.ServiceModel;
using TELRELOR;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using App.Resolving;
using Extraction.Office;
using Extraction.RichText;
using QuizTextReaders;
using QuizXmlLoading;
#pragma warning disable 1591, 618
namespace QWImport.Front
{
    [LicenseProvider(typeof(global::Licensing2.LicenseKeyProvider))]
    public class QWConverter
    {
        /// <summary>
        /// Runs once, before the first converter call; if LicenseManager.Validate throws, every
        /// later use of QWConverter throws TypeInitializationException.
        /// </summary>
        static QWConverter()
        {
            LicenseManager.Validate(typeof(QWConverter));
        }

        /// <summary>
        /// With no try/catch here, an unknown extension or any extractor or parser error reaches
        /// the caller as an exception, not as a returned message.
        /// </summary>
        public static string Convert_StandardFormat(
            string loadFileName, string saveFileName, 
            QuizProperties properties, 
            string feedbackForCorrectAnswer, 
            string feedbackForIncorrectAnswer) {
            FileInfo fileInfo = new FileInfo(loadFileName);
            TextExtractorBase extractor;
            // Lowercasing makes the comparisons below ignore the file name's letter case; the XML
            // converters skip this step.
            string extension = fileInfo.Extension.ToLower();

            if (extension == StringLookup.KeyValidator.o97dDnWl2H(2380))
            {
                extractor = new OfficeDocumentExtractor();
            }
            else if (extension == StringLookup.KeyValidator.o97dDnWl2H(2392))
            {
                extractor = new TextFileReader();
            }
            else if (extension == StringLookup.KeyValidator.o97dDnWl2H(2404))
            {
                extractor = new RichTextExtractor();
            }
            else
            {
                throw new Exception(StringLookup.KeyValidator.o97dDnWl2H(2416));
            }

            // The chosen extractor reduces the file to one string, which the text parser takes
            // along with the feedback strings and the source folder.
            string text = extractor.Resolve(loadFileName);

            global::QuizImport.QuizParser parser = new global::QuizImport.QuizParser();
            Quiz quizObj = parser.ParseQuiz(text, feedbackForCorrectAnswer, feedbackForIncorrectAnswer, Path.GetDirectoryName(loadFileName));
            quizObj.SetProperties(properties);

            // Success and failure both return a string, so callers must read the text to tell them
            // apart.
            if (quizObj.Save(saveFileName) == true)
            {
                return StringLookup.KeyValidator.o97dDnWl2H(2458);
            }

            return StringLookup.KeyValidator.o97dDnWl2H(2482);
        }

        public static string Convert_MoodleXML(
            string loadFileName, string saveFileName, 
            QuizProperties properties) {
            string msg;

            try
            {
                FileInfo fileInfo = new FileInfo(loadFileName);

                // Compared without lowercasing, so an extension that differs only in case is
                // rejected, and the catch block returns the message.
                if (fileInfo.Extension != StringLookup.KeyValidator.o97dDnWl2H(2540))
                {
                    throw new Exception(StringLookup.KeyValidator.o97dDnWl2H(2552));
                }

                XmlDocumentLoader loader = new XmlDocumentLoader();
                XmlDocument oXMLDoc = loader.LoadXmlDocument(loadFileName);
                
                global::QuizParsing.QuizParser parser = new global::QuizParsing.QuizParser(); 
                Quiz quizObj = parser.ParseQuiz(oXMLDoc);
                quizObj.SetProperties(properties);

                if (quizObj.Save(saveFileName) == true)
                {
                    msg = StringLookup.KeyValidator.o97dDnWl2H(2588);
                }
                else
                {
                    msg = StringLookup.KeyValidator.o97dDnWl2H(2632);
                }
                
                return msg;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and its Message becomes the return value,
                // so errors reach the caller as ordinary status strings.
                ExceptionLog.vHandleException(ex);
                msg = ex.Message;

                return msg;
            }
        }

        public static string Convert_QML(
            string loadFileName, string saveFileName, 
            QuizProperties properties) {
            string msg;

            try
            {
                FileInfo fileInfo = new FileInfo(loadFileName);

                // Accepts either of two extensions, the first shared with Convert_MoodleXML, and
                // reuses its rejection message.
                if (fileInfo.Extension != StringLookup.KeyValidator.o97dDnWl2H(2540) && fileInfo.Extension != StringLookup.KeyValidator.o97dDnWl2H(2670))
                {
                    throw new Exception(StringLookup.KeyValidator.o97dDnWl2H(2552));
                }

                XmlDocumentLoader loader = new XmlDocumentLoader();
                XmlDocument oXMLDoc = loader.LoadXmlDocument(loadFileName);
                
                // Here the document goes to a QTI package reader instead of the QuizParsing
                // parser; the surrounding load, property and save steps match Convert_MoodleXML.
                QuizImport2.QuizXmlReader reader = new QuizImport2.QuizXmlReader(); 
                Quiz quizObj = reader.Import_QTI_Package(oXMLDoc);
                quizObj.SetProperties(properties);

                if (quizObj.Save(saveFileName) == true)
                {
                    msg = StringLookup.KeyValidator.o97dDnWl2H(2588);
                }
                else
                {
                    msg = StringLookup.KeyValidator.o97dDnWl2H(2632);
                }
                
                return msg;
            }
            catch (Exception ex)
            {
                ExceptionLog.vHandleException(ex);
                msg = ex.Message;

                return msg;
            }
        }
    }
}
#pragma warning restore 1591
