#!/usr/bin/env python3
"""Stand-in for the product's account service, which can't be had here.

Answers GET /orgdetails?email=... with the account that accounts.json (beside this file) holds
for that e-mail, or {"Success": false}. It listens on 127.0.0.1 at the port of the
AccountServiceUrl setting in src/ServerLessInstaller/App.config, and prints one line once it does.
It is no licence server, so it always refuses: every account it finds comes back with Expiry the
day before the request, and Install stops at the installer's expiry check.
"""
import datetime
import json
import os
import urllib.parse
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))


class Handler(BaseHTTPRequestHandler):
    def log_message(self, format, *args):
        pass

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        email = urllib.parse.parse_qs(url.query).get('email', [''])[0]
        with open(os.path.join(HERE, 'accounts.json'), encoding='utf-8') as f:
            accounts = json.load(f)
        found = [a for a in accounts if a['Email'].lower() == email.lower()]
        answer = {'Success': False}
        if url.path == '/orgdetails' and found:
            yesterday = datetime.datetime.now(datetime.timezone.utc).date() - datetime.timedelta(days=1)
            answer = dict(found[0], Success=True, Expiry=yesterday.isoformat())
        body = json.dumps(answer).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    config = ET.parse(os.path.join(HERE, '..', 'src', 'ServerLessInstaller', 'App.config'))
    setting = config.find("appSettings/add[@key='AccountServiceUrl']").get('value')
    server = ThreadingHTTPServer(('127.0.0.1', urllib.parse.urlsplit(setting).port), Handler)
    print('account service stand-in listening at ' + setting, flush=True)
    server.serve_forever()
