// Stand-in for LeoCalc.DBModule of the outside library LeoCalc, which can't be had:
// runs the program's SQL unchanged against SQLite, one file <name>.db per database name
// (LeoMaster, ChartMaster, LeoStar, payjalvano) in the folder GlobalFunction.SetDBPath names.
// A missing file is made from its script DataBase/<name>.sql beside the program.
// The files are plain SQLite (the system's libsqlite3 has no encryption), so neither
// GlobalFunction.SetDBPassword nor the calls' flag changes how a file is opened.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;

namespace LeoCalc
{
    public static class DBModule
    {
        // The ayanamsa rows as GetDBAyanamsaValue last read them, for the library's own use.
        internal static DataTable AyanamsaTable = new DataTable();

        static DBModule()
        {
            SQLitePCL.Batteries_V2.Init();
        }

        public static DataTable GetDataTable(string query, string database, bool flag)
        {
            return GetDataTable(query, new string[0], new object[0], database);
        }

        internal static DataTable GetDataTable(string query, string[] paramNames, object[] paramValues, string database)
        {
            using (SqliteConnection connection = Open(database))
            using (SqliteCommand command = Command(connection, query, paramNames, paramValues))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                // A column declared BOOLEAN or BIT reads back as bool, as the program expects
                // ("True" from colormaster.SchSelected); the others take SQLite's own types.
                DataTable table = new DataTable();
                List<int> booleans = new List<int>();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string type = reader.GetDataTypeName(i).ToUpperInvariant();
                    if (type == "BOOLEAN" || type == "BIT")
                    {
                        table.Columns.Add(reader.GetName(i), typeof(bool));
                        booleans.Add(i);
                    }
                }
                table.Load(reader);
                // Added first, they go back to their places, the last first.
                for (int k = booleans.Count - 1; k >= 0; k--)
                {
                    table.Columns[k].SetOrdinal(booleans[k]);
                }
                return table;
            }
        }

        public static object GetExecuteScalar(string query, string database, bool flag)
        {
            using (SqliteConnection connection = Open(database))
            using (SqliteCommand command = Command(connection, query, new string[0], new object[0]))
            {
                return command.ExecuteScalar();
            }
        }

        public static int GetExecuteNonQuery(string query, string database, bool flag)
        {
            return GetExecuteNonQuery(query, new string[0], new object[0], database, flag);
        }

        public static int GetExecuteNonQuery(string query, string[] paramNames, object[] paramValues, string database, bool flag)
        {
            using (SqliteConnection connection = Open(database))
            using (SqliteCommand command = Command(connection, query, paramNames, paramValues))
            {
                return command.ExecuteNonQuery();
            }
        }

        // Parameters bind by name, so the names may come in any order.
        private static SqliteCommand Command(SqliteConnection connection, string query, string[] paramNames, object[] paramValues)
        {
            SqliteCommand command = new SqliteCommand(query, connection);
            for (int i = 0; i < paramNames.Length; i++)
            {
                command.Parameters.AddWithValue(paramNames[i], paramValues[i] ?? DBNull.Value);
            }
            return command;
        }

        // The library rebuilt its own copy of a table after a change; every query here reads the
        // file itself, so there is no copy to rebuild.
        public static void CreateTable(string tableName)
        {
        }

        // Reads the ayanamsa table that AppState.LoadAyanamsaTable has just read for itself.
        public static void GetDBAyanamsaValue()
        {
            AyanamsaTable = GetDataTable("Select Value from [ayanamsa_master] order by f2", "LeoMaster", true);
        }

        // Would decode the library's hidden strings: nothing is decoded here.
        public static string DecodeString(string text)
        {
            throw new NotSupportedException();
        }

        // Until a caller names the folder, it is the DataBase folder beside the program, and it is
        // kept in SetDBPath: App's start-up update of LeoStar runs before MainWindow, which sets
        // SetDBPath only while it is null, so both then use the same files.
        private static SqliteConnection Open(string database)
        {
            if (GlobalFunction.SetDBPath == null)
            {
                GlobalFunction.SetDBPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase");
            }
            string file = Path.Combine(GlobalFunction.SetDBPath, database + ".db");
            if (!File.Exists(file))
            {
                CreateFromScript(database, file);
            }
            SqliteConnection connection = new SqliteConnection(ConnectionString(file, SqliteOpenMode.ReadWrite));
            connection.Open();
            return connection;
        }

        // The script runs into a file of its own, which then takes the database's name, so a
        // script that fails leaves no half-made database behind.
        private static void CreateFromScript(string database, string file)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase", database + ".sql");
            if (!File.Exists(script))
            {
                throw new FileNotFoundException("Database " + database + " is missing and so is its script.", script);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            string temporary = file + "." + Guid.NewGuid().ToString("N") + ".tmp";
            try
            {
                using (SqliteConnection connection = new SqliteConnection(ConnectionString(temporary, SqliteOpenMode.ReadWriteCreate)))
                using (SqliteCommand command = new SqliteCommand(File.ReadAllText(script), connection))
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                if (!File.Exists(file))
                {
                    File.Move(temporary, file);
                }
            }
            finally
            {
                File.Delete(temporary);
            }
        }

        private static string ConnectionString(string file, SqliteOpenMode mode)
        {
            return new SqliteConnectionStringBuilder { DataSource = file, Mode = mode, Pooling = false }.ToString();
        }
    }
}
