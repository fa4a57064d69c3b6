/*
 * Static SQLite data access for a Users table holding ID, Name and PassWord. Each call opens a new
 * connection from the MOBILE_DB environment variable, or Mobile.db when it is unset. It creates
 * the table if it is missing and binds arguments by position as @p0, @p1 and so on. Readers go
 * back to the caller, whose dispose closes their connection. Writes and counts run through Scalar,
 * which disposes both its command and its connection.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace Mobile.Data
{
    public static class DBUsers
    {
        private const string Schema = "CREATE TABLE IF NOT EXISTS Users(ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, PassWord TEXT)";
        private const string Select = "SELECT ID, Name, PassWord FROM Users ";

        private static SqliteCommand Command(string sql, params object[] values)
        {
            // The variable is read on every call, so changing it switches databases between calls.
            // The schema statement then runs before the real SQL, so no caller needs a setup step.
            SqliteConnection connection = new SqliteConnection(Environment.GetEnvironmentVariable("MOBILE_DB") ?? "Data Source=Mobile.db");
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = Schema;
            command.ExecuteNonQuery();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                // Names follow argument order, which is why Update's SQL uses @p0 for the id it
                // passes first.
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }
        private static IDataReader Reader(string sql, params object[] values)
        {
            // CloseConnection ties the connection's lifetime to the returned reader; a caller that
            // never disposes it keeps the connection open.
            return Command(sql, values).ExecuteReader(CommandBehavior.CloseConnection);
        }
        private static int Scalar(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
            using (command.Connection)
            {
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
        public static IDataReader GetOne(int id)
        {
            return Reader(Select + "WHERE ID = @p0", id);
        }
        public static IDataReader GetOneByUserName(string userName)
        {
            return Reader(Select + "WHERE Name = @p0", userName);
        }
        public static IDataReader GetAll()
        {
            return Reader(Select + "ORDER BY ID");
        }
        public static IDataReader GetPage(int pageNumber, int pageSize, out int itemCount)
        {
            itemCount = GetCount();
            // Pages start at 1. Page 2 with size 1 gives LIMIT 1 OFFSET 1, the second row by ID.
            // The count comes from its own earlier query.
            return Reader(Select + "ORDER BY ID LIMIT @p0 OFFSET @p1", pageSize, (pageNumber - 1) * pageSize);
        }
        public static int Create(string name, string passWord)
        {
            // The insert and last_insert_rowid run as one command on one connection, so the scalar
            // is the new row's ID.
            return Scalar("INSERT INTO Users(Name, PassWord) VALUES(@p0, @p1); SELECT last_insert_rowid()", name, passWord);
        }
        public static bool Update(int id, string name, string passWord)
        {
            // changes() reports the rows touched by the UPDATE just before it, so false means no
            // row had that ID.
            return Scalar("UPDATE Users SET Name = @p1, PassWord = @p2 WHERE ID = @p0; SELECT changes()", id, name, passWord) > 0;
        }
        public static bool Delete(int id)
        {
            return Scalar("DELETE FROM Users WHERE ID = @p0; SELECT changes()", id) > 0;
        }
        public static int GetCount()
        {
            return Scalar("SELECT COUNT(*) FROM Users");
        }
    }
}
