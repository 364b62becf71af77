#!/usr/bin/env python3
"""Stand-in for the video host's management host (mgrencoder), its per-server hosts and its
storage server, and for the HTTP proxy the encoder sends them through.

    python3 videohost.py PORT VIDEOS STATE

It listens on 127.0.0.1:PORT. As the proxy it answers CONNECT host:443 with 200 and speaks TLS
on the tunnel with a certificate for *.videohost.example signed by its own CA (STATE/ca.crt,
made with openssl at start); absolute http URLs it serves itself, and so it does plain requests.
mgrencoder.videohost.example hands out each .mp4 of VIDEOS once; /videos/FILE serves them and
POST /upload saves the copies in STATE. Every request it answers is one JSON line in
STATE/requests.log.
"""
import email.parser
import json
import os
import re
import ssl
import subprocess
import sys
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit

PORT, VIDEOS, STATE = int(sys.argv[1]), sys.argv[2], sys.argv[3]
DOMAIN = 'videohost.example'
UPLOAD_FIELDS = ('file', 'originVideo', 'path', 'quality', 'sv', 'videoID')
lock = threading.Lock()
handed_out = []


def make_certificates():
    """A CA and a certificate for *.videohost.example signed by it, in STATE."""
    def path(name):
        return os.path.join(STATE, name)
    def openssl(*args):
        subprocess.run(('openssl',) + args, check=True, capture_output=True)
    openssl('req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '30', '-subj', '/CN=Video host stand-in CA',
            '-keyout', path('ca.key'), '-out', path('ca.crt'))
    openssl('req', '-newkey', 'rsa:2048', '-nodes', '-subj', '/CN=*.' + DOMAIN,
            '-keyout', path('host.key'), '-out', path('host.csr'))
    with open(path('host.ext'), 'w') as f:
        f.write('subjectAltName=DNS:*.%s,DNS:%s\nextendedKeyUsage=serverAuth\n' % (DOMAIN, DOMAIN))
    openssl('x509', '-req', '-in', path('host.csr'), '-CA', path('ca.crt'), '-CAkey', path('ca.key'),
            '-CAcreateserial', '-days', '30', '-extfile', path('host.ext'), '-out', path('host.crt'))
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(path('host.crt'), path('host.key'))
    return context


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    tunnel = None  # the host of a CONNECT tunnel this connection now carries

    def log_message(self, *args):
        pass

    def do_CONNECT(self):
        host, _, port = self.path.rpartition(':')
        if port != '443':
            return self.answer(400, {'error': 'only port 443'})
        self.answer(200, None, reason='Connection established')
        self.connection = TLS.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile('rb')
        self.wfile = self.connection.makefile('wb')
        self.tunnel = host

    def do_GET(self):
        self.route()

    do_HEAD = do_POST = do_GET

    def route(self):
        url = urlsplit(self.path)
        host = self.tunnel or url.hostname or self.headers.get('Host', '').split(':')[0]
        self.query = {k: v[0] for k, v in parse_qs(url.query).items()}
        self.fields = None
        path = url.path
        if host == 'mgrencoder.' + DOMAIN and path == '/getVideoEncoder':
            self.answer(200, self.next_video())
        elif host == 'mgrencoder.' + DOMAIN and path == '/getSvUpload':
            self.answer(200, {'sv': 'http://127.0.0.1:%d/upload' % PORT, 'path': 'copies'})
        elif host == 'mgrencoder.' + DOMAIN and path == '/callFaildEncoder':
            self.answer(200, {'status': 'ok'})
        elif host.endswith('.' + DOMAIN) and path in ('/addCopyVideo', '/addCopyR2'):
            self.answer(200, {'status': 'ok'})
        elif host.endswith(DOMAIN):
            self.answer(404, {'error': 'not found'})
        elif path.startswith('/videos/') and self.command in ('GET', 'HEAD'):
            self.send_video(os.path.join(VIDEOS, os.path.basename(unquote(path))))
        elif path == '/upload' and self.command == 'POST':
            self.receive_upload()
        else:
            self.answer(404, {'error': 'not found'})

    def next_video(self):
        with lock:
            for name in sorted(os.listdir(VIDEOS)):
                if name.endswith('.mp4') and name not in handed_out:
                    handed_out.append(name)
                    return {'videoID': str(len(handed_out)), 'originVideo': name[:-4],
                            'url': 'http://127.0.0.1:%d/videos/%s' % (PORT, name), 'sv': 'sv1'}
        return {'videoID': 'no', 'originVideo': 'no', 'url': 'no', 'sv': 'no'}

    def send_video(self, path):
        if not os.path.isfile(path):
            return self.answer(404, {'error': 'no such video'})
        size = os.path.getsize(path)
        self.record(200)
        self.send_response(200)
        self.send_header('Content-Type', 'video/mp4')
        self.send_header('Content-Length', str(size))
        self.end_headers()
        if self.command == 'GET':
            with open(path, 'rb') as f:
                while chunk := f.read(65536):
                    self.wfile.write(chunk)

    def receive_upload(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        head = ('Content-Type: %s\r\n\r\n' % self.headers.get('Content-Type', '')).encode()
        message = email.parser.BytesParser().parsebytes(head + body)
        parts = {p.get_param('name', header='content-disposition'): p for p in message.get_payload()} \
            if message.is_multipart() else {}
        self.fields = {k: p.get_payload(decode=True).decode() for k, p in parts.items() if k != 'file'}
        missing = [k for k in UPLOAD_FIELDS if k not in parts]
        if missing:
            return self.answer(400, {'error': 'missing ' + ', '.join(missing)})
        # The name as sent, e.g. "encoder\x480.mp4": a backslash is no escape here.
        name = re.search(r'filename="?([^";]*)', parts['file']['Content-Disposition']).group(1).split('\\')[-1]
        with open(os.path.join(STATE, name), 'wb') as f:
            f.write(parts['file'].get_payload(decode=True))
        self.fields['file'] = name
        self.answer(200, {'status': 'ok'})

    def record(self, status, reply=None):
        line = {'time': time.time(), 'method': self.command, 'host': self.tunnel or self.headers.get('Host'),
                'path': urlsplit(self.path).path, 'query': self.query, 'fields': self.fields,
                'status': status, 'reply': reply}
        with lock, open(os.path.join(STATE, 'requests.log'), 'a') as f:
            f.write(json.dumps(line) + '\n')

    def answer(self, status, reply, reason=None):
        if self.command != 'CONNECT':
            self.record(status, reply)
        self.send_response(status, reason)
        if reply is None:
            return self.end_headers()
        data = json.dumps(reply).encode()
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        if self.command != 'HEAD':
            self.wfile.write(data)


TLS = make_certificates()
ThreadingHTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
