#pragma warning disable FB1009
#region using directives


using Extraction.Office;
using Extraction.PlainText;
using Extraction.RichText;

#endregion
namespace Extraction.Office {
    internal class OfficeDocumentExtractor : global::App.Resolving.TextExtractorBase
        {
            public override string Resolve(string e)
            {
                // The reader fills the text through a ref argument, so the empty start value is
                // returned if it supplies nothing.
                global::QWImport.Readers.OfficeFileReader u=new global::QWImport.Readers.OfficeFileReader();
                string v = "";
                u.GetText(e, ref v);
                return v;
            }
        }

}
