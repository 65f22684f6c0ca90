#!/usr/bin/env python3
"""Kurofune controller stand-in: the JMF-over-HTTP print controller (POST /webJmf/Device1 and the
multipart job submission POST /webJmf/Device1/Totalflow).

A plain device stand-in so the program's own KurofuneService (Com.Ralvirix.Obdavia.Service Net/Device/Kurofune) runs its
normal paths against this machine. Python 3 standard library only. It speaks the XML message format
of the serializer replacement stubs/TFPSConnector/SerializeController.cs: a request is one root
element per operation (DeviceInfosRequest, MediaListRequest, ...) with its parameters as child
elements; a reply is <Operation>Response holding the result type's properties as child elements
(lists: one child per item; errors: <Errors><Error MessageId=".." Message=".."/></Errors>) plus
<ReturnCode> (JMF code, 0 = success). Media are kept as the KurofuneMedia elements the program
sent, keyed by PrintControl/UserRegisName; tray assignments, jobs and their PDFs are kept in memory.

  python3 kurofune_controller.py [--address 127.0.0.1] [--ports 8010,80] [--cert cert.pem --key key.pem]
                                 [--dump-dir DIR]

Each port answers plain HTTP and, when a certificate is given, HTTPS too (the first byte of a
connection tells them apart): the program turns the setting "127.0.0.1:8010" into https://..:8010,
"http://127.0.0.1:8010" into http://, and a bare "127.0.0.1" into http://127.0.0.1:80.
Settings (environment): KUROFUNE_MODEL_NAME (default: the name that the shipped Com.Ralvirix.Obdavia.Service
Resource/MachineData/system1.dat lists for AndromedaP2, the data's Kurofune machine, read at start;
the program's Kurofune code takes the K4 and K5 families alike),
KUROFUNE_CONTROL_VERSION (default 2.4.0), KUROFUNE_TONER (FiveStationTonerSetting, default AKICMYOR),
KUROFUNE_TRAYS (JMF input tray names, default tray1,tray2,tray3), KUROFUNE_CATALOG_MAX,
KUROFUNE_CALIBRATIONS, KUROFUNE_JOB_SECONDS, KUROFUNE_BAD_NAME_CHARS.
Behaviour: the device status is always Idle. A submitted job answers ACTIVE to its first status poll
when that comes within KUROFUNE_JOB_SECONDS (default 2) of the submission, FINISHED afterwards, and
CANCELED once cancelled. Error replies are the ones the program checks: an unknown media gives
error.invalid_resource_parameters with CommentDescription "media not found" (exist check) or "Remove
paper: media was not found" (delete); deleting a media that is on a tray gives "Remove paper: media is
currently loaded in a tray"; a new media past KUROFUNE_CATALOG_MAX gives "no more room."; a name with
a character of KUROFUNE_BAD_NAME_CHARS gives "Name string contains unsupported char.".
The output bins reported are Side, Top and Left (KurofuneOutputBinNames).
Extra, for tests: GET /_stub/state, GET /_stub/jobs/<JobId>/pdf, POST /_stub/reset.
"""
import argparse, base64, json, os, re, socket, ssl, sys, threading, time
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), '..'))
from standin_common import production_name


# AndromedaP2 is the shipped data's Kurofune machine (KurofuneMediaMapper handles K4 and K5 alike).
MODEL = os.environ.get('KUROFUNE_MODEL_NAME') or production_name('AndromedaP2', 'Pro C9500')
CONTROL_VERSION = os.environ.get('KUROFUNE_CONTROL_VERSION', '2.4.0')
TONER = os.environ.get('KUROFUNE_TONER', 'AKICMYOR')       # a KurofuneFiveStationTonerType member name
JMF_TRAYS = os.environ.get('KUROFUNE_TRAYS', 'tray1,tray2,tray3').split(',')
TRAYS = [t[4:] if t.startswith('tray') else t for t in JMF_TRAYS]   # the program's tray numbers: "1", "2", ...
OUTPUT_BINS = ['Side', 'Top', 'Left']                       # KurofuneOutputBinNames: finisher shift / upper, left tray
CATALOG_MAX = int(os.environ.get('KUROFUNE_CATALOG_MAX', '100'))
CALIBRATIONS = [c for c in os.environ.get('KUROFUNE_CALIBRATIONS', 'CAL-STANDARD').split(',') if c]
JOB_SECONDS = float(os.environ.get('KUROFUNE_JOB_SECONDS', '2'))
BAD_NAME = re.compile(os.environ.get('KUROFUNE_BAD_NAME_CHARS', r'[\x00-\x1f"<>\\]'))
INVALID_RESOURCE, INVALID_PARAMS = ('error.invalid_resource_parameters', 200), ('error.invalid_parameters', 6)


class Failure(Exception):
    def __init__(self, error, message, comment=None):
        super().__init__(message)
        (self.message_id, self.code), self.comment = error, comment


def sub(parent, tag, text=None):
    e = ET.SubElement(parent, tag)
    if text is not None:
        e.text = str(text)
    return e


class Controller:
    def __init__(self, dump_dir):
        self.lock, self.dump_dir = threading.Lock(), dump_dir
        self.reset()

    def reset(self):
        self.medias = {}                          # UserRegisName -> KurofuneMedia element
        self.trays = {t: None for t in TRAYS}     # tray number -> UserRegisName or None
        self.jobs, self.seq, self.log = {}, 0, []

    def media_trays(self, name):
        return [t for t, n in self.trays.items() if n == name]

    def assign(self, name, tray):
        if tray not in self.trays:
            raise Failure(INVALID_PARAMS, 'unknown tray %r' % tray)
        if name not in self.medias:
            raise Failure(INVALID_RESOURCE, 'media not found', 'Assign paper: media not found.')
        self.trays[tray] = name

    def job_status(self, job):
        if job['status'] == 'CANCELED':
            return 'CANCELED', 100
        if not job['polled'] and time.time() - job['time'] < JOB_SECONDS:
            return 'ACTIVE', 50
        return 'FINISHED', 100

    def handle(self, req):
        """Answers one request element with (response element children, comment)."""
        op, out = req.tag, ET.Element(req.tag.replace('Request', '') + 'Response')
        text = lambda tag: (req.findtext(tag) or '').strip()
        self.log.append({'time': time.time(), 'operation': op, 'senderId': text('SenderId')})
        if op == 'DeviceInfosRequest':
            if text('DeviceName') not in ('', 'Device1'):
                raise Failure(('error.unknown_device_id', 121), 'unknown device %s' % text('DeviceName'))
            d = sub(out, 'DeviceDescriptionInfo')
            for k, v in [('Description', 'Kurofune stand-in'), ('Destination', 'japan'), ('DeviceID', '00000000-0000-0000-0000-0000000000f1'),
                         ('Location', ''), ('Manufacture', 'Ralvirix'), ('ModelNumber', MODEL), ('PaperSizeType', 'japan'),
                         ('SerialNumber', 'KF0001'), ('ControlVersion', CONTROL_VERSION), ('CatalogMaxEntries', CATALOG_MAX)]:
                sub(d, k, v)
            for tag, items in (('InputTrays', JMF_TRAYS), ('OutputTrays', OUTPUT_BINS)):
                lst = sub(out, tag)
                for i in items:
                    sub(lst, 'Item', i)
            sub(out, 'DeviceStatus', 'Idle')           # never busy, so machine info never says "printing"
            sub(out, 'DeviceStatusDetail', 'Idle')
            sub(out, 'ErrorID', '')
            sub(out, 'FiveStationTonerSetting', TONER)
            sub(out, 'SwapKSpecialToners', 'false')
        elif op == 'CalibrationListRequest':
            lst = sub(out, 'CalibrationList')
            for c in CALIBRATIONS:
                sub(sub(lst, 'CalibrationInfo'), 'ProductID', c)
        elif op == 'MediaListRequest':
            wanted = [t.strip() for t in text('TrayNumbers').split(',') if t.strip()]
            lst = sub(out, 'MediaList')
            for name, media in self.medias.items():
                trays = self.media_trays(name)
                if wanted and not set(wanted) & set(trays):
                    continue
                m = ET.fromstring(ET.tostring(media))
                if trays:
                    sub(m, 'TrayNumber', ','.join(trays))
                lst.append(m)
        elif op == 'MediaModifyRequest':
            media, method, tray = req.find('KurofuneMedia'), text('UpdateMethod'), text('TrayNumber')
            name = (media.findtext('PrintControl/UserRegisName') or '').strip() if media is not None else ''
            if not name or method not in ('Complete', 'Incremental'):
                raise Failure(INVALID_PARAMS, 'UpdateMethod Complete|Incremental and a KurofuneMedia with a UserRegisName are needed')
            if BAD_NAME.search(name):
                raise Failure(INVALID_RESOURCE, 'bad name', 'Add paper: Name string contains unsupported char.')
            if method == 'Complete' and name not in self.medias and len(self.medias) >= CATALOG_MAX:
                raise Failure(INVALID_RESOURCE, 'catalog full', 'Add paper: no more room.')
            if method == 'Incremental' and name not in self.medias:
                raise Failure(INVALID_RESOURCE, 'media not found', 'Change paper: media not found.')
            if tray and tray not in self.trays:
                raise Failure(INVALID_PARAMS, 'unknown tray %r' % tray)
            old = self.medias.get(name)
            for e in media.findall('TrayNumber'):
                media.remove(e)
            if text('EngineDataIsNotChanged') == 'true' and old is not None and old.find('EngineParam') is not None:
                for e in media.findall('EngineParam'):
                    media.remove(e)
                media.append(old.find('EngineParam'))
            self.medias[name] = media
            if tray:
                self.assign(name, tray)
            sub(sub(out, 'ModifiedMedias'), 'Item', name)
        elif op == 'MediaDeleteRequest':
            name = text('PaperCatalog')
            if name not in self.medias:
                raise Failure(INVALID_RESOURCE, 'not found', 'Remove paper: media was not found')
            if self.media_trays(name):
                raise Failure(INVALID_RESOURCE, 'loaded', 'Remove paper: media is currently loaded in a tray')
            del self.medias[name]
            sub(sub(out, 'ModifiedMedias'), 'Item', name)
        elif op == 'MediaExistCheckingRequest':
            if text('PaperCatalog') not in self.medias:
                raise Failure(INVALID_RESOURCE, 'not found', 'media not found')
            sub(out, 'CommentDescription', 'media found')
        elif op == 'TrayAssignRequest':
            self.assign(text('PaperCatalog'), text('TrayNumber'))
        elif op == 'TrayUnAssignRequest':
            if text('TrayNumber') not in self.trays:
                raise Failure(INVALID_PARAMS, 'unknown tray %r' % text('TrayNumber'))
            self.trays[text('TrayNumber')] = None
        elif op in ('JobStatusRequest', 'JobCancelRequest'):
            job = self.jobs.get(text('JobId'))
            if job is None:
                raise Failure(('error.queue_entry_not_in_queue', 105), 'unknown job %r' % text('JobId'))
            if op == 'JobCancelRequest':
                job['status'] = 'CANCELED'
            else:
                status, percent = self.job_status(job)
                job['polled'] = True
                for k, v in (('Status', status), ('StatusDetail', 'PRINTING_BEGUN' if status == 'ACTIVE' else 'NONE'),
                             ('DeviceStatus', 'Printing' if status == 'ACTIVE' else 'Idle'),
                             ('DeviceStatusDetail', 'Printing' if status == 'ACTIVE' else 'Idle'), ('PercentCompleted', percent)):
                    sub(out, k, v)
        else:
            raise Failure(('error.xml_parser_error', 3), 'unknown message %s' % op)
        sub(out, 'ReturnCode', 0)
        return out

    def submit(self, jmf, jdf, pdf, filename):
        text = lambda e, tag: (e.findtext(tag) or '').strip() if e is not None else ''
        if not text(jmf, 'InternalJobName') and pdf is None:
            raise Failure(('error.insufficient_parameters', 7), 'neither a PDF part nor an InternalJobName')
        self.seq += 1
        jid = 'job-%d' % self.seq
        self.log.append({'time': time.time(), 'operation': 'SubmitJobRequest', 'senderId': text(jmf, 'SenderId')})
        ticket = {c.tag: (c.text or '') for c in jdf if len(c) == 0} if jdf is not None else {}
        self.jobs[jid] = {'JobId': jid, 'QueueEntryID': 'qe-%d' % self.seq, 'time': time.time(), 'polled': False, 'status': 'SUBMITTED',
                          'InternalJobName': text(jmf, 'InternalJobName'), 'DeviceUUID': text(jmf, 'DeviceUUID'), 'ticket': ticket,
                          'pdfName': filename, 'pdfSize': None if pdf is None else len(pdf), 'pdf': pdf}
        if pdf is not None and self.dump_dir:
            with open(os.path.join(self.dump_dir, 'kurofune_%s.pdf' % jid), 'wb') as f:
                f.write(pdf)
        out = ET.Element('SubmitJobResponse')
        for k, v in (('JobId', jid), ('QueueEntryID', 'qe-%d' % self.seq), ('ReturnCode', 0)):
            sub(out, k, v)
        return out

    def state(self):
        return {'medias': {n: {'trays': self.media_trays(n), 'xml': ET.tostring(m, 'unicode')} for n, m in self.medias.items()},
                'trays': self.trays, 'jobs': {k: dict({kk: vv for kk, vv in v.items() if kk != 'pdf'}, status=self.job_status(v)[0])
                                            for k, v in self.jobs.items()},
                'requests': self.log[-200:]}


def split_multipart(body):
    """The parts of the job body: it carries its own MIME header and boundary (lines end in LF or CRLF)."""
    m = re.search(rb'boundary="?([^";\r\n]+)', body)
    if not m:
        return []
    parts = []
    for chunk in body.split(b'--' + m.group(1))[1:]:
        if chunk.startswith(b'--'):
            break
        head, _, content = re.sub(rb'^\r?\n', b'', chunk).partition(b'\n\r\n' if b'\r\n\r\n' in chunk else b'\n\n')
        headers = {k.strip().lower(): v.strip() for k, _, v in (l.partition(':') for l in head.decode('utf-8', 'replace').splitlines() if ':' in l)}
        parts.append((headers, re.sub(rb'\r?\n$', b'', content)))
    return parts


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        sys.stderr.write('%s kurofune %s\n' % (time.strftime('%H:%M:%S'), fmt % args))

    def answer(self, code, data, ctype='application/vnd.cip4-jmf+xml; charset=utf-8'):
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        c = self.server.controller
        with c.lock:
            if self.path == '/_stub/state':
                return self.answer(200, json.dumps(c.state()).encode(), 'application/json')
            m = re.match(r'^/_stub/jobs/([^/]+)/pdf$', self.path)
            if m and m.group(1) in c.jobs and c.jobs[m.group(1)]['pdf'] is not None:
                return self.answer(200, c.jobs[m.group(1)]['pdf'], 'application/pdf')
        self.answer(404, b'{"errors":[{"MessageId":"error.not_found","Message":"no such resource"}]}', 'application/json')

    def do_POST(self):
        c = self.server.controller
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        path = self.path.rstrip('/')
        if path == '/_stub/reset':
            with c.lock:
                c.reset()
            return self.answer(200, b'{}', 'application/json')
        if path not in ('/webJmf/Device1', '/webJmf/Device1/Totalflow'):
            return self.answer(404, b'{"errors":[{"MessageId":"error.not_found","Message":"no such resource"}]}', 'application/json')
        self.log_message('POST %s body: %s', path, body[:400])
        with c.lock:
            try:
                parts = split_multipart(body) if body.lstrip().startswith(b'MIME-Version') or b'multipart' in body[:200] else None
                if parts is not None:
                    xml = {p[0].get('content-type', '').split(';')[0].lower(): p for p in parts}
                    jmf, jdf, pdf = xml.get('application/vnd.cip4-jmf+xml'), xml.get('application/vnd.cip4-jdf+xml'), xml.get('application/pdf')
                    name = re.search(r'filename="([^"]*)"', pdf[0].get('content-disposition', '')) if pdf else None
                    reply = c.submit(ET.fromstring(jmf[1]) if jmf else None, ET.fromstring(jdf[1]) if jdf else None,
                                     base64.b64decode(re.sub(rb'\s+', b'', pdf[1])) if pdf else None, name.group(1) if name else None)
                else:
                    req = ET.fromstring(body)
                    reply = c.submit(req, None, None, None) if req.tag == 'SubmitJobRequest' else c.handle(req)
            except Failure as f:
                tag = 'Response'
                try:
                    tag = ET.fromstring(body).tag.replace('Request', '') + 'Response'
                except ET.ParseError:
                    pass
                reply = ET.Element(tag)
                sub(sub(reply, 'Errors'), 'Error').attrib.update({'MessageId': f.message_id, 'Message': str(f)})
                if f.comment:
                    sub(reply, 'CommentDescription', f.comment)
                sub(reply, 'ReturnCode', f.code)
            except (ET.ParseError, ValueError, TypeError, AttributeError, IndexError) as e:
                reply = ET.Element('Response')
                sub(sub(reply, 'Errors'), 'Error').attrib.update({'MessageId': 'error.xml_parser_error', 'Message': str(e)})
                sub(reply, 'ReturnCode', 3)
        data = ET.tostring(reply, encoding='unicode').encode('utf-8')
        self.log_message('reply: %s', data[:400])
        self.answer(200, data)


class SniffServer(ThreadingHTTPServer):
    """Plain HTTP, or HTTPS when the connection opens with a TLS handshake and a certificate is set."""
    daemon_threads = True

    def finish_request(self, request, client_address):
        request.settimeout(60)
        if self.ctx and request.recv(1, socket.MSG_PEEK) == b'\x16':
            request = self.ctx.wrap_socket(request, server_side=True)
        try:
            self.RequestHandlerClass(request, client_address, self)
        finally:
            request.close()

    def handle_error(self, request, client_address):
        sys.stderr.write('kurofune: connection error: %s\n' % (sys.exc_info()[1],))


def main():
    ap = argparse.ArgumentParser(description='Kurofune JMF controller stand-in.')
    ap.add_argument('--address', default='127.0.0.1')
    ap.add_argument('--ports', default=os.environ.get('KUROFUNE_PORTS', '8010'),
                    help='first port is required; later ones (e.g. 80) are optional and skipped when busy')
    ap.add_argument('--cert')
    ap.add_argument('--key')
    ap.add_argument('--dump-dir', default=os.environ.get('STANDIN_DUMP_DIR'))
    a = ap.parse_args()
    ctx = None
    if a.cert:
        ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        ctx.load_cert_chain(a.cert, a.key)
    controller, servers = Controller(a.dump_dir), []
    for i, port in enumerate(int(p) for p in a.ports.split(',')):
        try:
            httpd = SniffServer((a.address, port), Handler)
        except OSError as e:
            if i == 0:
                raise
            sys.stderr.write('kurofune: port %d skipped: %s\n' % (port, e))
            continue
        httpd.ctx, httpd.controller = ctx, controller
        servers.append(httpd)
        sys.stderr.write('kurofune controller %s:%d (http%s), model "%s", control version %s, toner %s\n'
                         % (a.address, port, '+https' if ctx else '', MODEL, CONTROL_VERSION, TONER))
    for httpd in servers[1:]:
        threading.Thread(target=httpd.serve_forever, daemon=True).start()
    servers[0].serve_forever()


if __name__ == '__main__':
    main()
