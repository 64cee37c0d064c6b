using System.IO;
using App.Resolving;

namespace QuizTextReaders
{
	internal class TextFileReader : TextExtractorBase
	{
		/// <summary>
		/// Reads the whole file named by the argument into one string; the reader is closed even
		/// when reading fails.
		/// </summary>
		public override string Resolve(string fileName)
		{
			using (StreamReader reader = File.OpenText(fileName))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
