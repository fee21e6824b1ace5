/*
 * Logs in with the entered credentials, fetches the comment list for the entered video ID, fills
 * the grid with one row per comment, and lets the user filter rows by user ID or open a user's
 * page. GetData runs Login first, which stores session cookies in the shared static
 * CookieContainer. GetCommentXMLAsync then reuses that container for its GET requests, picks a
 * request shape from the ID prefix, POSTs a JSON thread request and parses the reply into rows.
 * SearchButton_Click works only on rows already in the grid and is enabled only after a successful
 * load. The login ID and password persist across runs through application settings, with the
 * password encrypted for the current Windows user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace NicoNicoCommentGetNGCount
{
    public partial class Form1 : Form
    {
        // グローバル変数
        public static CookieContainer cc = new CookieContainer();    // CookieContainer
        /// <summary>
        /// Reassigned in GetCommentXMLAsync just before the request that uses it.
        /// </summary>
        public static string url = @"http://flapi.nicovideo.jp/api/getflv/sm30530098";
        /// <summary>
        /// Set from the MessageServerUrl setting before each JSON POST.
        /// </summary>
        public static string url2 = @"";

        // コンストラクタ

        public Form1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Left empty, so clicks on the grid's top-left corner cell have no effect: DataGridViewEx
        /// raises this event in place of its base mouse-down handling.
        /// </summary>
        private void dataGridView1_TopLeftHeaderCellMouseDown(object sender, EventArgs e)
        {
        }
        // フォーム閉じられた時イベント
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, so whatever the boxes hold at that moment, empty text included,
            // replaces the stored values.
            Properties.Settings.Default.LoginID = LoginID_Text.Text;
            // パスワードはユーザーごとに暗号化して保存
            Properties.Settings.Default.LoginPass = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Password_Text.Text), null, DataProtectionScope.CurrentUser));

            // Without this call, both values set above would be lost at exit.
            Properties.Settings.Default.Save();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            LoginID_Text.Text = Properties.Settings.Default.LoginID;
            try
            {
                // Reverses the closing step: Base64 decode, then Unprotect for the current Windows
                // user, then UTF-8 decode. If any of these steps fails, for example under a
                // different user or with a corrupt setting, the catch below leaves the box blank.
                Password_Text.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(Properties.Settings.Default.LoginPass.ToString()), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                // 未保存・復号できない時は空のまま
            }
        }
        // GetDataボタンクリック時
        private async void GetData_ClickAsync(object sender, EventArgs e)
        {
            // Runs before the try, synchronously on the UI thread, so the button stays enabled
            // while logging in. Login catches its own exceptions and reports false.
            bool AdminLogin = Login(LoginID_Text.Text, Password_Text.Text);             //管理者ログインしているか？

            try
            {
                // Disabled for the whole fetch and re-enabled in finally, whether the fetch
                // succeeds, throws or is skipped.
                GetData.Enabled = false;
                if (AdminLogin)
                {
                    // The method contains no await, so it completes synchronously on the UI
                    // thread. It catches all of its own errors and shows them in Status.
                    await GetCommentXMLAsync();
                }
                else
                {
                    this.Status.Text = @"ステータス：ログイン失敗";
                }
            }
            finally
            {
                GetData.Enabled = true;
            }
        }
        // 非同期メソッド
        private async Task GetCommentXMLAsync()
        {
            try
            {
                this.Status.Text = @"ステータス：処理中";
                // Forces an immediate repaint, because the blocking network calls below keep the
                // message loop from painting the new status.
                this.Status.Update();
                // The typed ID is appended as is and becomes the tail of the request path.
                url = Properties.Settings.Default.FlapiUrl + "getflv/" + WatchID_Text.Text;

                //　公式動画：true、一般動画：false
                bool IsOfficialMovie = CheckOfficialMovie(WatchID_Text.Text);

                // Shares the static cookie container, so the session set by Login travels with
                // this request.
                HttpWebRequest req1 = (HttpWebRequest)WebRequest.Create(url);
                req1.CookieContainer = cc;
                req1.Headers[HttpRequestHeader.AcceptLanguage] = "ja";
                String res1;
                using (Stream st1 = req1.GetResponse().GetResponseStream())
                {
                    var enc1 = Encoding.GetEncoding("UTF-8");
                    StreamReader sr1 = new StreamReader(st1, enc1);
                    res1 = sr1.ReadToEnd();
                    sr1.Close();
                    st1.Close();
                }
                // res1をパース
                String[] paras;
                // A field with no '=' passes through the regex below unchanged.
                paras = res1.Split('&');
                for (int i = 0; i < paras.Length; i++)
                {
                    // Keeps only the value of each name=value field. The first group is greedy, so
                    // "a=b=c" becomes "c". Fields are then used by position: index 0 is sent as
                    // the thread and index 5 as user_id.
                    paras[i] = Regex.Replace(paras[i], "(.*)=(.*)", "$2");
                }
                string threadkey = string.Empty;
                string jsonOutPut = string.Empty;
                // 公式動画と一般動画の分岐 
                if (IsOfficialMovie)
                {
                    // 公式動画の場合
                    HttpWebRequest req2 = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.FlapiUrl + "getthreadkey?thread=" + paras[0]);
                    // Official-movie path: a thread key is fetched with the same cookies, using
                    // field 0 as the thread.
                    req2.CookieContainer = cc;
                    req2.Headers[HttpRequestHeader.AcceptLanguage] = "ja";
                    using (Stream st2 = req2.GetResponse().GetResponseStream())
                    {
                        var enc2 = Encoding.GetEncoding("UTF-8");
                        StreamReader sr2 = new StreamReader(st2, enc2);
                        threadkey = sr2.ReadToEnd();
                        sr2.Close();
                        st2.Close();
                    }
                    //GETしたthreadkeyをパース
                    IDictionary<string, string> keys = QueryToDictionary(threadkey);


                    // POSTするJSON整形
                    paras[10] = paras[10].Replace("%7E", "~");
                    // The body is built by concatenation, so values go in verbatim. threadkey and
                    // force_184 come from the thread-key reply and user_id from field 5. A missing
                    // key throws KeyNotFoundException, which the outer catch reports as failure
                    // (2).
                    string json = @"[{
        ""thread"": {
            ""language"": 0,
            ""nicoru"": 0,
            ""scores"": 1,
            ""threadkey"":""" + keys["threadkey"] + @""",
            ""force_184"":""" + keys["force_184"] + @""",
            ""user_id"":""" + paras[5] + @""",
            ""with_global"": 1,
            ""version"": ""20090904"",
            ""thread"": """ + paras[0] + @""",
            ""res_from"": -1000
        }}]";

                    // The POST goes through a separate WebClient that is not given the cookie
                    // container. Its raw reply text is parsed further down.
                    url2 = Properties.Settings.Default.MessageServerUrl;
                    //POST送信
                    using (WebClient wc = new WebClient())
                    {
                        wc.Headers[HttpRequestHeader.ContentType] = "application/json;charset=UTF-8";
                        wc.Headers[HttpRequestHeader.Accept] = "application/json";
                        wc.Encoding = Encoding.UTF8;
                        // UploadString sends the body as UTF-8 JSON and blocks until the whole
                        // reply arrives.
                        jsonOutPut = wc.UploadString(new Uri(url2), json);
                    }

                }
                else if (WatchID_Text.Text.Substring(0, 2).Equals("sm"))
                {
                    // 一般動画の場合(ログイン不要)

                    // POSTするJSON整形
                    paras[10] = paras[10].Replace("%7E", "~");

                    // The "sm" path sends only the thread, with no thread key or user_id, so no
                    // second GET is made.
                    string json = @"[{
        ""thread"": {
            ""language"": 0,
            ""nicoru"": 0,
            ""scores"": 1,
            ""with_global"": 1,
            ""version"": ""20090904"",
            ""thread"": """ + paras[0] + @""",
            ""res_from"": -1000
        }}]";

                    url2 = Properties.Settings.Default.MessageServerUrl;
                    //POST送信
                    using (WebClient wc = new WebClient())
                    {
                        wc.Headers[HttpRequestHeader.ContentType] = "application/json;charset=UTF-8";
                        wc.Headers[HttpRequestHeader.Accept] = "application/json";
                        wc.Encoding = Encoding.UTF8;
                        jsonOutPut = wc.UploadString(new Uri(url2), json);
                    }
                }
                else
                {
                    //ノーマル動画かつログインしてるだけの場合かつFOIDどれも無い場合
                    HttpWebRequest req2 = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.FlapiUrl + "getthreadkey?thread=" + paras[0]);
                    // Reached for any ID that starts with neither "so" nor "sm", such as a bare
                    // number. It repeats the official-movie request sequence.
                    req2.CookieContainer = cc;
                    req2.Headers[HttpRequestHeader.AcceptLanguage] = "ja";
                    using (Stream st2 = req2.GetResponse().GetResponseStream())
                    {
                        var enc2 = Encoding.GetEncoding("UTF-8");
                        StreamReader sr2 = new StreamReader(st2, enc2);
                        threadkey = sr2.ReadToEnd();
                        sr2.Close();
                        st2.Close();
                    }
                    //GETしたthreadkeyをパース
                    IDictionary<string, string> keys = QueryToDictionary(threadkey);


                    // POSTするJSON整形
                    paras[10] = paras[10].Replace("%7E", "~");
                    string json = @"[{
        ""thread"": {
            ""language"": 0,
            ""nicoru"": 0,
            ""scores"": 1,
            ""threadkey"":""" + keys["threadkey"] + @""",
            ""force_184"":""" + keys["force_184"] + @""",
            ""user_id"":""" + paras[5] + @""",
            ""with_global"": 1,
            ""version"": ""20090904"",
            ""thread"": """ + paras[0] + @""",
            ""res_from"": -1000
        }}]";

                    url2 = Properties.Settings.Default.MessageServerUrl;
                    //POST送信
                    using (WebClient wc = new WebClient())
                    {
                        wc.Headers[HttpRequestHeader.ContentType] = "application/json;charset=UTF-8";
                        wc.Headers[HttpRequestHeader.Accept] = "application/json";
                        wc.Encoding = Encoding.UTF8;
                        jsonOutPut = wc.UploadString(new Uri(url2), json);
                    }
                }
                // JSONデータをパース
                try
                {
                    // Errors from here on land in the inner catch and show failure (1). Earlier
                    // errors, such as a too-short ID, a failed request or a missing key, show
                    // failure (2).
                    JArray jArray = JArray.Parse(jsonOutPut);
                    jArray.Remove("thread");
                    jArray.Remove("leaf");

                    // Numbering for the first column, starting at 1.
                    int RowCount = 1;
                    // Old rows are cleared only after the reply has parsed as an array, so a reply
                    // that fails to parse leaves the previous rows in place.
                    dataGridView1.Rows.Clear();
                    string cmntNo = string.Empty;
                    string content = string.Empty;
                    string Vpos = string.Empty;
                    string Date = string.Empty;
                    string Score = string.Empty;
                    string Premium = string.Empty;
                    string Anonymity = string.Empty;
                    string UserID = string.Empty;
                    string mail = string.Empty;
                    string webContent = string.Empty;
                    string deleted = string.Empty;
                    string userMyPage = string.Empty;

                    // Each array element is read as an object. Only properties named "chat" become
                    // rows; every other property is passed over.
                    foreach (JObject itemObject in jArray.Children<JObject>())
                    {
                        foreach (var item in itemObject.Properties())
                        {
                            if (item.Name.Equals("chat"))
                            {
                                cmntNo = (string)item.Value["no"];
                                content = (string)item.Value["content"];
                                Vpos = (string)item.Value["vpos"];
                                // Each vpos unit becomes 100000 ticks, which is 10 ms. So 6000
                                // becomes 60 seconds and is shown as 00:01:00. A missing vpos
                                // makes long.Parse throw, which fails the whole display.
                                TimeSpan span = new TimeSpan(long.Parse(Vpos) * 100000);
                                Vpos = span.ToString();
                                // The date field is read as Unix seconds and shown in local time
                                // through FromUnixTime.
                                Date = Form1.FromUnixTime(long.Parse((string)item.Value["date"])).ToString();
                                Score = (string)item.Value["score"];
                                Premium = (string)item.Value["premium"];
                                Anonymity = (string)item.Value["anonymity"];
                                try
                                {
                                    UserID = (string)item.Value["user_id"];
                                    long temp = 0;
                                    // A link is built only when user_id parses as a whole number.
                                    // Otherwise the link cell stays empty and the click handler
                                    // ignores it.
                                    if (long.TryParse(UserID, out temp))
                                    {
                                        userMyPage = @"http://www.nicovideo.jp/user/" + temp;
                                    }
                                    else { userMyPage = string.Empty; }
                                }
                                catch
                                {

                                }
                                mail = (string)item.Value["mail"];
                                webContent = (string)item.Value["content"];
                                deleted = (string)item.Value["deleted"];
                                // Only the presence of a deleted field matters: any value at all,
                                // zero included, marks the row as deleted.
                                if (deleted == null)
                                {
                                    deleted = "";
                                }
                                else
                                {
                                    deleted = "削除済み";
                                }

                                // The argument order must match the designer's column order. mail
                                // fills the command column and content fills the comment column.
                                dataGridView1.Rows.Add(RowCount, cmntNo, Vpos, Date, mail, webContent, Score, UserID, deleted, userMyPage);
                                // Repaints after each row, since the UI thread is busy inside this
                                // loop.
                                dataGridView1.Update();
                                RowCount++;

                            }
                        }
                    }
                    this.Status.Text = "ステータス：表示終了";
                    // Search is enabled only here, because it filters the rows just loaded.
                    this.SearchButton.Enabled = true;
                }
                catch (Exception)
                {
                    this.Status.Text = "ステータス：コメントデータ取得失敗(1)";
                    this.SearchButton.Enabled = false;

                }

            }
            catch (Exception)
            {
                this.Status.Text = "ステータス：コメントデータ取得失敗(2)";
                this.SearchButton.Enabled = false;
            }
        }
        // クエリーパラメータをDictonaryに変換するメソッド
        public static IDictionary<string, string> QueryToDictionary(string query)
        {
            // Splits on '&', takes the text before the first '=' as the key and the unescaped rest
            // as the value. For example, "threadkey=abc&force_184=1" gives threadkey→abc and
            // force_184→1. A piece without '=' or a repeated key throws.
            return query.Split('&')
                .ToDictionary(
                    source => source.Substring(0, source.IndexOf('=')),
                    source => Uri.UnescapeDataString(source.Substring(source.IndexOf('=') + 1)));
        }

        private bool CheckOfficialMovie(String text)
        {
            // Throws for input shorter than two characters; the caller's catch turns that into a
            // failure status.
            string tempOfficialMoviePatten = text.Substring(0, 2);
            // The comparison is case-sensitive, so "SO123" is not treated as official.
            if (tempOfficialMoviePatten.Equals("so")) //公式動画かどうか true:公式動画　false:一般動画
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        // Unix時間→DateTimeObjectに変換
        public static DateTime FromUnixTime(long unixTime)
        {
            // Example: 0 becomes midnight on 1 January 1970 UTC, shown in the machine's time zone.
            return DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime;
        }

        // Login
        private bool Login(String loginID,String password)
        {
            try
            {
                Hashtable postData = new Hashtable();
                postData["next_url"] = "";
                postData["mail"] = LoginID_Text.Text;
                postData["password"] = Password_Text.Text;

                string url = Properties.Settings.Default.LoginUrl;
                string param = "";
                foreach (string key in postData.Keys)
                {
                    // Each value is percent-escaped, so the ASCII encoding below loses nothing
                    // even for non-ASCII passwords. The body ends with a trailing '&'.
                    param += string.Format("{0}={1}&", key, Uri.EscapeDataString(Convert.ToString(postData[key])));
                }

                byte[] data = Encoding.ASCII.GetBytes(param);

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.Headers[HttpRequestHeader.AcceptLanguage] = "ja";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = data.Length;
                // Cookies set by the login reply go into the shared container, which the later GET
                // requests reuse.
                req.CookieContainer = cc;

                using (Stream st = req.GetRequestStream())
                {
                    st.Write(data, 0, data.Length);
                    st.Close();
                }
                string responseContent;
                using (Stream stream = req.GetResponse().GetResponseStream())
                {
                    var enc = Encoding.GetEncoding("UTF-8");
                    StreamReader sr = new StreamReader(stream, enc);
                    responseContent = sr.ReadToEnd();
                    sr.Close();
                    stream.Close();
                }
                // Success is judged by a fixed phrase appearing in the returned page, not by the
                // status code. Any other page counts as a failed login.
                if (responseContent.Contains("あなた宛のお知らせが届くとここに表示されます。")){
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                // Network and HTTP errors land here. A page without the phrase returns false above
                // instead, and the caller then shows its own status.
                this.Status.Text = "ステータス：ログイン失敗(1)";
                this.SearchButton.Enabled = false;
                return false;
            }
        }
        #region 検索機能
        private void SearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled at once; it is turned back on only when no row matches.
                this.SearchButton.Enabled = false;
                this.Status.Text = "ステータス：検索開始";

                string[] tempArray = new string[dataGridView1.Rows.Count];

                bool[] tempArrayBool = new bool[dataGridView1.Rows.Count];

                bool SearchFinished = false;
                List<string> commentNoList = new List<string>();
                List<string> vposList = new List<string>();
                List<string> dateList = new List<string>();
                List<string> commandList = new List<string>();
                List<string> contentList = new List<string>();
                List<string> ngScoreList = new List<string>();
                List<string> userIDList = new List<string>();
                List<string> deletedList = new List<string>();
                List<string> userPageList = new List<string>();

                int j = 1;
                //行ごとにチェック
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Column 7 is UserID. Cells are indexed by the column's designer position, not
                    // its display order, so columns reordered by the user still read the right
                    // cell.
                    tempArray[i] = Convert.ToString(dataGridView1.Rows[i].Cells[7].Value);
                    // Exact, case-sensitive match. An empty cell converts to "", so an empty
                    // search box matches rows that have no user ID.
                    tempArrayBool[i] = tempArray[i].Equals(SearchID.Text);
                    // Set on the first match and never cleared, so it only records whether any row
                    // matched.
                    if (SearchFinished == false)
                    {
                        if (tempArray[i].Equals(SearchID.Text))
                        {
                            SearchFinished = true;
                        }
                    }
                    // Matching rows are copied out cell by cell before the grid is cleared,
                    // because clearing discards the row objects.
                    if (tempArrayBool[i])
                    {
                        commentNoList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[1].Value));
                        vposList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[2].Value));
                        dateList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[3].Value));
                        commandList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[4].Value));
                        contentList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[5].Value));
                        ngScoreList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[6].Value));
                        userIDList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[7].Value));
                        deletedList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[8].Value));
                        userPageList.Add(Convert.ToString(dataGridView1.Rows[i].Cells[9].Value));
                    }
                }
                if (SearchFinished)
                {
                    // Replaces the full list with the matches, renumbered from 1 through j. The
                    // full list comes back only by fetching again.
                    dataGridView1.Rows.Clear();

                    //trueだったものをデータグリッドビューに表示
                    for (int i = 0; i < commentNoList.Count; i++)
                    {
                        dataGridView1.Rows.Add(j, commentNoList[i], vposList[i], dateList[i], commandList[i],
                                               contentList[i], ngScoreList[i],
                                               userIDList[i], deletedList[i], userPageList[i]);
                        j++;
                    }
                    this.Status.Text = "ステータス：検索終了";
                    // Stays off after a filter, so the next search needs GetData to reload the
                    // grid first.
                    this.SearchButton.Enabled = false;
                    
                }
                else
                {
                    this.Status.Text = "ステータス：検索に合致するユーザーがいませんでした";
                    // Left on so another ID can be tried against the unchanged grid.
                    this.SearchButton.Enabled = true;
                }


            }
            catch (Exception)
            {
                this.Status.Text = "ステータス：検索失敗";
                this.SearchButton.Enabled = false;
            }

        }

        // ユーザーページを開く
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // With MultiSelect off and cell selection mode, this holds just the clicked cell.
            foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
            {
                if (cell.ColumnIndex == 9)
                {
                    // Skips empty link cells, which are written when user_id was not numeric.
                    if (Convert.ToString(dataGridView1.Rows[cell.RowIndex].Cells[9].Value) != "")
                    {
                        // Passes the link text to Process.Start, which opens it with the system's
                        // handler for that URL.
                        Process.Start(Convert.ToString(dataGridView1.Rows[cell.RowIndex].Cells[9].Value));
                    }

                }
            }
        }


        #endregion

    }
}
