using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace openvpnlb.Tests {
    public class MirrorAndExpiryTests : WindowTest {
        [Fact]
        public void LinesAndNewsComeFromTheFirstMirrorThatAnswers() {
            frmMain form = Open();

            ComboBox cmbLine = Find<ComboBox>(form, "cmbLine");
            Assert.Equal(new[] { "请先选择线路连接", "香港1号 PPTP", "日本1号 L2TP", "美国1号 PPTP/L2TP" },
                new[] { 0, 1, 2, 3 }.Select(i => cmbLine.GetItemText(cmbLine.Items[i])));
            Assert.Equal(4, cmbLine.Items.Count);
            Assert.Empty(Dialogs);
            WaitFor(() => Find<WebBrowser>(form, "webBrowserLeftContent").Visible);
            Assert.False(Find<PictureBox>(form, "pictureBox1").Visible);
            Assert.Equal("http://mirror2.example/down/news.html", Field<string>(form, "activeLeftContentUrl"));

            // The news page loads in the panel; a link of it to a local file is not handed to the shell,
            // which would open or run it (under Mono the shell launch fails and throws out of the handler).
            WebBrowser browser = Find<WebBrowser>(form, "webBrowserLeftContent");
            Assert.False(Navigate(browser, "http://mirror2.example/down/news.html").Cancel);
            Assert.True(Navigate(browser, new Uri(Path.Combine(StateDirectory, "notes.txt")).ToString()).Cancel);
        }

        private static WebBrowserNavigatingEventArgs Navigate(WebBrowser browser, string url) {
            WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(new Uri(url), string.Empty);
            typeof(WebBrowser).GetMethod("OnNavigating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser, new object[] { e });
            return e;
        }

        [Fact]
        public void WithEveryMirrorDownTheWarningComesUpAndTheBannerStays() {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try {
                frmMain form = Open();
                Pump(1000);
                Assert.Equal("飞鸟代理IP客户端: 获取服务器列表失败，请检查网络或联系客服。", Assert.Single(Dialogs));
                Assert.Empty(Find<ComboBox>(form, "cmbLine").Items);
                Assert.True(Find<PictureBox>(form, "pictureBox1").Visible);
                Assert.False(Find<WebBrowser>(form, "webBrowserLeftContent").Visible);
            } finally {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Theory]
        [InlineData("alice", "alice123", "2027-12-31 23:59")]
        [InlineData("bob", "bob123", "2027-06-30 12:00")]
        [InlineData("carol", "carol123", "未查询到")]
        public void TheExpiryShowsAfterConnecting(string userName, string password, string expected) {
            frmMain form = Open();
            Connect(form, "香港1号 PPTP", userName, password);

            Assert.Equal(expected, Find<Label>(form, "labelExpireValue").Text);
            string balloon = Field<NotifyIcon>(form, "notifyIcon1").BalloonTipText;
            Assert.Equal(expected == "未查询到" ? string.Empty : "账户到期时间：" + expected, balloon);
        }

        [Fact]
        public void WithNoDatabaseTheExpiryQueryFails() {
            ConnectionStringSettings radius = ConfigurationManager.ConnectionStrings["radius"];
            string connectionString = radius.ConnectionString;
            typeof(ConfigurationElement).GetField(System.Type.GetType("Mono.Runtime") != null ? "readOnly" : "_bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(radius, false);
            radius.ConnectionString = connectionString.Replace("Server=127.0.0.1;", "Server=127.0.0.1;Port=9;");
            try {
                frmMain form = Open();
                Connect(form, "香港1号 PPTP", "alice", "alice123");
                Assert.Equal("查询失败", Find<Label>(form, "labelExpireValue").Text);
            } finally {
                radius.ConnectionString = connectionString;
            }
        }
    }
}
