#!/usr/bin/env bash
# Builds reboot and runs it as a user would, against copies of sleep under a name of this run's own.
set -u
cd "$(dirname "$0")/.."
dotnet build src/reboot -c Release -nologo -v q >/dev/null || { echo "0 passed, 1 failed"; exit 1; }
out=src/reboot/bin/Release/net10.0
dir=$(mktemp -d)
name=rbt$$
cp "$(command -v sleep)" "$dir/$name"
printf '#!/bin/sh\necho started >> "%s/log"\n' "$dir" > "$dir/launch.sh"
chmod +x "$dir/launch.sh"
passed=0 failed=0
check() { if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: got '$2', want '$3'"; fi; }
# The launcher is started, not waited on, so its log may come a little after reboot exits.
logged() { for _ in 1 2 3 4 5 6 7 8 9 10; do [ -s "$dir/log" ] && break; sleep 0.2; done; cat "$dir/log" 2>/dev/null; rm -f "$dir/log"; }

# Copies that outlive five seconds are killed, then the launcher runs; the arguments are trimmed.
"$dir/$name" 60 & a=$!
"$dir/$name" 60 & b=$!
"$out/reboot" " $name " " $dir/launch.sh "; check "restart exit code" $? 0
wait $a; check "first copy killed" $? 137
wait $b; check "second copy killed" $? 137
check "launcher ran" "$(logged)" started

# A copy that exits by itself within five seconds is left to do so.
"$dir/$name" 2 & a=$!
"$out/reboot" "$name" "$dir/launch.sh"
wait $a; check "copy exited by itself" $? 0
check "launcher ran after it" "$(logged)" started

# With fewer than two arguments nothing is closed or started.
"$dir/$name" 60 & a=$!
"$out/reboot" "$name"; check "one argument exit code" $? 0
kill -0 $a 2>/dev/null; check "copy left running" $? 0
kill $a; wait $a 2>/dev/null
check "nothing launched" "$(logged)" ""

# A path that can't be started still exits 0.
"$out/reboot" "$name" "$dir/missing" 2>/dev/null; check "missing program exit code" $? 0

# The built assembly carries RevisionClass's version and copyright.
strings -el "$out/reboot.dll" | grep -qx 2.520.0.0; check "version 2.520.0.0" $? 0
strings -el "$out/reboot.dll" | grep -q "2018 - 2022 Example Software"; check "copyright" $? 0

rm -rf "$dir"
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
