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
    internal class RichTextExtractor : global::eNO3x8E8aNA3H0BDXU.TextExtractorBase
        {
            public override string ExtractText(string e)
            {
                global::System.Windows.Forms.RichTextBox u = new global::System.Windows.Forms.RichTextBox();
                u.LoadFile(e);
                string v = u.Text;
                u.Dispose();
                return v;
            }
        }

}
