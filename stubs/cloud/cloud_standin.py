#!/usr/bin/env python3
# Stand-in for the cloud services the program calls (Cognito sign-in, token service, log gateway, ADPD services), on 127.0.0.1 only.
"""Serves the requests the code makes, answering from what it was sent and from the files under data/:

  Cognito (X-Amz-Target AWSCognitoIdentityProviderService.*)  POST /cognito/
      InitiateAuth (USER_SRP_AUTH) -> SALT, SRP_B, SECRET_BLOCK computed from the user's password (data/users.json);
      RespondToAuthChallenge checks PASSWORD_CLAIM_SIGNATURE with the SRP-6a key, gives an IdToken (JWT) with the
      user's roles in custom:claims, or NotAuthorizedException "Incorrect username or password.".
  Token service            POST /v1/tokens            IdToken -> session credentials, service = this gateway
  Gateway (session creds)  PUT  /v2/healthcare/files  -> pre-signed uploadUrl (+ uploadHeaders, s3ObjectKey)
                           PUT  /s3/<key>?X-Amz-Signature=..  stores the bytes when signature and headers match
                           PUT  /v2/healthcare/files/<key>/metadata, POST /v2/healthcare/search,
                           GET  /v2/healthcare/files/<key> (downloadUrl), GET /v1/healthcare/files (list)
  ADPD services            POST /staging/tokens (service key -> serviceToken), POST /staging/ds/downlink (key -> url),
                           GET  /staging/ds/configs|updates|docs (file lists), GET /ds-files/<key> (the file)
"""
import base64, hashlib, hmac, io, json, os, secrets, sys, threading, time, urllib.parse, zipfile
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.abspath(os.environ.get('CLOUD_DATA_DIR') or os.path.join(HERE, 'data'))

N = int('FFFFFFFFFFFFFFFFC90FDAA22168C234C4C6628B80DC1CD129024E088A67CC74020BBEA63B139B22514A08798E3404DDEF9519B3CD3A431B302B0A6DF25F14374FE1356D6D51C245E485B576625E7EC6F44C42E9A637ED6B0BFF5CB6F406B7EDEE386BFB5A899FA5AE9F24117C4B1FE649286651ECE45B3DC2007CB8A163BF0598DA48361C55D39A69163FA8FD24CF5F83655D23DCA3AD961C62F356208552BB9ED529077096966D670C354E4ABC9804F1746C08CA18217C32905E462E36CE3BE39E772C180E86039B2783A2EC07A28FB5C55DF06F4C52C9DE2BCBF6955817183995497CEA956AE515D2261898FA051015728E5A8AAAC42DAD33170D04507A33A85521ABDF1CBA64ECFB850458DBEF0A8AEA71575D060C7DB3970F85A6E1E4C7ABF5AE8CDB0933D71E8C94E04A25619DCEE3D2261AD2EE6BF12FFA06D98A0864D87602733EC86A64521F2B18177B200CBBE117577A615D6C770988C0BAD946E208E24FA074E5AB3143DB5BFCE0FD108E4B82D120A93AD2CAFFFFFFFFFFFFFFFF', 16)
G = 2
SERVICE_API_KEY = 'AKT <SERVICE_API_KEY>'
KMS_KEY_ID = 'standin-kms-key'


def sb(n):
    """A non-negative integer as signed big-endian bytes (a leading zero byte when the top bit is set)."""
    return n.to_bytes(n.bit_length() // 8 + 1, 'big')


def H(b):
    return hashlib.sha256(b).digest()


def hint(b):
    return int.from_bytes(b, 'big')


K = hint(H(sb(N) + sb(G)))


def hkdf16(salt, ikm, info):
    prk = hmac.new(salt, ikm, hashlib.sha256).digest()
    return hmac.new(prk, info + b'\x01', hashlib.sha256).digest()[:16]


def b64url(b):
    return base64.urlsafe_b64encode(b).rstrip(b'=').decode()


class Cloud:
    def __init__(self, port, pool, session_seconds):
        self.port = port
        self.pool = pool  # the part of the pool id after the last '_'
        self.session_seconds = session_seconds
        self.secret = secrets.token_bytes(32)
        self.lock = threading.Lock()
        self.challenges = {}   # SECRET_BLOCK -> SRP state
        self.sessions = {}     # awsAccessKey -> session
        self.service_tokens = set()
        self.objects = {}      # s3 key -> bytes
        self.records = []      # file metadata records
        with open(os.path.join(DATA, 'users.json')) as f:
            self.users = json.load(f)

    @property
    def base(self):
        return 'http://127.0.0.1:%d' % self.port

    def sign(self, text):
        return hmac.new(self.secret, text.encode(), hashlib.sha256).hexdigest()

    # ---- Cognito ----
    def x_for(self, user, password, salt):
        inner = H((self.pool + user + ':' + password).encode())
        return hint(H(sb(salt) + inner))

    def initiate_auth(self, body):
        params = body.get('AuthParameters', {})
        user = params.get('USERNAME', '')
        if body.get('AuthFlow') != 'USER_SRP_AUTH' or 'SRP_A' not in params:
            return 400, {'__type': 'InvalidParameterException', 'message': 'USER_SRP_AUTH with SRP_A expected.'}
        if user not in self.users:
            return 400, {'__type': 'UserNotFoundException', 'message': 'User does not exist.'}
        A = int(params['SRP_A'], 16)
        if A % N == 0:
            return 400, {'__type': 'InvalidParameterException', 'message': 'SRP_A cannot be zero.'}
        salt = secrets.randbits(128) | (1 << 127)
        v = pow(G, self.x_for(user, self.users[user]['password'], salt), N)
        b = secrets.randbits(1024) % N
        B = (K * v + pow(G, b, N)) % N
        block = base64.b64encode(secrets.token_bytes(48)).decode()
        with self.lock:
            self.challenges[block] = {'user': user, 'A': A, 'b': b, 'B': B, 'v': v, 'salt': salt}
        return 200, {'ChallengeName': 'PASSWORD_VERIFIER',
                     'ChallengeParameters': {'USERNAME': user, 'USER_ID_FOR_SRP': user, 'SALT': format(salt, 'x'),
                                             'SRP_B': format(B, 'x'), 'SECRET_BLOCK': block}}

    def respond_to_auth_challenge(self, body):
        resp = body.get('ChallengeResponses', {})
        block = resp.get('PASSWORD_CLAIM_SECRET_BLOCK', '')
        with self.lock:
            ch = self.challenges.pop(block, None)
        if body.get('ChallengeName') != 'PASSWORD_VERIFIER' or ch is None or resp.get('USERNAME') != ch['user']:
            return 400, {'__type': 'NotAuthorizedException', 'message': 'Incorrect username or password.'}
        A, B = ch['A'], ch['B']
        u = hint(H(sb(A) + sb(B)))
        S = pow(A * pow(ch['v'], u, N), ch['b'], N)
        key = hkdf16(sb(u), sb(S), b'Caldera Derived Key')
        msg = self.pool.encode() + ch['user'].encode() + base64.b64decode(block) + resp.get('TIMESTAMP', '').encode()
        expected = hmac.new(key, msg, hashlib.sha256).digest()
        try:
            given = base64.b64decode(resp.get('PASSWORD_CLAIM_SIGNATURE', ''))
        except Exception:
            given = b''
        if not hmac.compare_digest(expected, given):
            return 400, {'__type': 'NotAuthorizedException', 'message': 'Incorrect username or password.'}
        claims = json.dumps({'roles': {'hcr': self.users[ch['user']]['roles']}})
        now = int(time.time())
        header = b64url(json.dumps({'alg': 'HS256', 'typ': 'JWT'}).encode())
        payload = b64url(json.dumps({'sub': ch['user'], 'cognito:username': ch['user'], 'iat': now,
                                     'exp': now + 3600, 'custom:claims': claims}).encode())
        sig = b64url(hmac.new(self.secret, (header + '.' + payload).encode(), hashlib.sha256).digest())
        return 200, {'AuthenticationResult': {'IdToken': header + '.' + payload + '.' + sig, 'AccessToken': secrets.token_hex(16),
                                              'RefreshToken': secrets.token_hex(16), 'TokenType': 'Bearer', 'ExpiresIn': 3600}}

    def id_token_claims(self, token):
        try:
            header, payload, sig = token.split('.')
            good = b64url(hmac.new(self.secret, (header + '.' + payload).encode(), hashlib.sha256).digest())
            if not hmac.compare_digest(good, sig):
                return None
            claims = json.loads(base64.urlsafe_b64decode(payload + '=' * (-len(payload) % 4)))
            return claims if claims['exp'] > time.time() else None
        except Exception:
            return None

    # ---- token service ----
    def issue_session(self, id_token, role):
        claims = self.id_token_claims(id_token)
        if claims is None:
            return 401, {'message': 'Unauthorized'}
        roles = json.loads(claims['custom:claims'])['roles']['hcr']
        if role.get('role') not in roles.get(role.get('organization'), {}).get(role.get('region'), {}).get(role.get('site'), []):
            return 403, {'message': 'Role not granted'}
        access = 'ASIA' + secrets.token_hex(8).upper()
        session = {'awsAccessKey': access, 'awsSecretKey': secrets.token_hex(20), 'awsSessionToken': secrets.token_hex(32),
                   'acsHealthcareId': 'hc-' + hashlib.sha256(claims['sub'].encode()).hexdigest()[:12],
                   'expires': time.time() + self.session_seconds}
        with self.lock:
            self.sessions[access] = session
        return 200, {'awsAccessKey': access, 'awsSecretKey': session['awsSecretKey'], 'awsSessionToken': session['awsSessionToken'],
                     'expiration': time.strftime('%Y-%m-%dT%H:%M:%SZ', time.gmtime(session['expires'])),
                     'acsHealthcareId': session['acsHealthcareId'], 'service': self.base + '/v2'}

    def session_of(self, d):
        s = self.sessions.get(d.get('awsAccessKey') or '')
        if s is None or s['awsSecretKey'] != d.get('awsSecretKey') or s['awsSessionToken'] != d.get('awsSessionToken') \
                or s['acsHealthcareId'] != d.get('acsHealthcareId') or s['expires'] < time.time():
            return None
        return s

    # ---- gateway ----
    def presign(self, kind, key):
        return '%s/s3/%s?X-Amz-Signature=%s' % (self.base, urllib.parse.quote(key, safe=''), self.sign(kind + ':' + key))

    def upload_request(self, body):
        s = self.session_of(dict(body.get('credentials', {}).get('aws', {}), acsHealthcareId=body.get('acsHealthcareId')))
        if s is None:
            return 403, {'message': 'The security token included in the request is invalid or expired'}
        name = os.path.basename(body.get('uploadFilename', ''))
        if not name:
            return 400, {'message': 'uploadFilename missing'}
        key = '%s/%s/%s' % (s['acsHealthcareId'], body.get('participantId', ''), name)
        headers = dict(body.get('uploadHeaders', {}))
        headers.update({'x-amz-server-side-encryption': 'aws:kms', 'x-amz-server-side-encryption-aws-kms-key-id': KMS_KEY_ID})
        with self.lock:
            self.records = [r for r in self.records if r.get('S3ObjectKey') != key]
            self.records.append({'S3ObjectKey': key, 'CreatedBy': s['acsHealthcareId'], 'DeviceID': body.get('deviceId'),
                                 'SubjectID': body.get('participantId'), 'FileName': name, 'uploaded': False})
        return 200, {'uploadUrl': self.presign('PUT', key), 'uploadHeaders': headers, 'sdk': {'aws': {'s3ObjectKey': key}}}

    def s3_put(self, key, query, headers, data):
        if query.get('X-Amz-Signature', [''])[0] != self.sign('PUT:' + key):
            return 403, {'message': 'SignatureDoesNotMatch'}
        if headers.get('x-amz-server-side-encryption') != 'aws:kms' or \
                headers.get('x-amz-server-side-encryption-aws-kms-key-id') != KMS_KEY_ID:
            return 403, {'message': 'Signed headers do not match'}
        with self.lock:
            self.objects[key] = data
            for r in self.records:
                if r['S3ObjectKey'] == key:
                    r['uploaded'] = True
                    r['Size'] = len(data)
        return 200, None

    def metadata(self, key, body):
        if self.session_of(body) is None:
            return 403, {'message': 'expired or invalid credentials'}
        meta = body.get('metadata', {})
        with self.lock:
            for r in self.records:
                if r['S3ObjectKey'] == key:
                    for k, v in meta.items():
                        r[k[5:] if k.startswith('core.') else k] = v
                    return 200, r
        return 404, {'message': 'No such file'}

    def search(self, body):
        s = self.session_of(body)
        if s is None:
            return 403, {'message': 'expired or invalid credentials'}
        clauses = body.get('query', {}).get('value', [])
        with self.lock:
            found = [r for r in self.records if r['uploaded'] and r['CreatedBy'] == s['acsHealthcareId'] and
                     all(c.get('operator') == '==' and str(r.get(c.get('column'))) == str(c.get('value')) for c in clauses)]
        return 200, found

    def download_link(self, key, query):
        if self.session_of({k: v[0] for k, v in query.items()}) is None:
            return 403, {'message': 'expired or invalid credentials'}
        if key not in self.objects:
            return 404, {'message': 'No such file'}
        return 200, {'downloadUrl': '%s/s3/%s?X-Amz-Signature=%s' % (self.base, urllib.parse.quote(key, safe=''), self.sign('GET:' + key))}

    # ---- ADPD services ----
    def ds_list(self, folder):
        root = os.path.join(DATA, folder)
        out = []
        for name in sorted(os.listdir(root)):
            path = os.path.join(root, name)
            if os.path.isdir(path):
                data = self.zip_folder(path)
                name += '.zip'
                mtime = max(os.path.getmtime(os.path.join(d, f)) for d, _, fs in os.walk(path) for f in fs)
            else:
                data = open(path, 'rb').read()
                mtime = os.path.getmtime(path)
            out.append({'Key': folder + '/' + name, 'Size': len(data),
                        'LastModified': time.strftime('%Y-%m-%dT%H:%M:%S.000Z', time.gmtime(mtime)),
                        'ETag': '"%s"' % hashlib.md5(data).hexdigest()})
        return out

    @staticmethod
    def zip_folder(path):
        buf = io.BytesIO()
        with zipfile.ZipFile(buf, 'w') as z:
            for d, _, files in os.walk(path):
                for f in sorted(files):
                    full = os.path.join(d, f)
                    z.write(full, os.path.relpath(full, os.path.dirname(path)))
        return buf.getvalue()

    def ds_file(self, key):
        path = os.path.normpath(os.path.join(DATA, key))
        if not path.startswith(DATA + os.sep):
            return None
        if os.path.isfile(path):
            return open(path, 'rb').read()
        if path.endswith('.zip') and os.path.isdir(path[:-4]):
            return self.zip_folder(path[:-4])
        return None


class Handler(BaseHTTPRequestHandler):
    cloud = None
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        sys.stderr.write('cloud: %s %s\n' % (self.command, self.path))

    def reply(self, code, obj, ctype='application/json'):
        data = b'' if obj is None else (obj if isinstance(obj, bytes) else json.dumps(obj).encode())
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        return self.raw

    def json_body(self):
        raw = self.body()
        try:
            return json.loads(raw.decode() or '{}')
        except ValueError:
            return {}

    def route(self):
        n = int(self.headers.get('Content-Length') or 0)
        self.raw = self.rfile.read(n) if n else b''
        c = self.cloud
        url = urllib.parse.urlsplit(self.path)
        path, query = url.path, urllib.parse.parse_qs(url.query)
        parts = [urllib.parse.unquote(p) for p in path.strip('/').split('/')]
        m = self.command
        target = self.headers.get('X-Amz-Target', '')
        if m == 'POST' and target.startswith('AWSCognitoIdentityProviderService.'):
            op = target.split('.', 1)[1]
            body = self.json_body()
            if op == 'InitiateAuth':
                return self.reply(*c.initiate_auth(body), ctype='application/x-amz-json-1.1')
            if op == 'RespondToAuthChallenge':
                return self.reply(*c.respond_to_auth_challenge(body), ctype='application/x-amz-json-1.1')
            return self.reply(400, {'__type': 'UnknownOperationException', 'message': op})
        if m == 'POST' and path == '/v1/tokens':
            return self.reply(*c.issue_session(self.headers.get('Authorization', ''), self.json_body()))
        if parts[:1] == ['s3'] and len(parts) == 2:
            key = parts[1]
            if m == 'PUT':
                return self.reply(*c.s3_put(key, query, {k.lower(): v for k, v in self.headers.items()}, self.body()))
            if m == 'GET':
                if query.get('X-Amz-Signature', [''])[0] != c.sign('GET:' + key) or key not in c.objects:
                    return self.reply(403, {'message': 'AccessDenied'})
                return self.reply(200, c.objects[key], 'application/octet-stream')
        if parts[:1] in (['v1'], ['v2']) and parts[1:3] == ['healthcare', 'files']:
            if len(parts) == 3 and m == 'PUT':
                return self.reply(*c.upload_request(self.json_body()))
            if len(parts) == 3 and m == 'GET':
                s = c.session_of({k: v[0] for k, v in query.items()})
                if s is None:
                    return self.reply(403, {'message': 'expired or invalid credentials'})
                return self.reply(200, [r for r in c.records if r['CreatedBy'] == s['acsHealthcareId']])
            key = parts[3].replace('\\\\', '\\')
            if len(parts) == 5 and parts[4] == 'metadata' and m == 'PUT':
                return self.reply(*c.metadata(key, self.json_body()))
            if len(parts) == 4 and m == 'GET':
                return self.reply(*c.download_link(key, query))
        if m == 'POST' and parts[:1] == ['v2'] and parts[1:] == ['healthcare', 'search']:
            return self.reply(*c.search(self.json_body()))
        if parts[1:] == ['tokens'] and m == 'POST':
            if self.headers.get('Authorization') != SERVICE_API_KEY:
                return self.reply(401, {'message': 'Unauthorized'})
            token = secrets.token_hex(16)
            c.service_tokens.add(token)
            return self.reply(200, {'serviceToken': token})
        if parts[1:2] == ['ds']:
            if self.headers.get('Authorization') not in c.service_tokens:
                return self.reply(401, {'message': 'Unauthorized'})
            if parts[2:] == ['downlink'] and m == 'POST':
                key = self.json_body().get('key', '')
                return self.reply(200, {'url': '%s/ds-files/%s?X-Amz-Signature=%s' % (c.base, urllib.parse.quote(key), c.sign('DS:' + key))})
            if len(parts) == 3 and m == 'GET' and parts[2] in ('configs', 'updates', 'docs'):
                return self.reply(200, c.ds_list(parts[2]))
        if parts[:1] == ['ds-files'] and m == 'GET':
            key = '/'.join(parts[1:])
            data = c.ds_file(key) if query.get('X-Amz-Signature', [''])[0] == c.sign('DS:' + key) else None
            if data is None:
                return self.reply(404, {'message': 'NoSuchKey'})
            return self.reply(200, data, 'application/octet-stream')
        return self.reply(404, {'message': 'Not found: %s %s' % (m, path)})

    do_GET = do_POST = do_PUT = route


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8443
    session_seconds = int(os.environ.get('CLOUD_SESSION_SECONDS', '3600'))
    Handler.cloud = Cloud(port, os.environ.get('CLOUD_POOL_NAME', 'POOLIDPLACEHOLDER'), session_seconds)
    server = ThreadingHTTPServer(('127.0.0.1', port), Handler)
    print('cloud stand-in on http://127.0.0.1:%d' % port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
