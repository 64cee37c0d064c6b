/*
 * Gets the text of an Office document by passing the file name to an OfficeFileReader.
 */
namespace Extraction.Office {
    internal class OfficeDocumentExtractor : global::App.Resolving.TextExtractorBase
        {
            public override string Resolve(string fileName)
            {
                global::QWImport.Readers.OfficeFileReader reader = new global::QWImport.Readers.OfficeFileReader();
                // Starts empty, so an empty string comes back if GetText never assigns it.
                string text = "";
                reader.GetText(fileName, ref text);
                return text;
            }
        }

}
