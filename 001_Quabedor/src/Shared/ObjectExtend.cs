/*
 * Extension methods that read a value that may be missing, such as a database cell. Each treats
 * both null and DBNull.Value as absent and returns the caller's default in that case; otherwise it
 * converts the value with ToString or Convert.
 */
using System;

namespace Shared
{
    /// <summary>
    /// object对象扩展
    /// </summary>
    public static class ObjectExtend
    {
        /// <summary>
        /// 将对象转换为字符串
        /// </summary>
        public static string GetString(this object obj, string defaultValue)
        {
            return obj != null && obj != DBNull.Value ? obj.ToString(): defaultValue;
        }
        /// <summary>
        /// 将对象转为整形，取不到则返回默认值
        /// </summary>
        public static int GetInt(this object obj, int defaultValue)
        {
            // The default applies only to null or DBNull; a value Convert cannot handle, such as
            // the string abc, still throws.
            return obj != null && obj != DBNull.Value ? Convert.ToInt32(obj) : defaultValue;
        }
        /// <summary>
        /// 将对象转为时间格式，取不到则返回默认
        /// </summary>
        public static DateTime GetDateTime(this object obj, DateTime defaultValue)
        {
            return obj != null && obj != DBNull.Value ? Convert.ToDateTime(obj): defaultValue;
        }
        /// <summary>
        /// 将对象转为布尔值
        /// </summary>
        public static bool GetBoolean(this object obj, bool defaultValue)
        {
            return obj != null && obj != DBNull.Value ? Convert.ToBoolean(obj): defaultValue;
        }
        /// <summary>
        /// 将对象转为对象，取不到则返回默认值
        /// </summary>
        public static object GetDefault(this object obj, object defaultValue)
        {
            // The value passes through unchanged, and only null and DBNull are mapped to the
            // default.
            return obj != null && obj != DBNull.Value ? obj : defaultValue;
        }

    }
}
