/*
 * Every query in the data layer passes through these helpers: each call builds a command on a new,
 * already opened connection, binds the parameters, runs the SQL once, and disposes both command
 * and connection before returning.
 */
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace WELMEVEXDAL
{
    /// <summary>
    /// Runs the data layer's SQL on the database named by the host's "WELMEVEX" connection string
    /// </summary>
    public static class DataAccess
    {
        public const string ConnectionName = "WELMEVEX";

        private static MySqlCommand CreateCommand(string sql, object parameters)
        {
            MySqlConnection con = new MySqlConnection(ConfigurationManager.ConnectionStrings[ConnectionName].ConnectionString);
            MySqlCommand cmd = new MySqlCommand(sql, con);
            if (parameters != null)
            {
                // Each public property of the parameter object becomes a parameter named @ plus
                // the property name, so new { profileID } binds @profileID in the SQL.
                foreach (var property in parameters.GetType().GetProperties())
                {
                    cmd.Parameters.AddWithValue("@" + property.Name, property.GetValue(parameters, null));
                }
            }
            // The connection opens here, so callers only run the command; their using blocks close
            // it afterwards.
            con.Open();
            return cmd;
        }

        public static DataSet GetDataSet(string sql, object parameters = null)
        {
            DataSet ds = new DataSet();
            using (MySqlCommand cmd = CreateCommand(sql, parameters))
            using (cmd.Connection)
            {
                new MySqlDataAdapter(cmd).Fill(ds);
            }
            return ds;
        }

        public static DataTable GetDataTable(string sql, object parameters = null)
        {
            // Only the first result set is kept; any later ones are dropped.
            return GetDataSet(sql, parameters).Tables[0];
        }

        public static int ExecuteNonQuery(string sql, object parameters = null)
        {
            using (MySqlCommand cmd = CreateCommand(sql, parameters))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string sql, object parameters = null)
        {
            using (MySqlCommand cmd = CreateCommand(sql, parameters))
            using (cmd.Connection)
            {
                return cmd.ExecuteScalar();
            }
        }
    }
}
