#!/bin/bash
# Builds GACInstaller, then runs it under Mono on strong-named assemblies made here. Writes Mono's GAC: run as root.
cd "$(dirname "$0")/.." && dotnet build src/GACInstaller || exit 1
exe=$PWD/src/GACInstaller/bin/Debug/net48/GACInstaller.exe
t=$(mktemp -d) && trap 'rm -rf "$t"' EXIT
names="GiA GiB GiC GiD"
for n in $names; do gacutil -u $n >/dev/null; done
mkdir "$t/nobody" "$t/ro" && sn -q -k "$t/k.snk" && echo 'public class X {}' >"$t/x.cs" || exit 1
for f in GiA GiB nobody/GiC ro/GiD; do mcs -t:library -keyfile:"$t/k.snk" -out:"$t/$f.dll" "$t/x.cs" || exit 1; done
chown nobody "$t/nobody" && chmod 555 "$t/ro" || exit 1
gac() { for n in $names; do gacutil -l $n | sed -n 's/Number of items = //p'; done | tr -d '\n'; }
pass=0 fail=0
check() { if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1: got $2, want $3"; fi; }
mono "$exe" /i "$t/GiA.dll" "$t/GiB.dll" "$t/nobody/GiC.dll" "$t/ro/GiD.dll"
check "/i installs A, B; skips C (owner nobody), D (mode 555)" "$?:$(gac)" 0:1100
mono "$exe" /X "$t/GiA.dll" "$t/GiB.dll"
check "/X removes A, B" "$?:$(gac)" 0:0000
mono "$exe" /i
check "/i alone" $? 1
mono "$exe" /u "$t/GiA.dll"
check "unknown option" $? 1
echo "$pass passed, $fail failed"
[ $fail = 0 ]
