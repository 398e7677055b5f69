// Stand-in for SQL Server and its client: runs the program's T-SQL on SQLite.
using Microsoft.Data.Sqlite;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    public class SqlClientFactory : DbProviderFactory
    {
        public static readonly SqlClientFactory Instance = new SqlClientFactory();

        public override DbConnection CreateConnection() => new Connection();

        class Connection : SqliteConnection
        {
            public override SqliteCommand CreateCommand() => new Command { Connection = this };
        }

        class Command : SqliteCommand
        {
            public override string CommandText
            {
                get => base.CommandText;
                // Rewrites the text for SQLite before storing it, unlike SqlCommand, which stores
                // CommandText unchanged.
                set => base.CommandText = Regex.Replace(value, "(?m)^(?=DELETE|CREATE|INSERT|DROP)", ";")
                    .Replace("DELETE ABCalculationsQueue", "DELETE FROM ABCalculationsQueue")
                    .Replace("GETDATE()", "CURRENT_TIMESTAMP")
                    .Replace("IF OBJECT_ID('dbo.temp_docs') IS NOT NULL DROP TABLE", "DROP TABLE IF EXISTS");
            }
        }
    }
}
