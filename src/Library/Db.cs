/*
 * Each call opens its own SQLite connection from the "News" connection string, binds the arguments
 * as positional parameters, runs the SQL and disposes the connection before returning, so calls
 * share no state. Fill, Table and Scalar are the only ways the services reach the database, and
 * Date gives them a text date format to pass in.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace GaltaRia.Library
{
    // Runs the services' SQL on the site's SQLite database; @p0, @p1, ... are the args in order.
    internal static class Db
    {
        public static DataSet Fill(string sql, params object[] args)
        {
            using (SqliteConnection cn = Open())
            {
                DataSet ds = new DataSet();
                // A batch of semicolon-separated statements yields one table per result set, in
                // statement order, which the multi-statement services index into.
                new SqliteDataAdapter(Command(cn, sql, args)).Fill(ds);
                return ds;
            }
        }

        public static DataTable Table(string sql, params object[] args)
        {
            // Only the first result set is kept, and any later ones are dropped.
            return Fill(sql, args).Tables[0];
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (SqliteConnection cn = Open())
            {
                // ExecuteScalar returns the first column of the first row, null when there are no
                // rows, and DBNull for a SQL NULL; callers also use it just to run an INSERT.
                return Command(cn, sql, args).ExecuteScalar();
            }
        }

        public static string Date(DateTime? date)
        {
            // The fixed text format compares correctly against SQLite text dates; a missing date
            // stays null, and Command binds it as DBNull.
            return date.HasValue ? date.Value.ToString("yyyy-MM-dd HH:mm:ss") : null;
        }

        private static SqliteConnection Open()
        {
            SqliteConnection cn = new SqliteConnection(ConfigurationManager.ConnectionStrings["News"].ConnectionString);
            cn.Open();
            return cn;
        }

        private static SqliteCommand Command(SqliteConnection cn, string sql, object[] args)
        {
            SqliteCommand cmd = new SqliteCommand(sql, cn);
            for (int i = 0; i < args.Length; i++)
            {
                // A null argument becomes DBNull so that SQL sees NULL; one statement may use the
                // same @pN several times.
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }
    }
}
