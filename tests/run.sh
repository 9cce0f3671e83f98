#!/usr/bin/env bash
# Starts the page with start.sh, puts its own rows into the database and checks each job over HTTP.
cd "$(dirname "$0")/.." && mkdir -p log && ./start.sh >log/start.log 2>&1 || { cat log/start.log; exit 1; }
url=http://127.0.0.1:8080/listpermissionitem.aspx
mysql permission -e "DELETE FROM PermissionGroupName; DELETE FROM PermissionItem; DELETE FROM PermissionItemName;
INSERT INTO PermissionGroupName VALUES (1, 2, 'Sales'), (2, 2, 'Stock'), (1, 1, 'Other group');
INSERT INTO PermissionItem SELECT seq, seq % 2 + 1, seq = 12 FROM seq_1_to_12;
INSERT INTO PermissionItemName SELECT seq, 2, CONCAT('Item ', seq) FROM seq_1_to_12 UNION ALL SELECT seq, 1, CONCAT('Other ', seq) FROM seq_1_to_12;"
passed=0 failed=0
get() { page=$(curl -s --retry 60 --retry-delay 1 --retry-connrefused "$url$1"); }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<<"$page"; }
# Posts the page back as the list $1 does, with the group $2 and the status $3.
post() {
    page=$(curl -s "$url" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" \
        -d "__EVENTTARGET=$1&ddListPermissionGroup=$2&ddListActivated=$3")
}
# Passes when the page holds each text, and none that starts with !.
check() {
    local text
    for text in "${@:2}"; do
        if [[ $text == !* && $page == *"${text#!}"* || $text != !* && $page != *"$text"* ]]; then
            failed=$((failed + 1)); echo "FAIL: $1: $text"; return
        fi
    done
    passed=$((passed + 1))
}

get
check "open the list" 'Permission Items</span>' 'value="-1">All Groups' '>Sales</option>' '>Stock</option>' '<th>Permission Item</th>' \
    '<td>Item 1</td><td>Stock</td><td>Activated</td>' 'del=1&amp;id=1">Deactivate' '!>Item 12<' '!Other' 'Total items: 11' \
    '>Item 10<' '!>Item 11<' 'page=2">Next' '!Previous'
post ddListPermissionGroup 1 0
check "filter by group" '>Item 2<' '>Item 10<' '!>Item 1<' '!>Item 12<'
post ddListActivated 1 1
check "filter by status: inactivated" '<td>Item 12</td><td>Sales</td><td>Inactivated</td>' 'del=0&amp;id=12">Activate' '!>Item 2<'
post ddListActivated 1 -1
check "filter by status: all" '>Item 12<' '>Item 2<'
get "?del=1&id=1"
check "deactivate" '!>Item 1<' '>Item 3<'
get "?del=0&id=1"
check "activate" '>Item 1<'
get "?del=1"
check "deactivate with no id" '>Item 1<' 'Total items: 11'
get "?page=2"
check "page 2" '>Item 11<' '!>Item 1<' 'Page 2 of 2' 'page=1">Previous' '!Next'
echo "$passed passed, $failed failed"
[ $failed = 0 ]
