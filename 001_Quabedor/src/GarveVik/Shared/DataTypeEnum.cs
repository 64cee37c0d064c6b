/*
 * Codes for field value kinds, fixed explicitly from 0 (Boolean) to 7 (Unspecified).
 */
using System;

namespace GarveVik.Shared
{
    public enum DataTypeEnum : int
    {
        Boolean         = 0,
        Date            = 1,
        Integer         = 2,
        Decimal         = 3,
        Object          = 4,
        Text            = 5,
        LongText        = 6,
        Unspecified     = 7,
    }
}
