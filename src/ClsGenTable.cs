/*
 * Renders one page of permission items as an HTML table with paging links. Each row's name is
 * looked up by item id and language, and its group name by group id. Every label comes from
 * txtLabel by position.
 */
namespace ClsGenTable {
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using ClsModel;

    public class genTable {
        const int pageSize = 10;

        // txtLabel: 0-4 column headings, 5-6 status, 7-8 link words, 9-10 "page ... of", 11-12 previous and next, 13 total.
        public string createPermissionItemTable(List<ClsPermissionItemModel> itemModel, List<ClsPermissionItemNameModel> itemNameModel, List<ClsPermissionGroupNameModel> groupNameModel, List<string> txtLabel, int langId, int pageIndex) {
            // Ceiling division that never goes below one: 23 items give (23 + 9) / 10 = 3 pages,
            // and an empty list still gives 1 page.
            int pageCount = System.Math.Max(1, (itemModel.Count + pageSize - 1) / pageSize);
            StringBuilder html = new StringBuilder("<table border=\"1\"><tr>");

            for (int i = 0; i < 5; i++) {
                html.Append("<th>" + txtLabel[i] + "</th>");
            }
            html.Append("</tr>");

            // pageIndex is one-based, so page 2 skips 10 items and takes items 11 to 20; a page
            // past the end yields no rows.
            foreach (ClsPermissionItemModel item in itemModel.Skip((pageIndex - 1) * pageSize).Take(pageSize)) {
                // Deleted is an offset of 0 or 1 into the labels, and the link carries 1 -
                // Deleted, so following it asks for the opposite flag; a missing name or group
                // formats as an empty cell.
                html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td><a href=\"listpermissionitem.aspx?del={4}&amp;id={0}\">{5}</a></td></tr>",
                    item.PermissionItemID,
                    itemNameModel.Where(n => n.PermissionItemID == item.PermissionItemID && n.LangID == langId).Select(n => n.PermissionItemName).FirstOrDefault(),
                    groupNameModel.Where(g => g.PermissionGroupID == item.PermissionGroupID).Select(g => g.PermissionGroupName).FirstOrDefault(),
                    txtLabel[5 + item.Deleted], 1 - item.Deleted, txtLabel[7 + item.Deleted]);
            }

            html.AppendFormat("</table><p>{0} {1} &nbsp; {2} {3} {4} {5}", txtLabel[13], itemModel.Count, txtLabel[9], pageIndex, txtLabel[10], pageCount);
            string pageLink = " <a href=\"listpermissionitem.aspx?page={0}\">{1}</a>";
            if (pageIndex > 1) {
                html.AppendFormat(pageLink, pageIndex - 1, txtLabel[11]);
            }
            if (pageIndex < pageCount) {
                html.AppendFormat(pageLink, pageIndex + 1, txtLabel[12]);
            }
            return html.Append("</p>").ToString();
        }
    }
}
