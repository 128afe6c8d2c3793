/*
 * Runs parameterized SQL against the SQLite database named by the "Connection" connection string.
 * Each call opens its own connection, binds args as @0, @1 and so on, and closes the connection
 * when the call ends. The static constructor runs once, before first use, and creates the schema
 * from App_Data/ZoomLa.sql when the database file is missing.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;

namespace ZoomLa.BLL
{
    //在连接字符串所指的 SQLite 库上执行参数化 SQL，参数依次为 @0、@1……
    public static class SqlHelper
    {
        /// <summary>
        /// Field initializers run before the static constructor body, so ConnStr is already set
        /// when that body calls ExecuteSql.
        /// </summary>
        static readonly string ConnStr = ConfigurationManager.ConnectionStrings["Connection"].ConnectionString;

        static SqlHelper()
        {
            //库文件不存在时按 App_Data/ZoomLa.sql 建表
            if (!File.Exists(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "ZoomLa.db")))
            {
                ExecuteSql(File.ReadAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "ZoomLa.sql")));
            }
        }
        static SqliteCommand GetCommand(string sql, object[] args)
        {
            SqliteConnection conn = new SqliteConnection(ConnStr);
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
                // Positional names: args[0] binds to @0, args[1] to @1, so the placeholders in the
                // SQL must follow the order of the arguments.
                cmd.Parameters.AddWithValue("@" + i, args[i]);
            }
            return cmd;
        }
        public static int ExecuteSql(string sql, params object[] args)
        {
            using (SqliteCommand cmd = GetCommand(sql, args))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }
        public static DataTable ExecuteTable(string sql, params object[] args)
        {
            using (SqliteCommand cmd = GetCommand(sql, args))
            using (cmd.Connection)
            {
                DataTable dt = new DataTable();
                // Fill loads every row into memory before the connection closes, so the returned
                // table stays usable afterwards.
                new SqliteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
    }
}
