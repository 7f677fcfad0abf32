#!/usr/bin/env bash
# Builds, starts the services in the background, runs the tests against them, stops what it started; exits with the tests' status.
set -euo pipefail
. "$(dirname "$0")/scripts/services.sh"
install_missing
build
trap stop_services EXIT
trap 'exit 130' INT TERM HUP
start_services
dotnet test "$ROOT/tests/Frota.Tests.csproj" -nologo
