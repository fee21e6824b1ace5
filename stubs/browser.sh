#!/bin/sh
# ブラウザの代役。Debian の Mono 6.8 は Process.Start(URL) で URL をシェルで開けず、
# 作業フォルダからの相対パスとして URL を実行する (http://www.nicovideo.jp/user/123 なら ./http:/www.nicovideo.jp/user/123)。
# start.sh がスタブのデータの数字のユーザーIDごとにこのファイルをそこへ置く。開くよう頼まれたアドレスを表示する。
echo "browser stand-in: open http:${0##*/http:}"
