/*
 * Rows of the PermissionItem, PermissionItemName and PermissionGroupName tables, filled by the
 * services and joined in memory by the table builder.
 */
namespace ClsModel {
    public class ClsPermissionItemModel {
        public int PermissionItemID { get; set; }
        public int PermissionGroupID { get; set; }
        /// <summary>
        /// The table builder reads this as 0 or 1 when it indexes labels.
        /// </summary>
        public int Deleted { get; set; }
    }

    public class ClsPermissionItemNameModel {
        public int PermissionItemID { get; set; }
        public int LangID { get; set; }
        public string PermissionItemName { get; set; }
    }

    public class ClsPermissionGroupNameModel {
        public int PermissionGroupID { get; set; }
        public string PermissionGroupName { get; set; }
    }
}
