/*
 * Holds two static string helpers: one zero-pads each dotted part of an IP address into a
 * fixed-width string, and the other strips every character except CJK ideographs, ASCII letters
 * and digits.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;

namespace Shared
{
    public class CommanFunction
    {
        /// <summary>
        /// 存储IP
        /// </summary>
        public static string FormatIp(string ip)
        {
            string[] ip_arr = ip.Split('.');
            string ip_str = "";
            foreach (string ipinfo in ip_arr)
            {
                // Each part is padded to three digits, so 5 becomes 005 and four parts give twelve
                // digits; a part longer than three characters stays as it is.
                ip_str += ipinfo.PadLeft(3, '0');
            }
            return ip_str;
        }
        /// <summary>
        /// 只能输入中文、英文和数字
        /// </summary>
        public static string GetChineseAndEnglish(string input)
        {
            Regex regNum = new Regex(@"[^\u4e00-\u9fa5a-zA-Z0-9]*");
            // Runs of other characters are removed, so "a b-1" gives ab1.
            string newInputNum = regNum.Replace(input, "");
            return newInputNum;
        }
    }
}
