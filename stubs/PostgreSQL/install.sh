#!/bin/sh
# Stand-in for a PostgreSQL 9.4 for Windows install, which no registry serves. "install.sh DIR" lays out DIR/data
# (the .conf lines the replication steps rewrite, PG_VERSION, postmaster.pid, a file under base/) and DIR/bin/psql.exe,
# and registers the service postgresql-x64-9.4 as running in the registry (Mono's, under MONO_REGISTRY_PATH).
set -e
[ $# -eq 1 ] || { echo "usage: $0 DIR" >&2; exit 2; }
mkdir -p "$1/data/base/1" "$1/bin"
dir=$(cd "$1" && pwd)
cat > "$dir/data/pg_hba.conf" <<CONF
# TYPE  DATABASE        USER            ADDRESS                 METHOD
host    all             all             127.0.0.1/32            md5
host    replication     postgres        0.0.0.0/0            md5
host    all             all             0.0.0.0/0            md5
CONF
cat > "$dir/data/postgresql.conf" <<CONF
listen_addresses = '*'
port = 5432
max_connections = 100
wal_level = minimal
max_wal_senders = 0
wal_keep_segments = 0
archive_mode = off
archive_command = ''
hot_standby = off
CONF
cp "$(dirname "$0")/psql.exe" "$dir/bin/psql.exe"
echo 9.4 > "$dir/data/PG_VERSION"
echo 9.4 > "$dir/data/base/1/PG_VERSION"
printf '1234\n%s/data\n' "$dir" > "$dir/data/postmaster.pid"
key="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/system/currentcontrolset/services/postgresql-x64-9.4"
mkdir -p "$key"
cat > "$key/values.xml" <<XML
<values>
<value name="DisplayName"
type="string">postgresql-x64-9.4 - PostgreSQL Server 9.4</value>
<value name="ImagePath"
type="expand">&quot;$dir/bin/pg_ctl.exe&quot; runservice -N &quot;postgresql-x64-9.4&quot; -D &quot;$dir/data&quot; -w</value>
</values>
XML
echo Running > "$key/status"
