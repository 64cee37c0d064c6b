#pragma warning disable FB1009
#region using directives


using Extraction.PlainText;
using Extraction.RichText;
using Extraction.Office;

#endregion
namespace Extraction.PlainText {
    internal class PlainTextExtractor : global::App.Resolving.TextExtractorBase
        {
            public override string Resolve(string e)
            {
                // OpenText reads as UTF-8, detecting a byte order mark; Close is skipped if
                // ReadToEnd throws.
                global::System.IO.StreamReader u = global::System.IO.File.OpenText(e);
                string v = u.ReadToEnd();
                u.Close();
                return v;
            }
        }

}
