/*
 * One log entry: a description plus a UTC creation timestamp.
 */
using System;

namespace QWImport
{
    public class AutoImportLog
    {        
        public DateTime MyImportDate = DateTime.UtcNow;
        public string Description = "";
    }
}
