/*
 * Reads a whole plain-text file, opened as UTF-8 through File.OpenText, into one string and
 * returns it.
 */
namespace Extraction.PlainText {
    internal class PlainTextExtractor : global::App.Resolving.TextExtractorBase
        {
            public override string Resolve(string fileName)
            {
                global::System.IO.StreamReader reader = global::System.IO.File.OpenText(fileName);
                string text = reader.ReadToEnd();
                reader.Close();
                return text;
            }
        }

}
