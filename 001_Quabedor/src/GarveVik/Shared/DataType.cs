using System;

namespace GarveVik.Shared
{
    /// <summary>
    /// Stored numeric values must stay fixed, since the numbers rather than names identify each
    /// kind.
    /// </summary>
    public enum DataType : int
    {
        /// <summary>
        /// A general value indicating the field is a general OLE Object Such as
        /// Excel Spreadsheet, Word document, etc...
        /// </summary>
        Binary  = 0,

        /// <summary>
        /// A general Boolean value
        /// </summary>
        Boolean = 1,

        DateTime= 2,

        Decimal = 3,

        Int32   = 4,

        String  = 5,
    }
}
