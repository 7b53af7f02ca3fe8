#!/usr/bin/env python3
"""Stand-in for the maker's update server: serves the files in a folder (files/ beside this
script by default) on 127.0.0.1 only, through Python's own http.server. In the .xml files,
{base} becomes the address the server was reached at, so the links in them lead back to it.

Usage: python3 serve.py PORT [FOLDER]   (port 0 takes a free one; the port is printed)
"""
import functools
import http.server
import os
import sys


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        path = self.translate_path(self.path)
        if not path.endswith('.xml') or not os.path.isfile(path):
            return super().do_GET()
        with open(path, encoding='utf-8') as f:
            body = f.read().replace('{base}', 'http://' + self.headers['Host']).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    folder = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'files')
    handler = functools.partial(Handler, directory=folder)
    server = http.server.ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()
