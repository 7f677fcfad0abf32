#!/usr/bin/env bash
# Builds, starts the services in the background, runs the tests against them, stops what it started; exits with the tests' status.
set -euo pipefail
. "$(dirname "$0")/scripts/services.sh"
prepare_and_start
dotnet test "$ROOT/tests/Frota.Tests.csproj" -nologo
