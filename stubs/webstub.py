#!/usr/bin/env python3
"""Stand-in for Amazon's Product Advertising service and BoardGameGeek's XML API,
used when running and testing MediaDB. It is the program's web proxy (http_proxy,
see with-stubs.sh): http comes as absolute-form requests, https as CONNECT and is
answered inside TLS. Replies come from the data file; collection changes made
after a login are kept in memory."""
import argparse, base64, hashlib, hmac, json, os, re, secrets, socketserver, ssl, struct, threading, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, parse_qsl, quote, unquote, urlsplit
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
BOOKS, DVDS, GAMES, USERS, SESSIONS, KEYS = {}, {}, {}, {}, {}, {}
LOCK = threading.Lock()
TLS = None


def load(path):
    d = json.load(open(path, encoding='utf-8'))
    rows = lambda kind, rs: [dict(zip(d['fields'][kind], r)) for r in rs]
    for b in rows('books', d['books']):
        ean = '978' + b['isbn'][:9]
        b['ean'] = ean + str(-sum(int(c) * (1 + 2 * (i % 2)) for i, c in enumerate(ean)) % 10)
        BOOKS[b['isbn'].upper()] = b
    DVDS.update((v['asin'].upper(), v) for v in rows('dvds', d['dvds']))
    GAMES.update((str(g['id']), g) for g in rows('games', d['games']))
    for name, u in d['users'].items():
        USERS[name.lower()] = dict(u, name=name, items=rows('collection', u['collection']))
    KEYS.update(d['amazon_keys'])


def el(tag, val, attrs=''):
    """Element(s) for a value or list; nothing for an empty value (the program can't read those)."""
    if isinstance(val, list):
        return ''.join(el(tag, v, attrs) for v in val)
    return '<%s%s>%s</%s>' % (tag, attrs, escape(str(val)), tag) if val not in (None, '', 0) else ''


def els(it, pairs):
    return ''.join(el(tag, it[key]) for tag, key in pairs)


def png(w=60, h=80):
    """A plain light grey placeholder picture."""
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data))
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', w, h, 8, 2, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress((b'\0' + b'\xd8' * 3 * w) * h)) + chunk(b'IEND', b''))


def amazon_item(host, it):
    if 'asin' in it:
        attrs = ('<Binding>DVD</Binding>' + els(it, [('AudienceRating', 'rating'), ('TheatricalReleaseDate', 'released'),
                 ('Studio', 'studio'), ('Title', 'title'), ('RunningTime', 'minutes'), ('Director', 'directors'),
                 ('Actor', 'actors'), ('Format', 'formats')]))
    else:
        attrs = els(it, [('Binding', 'binding'), ('Author', 'authors'), ('EAN', 'ean'), ('NumberOfPages', 'pages'),
                         ('PublicationDate', 'date'), ('Publisher', 'publisher'), ('Title', 'title')])
    asin = it.get('asin') or it['isbn']
    return ('<Item>%s<ItemAttributes>%s</ItemAttributes><MediumImage>%s</MediumImage></Item>'
            % (el('ASIN', asin), attrs, el('URL', 'http://%s/images/%s.png' % (host, asin))))


def amazon_refusal(host, path, query):
    """The service's checks of a signed request: an ISO 8601 UTC Timestamp, and a Signature that is
    the HMAC-SHA256, with the access key's secret, of GET, host, path and the other parameters sorted
    by name and percent-encoded as RFC 3986 says (uppercase hex, space as %20)."""
    q = dict(parse_qsl(query, keep_blank_values=True))
    if not re.fullmatch(r'\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d(\.\d+)?Z', q.get('Timestamp', '')):
        return 400, ('<ItemLookupErrorResponse><Error><Code>InvalidParameterValue</Code><Message>Value %s for '
                     'parameter Timestamp is invalid.</Message></Error></ItemLookupErrorResponse>' % escape(q.get('Timestamp', '')))
    enc = lambda t: quote(t, safe='-_.~')
    canonical = '&'.join('%s=%s' % (enc(k), enc(v)) for k, v in sorted(q.items()) if k != 'Signature')
    mac = hmac.new(KEYS.get(q.get('AWSAccessKeyId'), '').encode('utf-8'),
                   ('GET\n%s\n%s\n%s' % (host, path, canonical)).encode('utf-8'), hashlib.sha256)
    if q.get('AWSAccessKeyId') not in KEYS or not hmac.compare_digest(
            base64.b64encode(mac.digest()).decode('ascii'), q.get('Signature', '')):
        return 403, ('<ItemLookupErrorResponse><Error><Code>SignatureDoesNotMatch</Code><Message>The request '
                     'signature we calculated does not match the signature you provided.</Message></Error>'
                     '</ItemLookupErrorResponse>')


def amazon(host, query):
    q = {k: v[0] for k, v in parse_qs(query).items()}
    op = q.get('Operation')
    if op == 'ItemLookup':
        want = re.sub(r'[\s-]', '', q.get('ItemId', '')).upper()
        found = BOOKS.get(want) or DVDS.get(want) or next((b for b in BOOKS.values() if b['ean'] == want), None)
        return 200, '<ItemLookupResponse><Items>%s</Items></ItemLookupResponse>' % (
            amazon_item(host, found) if found else '')
    if op == 'ItemSearch':
        words = q.get('Title', '').lower().split()
        pool = {'Books': BOOKS, 'DVD': DVDS}.get(q.get('SearchIndex'), {}).values()
        hits = sorted((it for it in pool if all(w in it['title'].lower() for w in words)),
                      key=lambda it: it['title'].lower())
        page = int(q.get('ItemPage', '1')) if q.get('ItemPage', '').isdigit() else 1
        return 200, ('<ItemSearchResponse><Items><TotalResults>%d</TotalResults><TotalPages>%d</TotalPages>%s'
                     '</Items></ItemSearchResponse>' % (len(hits), (len(hits) + 9) // 10, ''.join(
                         amazon_item(host, it) for it in hits[max(page - 1, 0) * 10:][:10])))
    return 400, '<Error><Message>Unsupported Operation</Message></Error>'


def bgg_game(g, stats):
    names = ''.join('<name%s>%s</name>' % ('' if i else ' primary="true"', escape(n)) for i, n in enumerate(g['names']))
    return ('<boardgame objectid="%s">%s%s%s%s%s</boardgame>' % (
                g['id'], els(g, [('yearpublished', 'year'), ('minplayers', 'minplayers'), ('maxplayers', 'maxplayers'),
                                 ('playingtime', 'playtime')]), names,
                els(g, [('boardgamepublisher', 'publishers'), ('boardgamedesigner', 'designers'),
                        ('boardgamemechanic', 'mechanics'), ('boardgamecategory', 'categories')]),
                el('thumbnail', 'http://www.boardgamegeek.com/images/%s.png' % g['id']) + el('description', g['description']),
                ('<statistics page="1"><ratings><ranks><rank type="subtype" id="1" name="boardgame" value="%s"/></ranks>'
                 '</ratings></statistics>' % (g['rank'] or 'Not Ranked')) if stats else ''))


def collection_xml(user):
    items = ['<item objecttype="thing" objectid="%s" collid="%s">%s<stats rating="%g"/><status own="%d"/></item>'
             % (i['objectid'], i['collid'], el('name', GAMES.get(str(i['objectid']), {}).get('names', [''])[0]),
                i['rating'], i['own']) for i in (user['items'] if user else [])]
    return '<items totalitems="%d">%s</items>' % (len(items), ''.join(items))


def bgg_get(path, query, image):
    q = {k: v[0] for k, v in parse_qs(query).items()}
    m = re.fullmatch(r'/xmlapi/+boardgame/(\d+)(&.*)?', path)  # what follows the id in the path is no parameter
    if m:
        return 200, '<boardgames>%s</boardgames>' % (
            bgg_game(GAMES[m.group(1)], q.get('stats') == '1') if m.group(1) in GAMES else '')
    if re.fullmatch(r'/xmlapi/+search/?', path):
        text = q.get('search', '').lower()
        return 200, '<boardgames>%s</boardgames>' % ''.join(
            '<boardgame objectid="%s">%s%s</boardgame>' % (
                g['id'], el('name', g['names'][0], ' primary="true"'), el('yearpublished', g['year']))
            for g in GAMES.values() if text and any(text in n.lower() for n in g['names']))
    m = re.fullmatch(r'/xmlapi/+collection/([^/]+)', path)
    if m:
        return 200, collection_xml(USERS.get(unquote(m.group(1)).lower()))
    if image in GAMES:
        return 200, png()


def collection_change(user, form):
    """The site's additem / savedata calls, applied to the logged-in user's collection."""
    items, f = user['items'], lambda k: form.get(k, '')
    try:
        objectid, collid = int(f('objectid')), int(f('collid') or 0)
        with LOCK:
            if f('action') == 'additem':
                if not any(i['objectid'] == objectid for i in items):
                    collid = 1 + max([i['collid'] for u in USERS.values() for i in u['items']] + [5000])
                    items.append({'objectid': objectid, 'collid': collid, 'rating': 0, 'own': 0})
                return 200, 'added'
            item = next((i for i in items if collid and i['collid'] == collid), None) or next(
                (i for i in items if i['objectid'] == objectid), None)
            if f('action') != 'savedata' or not item or f('fieldname') not in ('rating', 'status'):
                return 400, 'unknown action, field or item'
            if f('fieldname') == 'rating':
                item['rating'] = float(f('rating') or 0)
            else:
                item['own'] = int(f('own') or 0)
            return 200, 'saved'
    except ValueError:
        return 400, 'bad number'


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    tunnel = None
    timeout = 600  # longer than Mono keeps an idle connection

    def do_CONNECT(self):
        if not TLS:
            return self.reply(501, 'no certificate')
        self.wfile.write(b'HTTP/1.1 200 Connection established\r\n\r\n')
        try:
            self.connection = TLS.wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as e:
            self.close_connection = True
            return self.log_error('TLS handshake failed: %s', e)
        self.tunnel = self.path.rsplit(':', 1)[0].lower()
        self.rfile = self.connection.makefile('rb')
        self.wfile = socketserver._SocketWriter(self.connection)
        self.close_connection = False

    def finish(self):
        super().finish()
        if self.tunnel:
            self.connection.close()

    def reply(self, code, body, headers=()):
        ctype = 'image/png' if isinstance(body, bytes) else 'text/%s; charset=utf-8' % (
            'xml' if body.startswith('<') else 'plain')
        data = body if isinstance(body, bytes) else (
            '<?xml version="1.0" encoding="utf-8"?>\n' * body.startswith('<') + body).encode('utf-8')
        # Chunked: Mono (two connections per proxy) frees a connection on reading the end of a
        # chunked body, but after a Content-Length one only when the stream is closed; MediaDB doesn't.
        head = ['HTTP/1.1 %d %s' % (code, self.responses[code][0]), 'Content-Type: ' + ctype,
                'Transfer-Encoding: chunked'] + ['%s: %s' % h for h in headers]
        head += ['Connection: close'] if self.close_connection else []
        self.wfile.write(('\r\n'.join(head) + '\r\n\r\n').encode('latin-1')
                         + (b'%x\r\n%s\r\n' % (len(data), data) if data else b'') + b'0\r\n\r\n')
        self.log_request(code)

    do_GET = lambda self: self.route('GET')
    do_POST = lambda self: self.route('POST')

    def route(self, method):
        url = urlsplit(self.path)
        host = (self.tunnel or url.hostname or self.headers.get('Host', '')).split(':')[0].lower()
        path, form = url.path, {}
        if method == 'POST':
            body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8', 'replace')
            form = {k: v[0] for k, v in parse_qs(body).items()}
        image = re.fullmatch(r'/images/([\w-]+)\.png', path)
        image = image and image.group(1)
        if host.startswith('ecs.amazonaws.') and method == 'GET':
            if path == '/onca/xml':
                return self.reply(*(amazon_refusal(host, path, url.query) or amazon(host, url.query)))
            if image and (image.upper() in BOOKS or image.upper() in DVDS):
                return self.reply(200, png())
        elif host in ('www.boardgamegeek.com', 'boardgamegeek.com'):
            found = bgg_get(path, url.query, image) if method == 'GET' else None
            if found:
                return self.reply(*found)
            if method == 'POST' and path.rstrip('/') == '/login':
                user = USERS.get(form.get('username', '').lower())
                if not user or user['password'] != form.get('password'):
                    return self.reply(200, 'Invalid username or password.')
                token = secrets.token_hex(16)
                SESSIONS[token] = user
                cookies = [('bggusername', re.sub(r'[^\w.-]', '_', user['name'])),
                           ('bggpassword', secrets.token_hex(8)), ('SessionID', token)]
                return self.reply(200, 'Logged in.', [('Set-Cookie', '%s=%s; Path=/' % c) for c in cookies])
            if method == 'POST' and path == '/geekcollection.php':
                cookies = dict(c.strip().partition('=')[::2] for c in self.headers.get('Cookie', '').split(';'))
                user = SESSIONS.get(cookies.get('SessionID'))
                if not user:
                    return self.reply(403, 'Not logged in.')
                return self.reply(*collection_change(user, form))
        self.reply(404, 'Not found: %s %s %s' % (method, host, path))


def main():
    global TLS
    p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    p.add_argument('--port', type=int, default=int(os.environ.get('MEDIADB_STUB_PORT', 8642)))
    p.add_argument('--cert', default=os.path.join(HERE, '.cert', 'cert.pem'))
    p.add_argument('--key', default=os.path.join(HERE, '.cert', 'key.pem'))
    p.add_argument('--data', default=os.path.join(HERE, 'webstub-data.json'))
    a = p.parse_args()
    load(a.data)
    if os.path.exists(a.cert) and os.path.exists(a.key):
        TLS = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        TLS.load_cert_chain(a.cert, a.key)
    server = ThreadingHTTPServer(('127.0.0.1', a.port), Handler)
    print('webstub listening on 127.0.0.1:%d' % a.port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
