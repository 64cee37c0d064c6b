/*
 * Holds job contact type, code and error text, each empty by default, plus UTC creation time.
 */
using System;

namespace QWImport
{
    public class JobContactImportLog
    {
        public DateTime MyImportDate = DateTime.UtcNow;
        public string JobContactType = "";
        public string JobContactCode = "";
        public string JobContactError = "";
    }
}
