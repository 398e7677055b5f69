/*
 * Creates a new NPoco Database on each call, configured for SQL Server with the ConnectionString
 * app setting.
 */
using NPoco;
using SelraNia.Common.Config;
using System.Data.SqlClient;

namespace SelraNia.Server.Data.Dashboard
{
    public class WebModal
    {
        public static WebModal Modal { get; } = new WebModal();

        public Database GetDB(bool enableAutoSelect) =>
            new Database(ConfigReader.GetValue("ConnectionString", ""), DatabaseType.SqlServer2012, SqlClientFactory.Instance, null, enableAutoSelect);
    }
}
