/*
 * Reads and updates permission rows in MySQL. Each service method builds a parameterized command
 * through Query.Command and runs it on the caller's open connection. Query.Read maps each result
 * row to a model. The CDBUtil argument is not used by these methods.
 */
namespace ClsService {
    using System.Collections.Generic;
    using ClsModel;
    using MySql.Data.MySqlClient;
    using POSMySQL.POSControl;

    // In each query, -1 for an id or a deleted flag means all.
    static class Query {
        public static MySqlCommand Command(MySqlConnection conn, string sql, params object[] values) {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++) {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        /// <summary>
        /// The reader is disposed before returning, which frees the connection for the next
        /// command; make reads columns by index in SELECT order.
        /// </summary>
        public static List<T> Read<T>(MySqlCommand cmd, System.Func<MySqlDataReader, T> make) {
            List<T> list = new List<T>();
            using (MySqlDataReader reader = cmd.ExecuteReader()) {
                while (reader.Read()) {
                    list.Add(make(reader));
                }
            }
            return list;
        }
    }

    public class PermissionGroupNameService {
        public List<ClsPermissionGroupNameModel> getPermissionGroupName(CDBUtil db, MySqlConnection conn, int groupId, int langId) {
            return Query.Read(Query.Command(conn, "SELECT PermissionGroupID, PermissionGroupName FROM PermissionGroupName WHERE (@p0 = -1 OR PermissionGroupID = @p0) AND LangID = @p1 ORDER BY PermissionGroupID", groupId, langId),
                r => new ClsPermissionGroupNameModel { PermissionGroupID = r.GetInt32(0), PermissionGroupName = r.GetString(1) });
        }
    }

    public class PermissionItemNameService {
        public List<ClsPermissionItemNameModel> getPermissionItemName(CDBUtil db, MySqlConnection conn, int itemId) {
            return Query.Read(Query.Command(conn, "SELECT PermissionItemID, LangID, PermissionItemName FROM PermissionItemName WHERE @p0 = -1 OR PermissionItemID = @p0", itemId),
                r => new ClsPermissionItemNameModel { PermissionItemID = r.GetInt32(0), LangID = r.GetInt32(1), PermissionItemName = r.GetString(2) });
        }
    }

    public class PermissionItemService {
        public List<ClsPermissionItemModel> getPermissionItemModelByGroupID(CDBUtil db, MySqlConnection conn, int groupId, string deleted) {
            // deleted arrives as text and Convert.ToInt32 turns it into the flag, so "-1" selects
            // items of every state; non-numeric text throws FormatException.
            return Query.Read(Query.Command(conn, "SELECT PermissionItemID, PermissionGroupID, Deleted FROM PermissionItem WHERE (@p0 = -1 OR PermissionGroupID = @p0) AND (@p1 = -1 OR Deleted = @p1) ORDER BY PermissionItemID", groupId, System.Convert.ToInt32(deleted)),
                r => new ClsPermissionItemModel { PermissionItemID = r.GetInt32(0), PermissionGroupID = r.GetInt32(1), Deleted = r.GetInt32(2) });
        }

        /// <summary>
        /// The row is kept, and only its Deleted flag is set to value.
        /// </summary>
        public void deletePermissionItemByID(CDBUtil db, MySqlConnection conn, int id, int value) {
            Query.Command(conn, "UPDATE PermissionItem SET Deleted = @p1 WHERE PermissionItemID = @p0", id, value).ExecuteNonQuery();
        }
    }
}
