/*
 * Static helpers for keyboard input and text checks: matching positive integers, dates and "="
 * formulas, turning key events into the characters they type, converting between 1-based column
 * numbers and letter labels, and hashing text with MD5. The two regular expressions are built once
 * in the static constructor and shared by every call. AlhpabetToIndex uses Power to weight each
 * letter, and IndexToAlphabet reverses it for any index of 1 or more.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GarveVik.Shared
{
    public class Common
    {
        static Regex regexIsPositiveInteger;
        static Regex regexIsFormula;

        static Common()
        {
            // The pattern has no anchors, so IsPositiveInteger gets a whole-string test by
            // comparing the first match with the full text.
            regexIsPositiveInteger = new Regex("[1-9]\\d*", RegexOptions.Compiled);
            // Anchored at the start: "=" must be followed by a non-space character, so "=A1+1"
            // matches while "= A1" and a lone "=" do not.
            regexIsFormula = new Regex("^=[^ ].*", RegexOptions.Compiled);
        }

        /// <summary>
        /// 判断是否为合法的数字
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public static bool IsPositiveInteger(String Text)
        {
            // Null is not caught here; Regex.Match throws ArgumentNullException for it.
            if (Text == "")
                return false;

            // Example: "012" first matches "12", which differs from the text, so it fails; "120"
            // matches itself and passes.
            if (regexIsPositiveInteger.Match(Text).Value == Text)
                return true;

            return false;
        }

        public static bool IsDate(object obj)
        {
            // Any conversion exception means false. Convert.ToDateTime returns DateTime.MinValue
            // for null, so null counts as a date, and strings are parsed with the current culture.
            try
            {
                //if it can convert to date ,then return true. Else return false.
                DateTime dt = Convert.ToDateTime(obj);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断当前按键是否为合法的输入, 不包括训控制键
        /// </summary>
        public static bool IsValidInputChar(Keys keyCode)
        {
            // The key code is tested by casting it to a char, so navigation keys must be excluded
            // by name. Keys.Left is 37, which would pass as the printable '%'; Keys.Back is 8, a
            // control character, and so returns false.
            switch (keyCode)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Enter:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    break;
                default:
                    if (!char.IsControl((char)keyCode))
                        return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// Convert KeyEventArgs into char, If Shift is enabled, then return a upper form character.
        /// </summary>
        public static string ConvertKeyEventArgsToString(KeyEventArgs e)
        {
            // OEM button
            if (e.KeyCode == Keys.Oemcomma)
                return ((e.Shift) ? "<" : ",");
            if (e.KeyCode == Keys.OemPeriod)
                return ((e.Shift) ? ">" : ".");
            if (e.KeyCode == Keys.OemMinus)
                return ((e.Shift) ? "_" : "-");
            if (e.KeyCode == Keys.OemPipe)
                return ((e.Shift) ? "|" : "\\");
            if (e.KeyCode == Keys.Oemplus)
                return ((e.Shift) ? "+" : "=");
            if (e.KeyCode == Keys.OemOpenBrackets)
                return ((e.Shift) ? "{" : "[");
            if (e.KeyCode == Keys.OemCloseBrackets)
                return ((e.Shift) ? "}" : "]");
            if (e.KeyCode == Keys.OemSemicolon)
                return ((e.Shift) ? ":" : ";");
            if (e.KeyCode == Keys.OemQuestion)
                return ((e.Shift) ? "?" : "/");
            if (e.KeyCode == Keys.OemQuotes)
                return ((e.Shift) ? "\"" : "'");
            if (e.KeyCode == Keys.Oemtilde)
                return ((e.Shift) ? "~" : "`");

            // Numpad button:
            if (e.KeyCode == Keys.Add)
                return "+";
            if (e.KeyCode == Keys.Subtract)
                return "-";
            if (e.KeyCode == Keys.Divide)
                return "/";
            if (e.KeyCode == Keys.Multiply)
                return "*";
            if (e.KeyCode == Keys.Decimal)
                return ".";
            // Home and End return no text here; otherwise the final unshifted branch would cast
            // Home (36) to "$".
            if (e.KeyCode == Keys.Home)
                return string.Empty;
            if (e.KeyCode == Keys.End)
                return string.Empty;
            // The numpad digits need explicit mapping because NumPad0 is 96, which casts to '`'
            // rather than '0'.
            if (e.KeyCode == Keys.NumPad0)
                return "0";
            if (e.KeyCode == Keys.NumPad1)
                return "1";
            if (e.KeyCode == Keys.NumPad2)
                return "2";
            if (e.KeyCode == Keys.NumPad3)
                return "3";
            if (e.KeyCode == Keys.NumPad4)
                return "4";
            if (e.KeyCode == Keys.NumPad5)
                return "5";
            if (e.KeyCode == Keys.NumPad6)
                return "6";
            if (e.KeyCode == Keys.NumPad7)
                return "7";
            if (e.KeyCode == Keys.NumPad8)
                return "8";
            if (e.KeyCode == Keys.NumPad9)
                return "9";

            // number row:
            if (e.Shift)
            {
                // With Shift held, the digit row maps to its symbols, as on a US layout. Without
                // Shift, the else branch casts any remaining key and lowercases it, so Keys.A
                // gives "a" and D1 gives "1".
                if (e.KeyCode == Keys.D1)
                    return "!";
                if (e.KeyCode == Keys.D2)
                    return "@";
                if (e.KeyCode == Keys.D3)
                    return "#";
                if (e.KeyCode == Keys.D4)
                    return "$";
                if (e.KeyCode == Keys.D5)
                    return "%";
                if (e.KeyCode == Keys.D6)
                    return "^";
                if (e.KeyCode == Keys.D7)
                    return "&";
                if (e.KeyCode == Keys.D8)
                    return "*";
                if (e.KeyCode == Keys.D9)
                    return "(";
                if (e.KeyCode == Keys.D0)
                    return ")";
                // Keys.A to Keys.Z share the character codes of 'A' to 'Z', so the cast yields the
                // uppercase letter directly.
                if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
                    return ((char)e.KeyCode).ToString();
            }
            else
                return ((char)e.KeyCode).ToString().ToLower();

            // Shift with any other key not listed above yields no text.
            return String.Empty;
        }

        /// <summary>
        /// 判断字符串中是否为自定义公式
        /// </summary>
        public static bool IsCustomFormulaExpression(string strExpression)
        {
            // Null yields false instead of the exception IsMatch would raise.
            if (strExpression == null)
                return false;

            return regexIsFormula.IsMatch(strExpression);
        }

        /// <summary>
        /// 将行号转化为字母序号
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string IndexToAlphabet(int index)
        {
            string strValue = string.Empty;
            // Letters are stored least significant first. Eight slots are enough, since
            // int.MaxValue needs only seven letters.
            int[] yushu = new int[8];
            int baseVal, yVal;
            int i = 0; //计数
            //-----------------------------------
            if (index == 0)
            {
                // Index 0 has no label; it is logged and an empty string is returned. Callers must
                // pass 1 or more.
                Console.WriteLine("Minor Error: Shared.Common.IndexToAlphabet(int index)\n[index] == 0 !");
                return strValue;
            }
            //-----------------------------------
            while (true)
            {
                // Subtracting 1 before dividing gives bijective base 26 with no zero digit. For
                // 28: 27/26 = 1 and 27%26 = 1 ('B'); then for 1: 0/26 = 0 and 0%26 = 0 ('A').
                baseVal = (index - 1) / 26;
                yVal = (index - 1) % 26;
                yushu[i] = yVal;
                i++;
                if (baseVal == 0)
                {
                    break;
                }
                else
                {
                    index = baseVal;
                }
            }
            for (int n = 0; n < i; n++)
            {
                // Each letter is prepended, so the digits stored as [1,0] read out as "AB".
                strValue = ((char)(65 + yushu[n])).ToString() + strValue;
            }
            return strValue;
        }

        /// <summary>
        /// 将字母序号转化为行号
        /// </summary>
        /// <param name="alphabet"></param>
        /// <returns></returns>
        public static int AlhpabetToIndex(string alphabet)
        {
            int index = 0;
            //-----------------------------------
            alphabet = alphabet.ToUpper();
            char[] str = alphabet.ToCharArray();
            for (int i = 0; i < str.Length; i++)
            {
                // Each letter's value (A = 1 … Z = 26) is weighted by 26 raised to its distance
                // from the right end. For "AB": 1×26 + 2×1 = 28. Characters outside A–Z are not
                // rejected and simply add out-of-range values.
                index = index + Power(26, ((str.Length - 1) - i)) * (str[i] - 'A' + 1);
            }

            return index;
        }

        /// <summary>
        /// 求幂计算
        /// </summary>
        /// <param name="iVal"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public static int Power(int iVal, int n)
        {
            int rt = 1;
            // Multiplies n times, so any n of 0 or less returns 1.
            for (int i = 0; i <= n - 1; ++i)
                rt *= iVal;

            return rt;
        }

        /// <summary>
        /// 给字符串加密 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string MD5Encrypt(string value)
        {
            System.Text.UnicodeEncoding stringConverter= new System.Text.UnicodeEncoding();    
            // UnicodeEncoding produces UTF-16 little-endian bytes, so the hash differs from one
            // taken over UTF-8 text.
            byte[] byteBuf = stringConverter.GetBytes(value);    
            System.Security.Cryptography.MD5 md5= new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] byteHash = md5.ComputeHash(byteBuf);    

            // BitConverter.ToString writes uppercase hex pairs joined by hyphens, giving 47
            // characters for the 16-byte hash.
            return System.BitConverter.ToString(byteHash);
        }
    }
}
