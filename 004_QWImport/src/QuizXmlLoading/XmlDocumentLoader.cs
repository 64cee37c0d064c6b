/*
 * Reads a quiz file either as raw text or as a parsed XML document; a failed XML load is logged
 * and returns null.
 */
using System;
using System.Xml;
using App.Resolving;

namespace QuizXmlLoading
{
	internal class XmlDocumentLoader : TextExtractorBase
	{
		public override string Resolve(string fileName)
		{
			using (System.IO.StreamReader reader = System.IO.File.OpenText(fileName))
			{
				return reader.ReadToEnd();
			}
		}

		public XmlDocument LoadXmlDocument(string FileName)
		{
			try
			{
				XmlDocument MyXmlDocument = new XmlDocument();
				// With no resolver, Load does not fetch external DTDs or entities that the file
				// refers to.
				MyXmlDocument.XmlResolver = null;
				MyXmlDocument.Load(FileName);

				return MyXmlDocument;
			}
			catch (System.Exception ex)
			{
				TELRELOR.ExceptionLog.vHandleException(ex);
			}

			// Callers must check for null, which follows any logged failure to open or parse the
			// file.
			return null;
		}
	}
}
