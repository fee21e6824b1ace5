/*
 * Runs the form against a local Python stub site: the fixture starts the stub once for the class
 * and reads its base address, and each test's constructor points the three connection settings at
 * it. GetData fills the login and video ID and clicks the fetch button, and tests then read the
 * status label, the search button and grid rows through Row. The settings live on the shared
 * Settings.Default, so they stay pointed at the stub for later tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static NicoNicoCommentGetNGCount.Tests.Form1Tests;

namespace NicoNicoCommentGetNGCount.Tests
{
    // テストが起動する動画サイトのスタブ (stubs/site_stub.py)
    public class SiteStub : IDisposable
    {
        private readonly Process process;
        public readonly string BaseUrl;

        public SiteStub()
        {
            // Climbs four folders from the build output folder to reach the stubs folder, so this
            // depends on the output layout.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/site_stub.py");
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.GetFullPath(script) + "\" 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the stub prints its first line; if it exits without printing, BaseUrl
            // is null.
            BaseUrl = process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Ends the stub once every test in the class has run.
            process.Kill();
        }
    }

    public class GetDataTests : IClassFixture<SiteStub>
    {
        /// <summary>
        /// These three settings are application-scoped with getter-only properties, so they are set
        /// through the indexer.
        /// </summary>
        public GetDataTests(SiteStub stub)
        {
            // 接続先をスタブに向ける
            Properties.Settings.Default["LoginUrl"] = stub.BaseUrl + "secure/login?site=niconico";
            Properties.Settings.Default["FlapiUrl"] = stub.BaseUrl + "api/";
            Properties.Settings.Default["MessageServerUrl"] = stub.BaseUrl + "api.json/";
        }

        // ログインして動画のコメントを取得したフォーム
        internal static Form1 GetData(string watchID)
        {
            var form = new Form1();
            form.Show();
            Find<TextBox>(form, "LoginID_Text").Text = "test@example.com";
            Find<TextBox>(form, "Password_Text").Text = "testpass";
            Find<TextBox>(form, "WatchID_Text").Text = watchID;
            // Callers check the status and grid right after this returns, so they expect the fetch
            // to have finished inside the click.
            Find<Button>(form, "GetData").PerformClick();
            return form;
        }

        internal static string[] Row(Form form, int index)
        {
            // Convert.ToString turns an empty (null) cell into "", which is how the empty-cell
            // checks below compare.
            return Find<DataGridView>(form, "dataGridView1").Rows[index].Cells.Cast<DataGridViewCell>()
                .Select(cell => Convert.ToString(cell.Value)).ToArray();
        }

        [Fact]
        public void SmVideoFillsGrid()
        {
            using (var form = GetData("sm9"))
            {
                Assert.Equal("ステータス：表示終了", Find<Label>(form, "Status").Text);
                Assert.True(Find<Button>(form, "SearchButton").Enabled);
                Assert.Equal(6, Find<DataGridView>(form, "dataGridView1").Rows.Count);
                // The date is built with Form1.FromUnixTime and ToString, so it follows the
                // machine's time zone and culture as the form does.
                Assert.Equal(new[] { "3", "3", "00:00:45", Form1.FromUnixTime(1500000200).ToString(), "red big", "すごい",
                                     "-3000", "12345", "", "http://www.nicovideo.jp/user/12345" }, Row(form, 2));
                Assert.Equal("削除済み", Row(form, 3)[8]);
                Assert.Equal("", Row(form, 1)[9]);
            }
        }

        // 公式動画と数字のIDはスレッドキーを取得してから
        [Theory]
        [InlineData("so20000001", 3, "公式きた")]
        [InlineData("1400000002", 4, "チャンネル動画")]
        public void OfficialAndNumericVideosUseThreadKey(string watchID, int rows, string content)
        {
            using (var form = GetData(watchID))
            {
                Assert.Equal("ステータス：表示終了", Find<Label>(form, "Status").Text);
                Assert.Equal(rows, Find<DataGridView>(form, "dataGridView1").Rows.Count);
                // Column 5 of the first row holds the comment text.
                Assert.Equal(content, Row(form, 0)[5]);
            }
        }

        [Fact]
        public void WrongPasswordLeavesGrid()
        {
            using (var form = GetData("sm9"))
            {
                // A second fetch with a bad password must fail at login and keep the six rows from
                // the first fetch.
                Find<TextBox>(form, "Password_Text").Text = "wrong";
                Find<Button>(form, "GetData").PerformClick();
                Assert.Equal("ステータス：ログイン失敗", Find<Label>(form, "Status").Text);
                Assert.Equal(6, Find<DataGridView>(form, "dataGridView1").Rows.Count);
            }
        }

        [Fact]
        public void UnknownVideoFailsToFetch()
        {
            using (var form = GetData("sm404"))
            {
                Assert.Equal("ステータス：コメントデータ取得失敗(2)", Find<Label>(form, "Status").Text);
                // A failed fetch leaves searching disabled.
                Assert.False(Find<Button>(form, "SearchButton").Enabled);
            }
        }

        // 合致しなければそのまま、合致すればそのユーザーだけを1から番号を振り直して表示する
        [Fact]
        public void SearchByUserID()
        {
            using (var form = GetData("sm9"))
            {
                // No match: status says so, the grid keeps its six rows and searching stays
                // enabled.
                Find<TextBox>(form, "SearchID").Text = "99999";
                Find<Button>(form, "SearchButton").PerformClick();
                Assert.Equal("ステータス：検索に合致するユーザーがいませんでした", Find<Label>(form, "Status").Text);
                Assert.Equal(6, Find<DataGridView>(form, "dataGridView1").Rows.Count);
                Assert.True(Find<Button>(form, "SearchButton").Enabled);
                Find<TextBox>(form, "SearchID").Text = "12345";
                Find<Button>(form, "SearchButton").PerformClick();
                Assert.Equal("ステータス：検索終了", Find<Label>(form, "Status").Text);
                Assert.Equal(3, Find<DataGridView>(form, "dataGridView1").Rows.Count);
                // Column 0 is renumbered 1 and 2 for the matches while column 1 keeps 1 and 3,
                // their numbers in the full list.
                Assert.Equal(new[] { "1", "1", "12345" }, new[] { Row(form, 0)[0], Row(form, 0)[1], Row(form, 0)[7] });
                Assert.Equal(new[] { "2", "3", "12345" }, new[] { Row(form, 1)[0], Row(form, 1)[1], Row(form, 1)[7] });
            }
        }

        // ユーザーページのセルをクリックしたときだけアドレスを開く
        [Fact]
        public void UserPageCellOpensAddress()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string record = Path.Combine(folder, "record");
            // Mono は作業フォルダからの相対パスとしてアドレスを実行する: そこに記録するだけの代役を置く
            string browser = Path.Combine(folder, "http:/www.nicovideo.jp/user/12345");
            Directory.CreateDirectory(Path.GetDirectoryName(browser));
            // The script appends its own invoked path ($0) to the record file, so each launch
            // leaves one line.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$0\" >> \"" + record + "\"\n");
            // WaitForExit makes sure the script is executable before any click runs it.
            Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
            string current = Environment.CurrentDirectory;
            // The current folder must be the temp folder for the relative launch to land on the
            // script; finally restores it.
            Environment.CurrentDirectory = folder;
            try
            {
                using (var form = GetData("sm9"))
                {
                    var grid = Find<DataGridView>(form, "dataGridView1");
                    // Sets CurrentCell before calling the protected OnCellClick through
                    // reflection, so the handler sees the clicked cell as current.
                    Action<int, int> click = (row, column) =>
                    {
                        grid.CurrentCell = grid.Rows[row].Cells[column];
                        typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
                    };
                    // Row 1's address cell is empty and column 7 is not the address column, so
                    // only the third click should launch anything.
                    click(1, 9);
                    click(0, 7);
                    click(0, 9);
                    // Polls for up to 50 × 100 ms = 5 s for the first launch, then waits 0.5 s
                    // more so any extra launch would also be recorded.
                    for (int i = 0; i < 50 && !File.Exists(record); i++)
                    {
                        Thread.Sleep(100);
                    }
                    Thread.Sleep(500);
                    // Exactly one line is expected: the script's full path with the address's
                    // double slash, as the clicked cell's address ran.
                    Assert.Equal(new[] { browser.Replace("http:/", "http://") }, File.ReadAllLines(record));
                }
            }
            finally
            {
                Environment.CurrentDirectory = current;
                // Recursive delete removes the script, its folders and the record file.
                Directory.Delete(folder, true);
            }
        }
    }
}
