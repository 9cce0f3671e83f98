#!/usr/bin/env bash
# Installs what is missing, builds, and starts MariaDB, fastcgi-mono-server4 and nginx for the page.
set -e
cd "$(dirname "$0")"
root=$PWD
type -P fastcgi-mono-server4 mcs nginx mariadbd >/dev/null || {
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-fastcgi-server4 mono-devel nginx-light mariadb-server
}
dotnet build
mkdir -p log
mysqladmin ping >/dev/null 2>&1 || (mysqld_safe >log/mariadb.log 2>&1 &)
until mysqladmin ping >/dev/null 2>&1; do sleep 1; done
mysql <schema.sql
pkill -f fastcgi-mono-server4 || true
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:9000 >log/fastcgi.log 2>&1 &
cat >log/nginx.conf <<END
pid $root/log/nginx.pid;
error_log $root/log/nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $root;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
END
pkill -f "nginx -c .*/log/nginx.conf" || true
while pgrep -f "nginx -c .*/log/nginx.conf" >/dev/null; do sleep 1; done
nginx -c "$root/log/nginx.conf"
echo "http://127.0.0.1:8080/listpermissionitem.aspx"
