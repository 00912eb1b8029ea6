#!/usr/bin/env bash
# Sets up what is needed (setup.sh), empties the test database, and runs the tests under Xvfb.
# Prints "N passed, N failed" and keeps dotnet test's exit code.
set -uo pipefail
cd "$(dirname "$0")"
bash setup.sh || exit 1
SUDO=""; [ "$(id -u)" -eq 0 ] || SUDO=sudo
$SUDO mariadb -u root -e "drop database bralalin_test; create database bralalin_test character set utf8mb4;"
$SUDO mariadb -u root bralalin_test < src/Db/schema.sql
xvfb-run -a -s "-screen 0 1024x768x24" dotnet test tests/Bralalin.Tests/Bralalin.Tests.csproj 2>&1 | tee /tmp/bralalin-test.log
rc=${PIPESTATUS[0]}
summary=$(grep -E "(Passed|Failed)!" /tmp/bralalin-test.log | tail -1)
passed=$(echo "$summary" | sed -n 's/.*Passed: *\([0-9]*\).*/\1/p')
failed=$(echo "$summary" | sed -n 's/.*Failed: *\([0-9]*\).*/\1/p')
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
