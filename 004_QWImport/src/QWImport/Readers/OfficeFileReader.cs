using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QWImport.Readers
{
	/// <summary>
	/// Reads the text of an Office (Word .docx) document, one paragraph a line.
	/// </summary>
	public class OfficeFileReader
	{
		public void GetText(string path, ref string text)
		{
			StringBuilder result = new StringBuilder();
			using (WordprocessingDocument document = WordprocessingDocument.Open(path, false))
			{
				foreach (Paragraph paragraph in document.MainDocumentPart.Document.Body.Descendants<Paragraph>())
				{
					result.AppendLine(paragraph.InnerText);
				}
			}
			text = result.ToString();
		}
	}
}
