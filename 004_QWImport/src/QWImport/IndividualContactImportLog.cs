/*
 * Records a contact code and error text, both empty by default, with UTC creation time.
 */
using System;

namespace QWImport
{
    public class IndividualContactImportLog
    {
        public DateTime MyImportDate = DateTime.UtcNow;
        public string IndiContactCode = "";
        public string IndiContactError = "";
    }
}
