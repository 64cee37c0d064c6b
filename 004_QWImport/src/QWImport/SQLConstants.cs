/*
 * Groups two enums: five SQL provider kinds, numbered 0 to 4, and a server-name enum with no
 * members.
 */
namespace QWImport
{
    public static class SQLConstants 
    {
        public enum SQLVariant

        {
            ODBC                   
            ,OleDb
            ,EntityClient
            , SqlClient
            ,OdbcSqLite
        };
        public enum SQLServerName
        {
        };
    }
}
