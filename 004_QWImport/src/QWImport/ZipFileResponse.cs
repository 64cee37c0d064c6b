namespace QWImport
{
    public class ZipFileResponse
    {   //The Main Class
        public int status;
        public ZipResult result;
    }
    
    /// <summary>
    /// code starts at 1, meaning more to do, until a response sets it.
    /// </summary>
    public class ZipResult
    {

        /// <summary>
        /// Callers must treat -1 as a stop; 0 and 1 both mean success.
        /// </summary>
        public int code = 1;
        //  code = % = tasks are complete at or below this % allotted for Import
        //  code = 0 = success - all activity complete
        //  code = 1= success - more to do
        //  code = -1 = Error - STOP

        /// <summary>
        /// if code = 0 success message with counter like "5 completed", if code=1, ticks up by 1 for every IndividualContactID,
        /// if code = -1 error message
        /// </summary>
        public string msg;
        public string zipmode;

        /// <summary>
        /// Possible Output or Additional Var Outputs
        /// </summary>
        public string filepath;
        public string zipfilepath;
        public string totalinctractup;
        public string inctractupcount;
        /// <summary>
        /// Kept as an int while the related counts are strings, so they need parsing before
        /// comparison.
        /// </summary>
        public int zipfilecount;
        public string addedzipfile;

    }

}
