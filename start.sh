#!/usr/bin/env bash
# Installs what is missing, builds, starts MariaDB, Mono and nginx, and serves the site at http://127.0.0.1:8080/ until Ctrl-C.
set -euo pipefail
. "$(dirname "$0")/scripts/services.sh"
prepare_and_start
echo "serving at $SITE (Ctrl-C stops)"
wait -n || true
echo "a service stopped; the logs are in $RUN" >&2
exit 1
