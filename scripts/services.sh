# Sourced by start.sh and test.sh: installs what is missing, builds, and starts MariaDB, Mono's FastCGI server
# and nginx for the site, each in the background in its own session (so Ctrl-C reaches only the script, whose trap
# stops them) with its pid kept in PIDS and in .run/NAME.pid for stop_services.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
RUN=$ROOT/.run
SRC=$ROOT/src
DB=$RUN/mariadb
SITE=http://127.0.0.1:8080/
PIDS=()

install_missing() {
	local p need=() own= rc=0
	for p in mono-fastcgi-server4 nginx-light mariadb-server mono-mcs libjs-jquery curl; do
		dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q 'ok installed' || need+=("$p")
	done
	[ ${#need[@]} -eq 0 ] && return 0
	echo "installing ${need[*]}"
	# keeps the packages from starting their system services, which would take the ports
	if [ ! -e /usr/sbin/policy-rc.d ]; then printf '#!/bin/sh\nexit 101\n' >/usr/sbin/policy-rc.d; chmod +x /usr/sbin/policy-rc.d; own=1; fi
	{ apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}"; } || rc=$?
	[ -z "$own" ] || rm -f /usr/sbin/policy-rc.d
	return $rc
}

build() { dotnet build "$ROOT/Frota.sln" -nologo -v q; }

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

start_bg() {
	local name=$1; shift
	setsid "$@" >"$RUN/$name.log" 2>&1 &
	echo $! >"$RUN/$name.pid"
	PIDS+=($!)
}

wait_for() {
	local name=$1 i; shift
	for i in $(seq 240); do
		"$@" >/dev/null 2>&1 && return 0
		kill -0 "$(cat "$RUN/$name.pid")" 2>/dev/null || break
		sleep 0.5
	done
	echo "$name did not start; the end of $RUN/$name.log:" >&2
	tail -n 30 "$RUN/$name.log" >&2
	return 1
}

page_answers() {
	local code
	code=$(curl -s -o /dev/null -w '%{http_code}' --max-time 120 "${SITE}Consulta_de_Viatura.aspx") || true
	[[ $code != 000 && $code != 502 && $code != 503 && $code != 504 ]]
}

stop_services() {
	local i j pid
	[ "$(cat "$RUN/owner" 2>/dev/null)" = $$ ] || return 0
	for ((i = ${#PIDS[@]} - 1; i >= 0; i--)); do
		pid=${PIDS[i]}
		kill "$pid" 2>/dev/null || continue
		for j in $(seq 150); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
		kill -9 "$pid" 2>/dev/null || true
	done
	PIDS=()
	rm -f "$RUN"/*.pid
}

stop_leftovers() {
	local f pid
	pid=$(cat "$RUN/owner" 2>/dev/null) || true
	if [ -n "$pid" ] && [ "$pid" != $$ ] && grep -qsE 'start\.sh|test\.sh' "/proc/$pid/cmdline"; then
		echo "another run (pid $pid) is serving from $RUN: stop it first" >&2
		return 1
	fi
	echo $$ >"$RUN/owner"
	for f in "$RUN"/*.pid; do
		[ -e "$f" ] || continue
		pid=$(cat "$f")
		if grep -qs "$ROOT" "/proc/$pid/cmdline"; then echo "stopping $(basename "$f" .pid) left from an earlier run (pid $pid)"; PIDS+=("$pid"); fi
	done
	stop_services
}

start_services() {
	mkdir -p "$RUN/nginx/tmp"
	stop_leftovers
	local port
	for port in 3306 9000 8080; do
		if listening $port; then echo "port $port on 127.0.0.1 is taken by another program" >&2; return 1; fi
	done
	if [ ! -d "$DB/data/mysql" ]; then
		rm -rf "$DB"; mkdir -p "$DB"
		mariadb-install-db --no-defaults --datadir="$DB/data" --user=root --skip-test-db >"$RUN/mariadb-install.log" 2>&1 || { cat "$RUN/mariadb-install.log" >&2; return 1; }
	fi
	start_bg mariadb mariadbd --no-defaults --datadir="$DB/data" --socket="$DB/mariadb.sock" --pid-file="$DB/mariadbd.pid" --bind-address=127.0.0.1 --port=3306 --user=root
	wait_for mariadb mariadb-admin --no-defaults -S "$DB/mariadb.sock" -uroot --silent ping
	mariadb --no-defaults -S "$DB/mariadb.sock" -uroot <"$ROOT/db/schema.sql"
	mariadb --no-defaults -S "$DB/mariadb.sock" -uroot -e "CREATE USER IF NOT EXISTS 'gcm'@'localhost' IDENTIFIED BY 'gcm'; CREATE USER IF NOT EXISTS 'gcm'@'127.0.0.1' IDENTIFIED BY 'gcm';
		GRANT ALL ON gcm.* TO 'gcm'@'localhost', 'gcm'@'127.0.0.1';"

	start_bg mono fastcgi-mono-server4 "/applications=/:$SRC/" /socket=tcp:127.0.0.1:9000
	wait_for mono listening 9000

	cat >"$RUN/nginx/nginx.conf" <<-CONF
	daemon off;
	user root;
	worker_processes 1;
	pid $RUN/nginx/nginx.pid;
	error_log $RUN/nginx/error.log;
	events { worker_connections 256; }
	http {
		include /etc/nginx/mime.types;
		access_log off;
		client_body_temp_path $RUN/nginx/tmp/body;
		fastcgi_temp_path $RUN/nginx/tmp/fastcgi;
		proxy_temp_path $RUN/nginx/tmp/proxy;
		uwsgi_temp_path $RUN/nginx/tmp/uwsgi;
		scgi_temp_path $RUN/nginx/tmp/scgi;
		client_body_buffer_size 1m;
		server {
			listen 127.0.0.1:8080;
			root $SRC;
			location /javascript/ { alias /usr/share/javascript/; }
			location /validationEngine/ { alias $ROOT/stubs/jquery.validationEngine/; }
			location / {
				include /etc/nginx/fastcgi_params;
				fastcgi_param PATH_INFO "";
				fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
				fastcgi_read_timeout 300;
				fastcgi_pass 127.0.0.1:9000;
			}
		}
	}
	CONF
	start_bg nginx nginx -p "$RUN/nginx/" -c "$RUN/nginx/nginx.conf" -e "$RUN/nginx/error.log"
	wait_for nginx listening 8080
	wait_for mono page_answers
}

# The common start of start.sh and test.sh: install, build, start the services, and stop them when the script ends.
prepare_and_start() {
	install_missing
	build
	trap stop_services EXIT
	trap 'exit 130' INT TERM HUP
	start_services
}
