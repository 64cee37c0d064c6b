/*
 * Decimal precision codes store DigitsN as N plus 1, so 0 stays Unspecified; for example, Digits2
 * is 3.
 */
namespace GarveVik.Shared
{
    /// <summary>
    /// 小数点精度
    /// </summary>
    public enum PrecisionEnum : int 
    {
        Unspecified = 0,
        Digits0 = 1,
        Digits1 = 2,
        Digits2 = 3,
        Digits3 = 4,
        Digits4 = 5,
        Digits5 = 6,
        Digits6 = 7,
        Digits7 = 8,
        Digits8 = 9,
        Digits9 = 10,
    }
}
