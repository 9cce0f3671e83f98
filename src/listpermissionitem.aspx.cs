/*
 * Shows a localized, paged HTML table of permission items that can be filtered by permission group
 * and activation state. On each request Page_Load opens a MySQL connection from app settings and
 * loads label text from an XML language file. If the query string has "del", it deletes an item.
 * On the first request it fills both drop-downs and renders the table, and Page_Unload closes the
 * connection afterwards. The connection, the service objects and the label text live in fields, so
 * callLanguageXml must run before the drop-downs or the table are built.
 */
using System;

public class listPermissionItem : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlHead Head1;

    protected System.Web.UI.WebControls.Label Label1;

    protected System.Web.UI.WebControls.DropDownList ddListPermissionGroup;

    protected System.Web.UI.WebControls.DropDownList ddListActivated;

    protected System.Web.UI.HtmlControls.HtmlGenericControl result;

    protected System.Web.UI.HtmlControls.HtmlForm frmPermissionSetting;

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.GlobalParam ApplicationInstance {
        get {
            return ((ASP.GlobalParam)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Stores the connection in conn, which every service call below uses. A missing DBName or
    /// DBServer key makes the indexer return null, so ToString throws.
    /// </summary>
    protected void connectionDB() {
        System.String DBName = System.Web.Configuration.WebConfigurationManager.AppSettings["DBName"].ToString();
        System.String DBServer = System.Web.Configuration.WebConfigurationManager.AppSettings["DBServer"].ToString();

        conn = db.EstablishConnection(DBServer, DBName);
    }

    protected void Page_Load(object sender, System.EventArgs e) {
        // Defaults the session language to 2, so the following null check always passes.
        if ((Session["LangID"] == null)) {
            Session["LangID"] = 2;
        }

        if ((Session["LangID"] != null)) {
            connectionDB();

            // Runs before any drop-down or table is built, because it fills txtAllGroup and
            // txtLabel.
            callLanguageXml();

            // for InnerHtml, get a database Language ID
            int langId = System.Convert.ToInt32(Session["LangID"]);

            // The deletion runs on every request that carries "del", postbacks included, and
            // before the listing is rendered. The "del" value goes in as the second argument, and
            // "id" falls back to 0 when absent.
            if ((Request.QueryString.Get("del") != null)) {
                int value = System.Convert.ToInt32(Request.QueryString.Get("del"));
                int id = 0;

                if ((Request.QueryString.Get("id") != null)) {
                    id = System.Convert.ToInt32(Request.QueryString.Get("id"));
                }

                deletePermissionItem(id, value);
            }

            // On postbacks the table is rebuilt only by the two SelectedIndexChanged handlers.
            if (!IsPostBack) {
                createDDListPermissionGroup(langId, -1);
                createDDListActivated();

                // A group of -1 lists all groups, and the activation filter starts at the "0"
                // value that createDDListActivated selects.
                listPermissionItemData(-1, ddListActivated.SelectedValue);
            }
        }
    }

    protected void Page_Unload(object sender, System.EventArgs e) {
        conn.Close();
    }

    /// <summary>
    /// Inserts groups at positions 0..n-1 in service order, then puts the all-groups entry at index
    /// 0, shifting the rest. For example, groups A(5) and B(7) give [all(-1), A(5), B(7)].
    /// </summary>
    protected void createDDListPermissionGroup(int langId, int id) {
        System.Collections.Generic.List<ClsModel.ClsPermissionGroupNameModel> permissionGroupNameModel;

        permissionGroupNameModel = groupNameService.getPermissionGroupName(db, conn, -1, langId);

        for (int i = 0; (i < permissionGroupNameModel.Count); i = (i + 1)) {
            ddListPermissionGroup.Items.Insert(i, permissionGroupNameModel[i].PermissionGroupName);
            ddListPermissionGroup.Items[i].Value = permissionGroupNameModel[i].PermissionGroupID.ToString();
        }

        ddListPermissionGroup.Items.Insert(0, txtAllGroup);
        ddListPermissionGroup.Items[0].Value = "-1";
    }

    /// <summary>
    /// The values "-1", "0" and "1" pair with All, Activated and Inactivated. The selected value
    /// later goes to the service as its "deleted" argument.
    /// </summary>
    protected void createDDListActivated() {
        string[] listAll = new string[3] {
                "All",
                "Activated",
                "Inactivated"};
        string[] listValue = new string[3] {
                "-1",
                "0",
                "1"};

        for (int i = 0; (i < listAll.Length); i = (i + 1)) {
            ddListActivated.Items.Insert(i, listAll[i]);
            ddListActivated.Items[i].Value = listValue[i];
        }

        ddListActivated.SelectedValue = listValue[1];
    }

    /// <summary>
    /// Loads the items matching the group and activation value, plus all item names and all group
    /// names. It reads the page number from "page" (default 1) and lets genTable write the HTML
    /// into result.
    /// </summary>
    protected void listPermissionItemData(int groupId, string deleted) {
        int pageIndex = 1;
        int langId = System.Convert.ToInt32(Session["LangID"]);

        System.Collections.Generic.List<ClsModel.ClsPermissionItemNameModel> permissionItemNameModel;
        System.Collections.Generic.List<ClsModel.ClsPermissionGroupNameModel> permissionGroupNameModel;
        System.Collections.Generic.List<ClsModel.ClsPermissionItemModel> permissionItemModel;

        // permission item data
        permissionItemModel = itemService.getPermissionItemModelByGroupID(db, conn, groupId, deleted);

        // permission item name data
        permissionItemNameModel = itemNameService.getPermissionItemName(db, conn, -1);

        // permission group name data
        permissionGroupNameModel = groupNameService.getPermissionGroupName(db, conn, -1, langId);

        if ((Request.QueryString.Get("page") != null)) {
            pageIndex = System.Convert.ToInt32(Request.QueryString.Get("page"));
        }

        result.InnerHtml = generate.createPermissionItemTable(permissionItemModel, permissionItemNameModel, permissionGroupNameModel, txtLabel, langId, pageIndex);
    }

    protected void deletePermissionItem(int id, int value) {
        itemService.deletePermissionItemByID(db, conn, id, value);
    }

    protected void ddListPermissionGroup_SelectedIndexChanged(object sender, System.EventArgs e) {
        // Both handlers read both drop-downs, so changing one filter keeps the other.
        listPermissionItemData(System.Convert.ToInt32(ddListPermissionGroup.SelectedValue), ddListActivated.SelectedValue);
    }

    protected void ddListActivated_SelectedIndexChanged(object sender, System.EventArgs e) {
        listPermissionItemData(System.Convert.ToInt32(ddListPermissionGroup.SelectedValue), ddListActivated.SelectedValue);
    }

    /// <summary>
    /// Reads &lt;application root&gt;\Resources\Language05.xml for the session language. Entry 0
    /// becomes Label1's text, entry 1 becomes the all-groups text, and entries 2..15 become
    /// txtLabel[0..13]. The list therefore needs at least 16 entries.
    /// </summary>
    protected void callLanguageXml() {
        string fileName = null;
        string filePath = null;
        int idLanguage = System.Convert.ToInt32(Session["LangID"]);

        fileName = "Language05.xml";

        filePath = Request.PhysicalApplicationPath;
        filePath = (filePath + "\\Resources\\");
        filePath = (filePath + fileName);

        System.Collections.Generic.List<pRoMiSeLanguage.Language_Data> Lang;

        Lang = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(40016, -1, -1, idLanguage, filePath);

        Label1.Text = Lang[0].Lang;
        txtAllGroup = Lang[1].Lang;

        txtLabel.Insert(0, Lang[2].Lang);
        txtLabel.Insert(1, Lang[3].Lang);
        txtLabel.Insert(2, Lang[4].Lang);
        txtLabel.Insert(3, Lang[5].Lang);
        txtLabel.Insert(4, Lang[6].Lang);
        txtLabel.Insert(5, Lang[7].Lang);
        txtLabel.Insert(6, Lang[8].Lang);
        txtLabel.Insert(7, Lang[9].Lang);
        txtLabel.Insert(8, Lang[10].Lang);
        txtLabel.Insert(9, Lang[11].Lang);
        txtLabel.Insert(10, Lang[12].Lang);
        txtLabel.Insert(11, Lang[13].Lang);
        txtLabel.Insert(12, Lang[14].Lang);
        txtLabel.Insert(13, Lang[15].Lang);
    }

    /// <summary>
    /// These objects are created per page instance. conn is replaced in connectionDB and closed in
    /// Page_Unload.
    /// </summary>
    POSMySQL.POSControl.CDBUtil db = new POSMySQL.POSControl.CDBUtil();
    MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection();
    ClsService.PermissionItemService itemService = new ClsService.PermissionItemService();
    ClsService.PermissionItemNameService itemNameService = new ClsService.PermissionItemNameService();
    ClsService.PermissionGroupNameService groupNameService = new ClsService.PermissionGroupNameService();
    ClsGenTable.genTable generate = new ClsGenTable.genTable();

    /// <summary>
    /// Stays empty until callLanguageXml fills it, and is then handed to the table generator.
    /// </summary>
    System.Collections.Generic.List<string> txtLabel = new System.Collections.Generic.List<string>();
    string txtAllGroup = "";
}
