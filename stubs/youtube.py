#!/usr/bin/env python3
"""Stand-in for YouTube's results page: python3 youtube.py PORT lists the videos.txt titles holding each searched word."""
import html, os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

DATA = os.path.join(os.path.dirname(__file__), "videos.txt")


class Results(BaseHTTPRequestHandler):
    def do_GET(self):
        words = parse_qs(urlsplit(self.path).query).get("search_query", [""])[0].lower().split()
        videos = [line.split(" ", 1) for line in open(DATA, encoding="utf-8").read().splitlines()]
        found = [(id, title) for id, title in videos if all(w in title.lower() for w in words)]
        page = "".join('<a href="/watch?v=%s" class="yt-uix-sessionlink">\n' % id for id, _ in found)
        page += "".join('<a rel="spf-prefetch" dir="ltr">%s</a>\n' % html.escape(title) for _, title in found)
        self.send_response(200)
        self.end_headers()
        self.wfile.write(page.encode("utf-8"))


HTTPServer(("127.0.0.1", int(sys.argv[1])), Results).serve_forever()
