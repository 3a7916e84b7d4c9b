#!/usr/bin/env python3
"""Stand-in for Amazon's Product Advertising service and BoardGameGeek's XML API,
used when running and testing MediaDB without network access.

It is an HTTP proxy: point http_proxy at it (stubs/with-stubs.sh does). Plain
http comes as absolute-form requests; https comes as CONNECT, answered inside a
TLS tunnel with a self-signed certificate. Replies are built from the data file;
collection changes made through the site's login/geekcollection.php calls are
kept in memory while the server runs."""
import argparse, json, os, re, secrets, socketserver, ssl, struct, threading, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, unquote_plus, urlsplit
from xml.sax.saxutils import escape, quoteattr

HERE = os.path.dirname(os.path.abspath(__file__))
BOOKS, DVDS, GAMES, USERS, SESSIONS = {}, {}, {}, {}, {}
LOCK = threading.Lock()
TLS = None


def ean13(isbn):
    body = '978' + isbn[:9]
    return body + str(-sum(int(c) * (3 if i % 2 else 1) for i, c in enumerate(body)) % 10)


def load(path):
    d = json.load(open(path, encoding='utf-8'))
    rows = lambda k: [dict(zip(d['fields'][k], r)) for r in d[k]]
    for b in rows('books'):
        b['ean'] = ean13(b['isbn'])
        BOOKS[b['isbn'].upper()] = b
    for v in rows('dvds'):
        DVDS[v['asin'].upper()] = v
    for g in rows('games'):
        GAMES[str(g['id'])] = g
    for name, u in d['users'].items():
        coll = [dict(zip(d['fields']['collection'], r)) for r in u['collection']]
        USERS[name.lower()] = {'name': name, 'password': u['password'], 'items': coll}


def el(tag, val, attrs=''):
    """One element, or nothing when the value is empty (the program cannot read empty ones)."""
    if val in (None, '', 0, []):
        return ''
    if isinstance(val, list):
        return ''.join(el(tag, v, attrs) for v in val)
    return '<%s%s>%s</%s>' % (tag, attrs, escape(str(val)), tag)


def png(w=60, h=80, grey=0xD8):
    """A plain light grey placeholder picture."""
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data))
    raw = (b'\0' + bytes([grey]) * 3 * w) * h
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', w, h, 8, 2, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))


def words_match(query, title):
    return all(w in title.lower() for w in query.lower().split())


# ---- Amazon ----

def amazon_item(host, it):
    if 'asin' in it:
        attrs = (el('Binding', 'DVD') + el('AudienceRating', it['rating'])
                 + el('TheatricalReleaseDate', it['released']) + el('Studio', it['studio'])
                 + el('Title', it['title']) + el('RunningTime', it['minutes'], ' Units="minutes"')
                 + el('Director', it['directors']) + el('Actor', it['actors']) + el('Format', it['formats']))
        asin = it['asin']
    else:
        attrs = (el('Binding', it['binding']) + el('Author', it['authors']) + el('EAN', it['ean'])
                 + el('NumberOfPages', it['pages']) + el('PublicationDate', it['date'])
                 + el('Publisher', it['publisher']) + el('Title', it['title']))
        asin = it['isbn']
    return ('<Item>' + el('ASIN', asin) + '<ItemAttributes>' + attrs + '</ItemAttributes><MediumImage>'
            + el('URL', 'http://%s/images/%s.png' % (host, asin)) + '</MediumImage></Item>')


def amazon(host, query):
    q = {k: v[0] for k, v in parse_qs(query, keep_blank_values=True).items()}
    op = q.get('Operation')
    if op == 'ItemLookup':
        items = []
        for wanted in q.get('ItemId', '').split(','):
            wanted = re.sub(r'[\s-]', '', wanted).upper()
            found = BOOKS.get(wanted) or DVDS.get(wanted) or next(
                (b for b in BOOKS.values() if b['ean'] == wanted), None)
            if found:
                items.append(amazon_item(host, found))
        return 200, '<ItemLookupResponse><Items>%s</Items></ItemLookupResponse>' % ''.join(items)
    if op == 'ItemSearch':
        title = unquote_plus(q.get('Title', ''))  # the program encodes the title twice
        pool = {'Books': BOOKS, 'DVD': DVDS}.get(q.get('SearchIndex'), {})
        hits = sorted((it for it in pool.values() if words_match(title, it['title'])),
                      key=lambda it: it['title'].lower())
        try:
            page = max(1, int(q.get('ItemPage', '1')))
        except ValueError:
            page = 1
        items = ''.join(amazon_item(host, it) for it in hits[(page - 1) * 10:page * 10])
        return 200, ('<ItemSearchResponse><Items><TotalResults>%d</TotalResults><TotalPages>%d</TotalPages>'
                     '%s</Items></ItemSearchResponse>' % (len(hits), (len(hits) + 9) // 10, items))
    return 400, '<Error><Code>InvalidOperation</Code><Message>Unsupported Operation %s</Message></Error>' % escape(str(op))


# ---- BoardGameGeek ----

def bgg_game(g):
    names = ''.join('<name%s>%s</name>' % (' primary="true"' if i == 0 else '', escape(n))
                    for i, n in enumerate(g['names']))
    rank = g['rank'] or 'Not Ranked'
    return ('<boardgame objectid="%s">' % g['id'] + el('yearpublished', g['year'])
            + el('minplayers', g['minplayers']) + el('maxplayers', g['maxplayers'])
            + el('playingtime', g['playtime']) + names + el('boardgamepublisher', g['publishers'])
            + el('boardgamedesigner', g['designers']) + el('boardgamemechanic', g['mechanics'])
            + el('boardgamecategory', g['categories'])
            + el('thumbnail', 'http://www.boardgamegeek.com/images/%s.png' % g['id'])
            + el('description', g['description'])
            + '<statistics page="1"><ratings><ranks><rank type="subtype" id="1" name="boardgame" value=%s/>'
              '</ranks></ratings></statistics></boardgame>' % quoteattr(str(rank)))


def collection_xml(user):
    items = []
    for it in (user['items'] if user else []):
        g = GAMES.get(str(it['objectid']))
        items.append('<item objecttype="thing" objectid="%s" collid="%s">%s<stats rating="%s"/><status own="%d"/></item>'
                     % (it['objectid'], it['collid'], el('name', g and g['names'][0]),
                        '%g' % it['rating'], it['own']))
    return '<items totalitems="%d">%s</items>' % (len(items), ''.join(items))


def session_user(cookie_header):
    for part in (cookie_header or '').split(';'):
        name, _, value = part.strip().partition('=')
        if name == 'SessionID' and value in SESSIONS:
            return USERS.get(SESSIONS[value])
    return None


def collection_change(user, form):
    """The site's additem / savedata calls, applied to the logged-in user's collection."""
    items, f = user['items'], lambda k, d='': form.get(k, d)
    try:
        objectid, collid = int(f('objectid', '0')), int(f('collid', '0') or 0)
    except ValueError:
        return 400, 'bad objectid or collid'
    with LOCK:
        if f('action') == 'additem':
            if not any(i['objectid'] == objectid for i in items):
                new_collid = 1 + max([i['collid'] for u in USERS.values() for i in u['items']] + [5000])
                items.append({'objectid': objectid, 'collid': new_collid, 'rating': 0, 'own': 0})
            return 200, 'added'
        if f('action') != 'savedata':
            return 400, 'unknown action'
        item = next((i for i in items if collid and i['collid'] == collid), None) or next(
            (i for i in items if i['objectid'] == objectid), None)
        if not item:
            return 400, 'item is not in the collection'
        try:
            if f('fieldname') == 'rating':  # the program may send a comma as decimal separator
                item['rating'] = float(f('rating', '0').replace(',', '.') or 0)
            elif f('fieldname') == 'status':
                item['own'] = int(f('own', '0') or 0)
            else:
                return 400, 'unknown fieldname'
        except ValueError:
            return 400, 'bad value'
        return 200, 'saved'


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    tunnel = None
    timeout = 60

    def do_CONNECT(self):
        if not TLS:
            return self.reply(501, 'no certificate configured', 'text/plain')
        self.wfile.write(b'HTTP/1.1 200 Connection established\r\n\r\n')
        try:
            self.connection = TLS.wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as e:
            self.log_error('TLS handshake failed: %s', e)
            self.close_connection = True
            return
        self.tunnel = self.path.rsplit(':', 1)[0].lower()
        self.rfile = self.connection.makefile('rb')
        self.wfile = socketserver._SocketWriter(self.connection)
        self.close_connection = False

    def finish(self):
        super().finish()
        if self.tunnel:
            self.connection.close()

    def reply(self, code, body, ctype='text/xml; charset=utf-8', headers=()):
        data = body if isinstance(body, bytes) else body.encode('utf-8')
        if ctype.startswith('text/xml'):
            data = b'<?xml version="1.0" encoding="utf-8"?>\n' + data
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        for h in headers:
            self.send_header(*h)
        self.send_header('Connection', 'close')
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.route('GET')

    def do_POST(self):
        self.route('POST')

    def route(self, method):
        url = urlsplit(self.path)
        host = (self.tunnel or url.hostname or self.headers.get('Host', '')).split(':')[0].lower()
        path = url.path
        form = {}
        if method == 'POST':
            body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8', 'replace')
            form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
        image = re.fullmatch(r'/images/([\w-]+)\.png', path)
        if host.startswith('ecs.amazonaws.'):
            if method == 'GET' and path == '/onca/xml':
                return self.reply(*amazon(host, url.query))
            if method == 'GET' and image and image.group(1).upper() in {**BOOKS, **DVDS}:
                return self.reply(200, png(), 'image/png')
        elif host in ('www.boardgamegeek.com', 'boardgamegeek.com'):
            if method == 'GET':
                return self.bgg_get(path, url.query, image)
            if path.rstrip('/') == '/login':
                user = USERS.get(form.get('username', '').lower())
                if not user or user['password'] != form.get('password'):
                    return self.reply(200, 'Invalid username or password.', 'text/plain')
                token = secrets.token_hex(16)
                with LOCK:
                    SESSIONS[token] = user['name'].lower()
                cookies = [('bggusername', re.sub(r'[^\w.-]', '_', user['name'])),
                           ('bggpassword', secrets.token_hex(8)), ('SessionID', token)]
                return self.reply(200, 'Logged in.', 'text/plain',
                                  [('Set-Cookie', '%s=%s; Path=/' % c) for c in cookies])
            if path == '/geekcollection.php':
                user = session_user(self.headers.get('Cookie'))
                if not user:
                    return self.reply(403, 'Not logged in.', 'text/plain')
                return self.reply(*collection_change(user, form), 'text/plain')
        self.reply(404, 'Not found: %s %s' % (host, path), 'text/plain')

    def bgg_get(self, path, query, image):
        m = re.fullmatch(r'/xmlapi/+boardgame/([\d,]+)(&.*)?', path)
        if m:
            games = [GAMES[i] for i in m.group(1).split(',') if i in GAMES]
            return self.reply(200, '<boardgames>%s</boardgames>' % ''.join(map(bgg_game, games)))
        if re.fullmatch(r'/xmlapi/+search/?', path):
            m = re.search(r'(?:^|&)search=(.*)', query)  # not encoded by the program: take the rest
            text = unquote(m.group(1)).lower() if m else ''
            hits = [g for g in GAMES.values() if text and any(text in n.lower() for n in g['names'])]
            return self.reply(200, '<boardgames>%s</boardgames>' % ''.join(
                '<boardgame objectid="%s">%s%s</boardgame>' % (g['id'], el('name', g['names'][0], ' primary="true"'),
                                                               el('yearpublished', g['year'])) for g in hits))
        m = re.fullmatch(r'/xmlapi/+collection/([^/]+)', path)
        if m:
            return self.reply(200, collection_xml(USERS.get(unquote(m.group(1)).lower())))
        if image and image.group(1) in GAMES:
            return self.reply(200, png(), 'image/png')
        self.reply(404, 'Not found: %s' % path, 'text/plain')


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
