#!/usr/bin/env python3
"""Stand-in for the update web server at http://updates.example, reached as an HTTP proxy.
Serves files under --root by URL path; prints each POST's form body, decoded, as one line to stdout."""
import argparse
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    root = "."

    def handle(self):
        try:
            super().handle()
        except ConnectionError:
            pass

    def send_body(self, code, body, content_type="application/octet-stream"):
        self.send_response(code, "OK" if code == 200 else None)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def local_path(self):
        path = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path)
        root = os.path.realpath(self.root)
        full = os.path.realpath(os.path.join(root, path.lstrip("/")))
        if full != root and not full.startswith(root + os.sep):
            return None
        return full

    def do_GET(self):
        full = self.local_path()
        if full is None or not os.path.isfile(full):
            self.send_body(404, b"Not Found\n", "text/plain")
            return
        with open(full, "rb") as f:
            body = f.read()
        self.send_body(200, body)

    do_HEAD = do_GET

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length > 0 else b""
        print(urllib.parse.unquote_plus(body.decode("utf-8", "replace")).replace("\r", " ").replace("\n", " "), flush=True)
        self.send_body(200, b"Thank you\n", "text/plain")

    def log_message(self, format, *args):
        sys.stderr.write("%s\n" % (format % args))


def main():
    parser = argparse.ArgumentParser(description=__doc__)
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--root", default=".")
    args = parser.parse_args()
    Handler.root = args.root
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == "__main__":
    main()
