#!/usr/bin/env bash
# Builds both projects and checks both jobs against stubs/youtube.py.
cd "$(dirname "$0")"
passed=0 failed=0
check() {
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; diff <(echo "$3") <(echo "$2"); fi
}
value() { python3 -c 'import html, re, sys; print(html.unescape(re.search(sys.argv[1], sys.stdin.read(), re.S).group(1)))' "$1"; }
dotnet build -nologo -v q src/GetHTML.csproj && dotnet build -nologo -v q src/GetHtml/GetHtml.csproj || { echo "0 passed, 1 failed"; exit 1; }

pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
python3 stubs/youtube.py 8765 2>/dev/null & pids+=($!)
GETHTML_ALLOWED_HOST=localhost:8765 fastcgi-mono-server4 /applications=/:"$PWD"/src/GetHtml /socket=tcp:127.0.0.1:9087 >/dev/null & pids+=($!)
nginx -p "$PWD" -c src/GetHtml/nginx.conf & pids+=($!)
export YOUTUBE_SEARCH_URL=http://127.0.0.1:8765/results?search_query=
for i in $(seq 50); do curl -s 127.0.0.1:8765 >/dev/null && break; sleep 0.2; done

search() { timeout 60 mono src/bin/Debug/net48/GetHTML.exe "$@" || echo "exit $?"; }
check "a search with & prints the search, its link, then its name" "$(search "cats & kittens")" "cats & kittens
/watch?v=kx7Qd2Lm0aA
Funny cats & kittens 'part 1'"
check "no argument searches \"no\"" "$(search)" "no
/watch?v=Pm2Vb5Jk8oY
/watch?v=Wd6Fe1Gh3tR
Say no to cats
Piano for dogs"
check "a search with no video ends" "$(search zebra)" zebra

page=http://127.0.0.1:8087/Default.aspx
for i in $(seq 60); do form=$(curl -sf -m 120 $page) && break; sleep 1; done
post() {
    curl -s -m 60 $page -d btn=Get -d txtResult= --data-urlencode "txtUrl=$1" \
        --data-urlencode "__VIEWSTATE=$(value 'id="__VIEWSTATE" value="([^"]*)"' <<< "$form")" \
        --data-urlencode "__EVENTVALIDATION=$(value 'id="__EVENTVALIDATION" value="([^"]*)"' <<< "$form")" |
        value 'id="txtResult">\r?\n?(.*?)</textarea>'
}
url="${YOUTUBE_SEARCH_URL}funny+cats"
check "the page shows the text fetched from the URL" "$(post "${url/127.0.0.1/localhost}")" "$(curl -s "$url")"
check "a local address is not fetched" "$(post "$url" 2>/dev/null)" ""

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
