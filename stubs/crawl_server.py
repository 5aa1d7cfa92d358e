#!/usr/bin/env python3
# Stand-in for the crawl server that the program posts links and uploads to: it takes each POST
# on 127.0.0.1, gunzips a gzip body, prints it, adds it as one JSON line (path, body) to the
# record file and answers 200.
# Usage: python3 stubs/crawl_server.py [port] [record file]   (8765, crawl_record.jsonl)
import gzip, http.server, json, sys

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
RECORD = sys.argv[2] if len(sys.argv) > 2 else "crawl_record.jsonl"


class Handler(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if body[:2] == b"\x1f\x8b":
            body = gzip.decompress(body)
        line = json.dumps({"path": self.path, "body": json.loads(body or b"null")}, ensure_ascii=False)
        print(line, flush=True)
        with open(RECORD, "a", encoding="utf-8") as record:
            record.write(line + "\n")
        self.send_response(200)
        self.end_headers()


http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
