using System.Configuration;
using MySql.Data.MySqlClient;

namespace Bralalin.Db
{
    /// <summary>
    /// Holds the connection string, read from the "Bralalin" entry of App.config.
    /// </summary>
    public class DBHelper
    {
        public string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["Bralalin"].ConnectionString; }
        }

        /// <summary>
        /// Returns true when a connection to the database opens.
        /// </summary>
        public bool tryConnect()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(ConnectionString))
                {
                    connection.Open();
                }
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
    }
}
