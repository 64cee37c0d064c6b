using System.Collections.Generic;

namespace QWImport
{
    /// <summary>
    /// Wraps a status code with the file list result.
    /// </summary>
    public class XMLFileListResponse
    {
        public int status;
        public XMLFileList result;
    }
    public class XMLFileList
    {
        public string err;                   // error message if there is one        
        /// <summary>
        /// Count sent with the list; it is not checked against files.Count.
        /// </summary>
        public int filecount;               // number of items returned
        public List<string> files;          //list of file names
    }
}
