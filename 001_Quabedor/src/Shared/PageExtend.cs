using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Shared
{
    /// <summary>
    /// 页面的扩展
    /// </summary>
    public static class PageExtend
    {
        #region Alter 弹出提示框
        /// <summary>
        /// 弹出提示框
        /// </summary>
        /// <param name="page" type="System.Web.UI.Page">
        ///     <para>
        /// 要弹出的页面
        ///     </para>
        /// </param>
        /// <param name="msg" type="string">
        ///     <para>
        /// 要弹出的信息
        ///     </para>
        /// </param>
        public static void Alter(this Page page, string msg)
        {
            // The message is encoded as a JavaScript string literal, so quotes and line breaks
            // inside it keep the alert call well formed.
            string js = "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "')";
            // The key is fixed, so a second Alter on the same page during one request is ignored
            // and only the first message shows.
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "alter", js, true);
        }
        #endregion

        #region AlterAndRedirect 提示框跳转到其他页面
        /// <summary>
        /// 提示框跳转到其他页面
        /// </summary>
        /// <param name="page" type="System.Web.UI.Page">
        ///     <para>
        /// 要弹出的页面
        ///     </para>
        /// </param>
        /// <param name="msg" type="string">
        ///     <para>
        /// 弹出的信息
        ///     </para>
        /// </param>
        /// <param name="url" type="string">
        ///     <para>
        /// 要跳转的页面URL
        ///     </para>
        /// </param>
        public static void AlterAndRedirect(this Page page, string msg, string url)
        {
            // The redirect only runs after the user dismisses the alert, because alert blocks the
            // script.
            string js = "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "'); document.location.href='" + HttpUtility.JavaScriptStringEncode(url) + "'";
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "alterandredirect", js, true);
        }
        #endregion

        #region open 打开指定页面
        /// <summary>
        /// 打开指定页面
        /// </summary>
        /// <param name="page" type="System.Web.UI.Page">
        ///     <para>
        /// 要打开的页面
        ///     </para>
        /// </param>
        /// <param name="url" type="string">
        ///     <para>
        /// 指定页面的URL
        ///     </para>
        /// </param>
        public static void Open(this Page page, string url)
        {
            string js = "document.location.href='" + HttpUtility.JavaScriptStringEncode(url) + "'";
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "open", js, true);
        }
        #endregion

        #region 脚本输出
        /// <summary>
        /// 脚本输出
        /// </summary>
        /// <param name="page" type="System.Web.UI.Page">
        ///     <para>
        /// 要打开的页面
        ///     </para>
        /// </param>
        /// <param name="js" type="string">
        ///     <para>
        /// 脚本
        ///     </para>
        /// </param>
        public static void RunJs(this Page page, string js)
        {
            // js is emitted as given, so callers pass complete statements. Startup scripts are
            // keyed apart from script blocks, so the shared key "open" does not clash with Open. A
            // second RunJs on one page is ignored.
            page.ClientScript.RegisterStartupScript(page.GetType(), "open", js,true);
        }
        #endregion

        public static void Confirm(this Page page, string message, string iftrue, string iffalse)
        {
            // Only the message is encoded. iftrue and iffalse are inserted as raw JavaScript
            // statements, so callers pass code, not text.
            StringBuilder sb = new StringBuilder("if(confirm('" + HttpUtility.JavaScriptStringEncode(message) + "')){");
            sb.Append(iftrue);
            sb.Append("}else{");
            sb.Append(iffalse);
            sb.Append("}");
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "confirm", sb.ToString(), true);
        }
    }
}
