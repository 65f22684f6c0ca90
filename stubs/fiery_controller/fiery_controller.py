#!/usr/bin/env python3
"""Fiery controller stand-in: the Fiery DFE REST API v4 (HTTPS, JSON, cookie session) under
/live/api/v4/.

A plain device stand-in so the program's own FieryApi code (Com.Ralvirix.Obdavia.FieryApi, used by Com.Ralvirix.Obdavia.Fiery FieryConnection) runs
its normal paths against this machine. Python 3 standard library only. State (sessions, jobs and
their files) lives in memory, so a run sees what the program did: a submitted job is listed by
GET jobs.

  python3 fiery_controller.py --cert cert.pem --key key.pem [--address 127.0.0.1] [--port 8443] [--dump-dir DIR]

The program builds https://{DfeConnectionSettings.HostName}/live/api/v4/, so the setting is
"127.0.0.1:8443". A Fiery machine also needs PrinterConnectionSettings pointing at a GW printer
stand-in (stubs/gw_printer): machine info, media and the connection check go there.
Settings (environment): FIERY_API_VERSION (default 4.0), FIERY_USER / FIERY_PASSWORD (when set,
login checks them and answers 401 otherwise; by default any credentials are accepted),
FIERY_PRINT_SECONDS (how long a new job is listed under devices/0 as printing, default 0).
Endpoints: GET versions; POST login (sets cookie EFISessionId); GET logout; GET/POST jobs;
GET/DELETE jobs/<id>; GET devices/0. Without a session cookie the protected ones answer 401.
Extra, for tests: GET /_stub/state, GET /_stub/jobs/<id>/file, POST /_stub/reset.
"""
import argparse, datetime, json, os, re, secrets, ssl, sys, threading, time
from http.server import BaseHTTPRequestHandler
from http.cookies import SimpleCookie
from urllib.parse import unquote
sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), '..'))
from standin_common import TlsServer

API = '/live/api/v4/'
VERSION = os.environ.get('FIERY_API_VERSION', '4.0')
USER, PASSWORD = os.environ.get('FIERY_USER'), os.environ.get('FIERY_PASSWORD')
PRINT_SECONDS = float(os.environ.get('FIERY_PRINT_SECONDS', '0'))
LOCK = threading.Lock()
STATE = {'sessions': {}, 'jobs': {}, 'seq': 0, 'logins': 0, 'logouts': 0}


def now():
    return datetime.datetime.now(datetime.timezone.utc).strftime('%Y-%m-%dT%H:%M:%SZ')


def reply(kind, **data):
    return {'time': now(), 'data': dict(kind=kind, **data)}


def error(message):
    return {'time': now(), 'error': {'errors': [{'message': message}]}}


def form_parts(content_type, body):
    """multipart/form-data parts as (name, filename, bytes)."""
    m = re.search(r'boundary="?([^";]+)"?', content_type or '')
    if not m:
        return []
    parts = []
    for chunk in body.split(b'--' + m.group(1).encode())[1:]:
        if chunk.startswith(b'--'):
            break
        head, _, content = chunk[2:].partition(b'\r\n\r\n')
        head = head.decode('utf-8', 'replace')
        name = re.search(r'name="?([^";\r\n]+)"?', head)
        filename = re.search(r'filename="?([^";\r\n]*)"?', head)
        parts.append((name.group(1) if name else None, filename.group(1) if filename else None, content[:-2]))
    return parts


def job_view(job):
    return {k: v for k, v in job.items() if k not in ('data', 'submitted')}


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        sys.stderr.write('%s fiery %s\n' % (time.strftime('%H:%M:%S'), fmt % args))

    def answer(self, code, obj=None, raw=None, ctype='application/json', cookie=None):
        data = raw if raw is not None else json.dumps(obj).encode()
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        if cookie:
            self.send_header('Set-Cookie', cookie)
        self.end_headers()
        self.wfile.write(data)

    def session(self):
        c = SimpleCookie(self.headers.get('Cookie', ''))
        return c['EFISessionId'].value if 'EFISessionId' in c and c['EFISessionId'].value in STATE['sessions'] else None

    def route(self, method):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0)) if method in ('POST', 'PUT') else b''
        path = self.path.split('?')[0]
        with LOCK:
            if path == '/_stub/state':
                return self.answer(200, {'sessions': len(STATE['sessions']), 'logins': STATE['logins'], 'logouts': STATE['logouts'],
                                         'jobs': [job_view(j) for j in STATE['jobs'].values()]})
            if path == '/_stub/reset' and method == 'POST':
                STATE.update(sessions={}, jobs={}, seq=0, logins=0, logouts=0)
                return self.answer(200, {})
            m = re.match(r'^/_stub/jobs/([^/]+)/file$', path)
            if m and m.group(1) in STATE['jobs']:
                return self.answer(200, raw=STATE['jobs'][m.group(1)]['data'], ctype='application/pdf')
            if not path.startswith(API):
                return self.answer(404, error('The specified resource is not found.'))
            res = path[len(API):].rstrip('/')
            if res == 'versions' and method == 'GET':
                return self.answer(200, reply('versions', item={'fieryApi': {'version': VERSION}, 'server': {'version': 'stand-in'}}))
            if res == 'login' and method == 'POST':
                cred = json.loads(body or b'{}')
                if (USER is not None and cred.get('username') != USER) or (PASSWORD is not None and cred.get('password') != PASSWORD):
                    return self.answer(401, error('Authentication failed.'))
                token = secrets.token_hex(16)
                STATE['sessions'][token] = cred.get('username')
                STATE['logins'] += 1
                return self.answer(200, reply('login', item={'authenticated': True}), cookie='EFISessionId=%s; Path=/; HttpOnly' % token)
            token = self.session()
            if token is None:
                return self.answer(401, error('The client is not authenticated.'))
            if res == 'logout' and method == 'GET':
                del STATE['sessions'][token]
                STATE['logouts'] += 1
                return self.answer(200, reply('logout', item={'authenticated': False}))
            if res == 'jobs' and method == 'GET':
                return self.answer(200, reply('jobs', items=[job_view(j) for j in STATE['jobs'].values()]))
            if res == 'jobs' and method == 'POST':
                parts = form_parts(self.headers.get('Content-Type'), body)
                files = [p for p in parts if p[0] == 'file']
                if not files:
                    return self.answer(400, error('The file part is missing.'))
                STATE['seq'] += 1
                jid = str(STATE['seq'])
                attributes = {m.group(1): v.decode('utf-8', 'replace') for n, f, v in parts if n and (m := re.match(r'^attributes\[(.+)\]$', n))}
                queue = next((v.decode() for n, f, v in parts if n == 'queue'), None)
                STATE['jobs'][jid] = {'id': jid, 'title': files[0][1], 'username': STATE['sessions'][token], 'status': 'completed',
                                      'print status': 'printed', 'date': now(), 'num pages': 1, 'queue': queue,
                                      'attributes': attributes, 'size': len(files[0][2]), 'submitted': time.time(), 'data': files[0][2]}
                if self.server.dump_dir:
                    with open(os.path.join(self.server.dump_dir, 'fiery_job_%s.pdf' % jid), 'wb') as f:
                        f.write(files[0][2])
                return self.answer(200, reply('job', item={'id': jid}))
            m = re.match(r'^jobs/([^/]+)$', res)
            if m:
                job = STATE['jobs'].get(unquote(m.group(1)))
                if job is None:
                    return self.answer(404, error('The specified resource is not found.'))
                if method == 'DELETE':
                    del STATE['jobs'][job['id']]
                    return self.answer(200, reply('job', item={'id': job['id']}))
                return self.answer(200, reply('job', item=dict(job_view(job), state=job['status'])))
            if res == 'devices/0' and method == 'GET':
                printing = [job_view(j) for j in STATE['jobs'].values() if time.time() - j['submitted'] < PRINT_SECONDS]
                return self.answer(200, reply('device', item={'id': 0, 'name': 'Fiery stand-in', 'online': True,
                                                               'prettyName': 'ps1-queue', 'jobs': printing}))
            return self.answer(404, error('The specified resource is not found.'))

    def do_GET(self):
        self.route('GET')

    def do_POST(self):
        self.route('POST')

    def do_DELETE(self):
        self.route('DELETE')

    def do_PUT(self):
        self.route('PUT')


def main():
    ap = argparse.ArgumentParser(description='Fiery REST API v4 stand-in.')
    ap.add_argument('--address', default='127.0.0.1')
    ap.add_argument('--port', type=int, default=8443)
    ap.add_argument('--cert', required=True)
    ap.add_argument('--key', required=True)
    ap.add_argument('--dump-dir', default=os.environ.get('STANDIN_DUMP_DIR'))
    a = ap.parse_args()
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.load_cert_chain(a.cert, a.key)
    httpd = TlsServer((a.address, a.port), Handler)
    httpd.ctx, httpd.dump_dir, httpd.label = ctx, a.dump_dir, 'fiery'
    sys.stderr.write('fiery controller https://%s:%d%s (api version %s)\n' % (a.address, a.port, API, VERSION))
    httpd.serve_forever()


if __name__ == '__main__':
    main()
