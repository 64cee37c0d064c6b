/*
 * Provides helpers for an ASP.NET site: string extension methods that check input against fixed
 * regular expressions, hash, strip HTML or truncate text; static routines for logging, cookies,
 * cache headers and file reading; and a scraper for a weather page. The cookie, IP, cache and
 * HTMLClear helpers read HttpContext.Current, so they work only while a web request is being
 * handled. For weather, CityWeather.LoadWeather downloads the page and cuts out one "now" table
 * and three daily tables as raw HTML strings. It then passes each string to a WeatherAll or
 * WeatherInfo constructor, which parses it at once.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace Shared
{
    #region 扩展方法
    /// <summary>
    /// 字符串的扩展方法
    /// </summary>
    public static class StringExtend
    {
        /// <summary>
        /// 对字符串进行md5运算
        /// </summary>
        public static string MD5(this string input)
        {
            // The framework hashes the string's bytes with MD5 and returns the digest as 32
            // hexadecimal characters, which is the form IsPassWord(input, true) accepts.
            string str = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(input, "MD5");
            return str;
        }

        /// <summary>
        /// 验证字符串是否为身份证号(只支持6位卡号)
        /// </summary>
        public static bool IsParId(this string input)
        {
            // Fixes the length at 6, so "123456" passes and "12345" or "1234567" fail.
            return input.IsParId(6);
        }

        /// <summary>
        /// 验证字符串是否为身份证号
        /// </summary>
        public static bool IsParId(this string input, int size)
        {
            // Clamps the length to at least 1, so a size of 0 or less builds "^[0-9]{1}$" and
            // accepts exactly one digit.
            size = size < 1 ? 1 : size;
            string strRegex = "^[0-9]{" + size + "}$";
            Regex objExp = new Regex(strRegex);
            return objExp.IsMatch(input);
        }

        public static bool IsUserName (this string input)
        {
            // Accepts 3 to 15 ASCII letters, digits or underscores and nothing else; "ab" fails
            // for being too short.
            Regex objExp = new Regex("^([0-9a-zA-Z_]{3,15})$");
            return objExp.IsMatch(input);
        }

        /// <summary>
        /// 验证是否为QQ号码
        /// </summary>
        public static bool IsQQ(this string input)
        {
            // The first digit must be 1 to 9 and 4 to 10 digits follow, giving 5 to 11 digits in
            // all; "10000" passes and "01234" fails.
            Regex objExp = new Regex("^([1-9][0-9]{4,10})$");
            return objExp.IsMatch(input);
        }

        /// <summary>
        /// 验证是否为数字
        /// </summary>
        public static bool IsNumber(this string input)
        {
            // Only unsigned whole numbers pass, with no sign, decimal point or separators; an
            // empty string fails because of "+".
            Regex objExp = new Regex(@"^[\d]+$");
            return objExp.IsMatch(input);
        }

        /// <summary>
        /// 验证是否为浮点数
        /// </summary>
        /// <param name="input"></param>
        /// <param name="fs">是否为有符号浮点数</param>
        /// <returns></returns>
        public static bool IsNumber(this string input, bool fs)
        {
            if (fs)
            {
                // The sign is optional and the fraction may be empty, so "-7", "+3.5" and "12."
                // pass while ".5" fails because at least one digit must come before the point.
                Regex objExp = new Regex(@"^[\+\-]?[\d]+(\.\d*)?$");
                return objExp.IsMatch(input);
            }
            else
            {
                Regex objExp = new Regex(@"^[\d]+(\.\d*)?$");
                return objExp.IsMatch(input);
            }
        }

        /// <summary>
        /// 验证是否为电话或传真号码
        /// </summary>
        public static bool IsTel(this string input)
        {
            // Digits and hyphens may come in any order, as long as there are 7 to 13 of them in
            // total; spaces and brackets fail.
            Regex objExp = new Regex(@"^[\d\-]{7,13}$");
            return objExp.IsMatch(input);
        }

        /// <summary>
        /// 验证是否为日期时间
        /// </summary>
        public static bool IsDateTime(this string input)
        {
            try
            {
                // Parsing follows Convert.ToDateTime and the current culture. A null input returns
                // DateTime.MinValue without throwing, so it counts as true here.
                Convert.ToDateTime(input);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断字符串中是否存在SQL敏感字符
        /// </summary>
        /// <param name="Par"></param>
        /// <returns></returns>
        public static bool ExistsSQLKeyChar(this string Par)
        {
            // Reports true if the text contains a single quote or any whitespace character
            // anywhere in it.
            Regex objExp = new Regex("[\\'\\s]");
            return objExp.IsMatch(Par);
        }

        /// <summary>
        /// 验证是否为密码
        /// </summary>
        /// <param name="input">待验证字符串</param>
        /// <param name="isMD5">是否为MD5加密字符串(长度是否固定为32位)</param>
        /// <returns></returns>
        public static bool IsPassWord(this string input, bool isMD5)
        {
            if (isMD5)
            {
                // Needs exactly 32 letters or digits. Letters beyond a–f still pass, so this
                // checks only the length and character set of an MD5 string.
                Regex objExp = new Regex("^([0-9a-zA-Z]{32})$");
                return objExp.IsMatch(input);
            }
            else
            {
                // Takes 6 to 20 characters of any kind except a newline, because "." does not
                // match "\n".
                Regex objExp = new Regex("^(.{6,20})$");
                return objExp.IsMatch(input);
            }
        }

        /// <summary>
        /// 验证是否为E-Mail
        /// </summary>
        public static bool IsEmail(this string input)
        {
            Regex objExp = new Regex("^([a-zA-Z0-9_\\.]+@([a-zA-Z0-9_\\.]+\\.)+[a-zA-Z0-9_\\.]+)$");
            return objExp.IsMatch(input);
        }

        /// <summary>
        /// 验证是否为邮政编码
        /// </summary>
        public static bool IsPostCode(this string input)
        {
            // Exactly six digits.
            Regex objExp = new Regex(@"^([\d]{6})$");
            return objExp.IsMatch(input);
        }

        /// <summary>
        /// 验证是否为手机号码
        /// </summary>
        public static bool IsMobilPhone(this string input)
        {
            // Exactly eleven digits, with no prefix, spaces or hyphens.
            Regex objExp = new Regex(@"^([\d]{11})$");
            return objExp.IsMatch(input);
        }

        /// <summary>
        /// 验证是否为电话号码
        /// </summary>
        public static bool IsTelPhone(this string input)
        {
            // An optional 3–4 digit area code, an optional hyphen or whitespace, then 7–8 digits;
            // "123-12345678" and "1234567" both pass.
            Regex objExp = new Regex(@"^(([\d]{3,4})?([-\s]?)[\d]{7,8})$");
            return objExp.IsMatch(input);
        }

        /// <summary>
        /// 清除HTML代码
        /// </summary>
        /// <param name="htmlCode">待处理字符串</param>
        /// <param name="saveCrlf">是否保留换行</param>
        /// <returns></returns>
        public static string HTMLClear(this string htmlCode, bool saveCrlf)
        {
            // An empty string returns at once. A null input fails here when Length is read.
            if (htmlCode.Length == 0)
            {
                return htmlCode;
            }
            string clearString;
            // Decoding comes first so that entity-encoded tags such as "&lt;br&gt;" turn into real
            // tags and are removed with the rest below.
            htmlCode = HttpContext.Current.Server.HtmlDecode(htmlCode);
            clearString = htmlCode;
            // Line-ending tags become "\n" before the general tag strip, because after that step
            // they would be gone. The "</h" pattern also matches any other closing tag that starts
            // with h.
            if (saveCrlf)
            {
                clearString = Regex.Replace(clearString, "<br[^>]*>", "\n", RegexOptions.IgnoreCase);
                clearString = Regex.Replace(clearString, "</p[^>]*>", "\n", RegexOptions.IgnoreCase);
                clearString = Regex.Replace(clearString, "</h[^>]*>", "\n", RegexOptions.IgnoreCase);
            }
            // Removes every remaining "<...>" run, so "<b>x</b>" becomes "x". A lone "<" with no
            // closing ">" is left in place.
            clearString = Regex.Replace(clearString, "<[^>]*>", "", RegexOptions.Multiline);
            clearString = clearString.Trim();
            if (clearString.Length > 0)
            {
                if (clearString.EndsWith("\n"))
                {
                    clearString = clearString.Substring(0, clearString.Length - 1);
                }
            }
            return clearString;
        }

        /// <summary>
        /// 截断字符串
        /// </summary>
        /// <param name="input"></param>
        /// <param name="length">要截取的最大长度</param>
        /// <param name="replace">要额外添加的</param>
        /// <returns></returns>
        public static string Cut(this string input, int length, string replace)
        {
            // Text no longer than length comes back unchanged and without the suffix. Otherwise
            // "abcdef".Cut(3, "...") gives "abc...". A negative length makes Substring throw.
            if (input.Length > length)
            {
                return input.Substring(0, length) + replace;
            }
            return input;
        }
    }
    #endregion
    /// <summary>
    /// Static helpers. All of them except WriteLog and ReadFile use HttpContext.Current.
    /// </summary>
    public class PubFunctions
    {
        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="log">日志信息</param>
        public static void WriteLog(string fileName, string log)
        {
            // Opening with append set to true adds to an existing file or creates a new one. Each
            // line is prefixed with the date in yyyy-MM-dd form and a colon, with no time of day.
            StreamWriter objWriter = new StreamWriter(fileName, true);
            try
            {
                objWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd") + ":" + log);
            }
            finally
            {
                // Runs in finally so the file handle is released even if the write throws.
                objWriter.Close();
                objWriter.Dispose();
            }
        }

        /// <summary>
        /// 获得当前请求用户的IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetUserIp()
        {
            // This is the address of the direct peer. Proxy headers are not consulted.
            string result = HttpContext.Current.Request.UserHostAddress;
            return result;
        }

        /// <summary>
        /// 返回指定名称的cookie
        /// </summary>
        /// <param name="cookieName">cookie名称</param>
        /// <returns></returns>
        public static HttpCookie GetUserCookie(string cookieName)
        {
            HttpCookie cookie;
            // The request cookie collection gives null when no cookie has that name, so callers
            // must check for null.
            cookie = HttpContext.Current.Request.Cookies[cookieName];
            return cookie;
        }

        /// <summary>
        /// 设置发送到用户的cookie值
        /// </summary>
        /// <param name="cookieName">cookie名称</param>
        /// <param name="cookieValue">要设置的值</param>
        public static bool SetUserCookie(string cookieName, string cookieValue)
        {
            HttpCookie cookie;
            cookie = new HttpCookie(cookieName);
            // Gives a persistent cookie that expires 120 days from now. The method always returns
            // true.
            cookie.Expires = DateTime.Now.AddDays(120);
            cookie.Value = cookieValue;
            HttpContext.Current.Response.Cookies.Add(cookie);
            return true;
        }

        /// <summary>
        /// 设置发送到用户的cookie
        /// </summary>
        /// <param name="cookieName">cookie名称</param>
        /// <param name="cookieValue">要设置的值</param>
        /// <param name="expires">过期时间</param>
        public static bool SetUserCookie(string cookieName, string cookieValue, DateTime expires)
        {
            HttpCookie cookie;
            cookie = new HttpCookie(cookieName);
            // The caller chooses the expiry. A past date makes the browser drop the cookie, which
            // is how ClearUserCookie works.
            cookie.Expires = expires;
            cookie.Value = cookieValue;
            HttpContext.Current.Response.Cookies.Add(cookie);
            return true;
        }

        /// <summary>
        /// 清除Cookie
        /// </summary>
        /// <param name="cookieName">Cookie名称</param>
        public static void ClearUserCookie(string cookieName, string domain)
        {
            HttpCookie cookie;

            // A deletion is sent only when the browser actually sent a cookie with that name.
            if (HttpContext.Current.Request.Cookies[cookieName] != null)
            {
                cookie = new HttpCookie(cookieName);
                // A cookie with the same name that expired yesterday makes the browser delete its
                // copy. The domain must match the one the cookie was set with, or a different
                // cookie is affected.
                cookie.Expires = DateTime.Now.AddDays(-1D);
                if (domain != "")
                {
                    cookie.Domain = domain;
                }
                HttpContext.Current.Response.Cookies.Add(cookie);
            }
        }

        /// <summary>
        /// 清除客户端缓存
        /// </summary>
        public static void ClearClientPageCache()
        {
            HttpContext.Current.Response.Buffer = true;
            HttpContext.Current.Response.Expires = 0;
            HttpContext.Current.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1D);
            HttpContext.Current.Response.AddHeader("pragma", "no-cache");
            HttpContext.Current.Response.AddHeader("cache-control", "private");
            HttpContext.Current.Response.CacheControl = "no-cache";
        }

        /// <summary>
        /// 读入文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="charSet">要使用的字符类型</param>
        /// <returns></returns>
        public static string ReadFile(string fileName, string charSet)
        {
            // A missing file returns "", which callers cannot tell apart from an empty file. An
            // unknown charSet name makes Encoding.GetEncoding throw.
            if (File.Exists(fileName))
            {
                string content = "";
                using (StreamReader objReader = new StreamReader(fileName, Encoding.GetEncoding(charSet)))
                {
                    content = objReader.ReadToEnd();
                    objReader.Close();
                }
                return content;
            }
            else
            {
                return "";
            }
        }
    }

    #region 获取天气信息
    /// <summary>
    /// Holds the weather for one place: the current conditions plus three daily forecasts, all
    /// filled in by LoadWeather.
    /// </summary>
    public class CityWeather  
    {
        private CityInfo m_CityInfo;
        /// <summary>
        /// Set by the constructor. The fetch URL in ReadHTML does not read it; it uses
        /// CityInfo.CityId instead.
        /// </summary>
        private int m_City;

        /// <summary>
        /// 今天天气
        /// </summary>
        private WeatherInfo m_Today;
        /// <summary>
        /// 明天天气
        /// </summary>
        private WeatherInfo m_Tomorrow;
        /// <summary>
        /// 后天天气
        /// </summary>
        private WeatherInfo m_TheDayAfterTomorrow;

        /// <summary>
        /// 当前实况信息
        /// </summary>
        private WeatherAll m_Now;

        #region <实在懒得解释.吐血中.>

        /// <summary>
        /// Raw HTML fragments that GetNowTable and GetThreeDayTable store. LoadWeather passes them
        /// to the parsers straight afterwards.
        /// </summary>
        private string nowStr;
        private string todayStr;
        private string tomorrowStr;
        private string theDayAfterTomorrowStr;

        #endregion
        public WeatherAll Now
        {
            get
            {
                return m_Now;
            }
            set
            {
                m_Now = value;
            }
        }

        public WeatherInfo Today
        {
            get
            {
                return m_Today;
            }
            set
            {
                m_Today = value;
            }
        }

        public WeatherInfo Tomorrow
        {
            get
            {
                return m_Tomorrow;
            }
            set
            {
                m_Tomorrow = value;
            }
        }

        public WeatherInfo TheDayAfterTomorrow
        {
            get
            {
                return m_TheDayAfterTomorrow;
            }
            set
            {
                m_TheDayAfterTomorrow = value;
            }
        }

        public int City
        {
            get
            {
                return m_City;
            }
            set
            {
                m_City = value;
            }
        }

        public CityInfo CityInfo
        {
            get
            {
                return m_CityInfo;
            }
            set
            {
                m_CityInfo = value;
            }
        }

        /// <summary>
        /// 获取当前实况的正则表达式
        /// </summary>
        private string ParGetNowInfo = "<table width=\"560\" height=\"110\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"1\" bgcolor=\"#D3DFEE\" class=\"mt6\">([\\d\\D]*?</table>){2}";
        /// <summary>
        /// 获取每天天气的正则表达式
        /// </summary>
        private string parGetDayInfo = "<table width=\"175\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">[\\d\\D]*?</table>";

        /// <summary>
        /// CityInfo starts as a new instance, so its CityId must be set before calling LoadWeather.
        /// </summary>
        public CityWeather(int city)
        {
            City = city;
            CityInfo = new CityInfo();
        }

        /// <summary>
        /// 加载天气信息
        /// </summary>
        public void LoadWeather()
        {

            // The order matters: the page is fetched first, the two extract steps fill the string
            // fields, and only then are the parsed objects built. Network errors from ReadHTML
            // propagate to the caller.
            object buffer = ReadHTML();
            GetNowTable(Convert.ToString(buffer));
            GetThreeDayTable(Convert.ToString(buffer));
            Now = new WeatherAll(nowStr);
            Today = new WeatherInfo(todayStr);
            Tomorrow = new WeatherInfo(tomorrowStr);
            TheDayAfterTomorrow = new WeatherInfo(theDayAfterTomorrowStr);
        }

        private void GetNowTable(string source)
        {
            Regex objExp = new Regex(ParGetNowInfo);
            // Taking index 0 throws if the pattern finds nothing. The pattern runs through two
            // closing table tags, so the nested inner table is included in the fragment.
            nowStr = objExp.Matches(source)[0].Value;
        }

        private void GetThreeDayTable(string source)
        {
            Regex objExp = new Regex(parGetDayInfo);
            MatchCollection mc = objExp.Matches(source);
            // The fields are set only when exactly three day tables are found. With any other
            // count they keep their previous values, which are null before the first successful
            // load.
            if (mc.Count == 3)
            {
                this.todayStr = mc[0].Value;
                this.tomorrowStr = mc[1].Value;
                this.theDayAfterTomorrowStr = mc[2].Value;
            }
        }

        /// <summary>
        /// 读取天气页面
        /// </summary>
        /// <returns></returns>
        private string ReadHTML()
        {
            string sURL;//抓取天气信息的URL地址

            // The page address is built by inserting CityInfo.CityId into a fixed URL template.
            sURL = string.Format("http://weather.news.qq.com/inc/07_dc{0}.htm", CityInfo.CityId);

            System.Net.HttpWebRequest HttpWReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(sURL);
            // Times out after 5000 ms. GetResponse then throws a WebException, as it does for
            // error status codes.
            HttpWReq.Timeout = 5000;
            HttpWReq.Method = "get";
            HttpWReq.ContentType = "application/x-www-form-urlencoded";
            HttpWReq.AllowAutoRedirect = true;
            HttpWReq.UserAgent = "Mozilla/4.0   (compatible;   MSIE   6.0;   Windows   NT   5.1)";

            using (System.Net.HttpWebResponse HttpWResp = (System.Net.HttpWebResponse)HttpWReq.GetResponse())
            using (System.IO.StreamReader r = new System.IO.StreamReader(HttpWResp.GetResponseStream(), Encoding.GetEncoding("gb2312")))
            {
                string strContent = r.ReadToEnd();
                return strContent;
            }
        }

        private string BytesToBstr(object body, object Cset)
        {
            string s = null;
            byte[] aBody = (byte[])body;
            foreach (byte b in aBody)
                s += b;
            return s;
        }


    }

    /// <summary>
    /// 当前实况的天气
    /// </summary>
    public class WeatherAll
    {
        /// <summary>
        /// The raw HTML fragment this object parses. It is used only inside LoadInfo, which runs
        /// from the constructor.
        /// </summary>
        private string source;
        public string Weather;
        public string Degree;
        public string[] WeatherImgUrl;
        public string OtherMsg;

        public WeatherAll(string source)
        {
            this.source = source;
            LoadInfo();
        }

        private void LoadInfo()
        {
            string parWeatherDegree = "<td width=\"165\" align=\"center\" bgcolor=\"#EDF2F8\" class=\"blues\">([\\d\\D]*?)<br>([\\d\\D]*?)</td>";//天气温度的匹配正则表达式
            Regex objWeatherDegreeExp = new Regex(parWeatherDegree, RegexOptions.Multiline);
            // Match finds the first matching cell. Replacing that match with "$1" and then "$2"
            // pulls out one group at a time. If nothing matches, temp is "" and both fields end up
            // empty.
            string temp = objWeatherDegreeExp.Match(source).Value;
            Weather = CommanFunction.GetChineseAndEnglish(objWeatherDegreeExp.Replace(temp, "$1"));
            Degree =objWeatherDegreeExp.Replace(temp, "$2");
            //天气图片的匹配正则
            string parWeatherImg = "<td width=\"208\" height=\"80\" align=\"center\" bgcolor=\"#FFFFFF\">([\\d\\D]*?)</td>";
            Regex objWeatherImgExp = new Regex(parWeatherImg, RegexOptions.Multiline);
            // Keeps only the inner HTML of the image cell; the src attributes are read from it
            // next.
            string tempImgSrc = objWeatherImgExp.Replace(objWeatherImgExp.Match(source).Value, "$1");

            string parImgSrc = "src=\"([\\d\\D]*?)\"";
            Regex objImgSrcExp = new Regex(parImgSrc);
            MatchCollection mc = objImgSrcExp.Matches(tempImgSrc);
            int end = mc.Count - 1;
            
            // The array size equals the number of src attributes found, so a cell with no images
            // gives an empty array, not null.
            WeatherImgUrl = new string[mc.Count];
            for (int i = 0; i <= end; i++)
            {
                // Replacing the whole src="..." match with "$1" leaves just the quoted address.
                WeatherImgUrl[i] = objImgSrcExp.Replace(Convert.ToString(mc[i].Value), "$1");
            }

            string parOtherMsg = "<td width=\"183\" align=\"left\" bgcolor=\"#FFFFFF\" class=\"explain blues\">([\\d\\D]*?)</td>";
            Regex objOtherMsgExp = new Regex(parOtherMsg, RegexOptions.Multiline);
            // Takes the text of the explanation cell and removes ordinary space characters, while
            // tabs and newlines stay.
            OtherMsg = objOtherMsgExp.Replace(objOtherMsgExp.Match(source).Value, "$1").Replace(" ", "");
            
        }
        
    }


    /// <summary>
    /// 某天的天气
    /// </summary>
    public class WeatherInfo
    {
        /// <summary>
        /// One day's table fragment from GetThreeDayTable. A null value makes the Regex.Match call
        /// in LoadInfo throw.
        /// </summary>
        string source;
        private string m_Weather;
        private string m_Degree;
        public string[] WeatherImgUrl;

        public WeatherInfo(string source)
        {
            this.source = source;
            LoadInfo();
        }

        public string Weather
        {
            get
            {
                return m_Weather;
            }
            set
            {
                m_Weather = value;
            }
        }


        public string Degree
        {
            get
            {
                return m_Degree;
            }
            set
            {
                m_Degree = value;
            }
        }

        private void LoadInfo()
        {
            // The cell has three parts separated by <br>. Only the first two are used, as Weather
            // and Degree. The first group uses "." and cannot span a newline.
            string parWeatherDegree = "<td height=\"57\" align=\"center\" bgcolor=\"#EEF3F8\">(.*?)<br>([\\D\\d]*?)<br>([\\D\\d]*?)</td>";//天气温度的匹配正则表达式
            Regex objWeatherDegreeExp = new Regex(parWeatherDegree, RegexOptions.Multiline);
            // If nothing matches, temp is "", and Weather and Degree both come out from an empty
            // string.
            string temp = objWeatherDegreeExp.Match(source).Value;
            
            Weather = CommanFunction.GetChineseAndEnglish(objWeatherDegreeExp.Replace(temp, "$1"));
            Degree = objWeatherDegreeExp.Replace(temp, "$2");
            //天气图片的匹配正则
            string parWeatherImg = "<td height=\"60\" align=\"center\">([\\d\\D]*?)</td>";
            Regex objWeatherImgExp = new Regex(parWeatherImg, RegexOptions.Multiline);
            // Same steps as WeatherAll: take the image cell's inner HTML, then collect every src
            // value into WeatherImgUrl.
            string tempImgSrc = objWeatherImgExp.Replace(objWeatherImgExp.Match(source).Value, "$1");

            string parImgSrc = "src=\"([\\d\\D]*?)\"";
            Regex objImgSrcExp = new Regex(parImgSrc);
            MatchCollection mc = objImgSrcExp.Matches(tempImgSrc);
            int end = mc.Count - 1;
            
            // The array length matches the number of src attributes, so it is empty, not null,
            // when the cell has no images.
            WeatherImgUrl = new string[mc.Count];
            for (int i = 0; i <= end; i++)
            {
                WeatherImgUrl[i] = objImgSrcExp.Replace(mc[i].Value, "$1");
            }
            
        }
    }
    #endregion
}
