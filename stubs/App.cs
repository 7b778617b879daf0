// Stand-in for enova365 (Soneta.Business.App): the login and its database, a SQLite file holding enova365's Features table.
using System;
using Microsoft.Data.Sqlite;

namespace Soneta.Business.App
{
    public enum DatabaseType { Main }

    public enum ExecuteMode { ExecuteScalar, ExecuteNonQuery }

    public class Login(Database database)
    {
        public Database Database => database;
        // The web user logged in, null when nobody is.
        public IWebUser WebUserInstance { get; set; }
    }

    public class Database
    {
        public Database(string path)
        {
            Path = path;
            using var connection = OpenConnection();
            connection.ExecuteCommand(ExecuteMode.ExecuteNonQuery,
                "create table if not exists Features (Parent int, ParentType text, Name text, Lp int, DataKey text, Data text)");
        }

        public string Path { get; }

        public Connection OpenConnection(DatabaseType type = DatabaseType.Main) => new Connection(Path);
    }

    public sealed class Connection : IDisposable
    {
        readonly SqliteConnection sqlite;

        internal Connection(string path)
        {
            sqlite = new SqliteConnection($"Data Source={path}");
            sqlite.Open();
        }

        // ExecuteScalar gives the first value, a whole number as int (as SQL Server gives COUNT(*)); ExecuteNonQuery the rows affected.
        public object ExecuteCommand(ExecuteMode mode, string sql)
        {
            using var command = sqlite.CreateCommand();
            command.CommandText = sql;
            if (mode == ExecuteMode.ExecuteNonQuery)
                return command.ExecuteNonQuery();
            var value = command.ExecuteScalar();
            return value is long number ? (int)number : value;
        }

        public void Dispose() => sqlite.Dispose();
    }
}
