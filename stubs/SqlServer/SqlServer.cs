// Stand-in for SQL Server, which does not run here: an Entity Framework 6 provider registered for
// Mono.Data.Sqlite. Entity Framework's own SQL Server provider writes each command, which is then
// rewritten for SQLite and run on the SQLite file of the connection string.
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        static readonly DbProviderFactory sqlite = DbProviderFactories.GetFactory("Mono.Data.Sqlite");

        /// <summary>
        /// The manifest token is fixed at 2008 whatever the connection, whereas Entity Framework's
        /// SQL Server provider reads it from the server's version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        /// <summary>
        /// manifestToken is ignored, so the 2008 manifest is always used.
        /// </summary>
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest("2008");
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sql = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            DbCommand command = sqlite.CreateCommand();
            command.CommandText = ToSqlite(sql.CommandText);
            foreach (SqlParameter source in sql.Parameters)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = source.ParameterName;
                parameter.DbType = source.DbType == DbType.DateTime2 ? DbType.DateTime : source.DbType;
                parameter.Value = source.Value;
                command.Parameters.Add(parameter);
            }
            return CreateCommandDefinition(command);
        }

        public static string ToSqlite(string sql)
        {
            sql = sql.Replace("[dbo].", "").Replace("INSERT [", "INSERT INTO [")
                .Replace("scope_identity()", "last_insert_rowid()").Replace("@@ROWCOUNT", "changes()");
            sql = Regex.Replace(sql, @"(VALUES \([^;]*?\))(\s*SELECT)", "$1;$2");
            sql = Regex.Replace(sql, @"\bN'", "'");
            Match top = Regex.Match(sql, @"^SELECT TOP \((\d+)\) ");
            return top.Success ? "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value : sql;
        }
    }
}
