namespace POSMySQL.POSControl {
    using MySql.Data.MySqlClient;

    public class CDBUtil {
        // Opens a connection to dbName on server, with the login that schema.sql creates.
        public MySqlConnection EstablishConnection(string server, string dbName) {
            MySqlConnection conn = new MySqlConnection("server=" + server + ";database=" + dbName + ";user id=permission;password=permission");
            conn.Open();
            return conn;
        }
    }
}
