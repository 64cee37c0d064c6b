/*
 * Joins the elements of any array into one string, and each element is turned into text by
 * StringBuilder.Append.
 */
using System.Linq;
using System.Text;

namespace Shared
{
    /// <summary>
    /// Array扩展
    /// </summary>
    public static class ArrayExtend
    {
        /// <summary>
        /// 数组转换为字符串
        /// </summary>
        public static string JoinToString(this System.Array arr, string span)
        {
            string firstSpan = "";

            StringBuilder sb = new StringBuilder();

            foreach (var item in arr)
            {
                sb.Append(firstSpan);
                sb.Append(item);
                // The separator is written only from the second item on, so {1,2,3} with "," gives
                // 1,2,3 and an empty array gives an empty string.
                firstSpan = span;
            }

            return sb.ToString();
        }
    }
}
