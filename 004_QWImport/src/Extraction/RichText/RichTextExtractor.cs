/*
 * Pulls plain text out of a rich-text file using a throwaway Windows Forms RichTextBox.
 */
namespace Extraction.RichText {
    internal class RichTextExtractor : global::App.Resolving.TextExtractorBase
        {
            public override string Resolve(string fileName)
            {
                using (global::System.Windows.Forms.RichTextBox box = new global::System.Windows.Forms.RichTextBox())
                {
                    // With only a path, LoadFile expects RTF content; Text then holds the text
                    // without formatting.
                    box.LoadFile(fileName);
                    return box.Text;
                }
            }
        }

}
