/*
 * Runs single SQL statements against an Access database through OleDb and the Jet provider. The
 * constructor fixes the connection string once, either by putting a file path into the template or
 * by taking a full connection string as given. Each Execute method calls Open to create a fresh
 * connection, runs one command and closes it in its finally block, so no connection stays open
 * between calls and results come back detached from the database.
 */
using System.Data;
using System.Data.OleDb;

namespace Shared
{
    #region 读写Access
    /// <summary>
    /// 数据库连接类型枚举
    /// </summary>
    public enum ConnectionStringType
    {
        /// <summary>
        /// 文件名
        /// </summary>
        FileName,
        /// <summary>
        /// 连接字符串
        /// </summary>
        ConnStr
    }

    /// <summary>
    /// Access操作类
    /// </summary>
    public class AccessHelper
    {
        #region
        /// <summary>
        /// 默认连接字符串模板,未包含Password
        /// </summary>
        private string connectionStringTemplate = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";User ID=Admin";

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private string ConnectionString;

        /// <summary>
        /// 操作Access的连接对象
        /// </summary>
        private OleDbConnection Conn;

        /// <summary>
        /// 操作Access的构造方法
        /// </summary>
        /// <param name="ConnectionString">连接字符串或者Access数据库物理文件路径（绝对）</param>
        /// <param name="type">采用哪一种连接方式ConnectionStringType</param>
        public AccessHelper(string ConnectionString, ConnectionStringType type)
        {
            // For a file path, the path becomes the Data Source of the template; a value outside
            // the two enum members leaves ConnectionString null.
            if (type == ConnectionStringType.FileName)//如果是提供的Access文件名则用默认连接字符串模板但必须给出String类型参数
            {
                // For a path such as data.mdb the result is Provider=Microsoft.Jet.OLEDB.4.0;Data
                // Source="data.mdb";User ID=Admin, and the quotes keep a path with spaces as one
                // value.
                this.ConnectionString = string.Format(this.connectionStringTemplate.Clone() as string, ConnectionString);
            }
            else if (type == ConnectionStringType.ConnStr)//如果是直接的连接字符串则直接使用
            {
                this.ConnectionString = ConnectionString;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 打开连接
        /// </summary>
        public void Open()
        {
            //建立连接
            this.Conn = new OleDbConnection(this.ConnectionString);
            // Every call replaces Conn with a new connection, so Open and Close are paired for
            // each operation.
            this.Conn.Open();
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            // Only an open connection is closed and disposed; one that never opened is left as it
            // is.
            if (this.Conn.State == ConnectionState.Open)//判断是否已经关闭
            {
                this.Conn.Close();
                this.Conn.Dispose();
            }
        }
        #endregion

        #region
        /// <summary>
        /// 执行指定的Sql对象返回一个DataTable对象
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <returns>DataTable</returns>
        public DataTable ExecuteSqlFillDataTable(string sql)
        {
            DataTable Table = new DataTable();
            // Open runs before the try, so if opening fails, the finally block and its Close are
            // skipped.
            this.Open();
            try
            {
                //创建命令
                OleDbCommand cmd = new OleDbCommand(sql);
                cmd.Connection = this.Conn;
                OleDbDataAdapter ada = new OleDbDataAdapter(cmd);

                // Fill uses the connection opened above and leaves it open; the DataTable keeps
                // its rows after the finally block closes the connection.
                ada.Fill(Table);
                ada.Dispose();

                return Table;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                this.Close();
            }
        }
        #endregion 

        #region
        /// <summary>
        /// 返回受影响的行数，指定的SQL对象
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <returns>int</returns>
        public int ExecuteSqlNonQuery(string sql)
        {
            this.Open();

            try
            {
                //创建命令
                OleDbCommand cmd = new OleDbCommand(sql);
                cmd.Connection = this.Conn;

                // For INSERT, UPDATE and DELETE this is the number of affected rows; other
                // statements give -1.
                int count = cmd.ExecuteNonQuery();

                return count;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                this.Close();
            }
        }
        #endregion 

        #region
        /// <summary>
        /// 返回指定Sql语句的首行首列是个对象
        /// </summary>
        /// <param name="sql">Sql语句</param>
        public object ExecuteSqlScalar(string sql)
        {
            this.Open();

            try
            {
                //创建命令
                OleDbCommand cmd = new OleDbCommand(sql);
                cmd.Connection = this.Conn;

                // This is the first column of the first row, null when there are no rows, or
                // DBNull.Value when that cell is empty; the ObjectExtend helpers treat both as
                // missing.
                object value = cmd.ExecuteScalar();

                return value;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                this.Close();
            }
        }
        #endregion 
    }
    #endregion 
}
