#!/usr/bin/env python3
"""GW printer stand-in: the printer's REST API (HTTPS, /rws/...) and its SNMP v2c agent (UDP 161).

A plain device stand-in so the program's own GwApi code (Com.Ralvirix.Obdavia.GwApi) runs its normal paths against this
machine. Python 3 standard library only. State lives in memory, one state per listening address,
so a run sees what the program did: a registered custom paper is in the next list, a deleted one
is gone, a tray assignment shows in /rws/status/trays, an uploaded print file and its job are kept.

  python3 gw_printer.py --cert-dir DIR [--addresses 127.0.0.1,127.0.0.2] [--port 443] [--snmp-port 161]
                        [--dump-dir DIR]
Each address serves its own certificate DIR/<address>.pem + DIR/<address>.key (CN = the address:
Mono's certificate check matches the CN, not an IP subjectAltName).

Settings (environment): GW_MODEL_NAME (model reported by deviceInfo; default: the name that the
shipped 011 Resource/MachineData/system1.dat lists for TaurusC3, read at start; 127.0.0.2 reports
the TaurusC2 name instead, for a Fiery machine's printer side, and 127.0.0.4 the AndromedaP1 name;
GW_MODEL_NAME_127_0_0_2 etc. override one address), GW_VENDOR_NAME, GW_TRAYS (input trays,
default tray1,tray2,tray3), GW_CUSTOM_PAPER_MAX, GW_ADVANCED_INFO_MAX.
The program reaches it through PrinterConnectionSettings.HostName = "127.0.0.1" (no port: the same
host is used for SNMP on port 161). Any user/password (Basic auth) is accepted.
Wire names are the [JsonProperty]/[EnumMember] strings of Com.Ralvirix.Obdavia.GwApi's payload classes. Errors answer
{"errors":[{"message_id":..,"message":..}]}: an unknown custom paper id answers 404.
Behaviour: the printer is always idle; a print job is "completed" at once. A tray's "manual" paper
(GET settingsInfo?tray=..&manual=true, id "manual") PUT back unassigns the tray. An auto registration
adjustment job is "completed" at its first poll; a new one before the last got its "finished" event
answers 503 {"message_id":"error.system_busy","message":"executing"}.
SNMP walks: options 2817, 2826, 2833; output trays "Finisher Shift Tray", "Finisher Upper Tray", "Left Tray";
toners 13, 10, 11, 12, 14 (K C M Y, clear on the fifth station); endOfMibView past the last OID.
Extra, for tests: GET /_stub/state (JSON of everything kept), GET /_stub/files/<fileId> (an
uploaded print file, PJL header + PDF, as received), POST /_stub/reset (forget everything).
"""
import argparse, json, os, socket, ssl, sys, threading, time
from http.server import BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs

# Model names: the production names that the shipped Com.Ralvirix.Obdavia.Service Resource/MachineData/system1.dat lists for
# TaurusC3 (a GW machine), on 127.0.0.2 for TaurusC2 (the printer side of a Fiery machine) and on
# 127.0.0.4 for AndromedaP1 (a GW machine).
sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), '..'))
from standin_common import production_name, TlsServer

MODEL = os.environ.get('GW_MODEL_NAME') or production_name('TaurusC3', 'IM C8000')
MODEL_BY_ADDRESS = {'127.0.0.2': production_name('TaurusC2', 'Pro C5300S'),
                    '127.0.0.4': production_name('AndromedaP1', 'Pro A1')}
VENDOR = os.environ.get('GW_VENDOR_NAME', 'Ralvirix')
TRAYS = os.environ.get('GW_TRAYS', 'tray1,tray2,tray3').split(',')
CUSTOM_PAPER_MAX = int(os.environ.get('GW_CUSTOM_PAPER_MAX', '100'))
ADVANCED_INFO_MAX = int(os.environ.get('GW_ADVANCED_INFO_MAX', '430'))
# Tray sizes: SizeName wire strings that Com.Ralvirix.Obdavia.Gw GwMediaMapper maps to a tool paper size.
TRAY_SIZES = ['iso_a3', 'iso_a3_landscape', 'iso_a4', 'iso_a4_landscape', 'jis_b4', 'jis_b5', 'sra3']
PDLS = ['pdf', 'pcl', 'ps', 'pjl_pcl5e']
MANUAL_ID = 'manual'   # id of the tray's "manual" paper that an unassign PUTs back

# SNMP: OID -> (BER tag, value). 0x02 INTEGER, 0x04 OCTET STRING.
OPTION, OUTNAME, TONER = '1.3.6.1.4.1.367.3.2.1.2.11.2.1.2', '1.3.6.1.2.1.43.9.2.1.7', '1.3.6.1.4.1.367.3.2.1.2.24.1.1.4'
def mib(model):
    m = {'1.3.6.1.2.1.1.1.0': (0x04, model), '1.3.6.1.4.1.367.3.2.1.1.1.2.0': (0x04, '1.00')}
    for i, v in enumerate([2817, 2826, 2833], 1):            # HCF, internal finisher, stapling finisher
        m['%s.%d' % (OPTION, i)] = (0x02, v)
    for i, v in enumerate(['Finisher Shift Tray', 'Finisher Upper Tray', 'Left Tray'], 1):
        m['%s.1.%d' % (OUTNAME, i)] = (0x04, v)
    for i, v in enumerate([13, 10, 11, 12, 14], 1):           # K C M Y + clear (5th station)
        m['%s.%d' % (TONER, i)] = (0x02, v)
    return sorted((tuple(int(x) for x in k.split('.')), v) for k, v in m.items())


def err(message_id, message):
    return {'errors': [{'message_id': message_id, 'message': message}]}


class Printer:
    """Everything one printer address keeps."""
    def __init__(self, address):
        self.address = address
        self.model = os.environ.get('GW_MODEL_NAME_' + address.replace('.', '_'), MODEL_BY_ADDRESS.get(address, MODEL))
        self.lock = threading.Lock()
        self.reset()

    def reset(self):
        self.papers = {}                      # customPaperId -> CustomPaper JSON as received
        self.advanced = {}                    # customPaperId -> {itemId: value}
        self.trays = {t: None for t in TRAYS} # tray -> customPaperId or None
        self.files, self.jobs, self.adjustments, self.seq = {}, {}, {}, 0

    def next_id(self):
        self.seq += 1
        return str(self.seq)

    def envelope(self, papers):
        return {'acquiredNumber': len(papers), 'nextLink': None, 'mqpVersion': '1', 'customPapers': papers}

    def manual(self, tray):
        return {'customPaperId': MANUAL_ID, 'tray': tray, 'sizeName': 'iso_a4', 'weight': 'paper_weight_2',
                'type': 'plain_paper', 'duplex': True, 'autoPaperSelect': True}

    def state(self):
        return {'model': self.model, 'customPapers': self.papers, 'advancedItems': self.advanced, 'trays': self.trays,
                'files': {k: {kk: vv for kk, vv in v.items() if kk != 'data'} for k, v in self.files.items()},
                'printJobs': self.jobs, 'autoRegistAdjustments': self.adjustments}

    # ---- GET -----------------------------------------------------------------------------------
    def get(self, path, q):
        one = lambda k: q.get(k, [None])[0]
        if path == '/rws/property/deviceInfo':
            return 200, {'deviceDescription': {
                'serialNumber': 'SN-' + self.address, 'destination': 'japan', 'location': '', 'description': 'GW stand-in',
                'modelName': self.model, 'vendorName': VENDOR, 'deviceUUID': '00000000-0000-0000-0000-%012d' % int(self.address.replace('.', '')),
                'paperSizeType': 'japan'},
                'plotter': {'colorSupported': 'full_color', 'paperTransportDirection': 'vertical', 'feedTrayInfo': {
                    'connectedFeedTrayConfigInfo': [{'name': t, 'kind': 'standard_tray', 'paperSizeSense': True} for t in TRAYS]}},
                'scanner': {'paperTransportDirection': 'vertical'}, 'panel': {'isMultiLinkPanel': False}}
        if path == '/rws/property/smartSdkInfo':
            return 200, {'version': '1.00'}
        if path == '/rws/property/firmware/versionList':
            return 200, {'modules': [{'partNo': 'D0000000', 'moduleName': 'System/Copy', 'version': '1.00'},
                                     {'partNo': 'D0000001', 'moduleName': 'Engine', 'version': '1.00'}]}
        if path == '/rws/property/paper/paperCapability':
            tray = one('capability')
            if tray is None:
                return 200, {'customPaperMax': CUSTOM_PAPER_MAX, 'advancedInfoMax': ADVANCED_INFO_MAX,
                             'imssAutoSearch': False, 'prohibitionCharacter': [], 'mqpRank': False}
            if tray not in self.trays:
                return 404, err('error.not_found', 'tray_not_found')
            return 200, {'size': TRAY_SIZES, 'freeSize': {'mainMin': 100, 'mainMax': 330, 'subMin': 148, 'subMax': 487}}
        if path == '/rws/property/paper/settingsInfo':
            if one('customPaperId'):
                p = self.papers.get(one('customPaperId'))
                return (200, self.envelope([p])) if p else (404, err('error.not_found', 'custom_paper_not_found'))
            if one('tray'):
                tray = one('tray')
                if tray not in self.trays:
                    return 404, err('error.not_found', 'tray_not_found')
                pid = self.trays[tray]
                if one('manual') == 'true' or pid is None:
                    return 200, self.envelope([self.manual(tray)])
                return 200, self.envelope([self.papers[pid]])
            lo = int((one('offset') or 'custom_1').replace('custom_', ''))
            hi = int((one('end_point') or 'custom_%d' % CUSTOM_PAPER_MAX).replace('custom_', ''))
            ids = sorted((int(k.replace('custom_', '')), k) for k in self.papers)
            return 200, self.envelope([self.papers[k] for n, k in ids if lo <= n <= hi])
        if path == '/rws/property/paper/advancedInfo':
            pid = one('customPaperId') or self.trays.get(one('tray'))
            if pid not in self.papers:
                return 404, err('error.not_found', 'custom_paper_not_found')
            lo, hi = int(one('offset') or 1), int(one('end_point') or ADVANCED_INFO_MAX)
            items = [{'itemId': i, 'value': v, 'initData': 0} for i, v in sorted(self.advanced.get(pid, {}).items()) if lo <= i <= hi]
            return 200, {'acquiredNumber': len(items), 'nextLink': None, 'advancedItems': items}
        if path == '/rws/status/trays':
            out = []
            for t, pid in self.trays.items():
                p = self.papers.get(pid)
                out.append({'name': t, 'paperTypeDetail': {'type': pid, 'customPaperInfo': {
                    'name': p.get('customPaperName'), 'type': p.get('type')}} if p else {'type': 'plain_paper', 'customPaperInfo': None}})
            return 200, {'inputTrays': out}
        if path == '/rws/property/paper/autoRegistAdjustment':
            if one('jobId'):
                job = self.adjustments.get(one('jobId'))
                if not job:
                    return 404, err('error.not_found', 'job_not_found')
                job['polls'] += 1
                items = 4 if 'and_back' in job['type'] else 2
                data = [] if job['type'].startswith('test_') else \
                    [{'itemId': i, 'updateValue': 5 * i, 'magnification': 10} for i in range(1, items + 1)]
                return 200, {'status': 'completed', 'statusReason': None, 'updateData': data}
            if one('tray') not in self.trays:
                return 404, err('error.not_found', 'tray_not_found')
            return 200, {'front': 10, 'front_and_back': 10, 'test_front': 1, 'test_front_and_back': 1}
        if path == '/rws/service/printer/status':
            return 200, {'printerStatus': 'idle', 'printerStatusReasons': [], 'occuredErrorLevel': None}
        if path == '/rws/service/printer/supportedPDL':
            return 200, {'pdl': PDLS}
        if path == '/rws/service/printer/jobs':
            return 200, {'jobs': list(self.jobs.values())}
        if path.startswith('/rws/service/printer/jobs/'):
            job = self.jobs.get(path.rsplit('/', 1)[1])
            return (200, {k: job[k] for k in ('jobId', 'jobStatus', 'jobStatusReasons')}) if job else (404, err('error.not_found', 'job_not_found'))
        if path == '/_stub/state':
            return 200, self.state()
        return 404, err('error.not_found', 'no_such_resource')

    # ---- PUT / POST ----------------------------------------------------------------------------
    def put(self, path, body):
        if path == '/rws/property/paper/settingsInfo':
            papers = body.get('customPapers') if isinstance(body, dict) else None
            if not papers:
                return 400, err('error.invalid_param_value', 'customPapers')   # also the TestUpdate probe
            for p in papers:
                pid = p.get('customPaperId') or ''
                if 'tray' in p and p['tray'] is not None:                        # assign / unassign
                    tray = p['tray'] if isinstance(p['tray'], str) else p['tray'][0]
                    if tray not in self.trays:
                        return 400, err('error.invalid_param_value', 'tray')
                    if pid != MANUAL_ID and pid not in self.papers:
                        return 404, err('error.not_found', 'custom_paper_not_found')
                    self.trays[tray] = None if pid == MANUAL_ID else pid
                elif not body.get('advancedInfo') and p.get('customPaperName') is None and p.get('sizeName') is None:
                    if pid not in self.papers:                                   # delete
                        return 404, err('error.not_found', 'custom_paper_not_found')
                    del self.papers[pid]
                    self.advanced.pop(pid, None)
                    self.trays.update({t: None for t, v in self.trays.items() if v == pid})
                else:                                                            # create / update
                    try:
                        n = int(pid.replace('custom_', ''))
                    except ValueError:
                        return 400, err('error.invalid_param_value', 'customPaperId')
                    if not 1 <= n <= CUSTOM_PAPER_MAX:
                        return 400, err('error.invalid_param_value', 'customPaperId')
                    if 'weight' not in p:
                        return 400, err('error.invalid_param_value', 'weight')
                    self.papers[pid] = {k: v for k, v in p.items() if k != 'tray'}
            return 200, {}
        if path == '/rws/property/paper/advancedInfo':
            pid = body.get('customPaperId')
            if pid not in self.papers:
                return 404, err('error.not_found', 'custom_paper_not_found')
            self.advanced.setdefault(pid, {}).update({int(i['itemId']): i.get('value') for i in body.get('advancedItems') or []})
            return 200, {}
        if path.startswith('/rws/service/printer/jobs/'):
            job = self.jobs.get(path.rsplit('/', 1)[1])
            if not job:
                return 404, err('error.not_found', 'job_not_found')
            job['jobStatus'] = body.get('jobStatus') or job['jobStatus']
            return 200, {}
        return 404, err('error.not_found', 'no_such_resource')

    def post(self, path, raw, dump_dir):
        if path == '/rws/service/printer/file':
            fid = 'f' + self.next_id()
            pdf_at = raw.find(b'%PDF')
            header = raw[:pdf_at if pdf_at >= 0 else len(raw)]
            pjl = [l.strip() for l in header.decode('latin-1').replace('\x1b%-12345X', '\n').split('\n') if l.strip().startswith('@PJL')]
            self.files[fid] = {'fileId': fid, 'size': len(raw), 'pjl': pjl, 'pdfSize': len(raw) - pdf_at if pdf_at >= 0 else 0,
                               'startsWithUel': raw.startswith(b'\x1b%-12345X'), 'data': raw}
            if dump_dir:
                with open(os.path.join(dump_dir, 'gw_%s_%s.prn' % (self.address, fid)), 'wb') as f:
                    f.write(raw)
            return 200, {'fileId': fid}
        if path == '/_stub/reset':
            self.reset()
            return 200, {}
        body = json.loads(raw or b'{}')
        if path == '/rws/service/printer/jobs':
            if body.get('fileId') not in self.files:
                return 400, err('error.invalid_param_value', 'fileId')
            if body.get('pdl') not in PDLS:
                return 400, err('error.invalid_param_value', 'pdl')
            jid = 'j' + self.next_id()
            self.jobs[jid] = {'jobId': jid, 'jobStatus': 'completed', 'jobStatusReasons': [], 'fileId': body['fileId'],
                              'pdl': body['pdl'], 'jobSetting': body.get('jobSetting'), 'time': time.time()}
            return 200, {'jobId': jid}
        if path == '/rws/property/paper/autoRegistAdjustment':
            if body.get('event') == 'finished':
                job = self.adjustments.get(str(body.get('jobId')))
                if not job:
                    return 404, err('error.not_found', 'job_not_found')
                job['finished'] = True
                return 200, {}
            if any(not j['finished'] for j in self.adjustments.values()):
                return 503, err('error.system_busy', 'executing')
            if body.get('tray') not in self.trays or not body.get('type'):
                return 400, err('error.invalid_param_value', 'tray')
            jid = self.next_id()
            self.adjustments[jid] = {'jobId': jid, 'tray': body['tray'], 'type': body['type'], 'polls': 0, 'finished': False}
            return 200, {'jobId': jid}
        return 404, err('error.not_found', 'no_such_resource')


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        sys.stderr.write('%s gw %s %s\n' % (time.strftime('%H:%M:%S'), self.server.printer.address, fmt % args))

    def read_body(self):
        if self.headers.get('Transfer-Encoding', '').lower() == 'chunked':
            data = b''
            while True:
                n = int(self.rfile.readline().split(b';')[0], 16)
                if n == 0:
                    while self.rfile.readline() not in (b'\r\n', b'\n', b''):
                        pass
                    return data
                data += self.rfile.read(n)
                self.rfile.readline()
        return self.rfile.read(int(self.headers.get('Content-Length') or 0))

    def answer(self, code, obj=None, raw=None, ctype='application/json'):
        data = raw if raw is not None else json.dumps(obj).encode()
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def run(self, method):
        url = urlsplit(self.path)
        printer = self.server.printer
        raw = self.read_body() if method != 'GET' else b''
        if method != 'GET' and raw:
            self.log_message('%s body: %s', method, raw[:300] if url.path != '/rws/service/printer/file' else '<%d bytes>' % len(raw))
        try:
            with printer.lock:
                if method == 'GET' and url.path.startswith('/_stub/files/'):
                    f = printer.files.get(url.path.rsplit('/', 1)[1])
                    return self.answer(200, raw=f['data'], ctype='application/octet-stream') if f else self.answer(404, err('error.not_found', 'file_not_found'))
                if method == 'GET':
                    code, obj = printer.get(url.path, parse_qs(url.query))
                elif method == 'PUT':
                    code, obj = printer.put(url.path, json.loads(raw or b'{}'))
                else:
                    code, obj = printer.post(url.path, raw, self.server.dump_dir)
        except (ValueError, KeyError, TypeError, AttributeError, IndexError) as e:
            code, obj = 400, err('error.invalid_param_value', 'bad_request: %s' % e)
        self.answer(code, obj)

    def do_GET(self):
        self.run('GET')

    def do_PUT(self):
        self.run('PUT')

    def do_POST(self):
        self.run('POST')


# ---- SNMP v2c agent (BER) ----------------------------------------------------------------------
def ber_len(n):
    if n < 0x80:
        return bytes([n])
    b = n.to_bytes((n.bit_length() + 7) // 8, 'big')
    return bytes([0x80 | len(b)]) + b

def tlv(tag, content):
    return bytes([tag]) + ber_len(len(content)) + content

def ber_int(v):
    return tlv(0x02, v.to_bytes(max(1, (v.bit_length() + 8) // 8), 'big', signed=True))

def ber_oid(oid):
    out = bytearray([oid[0] * 40 + oid[1]])
    for v in oid[2:]:
        chunk = [v & 0x7F]
        v >>= 7
        while v:
            chunk.insert(0, 0x80 | (v & 0x7F))
            v >>= 7
        out += bytes(chunk)
    return tlv(0x06, bytes(out))

def ber_read(buf, pos):
    tag, n = buf[pos], buf[pos + 1]
    pos += 2
    if n & 0x80:
        k = n & 0x7F
        n = int.from_bytes(buf[pos:pos + k], 'big')
        pos += k
    return tag, buf[pos:pos + n], pos + n

def parse_oid(b):
    oid, v = [b[0] // 40, b[0] % 40], 0
    for x in b[1:]:
        v = (v << 7) | (x & 0x7F)
        if not x & 0x80:
            oid.append(v)
            v = 0
    return tuple(oid)

def snmp_answer(packet, table):
    _, msg, _ = ber_read(packet, 0)
    _, version, p = ber_read(msg, 0)
    _, community, p = ber_read(msg, p)
    pdu_tag, pdu, _ = ber_read(msg, p)
    if community != b'public' or pdu_tag not in (0xA0, 0xA1):
        return None                                           # wrong community: no answer, as agents do
    _, reqid, p = ber_read(pdu, 0)
    _, _, p = ber_read(pdu, p)
    _, _, p = ber_read(pdu, p)
    _, binds, _ = ber_read(pdu, p)
    out, p, status = b'', 0, 0
    while p < len(binds):
        _, bind, p = ber_read(binds, p)
        _, name, _ = ber_read(bind, 0)
        oid = parse_oid(name)
        hit = next(((o, v) for o, v in table if o > oid), None) if pdu_tag == 0xA1 else next(((o, v) for o, v in table if o == oid), None)
        if hit:
            o, (tag, val) = hit
            value = ber_int(val) if tag == 0x02 else tlv(0x04, val.encode())
            out += tlv(0x30, ber_oid(o) + value)
        elif version == b'\x00':
            status = 2                                        # SNMPv1: noSuchName
            out += tlv(0x30, ber_oid(oid) + tlv(0x05, b''))
        else:                                                 # v2c: endOfMibView / noSuchObject
            out += tlv(0x30, ber_oid(oid) + tlv(0x82 if pdu_tag == 0xA1 else 0x80, b''))
    pdu = tlv(0x02, reqid) + ber_int(status) + ber_int(1 if status else 0) + tlv(0x30, out)
    return tlv(0x30, tlv(0x02, version) + tlv(0x04, community) + tlv(0xA2, pdu))

def snmp_loop(sock, printer):
    table = mib(printer.model)
    while True:
        packet, peer = sock.recvfrom(65535)
        try:
            reply = snmp_answer(packet, table)
        except (IndexError, ValueError) as e:
            sys.stderr.write('gw snmp %s: bad packet from %s: %s\n' % (printer.address, peer, e))
            continue
        if reply:
            sock.sendto(reply, peer)


def main():
    ap = argparse.ArgumentParser(description='GW printer stand-in (HTTPS REST + SNMP).')
    ap.add_argument('--addresses', default=os.environ.get('GW_ADDRESSES', '127.0.0.1'))
    ap.add_argument('--port', type=int, default=443)
    ap.add_argument('--snmp-port', type=int, default=161)
    ap.add_argument('--cert-dir', required=True)
    ap.add_argument('--dump-dir', default=os.environ.get('STANDIN_DUMP_DIR'))
    a = ap.parse_args()
    servers = []
    for address in a.addresses.split(','):
        printer = Printer(address.strip())
        ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        ctx.load_cert_chain(os.path.join(a.cert_dir, printer.address + '.pem'), os.path.join(a.cert_dir, printer.address + '.key'))
        httpd = TlsServer((printer.address, a.port), Handler)
        httpd.ctx, httpd.printer, httpd.dump_dir, httpd.label = ctx, printer, a.dump_dir, 'gw ' + printer.address
        udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
        udp.bind((printer.address, a.snmp_port))
        threading.Thread(target=snmp_loop, args=(udp, printer), daemon=True).start()
        servers.append(httpd)
        sys.stderr.write('gw printer %s: https port %d, snmp udp %d, model "%s"\n' % (printer.address, a.port, a.snmp_port, printer.model))
    for httpd in servers[1:]:
        threading.Thread(target=httpd.serve_forever, daemon=True).start()
    servers[0].serve_forever()


if __name__ == '__main__':
    main()
