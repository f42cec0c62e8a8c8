using System.IO;
using System.Linq;
using System.Windows.Forms;
using 南山代理IP客户端;
using Xunit;

namespace openvpnlb.Tests {
    public class ConnectTests : WindowTest {
        [Fact]
        public void ConnectingWithAKnownAccountHidesToTheTrayAndSavesTheAccount() {
            frmMain form = Open();
            Connect(form, "日本1号 L2TP", "alice", "alice123");

            Assert.Contains("服务器连接成功", Statuses);
            Assert.Empty(Dialogs);
            Assert.False(Find<Button>(form, "butOK").Enabled);
            Assert.True(Find<Button>(form, "butClose").Enabled);
            Assert.False(form.Visible);
            Assert.Equal("飞鸟代理\n", ReadState("rasdial.connected"));
            Assert.Equal("alice", fun.Get_UserId_Config());
            Assert.Equal("alice123", fun.Get_PassWord_Config());
        }

        [Fact]
        public void AWrongPasswordShowsError691AndEnablesTheControlsAgain() {
            frmMain form = Open();
            Connect(form, "香港1号 PPTP", "alice", "wrong");

            string dialog = Assert.Single(Dialogs);
            Assert.StartsWith("拨号失败: 拨号失败，错误代码: 691，", dialog);
            Assert.StartsWith("拨号失败，错误代码: 691，", Statuses.Last());
            Assert.True(Find<Button>(form, "butOK").Enabled);
            Assert.True(Find<TextBox>(form, "txtUserName").Enabled);
            Assert.True(form.Visible);
            Assert.Equal(string.Empty, ReadState("rasdial.connected"));
        }

        [Fact]
        public void DialingAnotherLineUpdatesThePhonebookEntryInPlace() {
            frmMain form = Open();
            Connect(form, "日本1号 L2TP", "alice", "wrong");
            Connect(form, "香港1号 PPTP", "alice", "wrong");

            string phoneBook = File.ReadAllText(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Microsoft", "Network", "Connections", "Pbk", "rasphone.pbk"));
            Assert.Single(phoneBook.Split('\n'), line => line == "[飞鸟代理]");
            Assert.Contains("Device=WAN Miniport (PPTP)\nVpnStrategy=1\nIpPrioritizeRemote=1\nPhoneNumber=hk1.vpn.example\n", phoneBook);
        }

        [Fact]
        public void DisconnectingHangsUpAndResetsTheExpiry() {
            frmMain form = Open();
            Connect(form, "香港1号 PPTP", "alice", "alice123");

            Field<ContextMenuStrip>(form, "contextMenuStrip1").Items["打开主界面ToolStripMenuItem"].PerformClick();
            Assert.True(form.Visible);
            Find<Button>(form, "butClose").PerformClick();
            WaitFor(() => Statuses.Contains("连接已断开"));
            Pump(200);
            Assert.Equal("未连接", Find<Label>(form, "labelExpireValue").Text);
            Assert.Equal(string.Empty, ReadState("rasdial.connected"));
            Assert.True(Find<Button>(form, "butOK").Enabled);
        }

        [Fact]
        public void ForeignOnlyRoutesTheListedBlocksThroughTheGatewayBeforeDialingAndGlobalClearsThem() {
            frmMain form = Open();
            Connect(form, "香港1号 PPTP", "alice", "alice123");
            Assert.Equal(string.Empty, ReadState("routes"));

            Find<RadioButton>(form, "radioButtonProxyForeign").Checked = true;
            WaitFor(() => Statuses.Any(s => s.StartsWith("已使用代理模式：只代理国外")));
            string gateway = RouteHelper.GetDefaultGateway();
            string[] blocks = File.ReadAllLines(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "china_routes.txt"));
            string[] routes = ReadState("routes").Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(blocks.Length, routes.Length);
            Assert.Contains("58.32.0.0 255.224.0.0 " + gateway + " 5", routes);
            Assert.All(routes, route => Assert.EndsWith(" " + gateway + " 5", route));
            Assert.Equal("ForeignOnly", File.ReadAllText(fun.GetConfigFilePath("proxy_mode.ini")));

            Find<RadioButton>(form, "radioButtonProxyGlobal").Checked = true;
            WaitFor(() => Statuses.Last() == "已使用代理模式：全局代理");
            Assert.Equal(string.Empty, ReadState("routes"));
            Assert.Equal("Global", File.ReadAllText(fun.GetConfigFilePath("proxy_mode.ini")));
        }
    }
}
