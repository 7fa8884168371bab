#!/usr/bin/env bash
# Starts PostgreSQL and RabbitMQ on loopback and creates what the tests and the example need:
# the appcommon database, its role and db/schema.sql, and the broker user that
# RabbitMQListener's constructor sets. Run as root, from anywhere; safe to run again.
set -euo pipefail
cd "$(dirname "$0")/.."

export RABBITMQ_NODENAME=rabbit@localhost RABBITMQ_NODE_IP_ADDRESS=127.0.0.1 ERL_EPMD_ADDRESS=127.0.0.1
export RABBITMQ_SERVER_ADDITIONAL_ERL_ARGS='-kernel inet_dist_use_interface {127,0,0,1}'
if ! rabbitmqctl -q status >/dev/null 2>&1; then
  rabbitmq-server -detached
fi
version=$(ls /etc/postgresql | sort -n | tail -n 1)
sed -i "s/^#\?listen_addresses.*/listen_addresses = 'localhost'/" "/etc/postgresql/$version/main/postgresql.conf"
pg_ctlcluster "$version" main start >/dev/null 2>&1 || pg_ctlcluster "$version" main status >/dev/null

for i in $(seq 60); do pg_isready -q -h localhost && break; sleep 1; done
pg_isready -h localhost
for i in $(seq 60); do rabbitmqctl -q await_startup >/dev/null 2>&1 && break; sleep 2; done
rabbitmqctl -q await_startup

db() { su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; }
db "-tc \"select 1 from pg_roles where rolname = 'appcommon'\"" | grep -q 1 \
  || db "-c \"create role appcommon login password 'appcommon'\""
db "-tc \"select 1 from pg_database where datname = 'appcommon'\"" | grep -q 1 \
  || db "-c \"create database appcommon owner appcommon\""
PGPASSWORD=appcommon PGOPTIONS="-c client_min_messages=warning" psql -v ON_ERROR_STOP=1 -q -h localhost -U appcommon appcommon -f db/schema.sql

rabbitmqctl -q list_users | grep -q '^belmetix\b' \
  || rabbitmqctl -q add_user belmetix '<rabbitmq-password>'
rabbitmqctl -q set_permissions -p / belmetix '.*' '.*' '.*'
