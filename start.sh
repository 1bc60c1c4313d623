#!/usr/bin/env bash
# Builds when needed and starts the web reports on this machine, in the background:
# the SQL Server stand-in (db/schema.sql + a data file), fastcgi-mono-server4 and nginx, all on
# 127.0.0.1. Their process ids are kept in the run folder; `./start.sh stop` stops them.
# Settings (environment): RUN_DIR (./run), APP_DIR (src), SQL_PORT (14330, as in
# src/App_Data/Logon.dbc), FASTCGI_PORT (9100), HTTP_PORT (8080), DATA_SCRIPTS (stubs/SqlServer/data.sql).
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
run="${RUN_DIR:-$root/run}"
app="${APP_DIR:-$root/src}"
sql_port="${SQL_PORT:-14330}"
fastcgi_port="${FASTCGI_PORT:-9100}"
http_port="${HTTP_PORT:-8080}"
data="${DATA_SCRIPTS:-$root/stubs/SqlServer/data.sql}"

stop() {
  for name in nginx fastcgi sql; do
    if [ -f "$run/$name.pid" ]; then
      kill "$(cat "$run/$name.pid")" 2>/dev/null || true
      rm -f "$run/$name.pid"
    fi
  done
}

if [ "${1:-}" = "stop" ]; then
  stop
  exit 0
fi

stop
mkdir -p "$run"
sql_dll="$root/stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll"
if [ ! -f "$root/src/bin/WebReports.dll" ] || [ ! -f "$sql_dll" ]; then
  dotnet build "$root/WebReports.sln" >"$run/build.log"
fi

# The database: the schema and the data scripts, loaded afresh on each start.
dotnet "$sql_dll" "$sql_port" "$run/reports.db" "$root/db/schema.sql" $data >"$run/sql.log" 2>&1 &
echo $! >"$run/sql.pid"
for _ in $(seq 100); do
  grep -qs listening "$run/sql.log" && break
  sleep 0.2
done
grep -q listening "$run/sql.log" || { cat "$run/sql.log" >&2; exit 1; }

# Global.asax.cs opens App_Data\Logon.dbc with a backslash: MONO_IOMAP lets Mono find it.
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:"$fastcgi_port" \
  >"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"

mkdir -p "$run/nginx"
cat >"$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events {}
http {
  access_log $run/nginx/access.log;
  client_body_temp_path $run/nginx/body;
  fastcgi_temp_path $run/nginx/fastcgi;
  proxy_temp_path $run/nginx/proxy;
  uwsgi_temp_path $run/nginx/uwsgi;
  scgi_temp_path $run/nginx/scgi;
  server {
    listen 127.0.0.1:$http_port;
    root $app;
    location / {
      fastcgi_pass 127.0.0.1:$fastcgi_port;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c "$run/nginx.conf" >"$run/nginx.log" 2>&1 &
echo $! >"$run/nginx.pid"
echo "Web reports: http://127.0.0.1:$http_port/Login.aspx"
