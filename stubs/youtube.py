#!/usr/bin/env python3
"""Stand-in for YouTube's search results page, for trying and testing GetHTML: python3 youtube.py PORT
GET /results?search_query=Q lists the videos of videos.txt (an id and a title a line) whose title
holds every word of Q, case-insensitive, in the markup that GetHTML reads."""
import html, os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "videos.txt")


class Results(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/results":
            return self.send_error(404)
        words = parse_qs(url.query).get("search_query", [""])[0].lower().split()
        with open(DATA, encoding="utf-8") as f:
            videos = [line.rstrip("\n").split(" ", 1) for line in f if line.strip()]
        found = [(id, title) for id, title in videos if all(w in title.lower() for w in words)]
        page = "".join('<a href="/watch?v=%s" class="yt-uix-sessionlink">\n' % id for id, _ in found)
        page += "".join('<a rel="spf-prefetch" dir="ltr">%s</a>\n' % html.escape(title) for _, title in found)
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.end_headers()
        self.wfile.write(page.encode("utf-8"))


HTTPServer(("127.0.0.1", int(sys.argv[1])), Results).serve_forever()
