#!/usr/bin/env python3
"""動画サイトのサーバーのスタブ (代役)。127.0.0.1 だけで待ち受ける。
ログイン (サインインサービスは単純な代役)、flapi の getflv と getthreadkey、メッセージサーバー (api.json) を、
site_data.json のアカウントと動画で答える。
使い方: python3 site_stub.py [ポート]  (0 または省略で空きポート)。最初の行に基底 URL を出す。"""
import json
import os
import secrets
import sys
import time
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "site_data.json"), encoding="utf-8") as f:
    DATA = json.load(f)
THREADS = {video["thread"]: video for video in DATA["videos"].values()}
sessions = {}    # セッション → ユーザーID
threadkeys = {}  # 公式動画のスレッド → 発行したキー


class Handler(BaseHTTPRequestHandler):
    def answer(self, body, content_type="text/plain; charset=utf-8", cookie=None):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        if cookie:
            self.send_header("Set-Cookie", cookie)
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")

    def session_user(self):
        for part in self.headers.get("Cookie", "").split(";"):
            name, _, value = part.strip().partition("=")
            if name == "user_session" and value in sessions:
                return sessions[value]
        return None

    def do_POST(self):
        path = urllib.parse.urlparse(self.path).path
        if path == "/secure/login":
            form = urllib.parse.parse_qs(self.body())
            account = DATA["account"]
            if form.get("mail") == [account["mail"]] and form.get("password") == [account["password"]]:
                session = secrets.token_hex(16)
                sessions[session] = account["user_id"]
                return self.answer("<html><body><p>%s</p></body></html>" % DATA["notice"],
                                   "text/html; charset=utf-8", "user_session=%s; Path=/" % session)
            return self.answer("<html><body><p>ログインできませんでした</p></body></html>", "text/html; charset=utf-8")
        if path.rstrip("/") == "/api.json":
            return self.answer(json.dumps(self.thread(json.loads(self.body())[0]["thread"]), ensure_ascii=False),
                               "application/json; charset=utf-8")
        self.send_error(404)

    def do_GET(self):
        url = urllib.parse.urlparse(self.path)
        user = self.session_user()
        if url.path.startswith("/api/getflv/"):
            video_id = url.path[len("/api/getflv/"):]
            video = DATA["videos"].get(video_id)
            if user is None or video is None:
                return self.answer("error=invalid_v1&done=true")
            fields = [("thread_id", video["thread"]), ("video_id", video_id), ("length", 60),
                      ("ms", urllib.parse.quote("http://%s:%d/api/" % self.server.server_address, safe="")),
                      ("is_premium", 0), ("user_id", user), ("nickname", urllib.parse.quote(DATA["account"]["nickname"])),
                      ("time", int(time.time())), ("official", int(video["official"])), ("done", "true"),
                      ("userkey", secrets.token_hex(8))]
            return self.answer("&".join("%s=%s" % field for field in fields))
        if url.path == "/api/getthreadkey":
            thread = urllib.parse.parse_qs(url.query).get("thread", [""])[0]
            if user is None:
                return self.answer("")
            if thread in THREADS and THREADS[thread]["official"]:
                threadkeys[thread] = secrets.token_hex(12)
                return self.answer("threadkey=%s&force_184=1" % threadkeys[thread])
            return self.answer("threadkey=&force_184=")
        self.send_error(404)

    def thread(self, request):
        # スレッドのコメントを返す。公式動画は発行したキーが無ければエラー
        thread = str(request.get("thread"))
        video = THREADS.get(thread)
        if video is None:
            return [{"thread": {"resultcode": 1, "thread": thread}}]
        if video["official"] and request.get("threadkey") != threadkeys.get(thread):
            return [{"thread": {"resultcode": 9, "thread": thread}}]
        comments = video["comments"]
        res_from = int(request.get("res_from", 0))
        comments = comments[res_from:] if res_from < 0 else [c for c in comments if c["no"] >= res_from]
        chats = []
        for comment in comments:
            chat = {"thread": thread}
            chat.update({k: v for k, v in comment.items() if k != "score" or request.get("scores")})
            chats.append({"chat": chat})
        return [{"thread": {"resultcode": 0, "thread": thread, "last_res": len(video["comments"])}}] + chats

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
    print("http://127.0.0.1:%d/" % server.server_address[1], flush=True)
    server.serve_forever()
