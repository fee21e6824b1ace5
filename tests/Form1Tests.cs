/*
 * Drives the main form through its controls, found by name, and checks the window's initial state,
 * that the login fields survive a close and reopen through the user settings store, and that the
 * grid's top-left cell gets its own event. The login test reads Settings.Default, which other
 * tests also change, so these tests run one at a time.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms のテストは一つずつ実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NicoNicoCommentGetNGCount.Tests
{
    public class Form1Tests
    {
        // 名前でコントロールを探す
        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls and takes the first match; an unknown name gives an
            // empty array, so indexing throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void MainWindowOpens()
        {
            using (var form = new Form1())
            {
                form.Show();
                Assert.Equal("NGカウントチェッカー", form.Text);
                Assert.Equal(16, form.Icon.Width);
                Assert.False(Find<Button>(form, "SearchButton").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void LoginIsRememberedOnNextStart()
        {
            // A fresh ID each run keeps a value left in the store by an earlier run from passing
            // the check.
            string id = "user" + Guid.NewGuid().ToString("N");
            using (var form = new Form1())
            {
                form.Show();
                Find<TextBox>(form, "LoginID_Text").Text = id;
                Find<TextBox>(form, "Password_Text").Text = "pass";
                // Closing the form must be what writes the login to the store, because Reload next
                // reads only from there.
                form.Close();
            }
            // 保存先から読み直す
            Properties.Settings.Default.Reload();
            // パスワードは平文で保存しない
            Assert.NotEqual("pass", Properties.Settings.Default.LoginPass);
            // The second form acts as the next start: both boxes must be filled from the store,
            // and the password must come back as typed even though it is not stored as typed.
            using (var form = new Form1())
            {
                form.Show();
                Assert.Equal(id, Find<TextBox>(form, "LoginID_Text").Text);
                Assert.Equal("pass", Find<TextBox>(form, "Password_Text").Text);
                form.Close();
            }
        }

        // 左上隅のセルのマウスダウンは TopLeftHeaderCellMouseDown を起こし、そこで止まる
        [Fact]
        public void TopLeftCornerRaisesItsOwnEvent()
        {
            using (var form = new Form1())
            {
                form.Show();
                var grid = Find<DataGridViewEx>(form, "dataGridView1");
                int topLeft = 0, mouseDown = 0;
                grid.TopLeftHeaderCellMouseDown += (sender, e) => topLeft++;
                grid.CellMouseDown += (sender, e) => mouseDown++;
                // OnCellMouseDown is protected, so it is called through reflection; row -1 and
                // column -1 address the top-left header cell.
                typeof(DataGridViewEx).GetMethod("OnCellMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(-1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                // Expected 1 and 0: the custom event fires once and the base CellMouseDown is
                // never raised.
                Assert.Equal(new[] { 1, 0 }, new[] { topLeft, mouseDown });
            }
        }
    }
}
