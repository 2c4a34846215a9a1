"""Stand-in for the OVAL repository web sites (oval.mitre.org, oval.cisecurity.org) and for
www.google.com: serves the OVAL definition files of one folder, over HTTP on port 80 and HTTPS on
port 443, in the page layout that frmOvalParsar reads. Every page is made from the folder at the
time of the request. A range (lastN, A-B, in days) selects definitions by the age of their file's
last write; on oval.cisecurity.org a definition whose version is 1 is new, any other modified.

Usage: server.py DATA_DIR CERT_FILE KEY_FILE
"""
import html
import math
import os
import ssl
import sys
import threading
import time
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlsplit

PAGE_SIZE = 10
DATA_DIR = sys.argv[1]


def definitions():
    """Every definition in the folder: (id, version, title, file path, age in days)."""
    found = []
    for name in sorted(os.listdir(DATA_DIR)):
        path = os.path.join(DATA_DIR, name)
        if not name.endswith(".xml") or not os.path.isfile(path):
            continue
        age = (time.time() - os.path.getmtime(path)) / 86400
        for element in ET.parse(path).iter():
            if element.tag.rsplit("}", 1)[-1] == "definition" and "id" in element.attrib:
                title = next((t.text or "" for t in element.iter() if t.tag.endswith("}title")), "")
                found.append((element.get("id"), element.get("version"), title, path, age))
    return found


def in_range(age, text):
    """lastN: under N days old; A-B: at least A and under B days old."""
    if text.startswith("last"):
        low, high = 0, int(text[4:])
    else:
        low, high = (int(part) for part in text.split("-"))
    return low <= age < high


def pager(count, page):
    return '<span style="margin: 0px 7px;">%d/%d</span>' % (page, max(1, math.ceil(count / PAGE_SIZE)))


def mitre_listing(query):
    rows = [d for d in definitions() if in_range(d[4], query["range"][0])]
    lines = ["<html>", "<body>", pager(len(rows), 1), '<table class="ItemViewBack">']
    for number, (def_id, _, title, _, _) in enumerate(rows):
        lines += ['<tr class="%s">' % ("AltRowDark" if number % 2 == 0 else "AltRowLight"),
                  "<td>", '<a href="/repository/data/getDef?id=%s"><span title="%s">%s</span></a>' % (def_id, def_id, def_id),
                  "</td>", "<td>%s</td>" % html.escape(title), "</tr>"]
    return lines + ["</table>", "</body>", "</html>"]


def cisecurity_listing(query):
    modified = query["type"][0] == "modified_definitions"
    page = int(query["page"][0])
    rows = [d for d in definitions() if in_range(d[4], query["date_range"][0][:-len("days")])
            and (d[1] != "1") == modified]
    lines = ["<html>", "<body>"]
    if modified:
        lines.append('<div id="modified-definitions">')
    lines += [pager(len(rows), page), "<table>"]
    for def_id, _, title, _, _ in rows[(page - 1) * PAGE_SIZE:page * PAGE_SIZE]:
        lines += ["<tr>", '<td><a href="/repository/search/definition/%s">%s</a></td>' % (quote(def_id, safe=""), def_id),
                  "<td>%s</td>" % html.escape(title), "</tr>"]
    lines.append("</table>")
    if modified:
        lines.append("</div>")
    return lines + ["</body>", "</html>"]


def download(def_id):
    for found_id, _, _, path, _ in definitions():
        if found_id == def_id:
            with open(path, "rb") as f:
                return f.read()
    return None


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        host = self.headers.get("Host", "").split(":")[0]
        url = urlsplit(self.path)
        query = parse_qs(url.query.lstrip("?"))
        body, kind = None, "text/html"
        if host == "www.google.com":
            body = b"<html><body>ok</body></html>"
        elif host == "oval.mitre.org" and url.path == "/repository/data/updates/latest":
            body = "\n".join(mitre_listing(query)).encode()
        elif host == "oval.mitre.org" and url.path == "/repository/data/downloads/saveItemXml":
            body, kind = download(query["id"][0]), "text/xml"
        elif host == "oval.cisecurity.org" and url.path == "/repository/latest-updates/results":
            body = "\n".join(cisecurity_listing(query)).encode()
        elif host == "oval.cisecurity.org" and url.path == "/repository/search/results/download":
            body, kind = download(query["definition_id"][0]), "text/xml"
        if body is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    plain = ThreadingHTTPServer(("127.0.0.1", 80), Handler)
    secure = ThreadingHTTPServer(("127.0.0.1", 443), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(sys.argv[2], sys.argv[3])
    secure.socket = context.wrap_socket(secure.socket, server_side=True)
    threading.Thread(target=secure.serve_forever, daemon=True).start()
    plain.serve_forever()


if __name__ == "__main__":
    main()
