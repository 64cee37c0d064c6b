#pragma warning disable FB1009
#region using directives


using Extraction.RichText;
using Extraction.PlainText;
using Extraction.Office;

#endregion
namespace Extraction.RichText {
    /// <summary>
    /// LoadFile expects rich-text format by default and throws on other content; the control's Text
    /// holds the content with formatting removed.
    /// </summary>
    internal class RichTextExtractor : global::App.Resolving.TextExtractorBase
        {
            public override string Resolve(string e)
            {
                using (global::System.Windows.Forms.RichTextBox u = new global::System.Windows.Forms.RichTextBox())
                {
                    u.LoadFile(e);
                    string v = u.Text;
                    return v;
                }
            }
        }

}
