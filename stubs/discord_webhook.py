#!/usr/bin/env python3
"""Stand-in for a Discord channel's webhook: prints the content of each message POSTed to it and
answers 204 as Discord does. Usage: python3 stubs/discord_webhook.py PORT"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Webhook(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        print(json.loads(body)["content"], flush=True)
        self.send_response(204)
        self.end_headers()


HTTPServer(("127.0.0.1", int(sys.argv[1])), Webhook).serve_forever()
