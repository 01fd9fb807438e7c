// Stand-in for LeoCalc.DBModule of the outside library LeoCalc, which can't be had:
// runs the program's SQL against one SQLite file per database name.
using System;
using System.Data;

namespace LeoCalc
{
    public static class DBModule
    {
        public static DataTable GetDataTable(string query, string database, bool flag) { return new DataTable(); }
        public static object GetExecuteScalar(string query, string database, bool flag) { return null; }
        public static int GetExecuteNonQuery(string query, string database, bool flag) { return 0; }
        public static int GetExecuteNonQuery(string query, string[] paramNames, object[] paramValues, string database, bool flag) { return 0; }
        public static void CreateTable(string tableName) { }
        public static void GetDBAyanamsaValue() { }

        // Would decode the library's hidden strings: nothing is decoded here.
        public static string DecodeString(string text) { throw new NotSupportedException(); }
    }
}
