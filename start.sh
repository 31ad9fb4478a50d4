#!/usr/bin/env bash
# Builds the application, lays out the site in IB.GUI/web (bin/ and a database made from the
# schema if there is none) and serves it with fastcgi-mono-server4 behind nginx on 127.0.0.1.
# IB_PORT chooses the port (8080 by default; fastcgi takes the next one); bash stop.sh stops both servers.
set -e
cd "$(dirname "$0")"
site=$PWD/IB.GUI/web
run=$PWD/.run
port=${IB_PORT:-8080}
dotnet build IB.slnx -v q -nologo
mkdir -p "$site/bin" "$run"
cp IB.GUI/bin/Debug/net48/*.dll IB.CamadaAcessoDadosAcess/bin/Debug/net48/IB.CamadaAcessoDadosAcess.dll "$site/bin/"
[ -f "$site/IB/IB.db" ] || sqlite3 "$site/IB/IB.db" < IB.CamadaAcessoDadosAcess/IB.sql
bash stop.sh 2> /dev/null || true
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
  access_log off;
  charset utf-8;
  charset_types application/javascript;
  client_body_temp_path $run;
  fastcgi_temp_path $run;
  server {
    listen 127.0.0.1:$port;
    location = / { return 302 /Default.aspx; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $site\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((port + 1));
    }
  }
}
CONF
(cd "$site" && exec fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) \
    > "$run/fastcgi.log" 2>&1) &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"
for i in $(seq 60); do curl -sf -o /dev/null "http://127.0.0.1:$port/Default.aspx" && break; sleep 1; done
curl -sf -o /dev/null "http://127.0.0.1:$port/Default.aspx" || { cat "$run/fastcgi.log"; exit 1; }
echo "IB: http://127.0.0.1:$port/"
