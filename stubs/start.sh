#!/usr/bin/env bash
# 動画サイトのスタブ (site_stub.py) を起動し、それに接続先を向けたプログラムを起動する。
# ビルドのコピーと作業フォルダは stubs/run/。プログラムを閉じるとスタブも止める。
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build src -nologo -v q
coproc STUB { exec python3 -u stubs/site_stub.py 0; }
stub=$STUB_PID
trap 'kill $stub' EXIT
read -r base <&"${STUB[0]}"
echo "stand-in: $base"
rm -rf stubs/run/app && mkdir -p stubs/run && cp -r src/bin/Debug/net48 stubs/run/app
# 接続先をスタブに向ける
sed -i -E "s#https?://(secure|flapi|nmsg)\.nicovideo\.jp/#$base#" stubs/run/app/NicoNicoCommentGetNGCount.exe.config
# ユーザーページを開くブラウザの代役 (browser.sh) を数字のユーザーIDごとに置く
mkdir -p "stubs/run/http:/www.nicovideo.jp/user"
for id in $(grep -o '"user_id": "[0-9]*"' stubs/site_data.json | grep -o '[0-9][0-9]*' | sort -u); do
  cp stubs/browser.sh "stubs/run/http:/www.nicovideo.jp/user/$id"
done
cd stubs/run
mono app/NicoNicoCommentGetNGCount.exe
