/*
 * Checks what frmMain keeps across openings and actions. An account and proxy mode chosen in one
 * window come back in a second window. Picking a line enables and checks only the connection types
 * its name lists. Answering the close prompt with Cancel keeps the window, while No hides it
 * without disposing it.
 */
using System.Linq;
using System.Windows.Forms;
using 南山代理IP客户端;
using Xunit;

namespace openvpnlb.Tests {
    public class StartTests : WindowTest {
        [Fact]
        public void SavedAccountAndProxyModeComeBackOnTheNextStart() {
            frmMain first = Open();
            Assert.True(Find<RadioButton>(first, "radioButtonProxyGlobal").Checked);
            Find<RadioButton>(first, "radioButtonProxyForeign").Checked = true;
            // The config folder is new for each test instance, so the second Open can only read
            // what this test wrote.
            fun.Set_UserInfo_Config("alice", "alice123");

            frmMain second = Open();
            Assert.Equal("alice", Find<TextBox>(second, "txtUserName").Text);
            Assert.Equal("alice123", Find<TextBox>(second, "txtPassWord").Text);
            Assert.True(Find<RadioButton>(second, "radioButtonProxyForeign").Checked);
            Assert.False(Find<RadioButton>(second, "radioButtonProxyGlobal").Checked);
        }

        [Fact]
        public void ChoosingALineEnablesAndChecksTheTypesItNames() {
            frmMain form = Open();
            ComboBox cmbLine = Find<ComboBox>(form, "cmbLine");
            RadioButton pptp = Find<RadioButton>(form, "radioButtonPPTP");
            RadioButton l2tp = Find<RadioButton>(form, "radioButtonL2TP");

            // FindStringExact returns -1 for an unknown name, and setting SelectedIndex to -1
            // would just clear the selection, so a renamed line shows up as failed checks.
            cmbLine.SelectedIndex = cmbLine.FindStringExact("香港1号 PPTP");
            Assert.True(pptp.Enabled && pptp.Checked);
            Assert.False(l2tp.Enabled || l2tp.Checked);

            // With both types allowed, L2TP ends up checked even though PPTP was checked by the
            // previous line.
            cmbLine.SelectedIndex = cmbLine.FindStringExact("美国1号 PPTP/L2TP");
            Assert.True(pptp.Enabled && l2tp.Enabled);
            Assert.True(l2tp.Checked);
            Assert.False(pptp.Checked);
        }

        [Fact]
        public void ClosePromptNoHidesToTheTrayAndCancelKeepsTheWindow() {
            frmMain form = Open();

            // ExitAnswer picks the button AnswerDialogs clicks on the exit dialog. Pump gives the
            // 50 ms timer time to tick while the prompt is open.
            ExitAnswer = DialogResult.Cancel;
            form.Close();
            Pump(300);
            Assert.Single(Dialogs);
            Assert.True(form.Visible);
            Assert.False(form.IsDisposed);

            ExitAnswer = DialogResult.No;
            form.Close();
            Pump(300);
            // The count shows both prompts were the exit dialog and no message box appeared in
            // between.
            Assert.Equal(2, Dialogs.Count);
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);
        }
    }
}
