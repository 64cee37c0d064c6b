using System.Collections.Generic;

namespace QWImport
{
    /// <summary>
    /// Wraps a status code with the ship method result.
    /// </summary>
    public class ShipMethodNameResponse
    {
        public int status;
        public ShipMethodName result;
    }
    public class ShipMethodName
    {
        public string err;                   // error message if there is one        
        /// <summary>
        /// Reported count, kept separate from the facilities list length.
        /// </summary>
        public int returncount;               // the number of sales reps found
        public List<string> facilities;          //list of strings
    }
}
