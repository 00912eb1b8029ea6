#!/usr/bin/env bash
# Installs what Bralalin needs (Mono, Xvfb, MariaDB), starts MariaDB, creates the databases
# bralalin and bralalin_test with their user and schema, and builds the program.
set -euo pipefail
cd "$(dirname "$0")"
SUDO=""; [ "$(id -u)" -eq 0 ] || SUDO=sudo

packages="mono-devel xvfb xauth mariadb-server fonts-dejavu-core"
missing=""
for p in $packages; do
  dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "ok installed" || missing="$missing $p"
done
if [ -n "$missing" ]; then
  $SUDO apt-get update
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y --no-install-recommends $missing
fi

if ! $SUDO mariadb-admin ping >/dev/null 2>&1; then
  $SUDO service mariadb start
  for i in $(seq 30); do $SUDO mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi

for db in bralalin bralalin_test; do
  $SUDO mariadb -u root -e "create database if not exists $db character set utf8mb4;
    create user if not exists 'bralalin'@'localhost' identified by 'bralalin';
    create user if not exists 'bralalin'@'127.0.0.1' identified by 'bralalin';
    grant all on $db.* to 'bralalin'@'localhost';
    grant all on $db.* to 'bralalin'@'127.0.0.1';"
  $SUDO mariadb -u root "$db" < src/Db/schema.sql
done

dotnet build src/Bralalin.csproj -nologo -v q
