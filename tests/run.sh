#!/bin/bash
# Builds the receiver, runs it in a tmux pseudo-terminal (Console.KeyAvailable needs one) and checks its two jobs.
cd "$(dirname "$0")/.." && dotnet build src -v q -nologo >/dev/null || exit 1
export LC_ALL=C.UTF-8
t() { tmux -L udp-receiver-test "$@"; }
send() { printf '%s' "$1" >/dev/udp/127.0.0.1/30049; }
screen() { t capture-pane -p -t u; }
pass=0 fail=0
ok() { if [ "$2" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; screen; fi; }
t new -d -s u -x 200 -y 5 'dotnet src/bin/Debug/net10.0/ConsoleApplication1.dll; r=$?; echo; echo exit $r; sleep 60'
# The first datagrams may come before the socket is bound.
for i in $(seq 30); do send 'こんにちは'; sleep 1; screen | grep -q 受信 && break; done
screen | grep -q '^送信元アドレス:127.0.0.1/ポート番号:[0-9]*/受信したデータ:こんにちは'; ok 'receive and show' $?
t send-keys -t u q; sleep 1; send bye
for i in $(seq 20); do screen | grep -q '^exit' && break; sleep 0.5; done
screen | grep -q '受信したデータ:bye' && screen | grep -qx 'exit 0'; ok 'quit on a key' $?
t kill-server
echo "$pass passed, $fail failed"
[ $fail = 0 ]
