"""Pieces shared by the printer-controller stand-ins in stubs/ (Python 3 standard library only)."""
import os, sys
import xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer

SYSTEM1 = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'Com.Ralvirix.Obdavia.Service', 'Resource', 'MachineData', 'system1.dat')


def production_name(machine_type, fallback):
    """The first production name that the shipped system1.dat lists for a machine type."""
    try:
        for p in ET.parse(SYSTEM1).getroot().iter('Productions'):
            if (p.findtext('DefinedMachineType') or '').strip() == machine_type and p.findtext('ProductionNameList/Name'):
                return p.findtext('ProductionNameList/Name').strip()
    except (OSError, ET.ParseError):
        pass
    return fallback


class TlsServer(ThreadingHTTPServer):
    """Does the TLS handshake (context: ctx) in the connection's own thread, so a stalled client
    blocks nobody; label names the stand-in in its error lines."""
    daemon_threads = True
    label = 'stand-in'

    def finish_request(self, request, client_address):
        request.settimeout(60)
        conn = self.ctx.wrap_socket(request, server_side=True)
        try:
            self.RequestHandlerClass(conn, client_address, self)
        finally:
            conn.close()

    def handle_error(self, request, client_address):
        sys.stderr.write('%s: connection error: %s\n' % (self.label, sys.exc_info()[1]))
