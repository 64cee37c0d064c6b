using System.IO;
using App.Resolving;

namespace QuizTextReaders
{
	internal class TextFileReader : TextExtractorBase
	{
		/// <summary>
		/// Reads the whole file named by the argument into one string; the reader is closed only
		/// when ReadToEnd succeeds.
		/// </summary>
		public override string Resolve(string text)
		{
			StreamReader result = File.OpenText(text);
			string value = result.ReadToEnd();
			result.Close();
			return value;
		}
	}
}
