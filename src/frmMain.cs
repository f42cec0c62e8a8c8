/*
 * Runs the main window of a Windows VPN client: it fetches a line list from the first reachable
 * XML mirror and lets the user pick a line, protocol and route mode. It then dials either a
 * Windows PPTP/L2TP entry through VPNHelper or OpenVPN behind a local obfsproxy. Click handlers
 * read control values on the UI thread and hand slow work to background threads, which report back
 * through delegate fields assigned in frmMain_Load. Shared fields such as vpnConnected,
 * suppressOpenVpnExitError and localGatewayBeforeConnect tie the dialing, output-parsing, exit and
 * route-mode paths together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using openvpnlb;
using 南山代理IP客户端;

namespace openvpnlb {
    public class frmMain : Form {
        private const string ProxyModeConfigFileName = "proxy_mode.ini";
        /// <summary>
        /// Attribute ids passed to DwmSetWindowAttribute by ApplyDarkTitleBar, one for the caption
        /// background and one for the caption text colour, each given as a 4-byte colour value.
        /// </summary>
        private const int DwmwaCaptionColor = 35;
        private const int DwmwaTextColor = 36;

        /// <summary>
        /// The returned HRESULT is never examined, and ApplyDarkTitleBar wraps both calls in a
        /// catch, so a failing call only leaves the default title bar in place.
        /// </summary>
        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        public delegate void Updatenotify(int state);
        /// <summary>
        /// Order matters here. The proxy-mode radio buttons exist only after InitializeComponent,
        /// and LoadProxyModeConfig runs while isLoadingProxyMode is still true from its field
        /// initializer. The CheckedChanged handlers it triggers therefore save the file but skip
        /// any route work. Clearing the flag last turns later user clicks into live route changes.
        /// </summary>
        public frmMain() {
            InitializeComponent();
            ApplyModernChrome();
            LoadProxyModeConfig();
            txtUserName.Text = fun.Get_UserId_Config();
            txtPassWord.Text = fun.Get_PassWord_Config();
            isLoadingProxyMode = false;
        }

        /// <summary>
        /// DWM colours need a real window handle, so the title bar is styled here rather than in
        /// the constructor. This also reapplies the colours if the handle is ever recreated.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            ApplyDarkTitleBar();
        }
        #region 更新状态栏的动态委托

        /// <summary>
        /// The delegate fields in this region stay null until frmMain_Load assigns them. Worker
        /// threads pass them to Invoke or BeginInvoke, so any path that uses them must run after
        /// Load.
        /// </summary>
        public delegate void UpdatetoolStripStatusLabelText(string msg);
        public UpdatetoolStripStatusLabelText updatetoolstripstatusLabeltext;

        //动态更新状态栏的方法
        public void UpdatetoolStripStatusLabelTextMethod(string msg) {
            if (string.IsNullOrWhiteSpace(msg)) {
                msg = "未知状态";
            }

            msg = System.Text.RegularExpressions.Regex.Replace(msg, @"\s+", " ").Trim();
            if (string.IsNullOrWhiteSpace(msg)) {
                msg = "未知状态";
            }
            if (msg.Length > 160) {
                msg = msg.Substring(0, 160) + "...";
            }

            toolStripStatusLabel2.Text = msg;
            toolStripStatusLabel2.ToolTipText = msg;

        }

        /// <summary>
        /// Uses the synchronous Invoke so a worker's status updates appear in call order. Before
        /// the handle exists the message is dropped, which also keeps Invoke from throwing during
        /// startup.
        /// </summary>
        private void SetStatusText(string msg) {
            if (!IsHandleCreated)
                return;
            if (InvokeRequired) {
                Invoke(updatetoolstripstatusLabeltext, msg);
            } else {
                UpdatetoolStripStatusLabelTextMethod(msg);
            }
        }

        /// <summary>
        /// The status bar is updated first. Off the UI thread the warning box is then queued with
        /// BeginInvoke, so the dialing worker does not block while the modal box is open.
        /// </summary>
        private void ShowDialError(string msg) {
            SetStatusText(msg);
            if (!IsHandleCreated)
                return;
            if (InvokeRequired) {
                BeginInvoke((MethodInvoker)delegate () {
                    MessageBox.Show(this, msg, "拨号失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                });
            } else {
                MessageBox.Show(this, msg, "拨号失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public delegate void UpdatebutTapStatusText(string msg);
        public UpdatebutTapStatusText updatebuttapstatustext;
        /// <summary>
        /// butTapStatus is a zero-size button, so the visible text lives on button5; both are kept
        /// in step.
        /// </summary>
        public void UpdatebutTapStatusTextMethod(string msg) {
            butTapStatus.Text = msg;
            button5.Text = msg;
        }

        public delegate void UpdatebutTapStatusEnable(bool s);
        public UpdatebutTapStatusEnable updatebuttapstatusenable;
        public void UpdatebutTapStatusEnableMethod(bool s) {
            butTapStatus.Enabled = s;
            button5.Enabled = s;
        }

        public delegate void UpdatebutOKEnable(bool s);
        public UpdatebutOKEnable updatebutokenable;
        /// <summary>
        /// Button colours depend on Enabled, so every enable change is followed by a style refresh.
        /// </summary>
        public void UpdatebutOKEnableMethod(bool s) {
            butOK.Enabled = s;
            RefreshConnectionButtonStyles();
        }

        public delegate void ConnecttoServer(bool isopenvpn);
        public ConnecttoServer connecttoserver;
        public void ConnecttoServerMethod(bool isopenvpn) {
        }

        public delegate void DisConnecttoServer(bool isopenvpn);
        public DisConnecttoServer disconnecttoserver;
        public void DisConnecttoServerMethod(bool isopenvpn) {
        }

        public delegate void UpdateControlsEnableorDisable(bool isEnabled);
        public UpdateControlsEnableorDisable updatecontrolsenableordisable;
        /// <summary>
        /// True puts the form in its idle state: inputs and connect are enabled and disconnect is
        /// disabled. False is the connecting or connected state and flips all of them. Protocol
        /// radios follow the flag, while the proxy-mode radios are always enabled so the route mode
        /// can be switched during a session.
        /// </summary>
        public void UpdateControlsEnableorDisableMethod(bool isEnabled) {
            butTapStatus.Enabled = isEnabled;
            butOK.Enabled = isEnabled;
            butClose.Enabled = !isEnabled;
            txtUserName.Enabled = isEnabled;
            txtPassWord.Enabled = isEnabled;
            cmbLine.Enabled = isEnabled;

            foreach (Control c in panel1.Controls) {
                RadioButton r = c as RadioButton;
                if (r == null)
                    continue;
                r.Enabled = isEnabled;
                c.Invalidate();
            }

            foreach (Control c in panelProxyMode.Controls) {
                RadioButton r = c as RadioButton;
                r.Enabled = true;
                c.Invalidate();
            }
            RefreshConnectionButtonStyles();
        }

        public Updatenotify updatenotify;
        /// <summary>
        /// State codes used by this form are 0 for idle or failed, 1 for dialing and 2 for
        /// connected. Only state 2 has a visible effect: the window is minimized and hidden,
        /// leaving the tray icon as the way back.
        /// </summary>
        public void UpdatenotifyMethod(int state) {
            switch (state) {
                case 0:
                    notifyIcon1.Icon = notifyIcon1.Icon;
                    break;
                case 1:
                    notifyIcon1.Icon = notifyIcon1.Icon;
                    break;
                case 2:
                    notifyIcon1.Icon = notifyIcon1.Icon;
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    this.Hide();
                    break;
                case 3:
                    notifyIcon1.Icon = notifyIcon1.Icon;
                    break;
                default:
                    notifyIcon1.Icon = notifyIcon1.Icon;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The running OpenVPN process of the current session; its Exited and output handlers drive
        /// success and failure reporting.
        /// </summary>
        private Process process;
        /// <summary>
        /// The obfsproxy helper started before OpenVPN on a random local SOCKS port.
        /// </summary>
        private Process obfsProxyProcess;
        /// <summary>
        /// Held by the connect worker around disconnect, wait and reconnect, so two quick clicks on
        /// the connect button run their sequences one after another instead of interleaving.
        /// </summary>
        private readonly object connectionLock = new object();
        /// <summary>
        /// Set before any deliberate OpenVPN teardown so openvpnExited does not report the
        /// resulting non-zero exit as a second failure; cleared at the start of each OpenVPN dial.
        /// </summary>
        private bool suppressOpenVpnExitError = false;
        /// <summary>
        /// Makes sure the selected route mode is applied once per OpenVPN session, even if several
        /// output lines count as completion.
        /// </summary>
        private bool openVpnRoutesApplied = false;
        /// <summary>
        /// Gates live switching to foreign-only mode: radioButtonProxyForeign_CheckedChanged
        /// changes routes only while this is true.
        /// </summary>
        private bool vpnConnected = false;
        /// <summary>
        /// Set by the background installer started from radioButtonOvpn_CheckedChanged, so a second
        /// install cannot start while one is running.
        /// </summary>
        private bool tapInstallInProgress = false;
        /// <summary>
        /// Default gateway read just before dialing, while traffic still leaves through the local
        /// network. Foreign-only routing uses it as the next hop for traffic that bypasses the
        /// tunnel.
        /// </summary>
        private string localGatewayBeforeConnect = string.Empty;
        /// <summary>
        /// Last non-blank OpenVPN output line with whitespace collapsed; openvpnExited uses it to
        /// explain a non-zero exit.
        /// </summary>
        private string lastOpenVpnOutput = string.Empty;
        /// <summary>
        /// Mirrors for the left-side news page, probed in array order; the first one that answers
        /// is used.
        /// </summary>
        private static readonly string[] LeftContentUrls = {
            "http://mirror1.example/down/news.html",
            "http://mirror2.example/down/news.html",
            "http://mirror3.example:81/down/news.html"
        };
        /// <summary>
        /// Mirrors for the XML line list, tried in array order by LoadServerList.
        /// </summary>
        private static readonly string[] ServerListUrls = {
            "http://mirror1.example/down/lines.xml",
            "http://mirror2.example/down/lines.xml",
            "http://mirror3.example:81/down/lines.xml"
        };
        /// <summary>
        /// Mirror that answered most recently, reused when the banner handler navigates.
        /// </summary>
        private string activeLeftContentUrl = string.Empty;
        /// <summary>
        /// True only while the constructor restores the saved proxy mode.
        /// </summary>
        private bool isLoadingProxyMode = true;
        /// <summary>
        /// One-shot permission for the next navigation the embedded browser raises;
        /// webBrowserLeftContent_Navigating consumes it.
        /// </summary>
        private bool leftContentInternalNavigation = false;
        /// <summary>
        /// Created lazily by InitializeLeftContentSync and never replaced, so repeated calls do not
        /// stack Tick handlers.
        /// </summary>
        private System.Windows.Forms.Timer leftContentRefreshTimer;

        #region Form控件函数

        /// <summary>
        /// Applies the dark palette to every control and wires the browser events. The banner is
        /// looked for in a Resources folder under the base directory, then beside the executable.
        /// If neither file exists, the picture box keeps its flat background. Each browser handler
        /// is removed before it is added, so calling this twice leaves exactly one subscription.
        /// The banner's click handler is left detached.
        /// </summary>
        private void ApplyModernChrome() {
            Color darkBackground = Color.FromArgb(22, 27, 34);
            Color panelBackground = Color.FromArgb(31, 38, 49);
            Color controlBackground = Color.FromArgb(39, 49, 63);
            Color accentColor = Color.FromArgb(34, 197, 94);
            Color accentHoverColor = Color.FromArgb(22, 163, 74);
            Color accentPressedColor = Color.FromArgb(21, 128, 61);
            Color secondaryColor = Color.FromArgb(71, 85, 105);
            Color secondaryHoverColor = Color.FromArgb(86, 101, 124);
            Color accentTextColor = Color.White;
            Color textColor = Color.White;
            Color mutedTextColor = Color.FromArgb(71, 85, 105);
            Color inputBackColor = Color.FromArgb(15, 23, 42);
            Color navyColor = Color.FromArgb(15, 23, 42);
            Color statusBackColor = Color.FromArgb(15, 23, 42);
            Color gridBorderColor = Color.FromArgb(51, 65, 85);
            Color gridAlternateColor = Color.FromArgb(30, 41, 59);

            BackColor = darkBackground;
            splitContainer1.BackColor = darkBackground;
            splitContainer1.Panel1.BackColor = statusBackColor;
            splitContainer1.Panel2.BackColor = darkBackground;

            string bannerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "network-banner.png");
            if (!File.Exists(bannerPath)) {
                bannerPath = Path.Combine(Application.StartupPath, "network-banner.png");
            }
            if (File.Exists(bannerPath)) {
                pictureBox1.BackgroundImage = Image.FromFile(bannerPath);
                pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            }
            pictureBox1.Cursor = Cursors.Default;
            pictureBox1.Click -= pictureBox1_Click;
            webBrowserLeftContent.Navigating -= webBrowserLeftContent_Navigating;
            webBrowserLeftContent.Navigating += webBrowserLeftContent_Navigating;
            webBrowserLeftContent.NewWindow -= webBrowserLeftContent_NewWindow;
            webBrowserLeftContent.NewWindow += webBrowserLeftContent_NewWindow;

            groupBox1.BackColor = panelBackground;
            groupBox1.ForeColor = textColor;
            if (groupBox1 is ModernGroupBox modernGroup) {
                modernGroup.BorderColor = Color.FromArgb(55, 65, 81);
                modernGroup.HeaderColor = textColor;
            }

            statusStrip1.BackColor = statusBackColor;
            toolStripStatusLabel1.BackColor = statusStrip1.BackColor;
            toolStripStatusLabel2.BackColor = statusStrip1.BackColor;
            toolStripStatusLabel1.ForeColor = textColor;
            toolStripStatusLabel2.ForeColor = textColor;

            ApplyDarkTrayMenu(controlBackground, gridBorderColor, textColor);
            // The start and stop colours set here are overwritten by RefreshConnectionButtonStyles
            // at the end, which picks them from each button's Enabled state.
            ApplyModernButton(butOK, accentColor, accentHoverColor, accentPressedColor, Color.Transparent, accentTextColor, 10);
            ApplyModernButton(butClose, secondaryColor, secondaryHoverColor, gridAlternateColor, mutedTextColor, textColor, 10);
            ApplyModernButton(button1, controlBackground, gridBorderColor, gridAlternateColor, mutedTextColor, textColor, 7);
            ApplyModernButton(button2, controlBackground, gridBorderColor, gridAlternateColor, mutedTextColor, textColor, 7);
            ApplyModernButton(button3, controlBackground, gridBorderColor, gridAlternateColor, mutedTextColor, textColor, 7);
            ApplyModernButton(button4, controlBackground, gridBorderColor, gridAlternateColor, mutedTextColor, textColor, 7);
            ApplyModernButton(button5, controlBackground, gridBorderColor, gridAlternateColor, mutedTextColor, textColor, 7);
            ApplyModernButton(button6, controlBackground, gridBorderColor, gridAlternateColor, mutedTextColor, textColor, 7);
            ApplyModernButton(button7, controlBackground, gridBorderColor, gridAlternateColor, mutedTextColor, textColor, 7);
            ApplyModernButton(button8, controlBackground, gridBorderColor, gridAlternateColor, mutedTextColor, textColor, 7);

            foreach (Label label in new[] { label1, label2, label3, label4, labelProxyMode, labelExpireTitle }) {
                label.ForeColor = textColor;
                label.BackColor = panelBackground;
            }
            labelExpireValue.ForeColor = textColor;
            labelExpireValue.BackColor = panelBackground;
            // Disabled radio text is forced to white so unavailable protocols stay readable on the
            // dark panel.
            foreach (RadioButton radioButton in new RadioButton[] { radioButtonPPTP, radioButtonL2TP, radioButtonOvpn, radioButtonProxyGlobal, radioButtonProxyForeign }) {
                radioButton.ForeColor = textColor;
                radioButton.BackColor = panelBackground;
                if (radioButton is ModernRadioButton modernRadioButton) {
                    modernRadioButton.DisabledForeColor = Color.White;
                    modernRadioButton.AccentColor = accentColor;
                    modernRadioButton.BorderColor = Color.FromArgb(100, 116, 139);
                }
            }

            panel1.BackColor = panelBackground;
            panelProxyMode.BackColor = panelBackground;
            txtUserName.BackColor = inputBackColor;
            txtPassWord.BackColor = inputBackColor;
            txtUserName.ForeColor = textColor;
            txtPassWord.ForeColor = textColor;
            txtPassWord.UseSystemPasswordChar = true;
            cmbLine.BackColor = inputBackColor;
            cmbLine.ForeColor = textColor;
            RefreshConnectionButtonStyles();
        }

        /// <summary>
        /// Start is green when enabled and grey otherwise. Stop is red while enabled, which is the
        /// connected state, and slate when idle. Invalidate makes ModernButton repaint with the new
        /// colours at once.
        /// </summary>
        private void RefreshConnectionButtonStyles() {
            Color startBack = Color.FromArgb(34, 197, 94);
            Color startHover = Color.FromArgb(22, 163, 74);
            Color startPressed = Color.FromArgb(21, 128, 61);
            Color startDisabled = Color.FromArgb(75, 85, 99);
            Color startDisabledHover = Color.FromArgb(75, 85, 99);
            Color stopBack = Color.FromArgb(220, 38, 38);
            Color stopActiveHover = Color.FromArgb(185, 28, 28);
            Color stopActivePressed = Color.FromArgb(153, 27, 27);
            Color secondaryBack = Color.FromArgb(71, 85, 105);
            Color secondaryHover = Color.FromArgb(86, 101, 124);
            Color textColor = Color.White;

            if (butOK.Enabled) {
                ApplyModernButton(butOK, startBack, startHover, startPressed, Color.Transparent, textColor, 10);
            } else {
                ApplyModernButton(butOK, startDisabled, startDisabledHover, startDisabled, Color.Transparent, textColor, 10);
            }

            if (butClose.Enabled) {
                ApplyModernButton(butClose, stopBack, stopActiveHover, stopActivePressed, Color.Transparent, textColor, 10);
            } else {
                ApplyModernButton(butClose, secondaryBack, secondaryHover, Color.FromArgb(51, 65, 85), Color.FromArgb(71, 85, 105), textColor, 10);
            }

            butOK.Invalidate();
            butClose.Invalidate();
        }

        /// <summary>
        /// ToWin32 turns each Color into the BGR integer layout DWM expects. The return value is
        /// ignored and exceptions are swallowed, so a failed call just keeps the default title bar.
        /// </summary>
        private void ApplyDarkTitleBar() {
            if (!IsHandleCreated)
                return;
            try {
                int captionColor = ColorTranslator.ToWin32(Color.FromArgb(15, 23, 42));
                int textColor = ColorTranslator.ToWin32(Color.White);
                DwmSetWindowAttribute(Handle, DwmwaCaptionColor, ref captionColor, Marshal.SizeOf(typeof(int)));
                DwmSetWindowAttribute(Handle, DwmwaTextColor, ref textColor, Marshal.SizeOf(typeof(int)));
            } catch {
            }
        }

        /// <summary>
        /// The professional renderer with ModernMenuColorTable supplies the menu background and
        /// highlight colours. Item colours are set one by one because each item keeps its own
        /// values.
        /// </summary>
        private void ApplyDarkTrayMenu(Color backColor, Color selectedColor, Color textColor) {
            contextMenuStrip1.BackColor = backColor;
            contextMenuStrip1.ForeColor = textColor;
            contextMenuStrip1.RenderMode = ToolStripRenderMode.Professional;
            contextMenuStrip1.Renderer = new ToolStripProfessionalRenderer(new ModernMenuColorTable(backColor, selectedColor));
            foreach (ToolStripItem item in contextMenuStrip1.Items) {
                item.BackColor = backColor;
                item.ForeColor = textColor;
            }
        }

        /// <summary>
        /// The timer fires every 600000 ms, ten minutes, and each tick reloads the page. The first
        /// load runs immediately rather than waiting for a tick.
        /// </summary>
        private void InitializeLeftContentSync() {
            if (leftContentRefreshTimer == null) {
                leftContentRefreshTimer = new System.Windows.Forms.Timer();
                leftContentRefreshTimer.Interval = 600000;
                leftContentRefreshTimer.Tick += leftContentRefreshTimer_Tick;
            }
            leftContentRefreshTimer.Start();
            LoadLeftContent();
        }

        private void leftContentRefreshTimer_Tick(object sender, EventArgs e) {
            LoadLeftContent();
        }

        /// <summary>
        /// Probing mirrors can take several timeouts, so it runs on the thread pool and only the
        /// result is marshalled back. If the form has no handle yet, the result is dropped. With a
        /// reachable mirror the browser is shown and either navigated, when its URL differs, or
        /// fully refreshed. With none, the banner picture is shown instead.
        /// </summary>
        private void LoadLeftContent() {
            ThreadPool.QueueUserWorkItem(delegate {
                string availableUrl = GetFirstAvailableUrl(LeftContentUrls);
                if (!IsHandleCreated)
                    return;
                BeginInvoke((MethodInvoker)delegate {
                    if (!string.IsNullOrEmpty(availableUrl)) {
                        activeLeftContentUrl = availableUrl;
                        webBrowserLeftContent.Visible = true;
                        pictureBox1.Visible = false;
                        webBrowserLeftContent.BringToFront();
                        if (webBrowserLeftContent.Url == null || !IsSameUrl(webBrowserLeftContent.Url.ToString(), availableUrl)) {
                            // Marks this navigation as internal so the Navigating handler lets it
                            // through instead of sending it to the external browser.
                            leftContentInternalNavigation = true;
                            webBrowserLeftContent.Navigate(availableUrl);
                        } else {
                            webBrowserLeftContent.Refresh(WebBrowserRefreshOption.Completely);
                        }
                    } else {
                        webBrowserLeftContent.Visible = false;
                        pictureBox1.Visible = true;
                    }
                });
            });
        }

        /// <summary>
        /// Only absolute http or https URLs are opened; anything else, such as a relative href or a
        /// script link, is ignored. If the shell-execute start throws, a plain Process.Start(url)
        /// is tried, and an error there propagates to the caller.
        /// </summary>
        private void OpenUrlInDefaultBrowser(string url) {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return;
            try {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            } catch {
                Process.Start(url);
            }
        }

        /// <summary>
        /// Navigates the browser to the mirror that last answered, or to the first mirror when none
        /// has answered yet, flagging it as internal.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e) {
            leftContentInternalNavigation = true;
            webBrowserLeftContent.Navigate(string.IsNullOrEmpty(activeLeftContentUrl) ? LeftContentUrls[0] : activeLeftContentUrl);
        }

        /// <summary>
        /// Keeps the embedded browser on the news page. Internal navigations (flagged, or to a
        /// mirror URL) and about: pages proceed; any other link is cancelled and handed to the
        /// default browser. The flag is cleared on the first navigation it lets through, so a later
        /// redirect or click is judged by URL again.
        /// </summary>
        private void webBrowserLeftContent_Navigating(object sender, WebBrowserNavigatingEventArgs e) {
            if (e.Url == null)
                return;
            string url = e.Url.ToString();
            if (leftContentInternalNavigation || IsLeftContentSourceUrl(url) || url.StartsWith("about:", StringComparison.OrdinalIgnoreCase)) {
                leftContentInternalNavigation = false;
                return;
            }
            e.Cancel = true;
            OpenUrlInDefaultBrowser(url);
        }

        /// <summary>
        /// New windows are always suppressed. The target is taken from the href of the focused
        /// element; when there is none or it is blank, nothing opens.
        /// </summary>
        private void webBrowserLeftContent_NewWindow(object sender, System.ComponentModel.CancelEventArgs e) {
            e.Cancel = true;
            if (webBrowserLeftContent.Document != null && webBrowserLeftContent.Document.ActiveElement != null) {
                string url = webBrowserLeftContent.Document.ActiveElement.GetAttribute("href");
                if (!string.IsNullOrWhiteSpace(url)) {
                    OpenUrlInDefaultBrowser(url);
                }
            }
        }

        /// <summary>
        /// Compares case-insensitively after dropping trailing slashes, so a URL ending in a slash
        /// matches the same URL without it. A blank or null value on either side never matches.
        /// </summary>
        private bool IsSameUrl(string left, string right) {
            return !string.IsNullOrWhiteSpace(left) && !string.IsNullOrWhiteSpace(right) &&
                   string.Equals(left.TrimEnd('/'), right.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }

        private bool IsLeftContentSourceUrl(string url) {
            foreach (string sourceUrl in LeftContentUrls) {
                if (IsSameUrl(url, sourceUrl)) {
                    return true;
                }
            }
            return false;
        }

        private string GetFirstAvailableUrl(string[] urls) {
            foreach (string url in urls) {
                if (IsUrlAvailable(url)) {
                    return url;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends a GET with 5-second connect and read timeouts. A 2xx or 3xx status counts as
        /// available. Any exception, including the one HttpWebRequest throws for 4xx and 5xx
        /// replies, counts as unavailable. The body is not read.
        /// </summary>
        private bool IsUrlAvailable(string url) {
            try {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = "GET";
                request.Timeout = 5000;
                request.ReadWriteTimeout = 5000;
                request.UserAgent = "LandeVoVPNClient/1.0";
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse) {
                    return response != null && response.StatusCode >= HttpStatusCode.OK && response.StatusCode < HttpStatusCode.BadRequest;
                }
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Flat style with no native border, so ModernButton's own painting (radius, hover, pressed
        /// and border colours) is what the user sees. Plain buttons only get back and fore colours.
        /// </summary>
        private void ApplyModernButton(Button button, Color backColor, Color hoverColor, Color pressedColor, Color borderColor, Color foreColor, int radius) {
            button.BackColor = backColor;
            button.ForeColor = foreColor;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;

            if (button is ModernButton modernButton) {
                modernButton.Radius = radius;
                modernButton.HoverColor = hoverColor;
                modernButton.PressedColor = pressedColor;
                modernButton.BorderColor = borderColor;
            }
        }

        private bool getTapInstallStatus() {
            return !string.IsNullOrEmpty(GetTapAdapterName());
        }

        /// <summary>
        /// First scans live network interfaces, skipping loopback, for a name or description that
        /// looks like a TAP adapter, and returns that interface's name. Otherwise it asks tapctl to
        /// list tap0901 adapters and returns the second tab-separated field of the first line that
        /// has one; for a line 'A\tB' it returns 'B'. Empty means no adapter, which
        /// getTapInstallStatus reads as not installed.
        /// </summary>
        private string GetTapAdapterName() {
            foreach (NetworkInterface current in NetworkInterface.GetAllNetworkInterfaces()) {
                if (current.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;

                if (IsTapAdapterDescription(current.Description) || IsTapAdapterDescription(current.Name)) {
                    return current.Name;
                }
            }
            TapCommandResult result = RunTapCtl("list --hwid tap0901");
            if (result.ExitCode == 0) {
                string[] lines = result.Output.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lines) {
                    string[] parts = line.Split('\t');
                    if (parts.Length >= 2) {
                        return parts[1].Trim();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Lower-cases the value once and looks for any of four substrings, so 'TAP-Windows Adapter
        /// V9' matches on 'tap-windows'. Null or empty never matches.
        /// </summary>
        private bool IsTapAdapterDescription(string value) {
            if (string.IsNullOrEmpty(value))
                return false;

            string lower = value.ToLowerInvariant();
            return lower.IndexOf("tap-windows") > -1 ||
                   lower.IndexOf("tap0901") > -1 ||
                   lower.IndexOf("tap adapter") > -1 ||
                   lower.IndexOf("openvpn tap") > -1;
        }

        /// <summary>
        /// Builds the openvpn.exe arguments: the config named after the line key from openvpn\data,
        /// an explicit remote host and port, and the credentials file. When a TAP adapter name is
        /// known, it is pinned with --dev-node so OpenVPN uses that adapter rather than choosing
        /// one itself. Paths are quoted because the install folder may contain spaces.
        /// </summary>
        private string BuildOpenVpnArguments(string configName, string remoteIp, string remotePort, string authFile) {
            string tapAdapterName = GetTapAdapterName();
            string configPath = Path.Combine(Application.StartupPath, "openvpn", "data", configName);
            StringBuilder arguments = new StringBuilder();
            arguments.AppendFormat(" --config \"{0}\" --remote {1} {2} --auth-user-pass \"{3}\"", configPath, remoteIp, remotePort, authFile);
            if (!string.IsNullOrEmpty(tapAdapterName)) {
                arguments.AppendFormat(" --dev-node \"{0}\"", tapAdapterName);
            }
            return arguments.ToString();
        }

        /// <summary>
        /// When the reported major version is 10 or more, the bitness-specific build under bin64 or
        /// bin32 is preferred if it exists. Otherwise the openvpn.exe in the openvpn folder is
        /// used.
        /// </summary>
        private string GetOpenVpnExecutablePath() {
            if (Environment.OSVersion.Version.Major >= 10) {
                string win10Path = Path.Combine(Application.StartupPath, "openvpn", Environment.Is64BitOperatingSystem ? "bin64" : "bin32", "openvpn.exe");
                if (File.Exists(win10Path)) {
                    return win10Path;
                }
            }
            return Path.Combine(Application.StartupPath, "openvpn", "openvpn.exe");
        }

        /// <summary>
        /// Maps one OpenVPN log line to a user-facing error, or returns empty when the line is not
        /// an error. Rules are checked in order and the first hit wins. So 'AUTH_FAILED' yields the
        /// credential message even though it does not contain 'error', and the broad 'fatal' and
        /// 'error' tests only catch what the specific rules missed. Lines mentioning 'restart
        /// pause' are not treated as errors by the last rule.
        /// </summary>
        private string NormalizeOpenVpnError(string line) {
            string lower = line.ToLowerInvariant();

            if (lower.IndexOf("all tap-windows adapters") > -1 ||
                lower.IndexOf("cannot allocate tun/tap") > -1 ||
                (lower.IndexOf("tap-windows adapter") > -1 && lower.IndexOf("not found") > -1)) {
                return "OpenVPN拨号失败：未找到可用虚拟网卡，请重新安装虚拟网卡。原始信息: " + line;
            }

            if (lower.IndexOf("auth_failed") > -1) {
                return "帐号或密码认证失败，OpenVPN返回: " + line;
            }

            if (lower.IndexOf("connect to") > -1 && lower.IndexOf("failed") > -1) {
                return "OpenVPN连接失败: " + line;
            }

            if (lower.IndexOf("port read failed") > -1) {
                return "OpenVPN端口读取失败: " + line;
            }

            if (lower.IndexOf("timeout expired") > -1 ||
                lower.IndexOf("connection timed out") > -1 ||
                lower.IndexOf("tls key negotiation failed") > -1) {
                return "OpenVPN连接超时: " + line;
            }

            if (lower.IndexOf("exiting due to fatal error") > -1 || lower.IndexOf("fatal") > -1) {
                return "OpenVPN拨号失败: " + line;
            }

            if (lower.IndexOf("options error") > -1) {
                return "OpenVPN配置错误: " + line;
            }

            if (lower.IndexOf("error") > -1 && lower.IndexOf("restart pause") < 0) {
                return "OpenVPN错误: " + line;
            }

            return string.Empty;
        }

        /// <summary>
        /// Expects an already lower-cased line. It maps connection stages to a status text, testing
        /// resolve, connect, TLS, server push and adapter setup in that order. The caller checks
        /// for errors first, so a 'TLS key negotiation failed' line is reported as a timeout, not
        /// as progress.
        /// </summary>
        private bool IsOpenVpnProgressLine(string lowerLine, out string status) {
            status = string.Empty;

            if (lowerLine.IndexOf("resolv") > -1 || lowerLine.IndexOf("remote_list") > -1) {
                status = "正在解析服务器地址...";
                return true;
            }
            if (lowerLine.IndexOf("attempting to establish") > -1 ||
                lowerLine.IndexOf("tcp/udp") > -1 ||
                lowerLine.IndexOf("peer connection initiated") > -1 ||
                lowerLine.IndexOf("connection established") > -1) {
                status = "正在尝试创建连接...";
                return true;
            }
            if (lowerLine.IndexOf("initial packet") > -1 || lowerLine.IndexOf("tls") > -1) {
                status = "正在初始化安全连接...";
                return true;
            }
            if (lowerLine.IndexOf("push_request") > -1 || lowerLine.IndexOf("push: received") > -1) {
                status = "正在获取服务器配置...";
                return true;
            }
            if (lowerLine.IndexOf("tap-windows") > -1 ||
                lowerLine.IndexOf("tap adapter") > -1 ||
                lowerLine.IndexOf("dhcp") > -1 ||
                lowerLine.IndexOf("ip/netmask") > -1 ||
                lowerLine.IndexOf("netsh") > -1) {
                status = "正在配置虚拟网卡...";
                return true;
            }

            return false;
        }

        /// <summary>
        /// The text reflects the current adapter state. Off the UI thread it is posted with
        /// BeginInvoke, which needs Load to have set the delegate field.
        /// </summary>
        private void RefreshTapButtonText() {
            string text = getTapInstallStatus() ? "卸载网卡" : "安装网卡";
            if (IsHandleCreated) {
                if (InvokeRequired) {
                    BeginInvoke(updatebuttapstatustext, text);
                } else {
                    UpdatebutTapStatusTextMethod(text);
                }
            }
        }

        /// <summary>
        /// Picks tap64 or tap32 by operating-system bitness, not by the bitness of this process.
        /// </summary>
        private string GetTapDriverDirectory() {
            return Path.Combine(Application.StartupPath, "openvpn", "driver", Environment.Is64BitOperatingSystem ? "tap64" : "tap32");
        }

        /// <summary>
        /// Prefers OemVista.inf and otherwise returns the OemWin2k.inf path without checking that
        /// it exists; InstallTapNetworkCard checks before using it.
        /// </summary>
        private string GetTapDriverInfPath() {
            string driverDirectory = GetTapDriverDirectory();
            string osTapInf = Path.Combine(driverDirectory, "OemVista.inf");

            if (File.Exists(osTapInf)) {
                return osTapInf;
            }
            else {
                return Path.Combine(driverDirectory, "OemWin2k.inf");
            }
        }

        /// <summary>
        /// Runs a console tool with no window and captures both streams. Standard output is read to
        /// the end before standard error, and there is no timeout, so this blocks the calling
        /// thread until the tool exits.
        /// </summary>
        private TapCommandResult RunTapCommand(string fileName, string arguments, string workingDirectory) {
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = fileName;
            info.Arguments = arguments;
            info.WorkingDirectory = workingDirectory;
            info.CreateNoWindow = true;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;

            using (Process process = new Process()) {
                process.StartInfo = info;
                process.Start();
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return new TapCommandResult(process.ExitCode, output, error);
            }
        }

        /// <summary>
        /// Uses pnputil.exe from the system directory when it is there; otherwise the bare name
        /// leaves the lookup to the PATH search.
        /// </summary>
        private TapCommandResult RunPnpUtil(string arguments) {
            string pnpUtilPath = Path.Combine(Environment.SystemDirectory, "pnputil.exe");
            if (!File.Exists(pnpUtilPath)) {
                pnpUtilPath = "pnputil.exe";
            }
            return RunTapCommand(pnpUtilPath, arguments, Application.StartupPath);
        }

        private string GetTapCtlPath() {
            return Path.Combine(GetTapDriverDirectory(), "tapctl.exe");
        }

        /// <summary>
        /// A missing tapctl.exe is reported as exit code -1 with the path in Error, so callers
        /// treat it like any failed command instead of catching an exception.
        /// </summary>
        private TapCommandResult RunTapCtl(string arguments) {
            string tapCtlPath = GetTapCtlPath();
            if (!File.Exists(tapCtlPath)) {
                return new TapCommandResult(-1, string.Empty, "tapctl.exe不存在: " + tapCtlPath);
            }
            return RunTapCommand(tapCtlPath, arguments, GetTapDriverDirectory());
        }

        /// <summary>
        /// Returns true at once when an adapter already exists. Otherwise it escalates: pnputil
        /// installs the driver package, then tapctl creates an adapter if none appeared, then
        /// drv_install.exe runs if there is still none and the file exists. A successful step
        /// replaces the running result; a failed one is merged with the earlier summary, so the
        /// message shows every attempt. After a 1200 ms pause, success depends only on whether an
        /// adapter is now visible.
        /// </summary>
        private bool InstallTapNetworkCard(bool showMessage) {
            if (getTapInstallStatus()) {
                RefreshTapButtonText();
                return true;
            }

            string driverDirectory = GetTapDriverDirectory();
            string driverInfPath = GetTapDriverInfPath();
            string driverInstaller = Path.Combine(driverDirectory, "drv_install.exe");

            if (!Directory.Exists(driverDirectory) || !File.Exists(driverInfPath)) {
                ShowTapMessage("虚拟网卡驱动文件不存在: " + driverDirectory, showMessage, MessageBoxIcon.Warning);
                return false;
            }

            SetStatusText("开始安装虚拟网卡...");
            TapCommandResult result = RunPnpUtil("/add-driver \"" + driverInfPath + "\" /install");
            if (!getTapInstallStatus()) {
                SetStatusText("正在创建虚拟网卡...");
                TapCommandResult createResult = RunTapCtl("create --hwid tap0901");
                result = createResult.ExitCode == 0 ? createResult : new TapCommandResult(createResult.ExitCode, result.GetSummary() + " " + createResult.Output, createResult.Error);
            }
            if (!getTapInstallStatus() && File.Exists(driverInstaller)) {
                TapCommandResult installerResult = RunTapCommand(driverInstaller, "install \"" + driverInfPath + "\" TAP0901", driverDirectory);
                result = installerResult.ExitCode == 0 ? installerResult : new TapCommandResult(installerResult.ExitCode, result.GetSummary() + " " + installerResult.Output, installerResult.Error);
            }

            Thread.Sleep(1200);
            bool installed = getTapInstallStatus();
            RefreshTapButtonText();

            if (installed) {
                SetStatusText("虚拟网卡安装成功！");
                if (showMessage) {
                    ShowTapPopup("虚拟网卡安装成功！", MessageBoxIcon.Information);
                }
                return true;
            }
            else {
                string message = "虚拟网卡安装失败: " + (result == null ? "未找到安装程序" : result.GetSummary());
                ShowTapMessage(message, showMessage, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Mirrors InstallTapNetworkCard, and an adapter that is already absent counts as success.
        /// Every tap0901 adapter listed by tapctl is deleted, and if one still shows,
        /// drv_install.exe removes the device. After the same 1200 ms pause, success means no
        /// adapter is visible.
        /// </summary>
        private bool UninstallTapNetworkCard(bool showMessage) {
            if (!getTapInstallStatus()) {
                RefreshTapButtonText();
                return true;
            }

            string driverDirectory = GetTapDriverDirectory();
            string driverInstaller = Path.Combine(driverDirectory, "drv_install.exe");

            SetStatusText("开始卸载虚拟网卡...");
            TapCommandResult result = DeleteTapAdaptersByTapCtl();
            if (getTapInstallStatus() && File.Exists(driverInstaller)) {
                TapCommandResult uninstallResult = RunTapCommand(driverInstaller, "remove TAP0901", driverDirectory);
                result = uninstallResult.ExitCode == 0 ? uninstallResult : new TapCommandResult(uninstallResult.ExitCode, result.GetSummary() + " " + uninstallResult.Output, uninstallResult.Error);
            }

            Thread.Sleep(1200);
            bool uninstalled = !getTapInstallStatus();
            RefreshTapButtonText();

            if (uninstalled) {
                SetStatusText("虚拟网卡卸载成功！");
                if (showMessage) {
                    ShowTapPopup("虚拟网卡卸载成功！", MessageBoxIcon.Information);
                }
                return true;
            }
            else {
                ShowTapMessage("虚拟网卡卸载失败: " + result.GetSummary(), showMessage, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Lists tap0901 adapters and deletes each one by its braced GUID, which the pattern
        /// matches as 36 hex digits and dashes inside braces. Output and error text accumulate
        /// across calls, and the returned exit code is that of the last delete. With no adapters
        /// listed it stays the list call's code. A failing list call is returned unchanged.
        /// </summary>
        private TapCommandResult DeleteTapAdaptersByTapCtl() {
            TapCommandResult listResult = RunTapCtl("list --hwid tap0901");
            string output = listResult.Output;
            string error = listResult.Error;
            int exitCode = listResult.ExitCode;
            if (listResult.ExitCode != 0) {
                return listResult;
            }

            foreach (Match match in System.Text.RegularExpressions.Regex.Matches(listResult.Output, @"\{[0-9A-Fa-f\-]{36}\}")) {
                TapCommandResult deleteResult = RunTapCtl("delete " + match.Value);
                output += " " + deleteResult.Output;
                error += " " + deleteResult.Error;
                exitCode = deleteResult.ExitCode;
            }

            return new TapCommandResult(exitCode, output, error);
        }

        /// <summary>
        /// Always writes to the status bar; the popup appears only when the caller asks for one, as
        /// the button-driven installs do.
        /// </summary>
        private void ShowTapMessage(string message, bool showMessage, MessageBoxIcon icon) {
            SetStatusText(message);
            if (showMessage) {
                ShowTapPopup(message, icon);
            }
        }

        /// <summary>
        /// Queued with BeginInvoke off the UI thread so background installers do not block on the
        /// modal box.
        /// </summary>
        private void ShowTapPopup(string message, MessageBoxIcon icon) {
            if (!IsHandleCreated)
                return;
            if (InvokeRequired) {
                BeginInvoke((MethodInvoker)delegate () {
                    MessageBox.Show(this, message, "虚拟网卡", MessageBoxButtons.OK, icon);
                });
            } else {
                MessageBox.Show(this, message, "虚拟网卡", MessageBoxButtons.OK, icon);
            }
        }

        /// <summary>
        /// Assigns the delegate fields before anything that may post to them, then starts the news
        /// page, loads the line list and sets the TAP button text. The OpenVPN radio's handler is
        /// attached here rather than in InitializeComponent, so it never fires while the controls
        /// are being built.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e) {
            updatetoolstripstatusLabeltext = new UpdatetoolStripStatusLabelText(UpdatetoolStripStatusLabelTextMethod);
            updatebuttapstatustext = new UpdatebutTapStatusText(UpdatebutTapStatusTextMethod);
            updatebuttapstatusenable = new UpdatebutTapStatusEnable(UpdatebutTapStatusEnableMethod);
            connecttoserver = new ConnecttoServer(ConnecttoServerMethod);
            updatebutokenable = new UpdatebutOKEnable(UpdatebutOKEnableMethod);
            disconnecttoserver = new DisConnecttoServer(DisConnecttoServerMethod);
            updatecontrolsenableordisable = new UpdateControlsEnableorDisable(UpdateControlsEnableorDisableMethod);
            updatenotify = new Updatenotify(UpdatenotifyMethod);
            radioButtonOvpn.CheckedChanged += radioButtonOvpn_CheckedChanged;
            InitializeLeftContentSync();
            LoadServerList();
            RefreshTapButtonText();
        }

        /// <summary>
        /// Tries each mirror in order and stops at the first whose XML both downloads and binds to
        /// the combo box. A timeout, HTTP error, malformed XML or a channel missing a required
        /// attribute or element moves on to the next mirror. A warning appears only when all fail.
        /// This runs on the UI thread during Load, so each unreachable mirror delays the window by
        /// its timeout.
        /// </summary>
        private void LoadServerList() {
            foreach (string url in ServerListUrls) {
                try {
                    XElement xe = LoadXElementWithTimeout(url);
                    showInfoByElements(xe.Elements("channel"));
                    return;
                } catch {
                    continue;
                }
            }
            MessageBox.Show(this, "获取服务器列表失败，请检查网络或联系客服。", "飞鸟代理IP客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Sends a GET with 5-second timeouts. Replies outside 2xx and 3xx, and a missing body,
        /// become InvalidOperationException so the caller's catch moves on. XElement.Load reads the
        /// whole stream before it is disposed.
        /// </summary>
        private XElement LoadXElementWithTimeout(string url) {
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "GET";
            request.Timeout = 5000;
            request.ReadWriteTimeout = 5000;
            request.UserAgent = "LandeVoVPNClient/1.0";

            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse) {
                if (response == null || response.StatusCode < HttpStatusCode.OK || response.StatusCode >= HttpStatusCode.BadRequest) {
                    throw new InvalidOperationException("服务器列表源不可用");
                }
                using (Stream stream = response.GetResponseStream()) {
                    if (stream == null) {
                        throw new InvalidOperationException("服务器列表源无返回内容");
                    }
                    return XElement.Load(stream);
                }
            }
        }

        /// <summary>
        /// When OpenVPN is selected and no adapter exists, installs one without popups on a
        /// background thread. The TAP buttons are disabled meanwhile and re-enabled in finally,
        /// even if the install throws.
        /// </summary>
        private void radioButtonOvpn_CheckedChanged(object sender, EventArgs e) {
            if (!radioButtonOvpn.Checked || getTapInstallStatus() || tapInstallInProgress)
                return;

            Thread thread = new Thread(delegate () {
                tapInstallInProgress = true;
                BeginInvoke(updatebuttapstatusenable, false);
                try {
                    InstallTapNetworkCard(false);
                }
                finally {
                    tapInstallInProgress = false;
                    BeginInvoke(updatebuttapstatusenable, true);
                    RefreshTapButtonText();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }


        /// <summary>
        /// Binds the line list with a placeholder entry first. Its value holds no tags, so
        /// selecting it yields empty host, port and key and enables no protocol. Each channel's
        /// key, type, server address and port are packed into one tag string that GetTagValue later
        /// unpacks. Channel attributes or elements that are missing throw here, which
        /// LoadServerList treats as a failed mirror.
        /// </summary>
        private void showInfoByElements(IEnumerable<XElement> elements) {
            IList<Linechannel> serverlist = new List<Linechannel>();
            Linechannel placeholderChannel = new Linechannel();
            placeholderChannel.ChannelName = "请先选择线路连接";
            placeholderChannel.ChannelType = "abc";
            serverlist.Add(placeholderChannel);
            foreach (var ele in elements) {
                Linechannel linechannel = new Linechannel();
                linechannel.ChannelName = ele.Attribute("Name").Value;
                linechannel.ChannelType = "<key>" + ele.Attribute("Key").Value + "</key><type>" + ele.Element("Type").Value + "</type><serverip>" + ele.Element("ServerIP").Value + "</serverip><serverPort>" + ele.Element("ServerPort").Value + "</serverPort>";
                serverlist.Add(linechannel);
            }

            cmbLine.DisplayMember = "ChannelName";
            cmbLine.ValueMember = "ChannelType";
            cmbLine.DataSource = serverlist;
        }

        /// <summary>
        /// Copies the selected line's host, port and key into the hidden text boxes that the
        /// connect path reads, then rebuilds the protocol choices. All radios are reset, each token
        /// of the slash-separated type enables its radio, and a default is checked. For type
        /// 'PPTP/L2TP', both become enabled and L2TP is checked.
        /// </summary>
        private void cmbLine_SelectedIndexChanged(object sender, EventArgs e) {
            txtServerIP.Text = GetTagValue(cmbLine.SelectedValue.ToString(), "serverip");
            txtPort.Text = GetTagValue(cmbLine.SelectedValue.ToString(), "serverPort");
            txtKey.Text = GetTagValue(cmbLine.SelectedValue.ToString(), "key");
            ResetRadioButtons();
            string line = GetTagValue(cmbLine.SelectedValue.ToString(), "type");
            string[] lineChannelTypes = line.Split('/');
            foreach (string s in lineChannelTypes) {
                if (s == "PPTP")
                    radioButtonPPTP.Enabled = true;
                if (s == "L2TP")
                    radioButtonL2TP.Enabled = true;
                if (s == "OPENVPN")
                    radioButtonOvpn.Enabled = false;
            }
            CheckDefaultRadioButton();
        }

        /// <summary>
        /// Unchecks as well as disables, so no protocol from the previous line stays selected.
        /// </summary>
        private void ResetRadioButtons() {
            this.radioButtonPPTP.Enabled = false;
            this.radioButtonPPTP.Checked = false;
            this.radioButtonL2TP.Enabled = false;
            this.radioButtonL2TP.Checked = false;
            this.radioButtonOvpn.Enabled = false;
            this.radioButtonOvpn.Checked = false;
        }

        /// <summary>
        /// Prefers L2TP, then PPTP, then the first enabled radio in panel1's control order; if none
        /// is enabled, nothing is checked.
        /// </summary>
        private void CheckDefaultRadioButton() {
            if (radioButtonL2TP.Enabled)
                radioButtonL2TP.Checked = true;
            else if (radioButtonPPTP.Enabled)
                radioButtonPPTP.Checked = true;
            else {
                foreach (Control c in panel1.Controls)
                {
                    if (c is RadioButton)
                        if (((RadioButton)c).Enabled) {
                            ((RadioButton)c).Checked = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Returns the text between an opening tag that begins with the given name
        /// (case-insensitive) and the matching close tag; inner text containing '&lt;' cannot
        /// match. For the packed channel string and tag 'type', the result is the slash-separated
        /// protocol list. No match returns an empty string.
        /// </summary>
        public static string GetTagValue(string str, string tag) {
            string pattern = string.Format(@"<{0}[^>]*?>(?<Text>[^<]*)</{1}>", tag, tag);
            Match match = Regex.Match(str, pattern, RegexOptions.IgnoreCase);
            return match.Groups["Text"].Value;
        }

        /// <summary>
        /// Switches the form to busy and reads protocol, host, credentials and route mode on the UI
        /// thread, so the worker does not touch controls for them. Under connectionLock, the worker
        /// tears down any earlier session of the chosen kind and waits one second. It records the
        /// default gateway before the tunnel can replace it, then dials. Credentials are saved
        /// right after the thread starts, whether or not the dial succeeds.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e) {
            BeginInvoke(updatecontrolsenableordisable, false);
            string selectLineChannel = GetRadioButton(panel1).Text.ToLower();
            bool isOpenvpn = selectLineChannel.Contains("openvpn");
            string serverIp = txtServerIP.Text;
            string userName = txtUserName.Text;
            string password = txtPassWord.Text;
            ProxyRouteMode routeMode = GetSelectedProxyRouteMode();
            Thread thread = new Thread(delegate () {
                lock (connectionLock) {
                    ThreadMethodDisConnecttoServers(isOpenvpn);
                    Thread.Sleep(1000);
                    localGatewayBeforeConnect = RouteHelper.GetDefaultGateway();
                    ThreadMethodConnecttoServers(isOpenvpn, serverIp, selectLineChannel, userName, password, routeMode);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            fun.Set_UserInfo_Config(userName, password);
        }

        /// <summary>
        /// Returns the first checked radio in the panel. With none checked it falls back to PPTP,
        /// so a connect is always attempted with some protocol.
        /// </summary>
        private RadioButton GetRadioButton(Panel p) {
            foreach (Control c in p.Controls) {
                if (c is RadioButton)
                    if (((RadioButton)c).Checked)
                        return (RadioButton)c;
            }
            return radioButtonPPTP;
        }

        /// <summary>
        /// Any state other than the global radio being checked counts as foreign-only.
        /// </summary>
        private ProxyRouteMode GetSelectedProxyRouteMode() {
            if (radioButtonProxyGlobal.Checked) {
                return ProxyRouteMode.Global;
            }
            return ProxyRouteMode.ForeignOnly;
        }

        private string GetProxyModeConfigPath() {
            return fun.GetConfigFilePath(ProxyModeConfigFileName);
        }

        /// <summary>
        /// A missing file or any read error selects global. Content other than 'Global'
        /// (case-insensitive) selects foreign-only, so an unexpected file value falls back to
        /// foreign-only.
        /// </summary>
        private void LoadProxyModeConfig() {
            try {
                string configPath = GetProxyModeConfigPath();
                if (!File.Exists(configPath)) {
                    radioButtonProxyGlobal.Checked = true;
                    return;
                }
                string mode = File.ReadAllText(configPath).Trim();
                if (string.Equals(mode, "Global", StringComparison.OrdinalIgnoreCase)) {
                    radioButtonProxyGlobal.Checked = true;
                }
                else {
                    radioButtonProxyForeign.Checked = true;
                }
            }
            catch {
                radioButtonProxyGlobal.Checked = true;
            }
        }

        /// <summary>
        /// Writes 'Global' or 'ForeignOnly' in UTF-8, creating the folder first if needed; any
        /// failure is ignored.
        /// </summary>
        private void SaveProxyModeConfig() {
            try {
                string configPath = GetProxyModeConfigPath();
                string directory = Path.GetDirectoryName(configPath);
                if (!Directory.Exists(directory)) {
                    Directory.CreateDirectory(directory);
                }
                File.WriteAllText(configPath, GetSelectedProxyRouteMode() == ProxyRouteMode.Global ? "Global" : "ForeignOnly", Encoding.UTF8);
            }
            catch {
            }
        }

        private void ApplySelectedRouteMode(bool isOpenvpn) {
            ApplySelectedRouteMode(isOpenvpn, GetSelectedProxyRouteMode());
        }

        /// <summary>
        /// Global mode leaves routing to the tunnel and only reports it. Otherwise RouteHelper
        /// applies foreign-only routes through the gateway saved before dialing and reports
        /// progress through SetStatusText.
        /// </summary>
        private void ApplySelectedRouteMode(bool isOpenvpn, ProxyRouteMode routeMode) {
            if (routeMode == ProxyRouteMode.Global) {
                SetStatusText("已使用代理模式：全局代理");
                return;
            }
            RouteHelper.Apply(routeMode, localGatewayBeforeConnect, string.Empty, SetStatusText);
        }

        /// <summary>
        /// Choosing global saves the choice and, after startup, clears custom routes on a
        /// background thread, connected or not.
        /// </summary>
        private void radioButtonProxyGlobal_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonProxyGlobal.Checked) {
                SaveProxyModeConfig();
            }
            if (radioButtonProxyGlobal.Checked && !isLoadingProxyMode) {
                new Thread(delegate () {
                    RouteHelper.Clear(SetStatusText);
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Choosing foreign-only saves it, but only changes routes while connected and after
        /// startup. If no gateway was captured before dialing, the current default gateway is read
        /// on the worker.
        /// </summary>
        private void radioButtonProxyForeign_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonProxyForeign.Checked) {
                SaveProxyModeConfig();
            }
            if (radioButtonProxyForeign.Checked && vpnConnected && !isLoadingProxyMode) {
                new Thread(delegate () {
                    if (string.IsNullOrEmpty(localGatewayBeforeConnect)) {
                        localGatewayBeforeConnect = RouteHelper.GetDefaultGateway();
                    }
                    RouteHelper.Apply(ProxyRouteMode.ForeignOnly, localGatewayBeforeConnect, string.Empty, SetStatusText);
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Convenience overload that reads its inputs from controls, so it must be called on the UI
        /// thread.
        /// </summary>
        public void ThreadMethodConnecttoServers(bool isOpenvpn) {
            ThreadMethodConnecttoServers(isOpenvpn, txtServerIP.Text, GetRadioButton(panel1).Text.ToLower(), txtUserName.Text, txtPassWord.Text, GetSelectedProxyRouteMode());
        }

        /// <summary>
        /// For PPTP/L2TP, it creates or updates the Windows dial-up entry for the selected host and
        /// protocol and dials it synchronously. Success marks the session connected, hides the
        /// window, looks up the expiry and applies the route mode. A non-zero exit or an exception
        /// restores the idle UI with a message. For OpenVPN, this only starts the process;
        /// openvpnOutputDataReceived and openvpnExited later decide success or failure.
        /// </summary>
        public void ThreadMethodConnecttoServers(bool isOpenvpn, string serverIp, string connType, string userName, string password, ProxyRouteMode routeMode) {
            if (!isOpenvpn) {
                try {
                    new VPNHelper().CreateOrUpdateVPN("飞鸟代理", serverIp, connType, true);
                    SetStatusText("正在连接服务器...");
                    BeginInvoke(updatenotify, 1);
                    VPNHelper.RasDialResult result = new VPNHelper().ConnectVPN("飞鸟代理", userName, password);
                    if (result.ExitCode == 0) {
                        BeginInvoke(updatebutokenable, false);
                        SetStatusText("服务器连接成功");
                        BeginInvoke(updatecontrolsenableordisable, false);
                        BeginInvoke(updatenotify, 2);
                        vpnConnected = true;
                        BeginInvoke((MethodInvoker)RefreshConnectionButtonStyles);
                        LoadAccountExpireTimeAsync(userName);
                        ApplySelectedRouteMode(false, routeMode);
                    } else {
                        ShowDialError(FormatRasDialError(result));
                        BeginInvoke(updatecontrolsenableordisable, true);
                        BeginInvoke(updatenotify, 0);
                    }
                } catch (Exception ex) {
                    ShowDialError("拨号异常: " + ex.Message);
                    BeginInvoke(updatecontrolsenableordisable, true);
                    BeginInvoke(updatenotify, 0);
                }
            } else {
                try {
                    // A missing adapter is installed first; if that fails, the attempt ends here
                    // with the UI back in its idle state.
                    if (!getTapInstallStatus()) {
                        if (!InstallTapNetworkCard(false)) {
                            BeginInvoke(updatecontrolsenableordisable, true);
                            BeginInvoke(updatenotify, 0);
                            return;
                        }
                    }
                    BeginInvoke(updatetoolstripstatusLabeltext, "获取线路地址...");
                    BeginInvoke(updatenotify, 1);
                    // The first resolved address is used, so a host with several addresses always
                    // connects to the first one returned. A name that does not resolve throws into
                    // the catch below.
                    string serverip = Dns.GetHostAddresses(serverIp)[0].ToString();
                    string serverport = txtPort.Text;
                    BeginInvoke(updatetoolstripstatusLabeltext, "开启代理...");
                    // The upper bound of Random.Next is exclusive, so the local SOCKS port lies
                    // between 10000 and 59998.
                    string obfsproxyParameter = string.Format("obfs2 socks 127.0.0.1:{0}", new Random().Next(10000, 59999));
                    obfsProxyProcess = new Process();
                    // Resolved against the current working directory, unlike the OpenVPN
                    // executable path, which is built from the startup folder.
                    obfsProxyProcess.StartInfo.FileName = "openvpn/obfsproxy.exe";
                    obfsProxyProcess.StartInfo.Arguments = obfsproxyParameter;
                    obfsProxyProcess.StartInfo.CreateNoWindow = true;
                    obfsProxyProcess.StartInfo.UseShellExecute = false;
                    obfsProxyProcess.Start();
                    BeginInvoke(updatetoolstripstatusLabeltext, "必要信息写入文件...");
                    string authFile = Path.Combine(fun.GetCacheDirectory(), "openvpn.data");
                    // OpenVPN's --auth-user-pass file format: user name on the first line,
                    // password on the second.
                    File.WriteAllLines(authFile, new string[] { userName, password }); //文件写信息
                    BeginInvoke(updatetoolstripstatusLabeltext, "开始创建连接...");
                    string parameter = BuildOpenVpnArguments(txtKey.Text + ".dat", serverip, serverport, authFile);
                    process = new Process();
                    process.StartInfo.FileName = GetOpenVpnExecutablePath();
                    process.StartInfo.WorkingDirectory = Path.GetDirectoryName(process.StartInfo.FileName);
                    process.StartInfo.Arguments = parameter;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardInput = true;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;
                    process.EnableRaisingEvents = true;
                    // These session flags are reset before Start so results from an earlier
                    // process cannot leak into this one.
                    suppressOpenVpnExitError = false;
                    openVpnRoutesApplied = false;
                    lastOpenVpnOutput = string.Empty;
                    // Exited is hooked before Start, with EnableRaisingEvents set, so an immediate
                    // failure is still seen.
                    process.Exited += new EventHandler(openvpnExited);
                    BeginInvoke(updatetoolstripstatusLabeltext, "正在启动OpenVPN...");
                    process.Start();
                    // The line handlers can be attached after Start because asynchronous reading
                    // only begins with BeginOutputReadLine. Both streams go through the same
                    // parser.
                    process.OutputDataReceived += new DataReceivedEventHandler(openvpnOutputDataReceived);
                    process.ErrorDataReceived += new DataReceivedEventHandler(openvpnOutputDataReceived);
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                } catch (Exception ex) {
                    BeginInvoke(updatetoolstripstatusLabeltext, "OpenVPN启动失败: " + ex.Message);
                    BeginInvoke(updatecontrolsenableordisable, true);
                    BeginInvoke(updatenotify, 0);
                    vpnConnected = false;
                    BeginInvoke((MethodInvoker)RefreshConnectionButtonStyles);
                }
            }
        }

        /// <summary>
        /// A timeout takes priority over any detail. Otherwise the whitespace-collapsed message, or
        /// a placeholder when it is empty, is prefixed with the RAS error code when one was parsed,
        /// and with the process exit code when not.
        /// </summary>
        private string FormatRasDialError(openvpnlb.VPNHelper.RasDialResult result) {
            string detail = result.Message;
            if (!string.IsNullOrEmpty(detail)) {
                detail = System.Text.RegularExpressions.Regex.Replace(detail, @"\s+", " ").Trim();
            }
            if (result.TimedOut) {
                return "拨号失败，rasdial执行超时，可能存在残留拨号状态，请稍后重试。";
            }
            if (string.IsNullOrEmpty(detail)) {
                detail = "rasdial未返回详细错误信息";
            }
            if (!string.IsNullOrEmpty(result.ErrorCode)) {
                return "拨号失败，错误代码: " + result.ErrorCode + "，" + detail;
            }
            return "拨号失败，退出代码: " + result.ExitCode + "，" + detail;
        }

        /// <summary>
        /// Runs on a thread-pool thread. If ExitCode cannot be read, it is treated as 0 and nothing
        /// is reported. A non-zero exit that did not come from a deliberate teardown restores the
        /// idle UI and explains the failure from the last log line. It shows the normalized error
        /// when the line matches a rule, or else the raw line after the exit code. Setting the
        /// suppress flag before disconnecting stops a second report.
        /// </summary>
        private void openvpnExited(object sender, EventArgs e) {
            Process openVpnProcess = sender as Process;
            if (openVpnProcess == null)
                return;

            int exitCode = 0;
            try {
                exitCode = openVpnProcess.ExitCode;
            } catch {
            }

            if (exitCode != 0) {
                if (!suppressOpenVpnExitError) {
                    string message = "OpenVPN拨号失败，退出代码: " + exitCode;
                    if (!string.IsNullOrEmpty(lastOpenVpnOutput)) {
                        string normalized = NormalizeOpenVpnError(lastOpenVpnOutput);
                        message = string.IsNullOrEmpty(normalized) ? message + "，最后日志: " + lastOpenVpnOutput : normalized;
                    }
                    BeginInvoke(updatetoolstripstatusLabeltext, message);
                    BeginInvoke(updatecontrolsenableordisable, true);
                    BeginInvoke(updatenotify, 0);
                    vpnConnected = false;
                    suppressOpenVpnExitError = true;
                    new VPNHelper().DisConnectOPENVPN();
                }
            }

            openVpnProcess.Close();
        }

        /// <summary>
        /// Handles both stdout and stderr lines. Each non-blank line becomes lastOpenVpnOutput and
        /// is then checked for an error, then for a progress stage, then for completion, in that
        /// order. Any line containing 'completed' that passes the first two checks counts as
        /// success.
        /// </summary>
        private void openvpnOutputDataReceived(object sender, DataReceivedEventArgs e) {//错误信息
            if (string.IsNullOrWhiteSpace(e.Data))
                return;

            string outputLine = System.Text.RegularExpressions.Regex.Replace(e.Data, @"\s+", " ").Trim();
            lastOpenVpnOutput = outputLine;
            string lower = outputLine.ToLowerInvariant();
            string errorMessage = NormalizeOpenVpnError(outputLine);
            if (!string.IsNullOrEmpty(errorMessage)) {
                FinishOpenVpnWithError(errorMessage);
                return;
            }

            string progress;
            if (IsOpenVpnProgressLine(lower, out progress)) {
                BeginInvoke(updatetoolstripstatusLabeltext, progress);
                return;
            }

            if (lower.IndexOf("initialization sequence completed") > -1 || lower.IndexOf("completed") > -1) {
                FinishOpenVpnSuccess();
            }
        }

        /// <summary>
        /// Ends a failed OpenVPN attempt: the UI returns to idle, the session is marked down, and
        /// the teardown is flagged as deliberate so the following process exit is not reported
        /// again.
        /// </summary>
        private void FinishOpenVpnWithError(string message) {
            BeginInvoke(updatetoolstripstatusLabeltext, message);
            BeginInvoke(updatecontrolsenableordisable, true);
            BeginInvoke(updatenotify, 0);
            vpnConnected = false;
            BeginInvoke((MethodInvoker)RefreshConnectionButtonStyles);
            suppressOpenVpnExitError = true;
            new VPNHelper().DisConnectOPENVPN();
        }

        /// <summary>
        /// Marks the session connected and hides the window. The expiry lookup runs on every
        /// completion line, while routes are applied only once per session through
        /// openVpnRoutesApplied.
        /// </summary>
        private void FinishOpenVpnSuccess() {
            BeginInvoke(updatetoolstripstatusLabeltext, "飞鸟代理连接已成功！");
            BeginInvoke(updatecontrolsenableordisable, false);
            BeginInvoke(updatenotify, 2);
            vpnConnected = true;
            BeginInvoke((MethodInvoker)RefreshConnectionButtonStyles);
            LoadAccountExpireTimeAsync(txtUserName.Text);
            if (!openVpnRoutesApplied) {
                openVpnRoutesApplied = true;
                ApplySelectedRouteMode(true);
            }
        }

        /// <summary>
        /// Classifies a process output line. Text containing the Chinese word for error, or
        /// 'error', restores the idle UI with a credentials-or-system-error message. Completion
        /// words mark the server as connected.
        /// </summary>
        private void processOutputDataReceived(object sender, DataReceivedEventArgs e) {//错误信息         
            if (!string.IsNullOrEmpty(e.Data)) {
                BeginInvoke(updatetoolstripstatusLabeltext, e.Data);
                if (e.Data.IndexOf("错误") > -1 || e.Data.IndexOf("error") > -1) {
                    BeginInvoke(updatebutokenable, true);
                    BeginInvoke(updatetoolstripstatusLabeltext, "系统错误或账号密码认证失败");
                    BeginInvoke(updatecontrolsenableordisable, true);
                    BeginInvoke(updatenotify, 0);
                } else if (e.Data.IndexOf("已完成") > -1 || e.Data.IndexOf("complete") > -1 || e.Data.IndexOf("Completed") > -1) {
                    BeginInvoke(updatebutokenable, false);
                    BeginInvoke(updatetoolstripstatusLabeltext, "服务器连接成功");
                    BeginInvoke(updatenotify, 2);
                }
            }
        }

        /// <summary>
        /// Switches the UI to idle at once and disconnects on a separate thread. The currently
        /// checked protocol radio decides between OpenVPN and dial-up teardown.
        /// </summary>
        private void butClose_Click(object sender, EventArgs e) {
            BeginInvoke(updatecontrolsenableordisable, true);
            string selectLineChannel = GetRadioButton(panel1).Text.ToLower();
            Thread thread = new Thread(delegate () {
                ThreadMethodDisConnecttoServers(selectLineChannel.Contains("openvpn"));
            });
            thread.Start();
        }

        /// <summary>
        /// Dial-up sessions are hung up through the named Windows entry. OpenVPN teardown sets the
        /// suppress flag first, so the resulting process exit is not reported as a failure. Both
        /// paths clear the connected flag and reset the expiry label.
        /// </summary>
        public void ThreadMethodDisConnecttoServers(bool isOpenvpn) {
            if (!isOpenvpn) {
                BeginInvoke(updatetoolstripstatusLabeltext, "正在断开连接...");
                new VPNHelper().TryDisConnectVPN("飞鸟代理");
                vpnConnected = false;
                SetExpireTimeText("未连接");
                BeginInvoke(updatetoolstripstatusLabeltext, "连接已断开");
                BeginInvoke(updatenotify, 0);
                BeginInvoke((MethodInvoker)RefreshConnectionButtonStyles);
            } else {
                suppressOpenVpnExitError = true;
                new VPNHelper().DisConnectOPENVPN();
                vpnConnected = false;
                SetExpireTimeText("未连接");
                BeginInvoke(updatetoolstripstatusLabeltext, "飞鸟代理连接已断开 ！");
                BeginInvoke(updatenotify, 0);
                BeginInvoke((MethodInvoker)RefreshConnectionButtonStyles);
            }
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                showfrmMain();
            }
        }

        /// <summary>
        /// A visible window only receives focus; a hidden one is shown, restored from minimized and
        /// activated.
        /// </summary>
        private void showfrmMain() {// 显示主程序界面及改变一些属性

            if (this.Visible) {
                this.Focus();
            } else {
                this.Visible = true;
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                Activate();
            }
        }

        private void 打开主界面ToolStripMenuItem_Click(object sender, EventArgs e) {
            showfrmMain();
        }

        #region 在退出程序前先检查当前是否已经连接

        /// <summary>
        /// The exit prompt has three outcomes. Yes hangs up both kinds of session, ignoring errors,
        /// clears the tray icon and kills the current process; the close is cancelled first so the
        /// kill, not the normal close path, ends the program. No hides the window to the tray,
        /// Cancel keeps it open, and any other result lets the close go ahead.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e) {
            System.Windows.Forms.DialogResult dr = ModernExitDialog.ShowExitPrompt(this);

            if (dr == System.Windows.Forms.DialogResult.Yes) {
                try {
                    new VPNHelper().TryDisConnectVPN("飞鸟代理");
                    suppressOpenVpnExitError = true;
                    new VPNHelper().DisConnectOPENVPN();
                }
                catch {
                }
                finally {
                    e.Cancel = true;
                    notifyIcon1.Icon = null;
                    Process.GetCurrentProcess().Kill();
                }
            }
            if (dr == System.Windows.Forms.DialogResult.No) {
                e.Cancel = true;
                this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                this.Hide();
            } else if (dr == System.Windows.Forms.DialogResult.Cancel) {
                e.Cancel = true;
            }
        }
        #endregion

        #region 程序的右键
        /// <summary>
        /// Goes through FormClosing, so the tray Exit item shows the same prompt as the window's
        /// close box.
        /// </summary>
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e) {
            Close();
        }
        #endregion

        private void label1_Click(object sender, EventArgs e) {

        }

        private void txtUserName_TextChanged(object sender, EventArgs e) {

        }
        /// <summary>
        /// Blank input shows a placeholder. The method can be called from any thread: off the UI
        /// thread the label update is posted with BeginInvoke, and before the handle exists it is
        /// dropped.
        /// </summary>
        private void SetExpireTimeText(string text) {
            if (string.IsNullOrWhiteSpace(text)) {
                text = "未查询到";
            }
            if (!IsHandleCreated)
                return;
            if (InvokeRequired) {
                BeginInvoke((MethodInvoker)delegate () {
                    labelExpireValue.Text = text;
                });
            } else {
                labelExpireValue.Text = text;
            }
        }

        /// <summary>
        /// Shows a querying placeholder, then looks up the expiry on a background thread. An empty
        /// result and any exception each map to their own label text, and a found value also
        /// triggers a tray balloon.
        /// </summary>
        private void LoadAccountExpireTimeAsync(string username) {
            if (string.IsNullOrWhiteSpace(username)) {
                SetExpireTimeText("未查询到");
                return;
            }

            SetExpireTimeText("查询中...");
            Thread thread = new Thread(delegate () {
                try {
                    string expireTime = QueryAccountExpireTime(username.Trim());
                    if (string.IsNullOrEmpty(expireTime)) {
                        SetExpireTimeText("未查询到");
                    }
                    else {
                        SetExpireTimeText(expireTime);
                        ShowExpireTimeBalloon(expireTime);
                    }
                }
                catch {
                    SetExpireTimeText("查询失败");
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Opens the connection string named 'radius' from the application configuration. A RADIUS
        /// radcheck attribute is tried first. If it yields nothing, tables in the current database
        /// are scanned for expiry-like columns. Errors during the scan propagate to
        /// LoadAccountExpireTimeAsync.
        /// </summary>
        private string QueryAccountExpireTime(string username) {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["radius"].ConnectionString;
            using (MySqlConnection connection = new MySqlConnection(connectionString)) {
                connection.Open();
                string value = QueryFreeRadiusExpiration(connection, username);
                if (!string.IsNullOrEmpty(value)) {
                    return value;
                }
                return QueryExpirationBySchemaScan(connection, username);
            }
        }

        /// <summary>
        /// Takes the newest radcheck row, by highest id, for the user whose attribute, lower-cased,
        /// is one of four expiry names. Any error, such as a missing table, yields an empty string
        /// so the scan runs next.
        /// </summary>
        private string QueryFreeRadiusExpiration(MySqlConnection connection, string username) {
            try {
                using (MySqlCommand command = connection.CreateCommand()) {
                    command.CommandText = "SELECT value FROM radcheck WHERE username=@username AND LOWER(attribute) IN ('expiration','expire','user-expire','expiration-date') ORDER BY id DESC LIMIT 1";
                    command.Parameters.AddWithValue("@username", username);
                    object value = command.ExecuteScalar();
                    return FormatExpireValue(value);
                }
            }
            catch {
                return string.Empty;
            }
        }

        /// <summary>
        /// Collects every table and column in the current database whose lower-cased column name
        /// matches a list of expiry names. For each one, FindUserColumn looks for a user-name
        /// column in the same table, and tables without one are skipped. The first non-null,
        /// non-empty value, cast to text, is formatted and returned. Identifiers come from
        /// information_schema and are backtick-quoted; the user name is passed as a parameter.
        /// </summary>
        private string QueryExpirationBySchemaScan(MySqlConnection connection, string username) {
            string[] userColumns = { "username", "user_name", "user", "account", "name" };
            List<Tuple<string, string>> expireColumns = new List<Tuple<string, string>>();
            using (MySqlCommand command = connection.CreateCommand()) {
                command.CommandText = @"
SELECT TABLE_NAME, COLUMN_NAME
FROM information_schema.COLUMNS
WHERE TABLE_SCHEMA = DATABASE()
AND LOWER(COLUMN_NAME) IN ('expiration','expire','expired_at','expire_time','endtime','end_time','validtime','valid_time','valid_date','date_expire','expiration_time')";
                // The reader is closed before the loop issues further commands, because a MySQL
                // connection allows only one open reader at a time.
                using (MySqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        expireColumns.Add(Tuple.Create(reader.GetString(0), reader.GetString(1)));
                    }
                }
            }

            foreach (Tuple<string, string> expireColumn in expireColumns) {
                string userColumn = FindUserColumn(connection, expireColumn.Item1, userColumns);
                if (string.IsNullOrEmpty(userColumn)) {
                    continue;
                }

                using (MySqlCommand command = connection.CreateCommand()) {
                    command.CommandText = string.Format("SELECT CAST({0} AS CHAR) FROM {1} WHERE {2}=@username AND {0} IS NOT NULL AND CAST({0} AS CHAR)<>'' LIMIT 1", QuoteIdentifier(expireColumn.Item2), QuoteIdentifier(expireColumn.Item1), QuoteIdentifier(userColumn));
                    command.Parameters.AddWithValue("@username", username);
                    object value = command.ExecuteScalar();
                    string formatted = FormatExpireValue(value);
                    if (!string.IsNullOrEmpty(formatted)) {
                        return formatted;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the first column of the given table whose lower-cased name is one of the listed
        /// user-name spellings, or empty when none exists. With several matches, LIMIT 1 without
        /// ORDER BY leaves the choice to the server.
        /// </summary>
        private string FindUserColumn(MySqlConnection connection, string tableName, string[] candidates) {
            using (MySqlCommand command = connection.CreateCommand()) {
                command.CommandText = @"
SELECT COLUMN_NAME
FROM information_schema.COLUMNS
WHERE TABLE_SCHEMA = DATABASE()
AND TABLE_NAME=@table
AND LOWER(COLUMN_NAME) IN ('username','user_name','user','account','name')
LIMIT 1";
                command.Parameters.AddWithValue("@table", tableName);
                object value = command.ExecuteScalar();
                return value == null || value == DBNull.Value ? string.Empty : value.ToString();
            }
        }

        /// <summary>
        /// Null and DBNull give empty. Text that DateTime.TryParse accepts under the current
        /// culture is rewritten as yyyy-MM-dd HH:mm, dropping seconds. Anything else, such as a
        /// plain number, is returned trimmed as stored.
        /// </summary>
        private string FormatExpireValue(object value) {
            if (value == null || value == DBNull.Value) {
                return string.Empty;
            }

            string text = value.ToString().Trim();
            DateTime dateTime;
            if (DateTime.TryParse(text, out dateTime)) {
                return dateTime.ToString("yyyy-MM-dd HH:mm");
            }
            return text;
        }

        /// <summary>
        /// Wraps a MySQL identifier in backticks and doubles any backtick already inside the name,
        /// so the name cannot end the quoted identifier early.
        /// </summary>
        private string QuoteIdentifier(string value) {
            return "`" + value.Replace("`", "``") + "`";
        }

        /// <summary>
        /// Exit code and captured streams of one TAP tool run. Null streams become empty strings,
        /// so concatenating them never throws.
        /// </summary>
        private sealed class TapCommandResult {
            public TapCommandResult(int exitCode, string output, string error) {
                ExitCode = exitCode;
                Output = output ?? string.Empty;
                Error = error ?? string.Empty;
            }

            public int ExitCode { get; private set; }
            public string Output { get; private set; }
            public string Error { get; private set; }

            /// <summary>
            /// Joins output and error, trims, collapses whitespace and adds the exit-code prefix.
            /// For exit code 2, output 'ok' plus a line break and error 'bad  arg', the text after
            /// the prefix is 'ok bad arg'. When both are empty, a fixed no-details message is used.
            /// </summary>
            public string GetSummary() {
                string text = (Output + " " + Error).Trim();
                text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " ");
                if (string.IsNullOrEmpty(text)) {
                    text = "安装程序未返回详细信息";
                }
                return "退出代码 " + ExitCode + "，" + text;
            }
        }

        #endregion

        /// <summary>
        /// Runs the network repair on a background thread and keeps its button disabled until it
        /// finishes, even after an exception. Partial failures are listed in the status bar.
        /// </summary>
        private void button4_Click(object sender, EventArgs e) {
            Thread thread = new Thread(delegate () {
                SetStatusText("正在执行一键修复...");
                try {
                    SetRepairButtonEnabled(false);
                    string failures = RunIntegratedRepair();
                    if (!string.IsNullOrEmpty(failures)) {
                        SetStatusText("一键修复完成，但部分项目失败，详情: " + failures);
                    } else {
                        SetStatusText("一键修复完成");
                    }
                }
                catch (Exception ex) {
                    SetStatusText("一键修复失败: " + ex.Message);
                }
                finally {
                    SetRepairButtonEnabled(true);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Shows a five-second tray balloon with the expiry; the notify icon is updated on the UI
        /// thread.
        /// </summary>
        private void ShowExpireTimeBalloon(string expireTime) {
            if (string.IsNullOrWhiteSpace(expireTime) || !IsHandleCreated)
                return;

            BeginInvoke((MethodInvoker)delegate () {
                notifyIcon1.BalloonTipTitle = "飞鸟代理IP客户端";
                notifyIcon1.BalloonTipText = "账户到期时间：" + expireTime;
                notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                notifyIcon1.ShowBalloonTip(5000);
            });
        }

        private void SetRepairButtonEnabled(bool enabled) {
            if (!IsHandleCreated)
                return;
            BeginInvoke((MethodInvoker)delegate () {
                button4.Enabled = enabled;
            });
        }

        /// <summary>
        /// Runs the three repair steps in order and collects their failure messages instead of
        /// stopping at the first one. The messages are joined with a full-width semicolon, and an
        /// empty string means no step reported a failure.
        /// </summary>
        private string RunIntegratedRepair() {
            List<string> errors = new List<string>();
            DisableIpv6OnAdapters(errors);
            SetDnsServers(errors);
            EnsureServices(errors);
            return string.Join("；", errors.ToArray());
        }

        /// <summary>
        /// Disables IPv6 on each non-loopback adapter through netsh, with a 10-second limit per
        /// call. A non-zero exit is not counted as a failure when the output still mentions
        /// 'disabled'.
        /// </summary>
        private void DisableIpv6OnAdapters(List<string> errors) {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()) {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                string adapterName = adapter.Name;
                if (string.IsNullOrWhiteSpace(adapterName))
                    continue;
                CommandResult result = RunCommand("netsh.exe", "interface ipv6 set interface \"" + adapterName + "\" disabled", 10000);
                if (result.ExitCode != 0 && result.Output.IndexOf("disabled", StringComparison.OrdinalIgnoreCase) < 0) {
                    errors.Add("关闭IPv6失败(" + adapterName + "): " + result.Output);
                }
            }
        }

        /// <summary>
        /// Sets the DNS search order on every IP-enabled adapter through WMI's
        /// SetDNSServerSearchOrder. Return values 0 and 1 count as success; other values and
        /// exceptions are recorded per adapter caption. One success on any adapter is enough to
        /// avoid the final no-adapter error.
        /// </summary>
        private void SetDnsServers(List<string> errors) {
            bool success = false;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = True")) {
                foreach (ManagementObject mo in searcher.Get()) {
                    string caption = Convert.ToString(mo["Caption"], System.Globalization.CultureInfo.InvariantCulture);
                    try {
                        ManagementBaseObject parameters = mo.GetMethodParameters("SetDNSServerSearchOrder");
                        parameters["DNSServerSearchOrder"] = new string[] { "8.8.8.8", "114.114.114.114" };
                        ManagementBaseObject result = mo.InvokeMethod("SetDNSServerSearchOrder", parameters, null);
                        uint returnValue = Convert.ToUInt32(result["ReturnValue"], System.Globalization.CultureInfo.InvariantCulture);
                        if (returnValue == 0 || returnValue == 1) {
                            success = true;
                        } else {
                            errors.Add("设置DNS失败(" + caption + "): " + returnValue);
                        }
                    } catch (Exception ex) {
                        errors.Add("设置DNS失败(" + caption + "): " + ex.Message);
                    }
                }
            }
            if (!success) {
                errors.Add("未找到可设置DNS的网卡");
            }
        }

        /// <summary>
        /// For each of four Windows services, sets the start type to automatic with sc.exe, which
        /// needs the space after 'start='. It then starts the service unless it is running or
        /// already starting, and waits up to 15 seconds for Running. A timeout or missing service
        /// lands in the catch and is recorded, and the loop goes on.
        /// </summary>
        private void EnsureServices(List<string> errors) {
            string[] serviceNames = new string[] { "RasMan", "RasAuto", "TapiSrv", "LanmanServer" };
            foreach (string serviceName in serviceNames) {
                CommandResult configResult = RunCommand("sc.exe", "config " + serviceName + " start= auto", 10000);
                if (configResult.ExitCode != 0) {
                    errors.Add("设置服务自启动失败(" + serviceName + "): " + configResult.Output);
                }
                try {
                    using (ServiceController controller = new ServiceController(serviceName)) {
                        if (controller.Status != ServiceControllerStatus.Running && controller.Status != ServiceControllerStatus.StartPending) {
                            controller.Start();
                        }
                        controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(15));
                    }
                } catch (Exception ex) {
                    errors.Add("启动服务失败(" + serviceName + "): " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs a tool with no window and returns its exit code together with stdout and stderr,
        /// joined and with whitespace collapsed. Both streams are read to the end before the timed
        /// wait, so the timeout only limits the wait for exit after output has closed. On expiry
        /// the process is killed and -1 with a timeout text is returned.
        /// </summary>
        private CommandResult RunCommand(string fileName, string arguments, int timeoutMilliseconds) {
            using (Process process = new Process()) {
                process.StartInfo.FileName = fileName;
                process.StartInfo.Arguments = arguments;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.Start();
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                if (!process.WaitForExit(timeoutMilliseconds)) {
                    try {
                        process.Kill();
                    } catch {
                    }
                    return new CommandResult(-1, "执行超时");
                }
                string text = Regex.Replace((output + " " + error).Trim(), @"\s+", " ");
                return new CommandResult(process.ExitCode, text);
            }
        }

        /// <summary>
        /// Exit code and collapsed output of RunCommand; a null output becomes empty.
        /// </summary>
        private sealed class CommandResult {
            public CommandResult(int exitCode, string output) {
                ExitCode = exitCode;
                Output = output ?? string.Empty;
            }

            public int ExitCode { get; private set; }
            public string Output { get; private set; }
        }
        /// <summary>
        /// Opens the same portal page in the default browser as button2, button3, button7 and
        /// button8 do.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            OpenUrlInDefaultBrowser("http://portal.example:81/index.html");
        }

        private void button3_Click(object sender, EventArgs e) {
            OpenUrlInDefaultBrowser("http://portal.example:81/index.html");
        }

        private void button2_Click(object sender, EventArgs e) {
            OpenUrlInDefaultBrowser("http://portal.example:81/index.html");
        }

        private void toolStripStatusLabel2_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Toggles the TAP adapter on a background thread and shows message boxes: it uninstalls
        /// when an adapter exists and installs otherwise. The TAP buttons stay disabled during the
        /// operation, and the label is refreshed afterwards.
        /// </summary>
        private void button5_Click(object sender, EventArgs e) {
            Thread thread = new Thread(delegate () {
                BeginInvoke(updatebuttapstatusenable, false);
                try {
                    if (getTapInstallStatus()) {
                        UninstallTapNetworkCard(true);
                    }
                    else {
                        InstallTapNetworkCard(true);
                    }
                }
                finally {
                    BeginInvoke(updatebuttapstatusenable, true);
                    RefreshTapButtonText();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Starts the jubu.cmd script in the openvpn folder, resolved against the current working
        /// directory, and does not wait for it.
        /// </summary>
        private void button6_Click(object sender, EventArgs e) {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "openvpn\\jubu.cmd";
            process.Start();
        }

        private void groupBox1_Enter(object sender, EventArgs e) {

        }

        private void button7_Click(object sender, EventArgs e) {
            OpenUrlInDefaultBrowser("http://portal.example:81/index.html");
        }

        private void button8_Click(object sender, EventArgs e) {
            OpenUrlInDefaultBrowser("http://portal.example:81/index.html");
        }

        private void label4_Click(object sender, EventArgs e) {

        }

        private void label3_Click(object sender, EventArgs e) {

        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container, which owns the tray icon and its context menu.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. A fixed 269-pixel left pane holds the news browser, hidden
        /// until a mirror answers, stacked over the banner. The right pane holds the settings
        /// group, the start and stop buttons and the status bar. The host, port and key boxes are
        /// hidden and only store the selected line. The OpenVPN radio is hidden, and the global
        /// proxy radio starts checked before its CheckedChanged handler is attached.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.webBrowserLeftContent = new System.Windows.Forms.WebBrowser();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtServerIP = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.打开主界面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button8 = new openvpnlb.ModernButton();
            this.button2 = new openvpnlb.ModernButton();
            this.button3 = new openvpnlb.ModernButton();
            this.button7 = new openvpnlb.ModernButton();
            this.button1 = new openvpnlb.ModernButton();
            this.butClose = new openvpnlb.ModernButton();
            this.butOK = new openvpnlb.ModernButton();
            this.groupBox1 = new openvpnlb.ModernGroupBox();
            this.button6 = new openvpnlb.ModernButton();
            this.button5 = new openvpnlb.ModernButton();
            this.button4 = new openvpnlb.ModernButton();
            this.labelExpireValue = new System.Windows.Forms.Label();
            this.labelExpireTitle = new System.Windows.Forms.Label();
            this.panelProxyMode = new System.Windows.Forms.Panel();
            this.radioButtonProxyGlobal = new openvpnlb.ModernRadioButton();
            this.radioButtonProxyForeign = new openvpnlb.ModernRadioButton();
            this.labelProxyMode = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonOvpn = new openvpnlb.ModernRadioButton();
            this.radioButtonPPTP = new openvpnlb.ModernRadioButton();
            this.radioButtonL2TP = new openvpnlb.ModernRadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbLine = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassWord = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.butTapStatus = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelProxyMode.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(22, 27, 34);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.webBrowserLeftContent);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(22, 27, 34);
            this.splitContainer1.Panel2.Controls.Add(this.button8);
            this.splitContainer1.Panel2.Controls.Add(this.button2);
            this.splitContainer1.Panel2.Controls.Add(this.button3);
            this.splitContainer1.Panel2.Controls.Add(this.button7);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Panel2.Controls.Add(this.txtKey);
            this.splitContainer1.Panel2.Controls.Add(this.txtPort);
            this.splitContainer1.Panel2.Controls.Add(this.txtServerIP);
            this.splitContainer1.Panel2.Controls.Add(this.butClose);
            this.splitContainer1.Panel2.Controls.Add(this.butOK);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(701, 490);
            this.splitContainer1.SplitterDistance = 269;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // webBrowserLeftContent
            // 
            this.webBrowserLeftContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserLeftContent.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserLeftContent.Location = new System.Drawing.Point(0, 0);
            this.webBrowserLeftContent.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserLeftContent.Name = "webBrowserLeftContent";
            this.webBrowserLeftContent.ScriptErrorsSuppressed = true;
            this.webBrowserLeftContent.Size = new System.Drawing.Size(269, 490);
            this.webBrowserLeftContent.TabIndex = 1;
            this.webBrowserLeftContent.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(269, 490);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(231, 4);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(43, 23);
            this.txtKey.TabIndex = 12;
            this.txtKey.Visible = false;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(159, 3);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(34, 23);
            this.txtPort.TabIndex = 11;
            this.txtPort.Visible = false;
            // 
            // txtServerIP
            // 
            this.txtServerIP.Location = new System.Drawing.Point(97, 3);
            this.txtServerIP.Name = "txtServerIP";
            this.txtServerIP.Size = new System.Drawing.Size(34, 23);
            this.txtServerIP.TabIndex = 10;
            this.txtServerIP.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 468);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 15, 0);
            this.statusStrip1.Size = new System.Drawing.Size(431, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(44, 17);
            this.toolStripStatusLabel1.Text = "状态：";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(28, 17);
            this.toolStripStatusLabel2.Text = "……";
            this.toolStripStatusLabel2.Click += new System.EventHandler(this.toolStripStatusLabel2_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "飞鸟代理IP客户端-EXE版--客服V/Q：100000000";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开主界面ToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 48);
            // 
            // 打开主界面ToolStripMenuItem
            // 
            this.打开主界面ToolStripMenuItem.Name = "打开主界面ToolStripMenuItem";
            this.打开主界面ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.打开主界面ToolStripMenuItem.Text = "打开主界面";
            this.打开主界面ToolStripMenuItem.Click += new System.EventHandler(this.打开主界面ToolStripMenuItem_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.White;
            this.button8.BorderColor = System.Drawing.Color.Transparent;
            this.button8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button8.ForeColor = System.Drawing.Color.FromArgb(51, 65, 85);
            this.button8.HoverColor = System.Drawing.Color.Empty;
            this.button8.Location = new System.Drawing.Point(151, 62);
            this.button8.Name = "button8";
            this.button8.PressedColor = System.Drawing.Color.Empty;
            this.button8.Size = new System.Drawing.Size(96, 30);
            this.button8.TabIndex = 17;
            this.button8.Text = "备用官网";
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Visible = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.BorderColor = System.Drawing.Color.Transparent;
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button2.ForeColor = System.Drawing.Color.FromArgb(51, 65, 85);
            this.button2.HoverColor = System.Drawing.Color.Empty;
            this.button2.Location = new System.Drawing.Point(275, 24);
            this.button2.Name = "button2";
            this.button2.PressedColor = System.Drawing.Color.Empty;
            this.button2.Size = new System.Drawing.Size(96, 30);
            this.button2.TabIndex = 14;
            this.button2.Text = "使用教程";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.BorderColor = System.Drawing.Color.Transparent;
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button3.ForeColor = System.Drawing.Color.FromArgb(51, 65, 85);
            this.button3.HoverColor = System.Drawing.Color.Empty;
            this.button3.Location = new System.Drawing.Point(151, 24);
            this.button3.Name = "button3";
            this.button3.PressedColor = System.Drawing.Color.Empty;
            this.button3.Size = new System.Drawing.Size(96, 30);
            this.button3.TabIndex = 15;
            this.button3.Text = "续费充值";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.White;
            this.button7.BorderColor = System.Drawing.Color.Transparent;
            this.button7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button7.ForeColor = System.Drawing.Color.FromArgb(51, 65, 85);
            this.button7.HoverColor = System.Drawing.Color.Empty;
            this.button7.Location = new System.Drawing.Point(399, 24);
            this.button7.Name = "button7";
            this.button7.PressedColor = System.Drawing.Color.Empty;
            this.button7.Size = new System.Drawing.Size(96, 30);
            this.button7.TabIndex = 16;
            this.button7.Text = "客服中心";
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Visible = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.BorderColor = System.Drawing.Color.Transparent;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button1.ForeColor = System.Drawing.Color.FromArgb(51, 65, 85);
            this.button1.HoverColor = System.Drawing.Color.Empty;
            this.button1.Location = new System.Drawing.Point(27, 24);
            this.button1.Name = "button1";
            this.button1.PressedColor = System.Drawing.Color.Empty;
            this.button1.Size = new System.Drawing.Size(96, 30);
            this.button1.TabIndex = 13;
            this.button1.Text = "官网网站";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // butClose
            // 
            this.butClose.BackColor = System.Drawing.Color.White;
            this.butClose.BorderColor = System.Drawing.Color.Transparent;
            this.butClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butClose.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.butClose.ForeColor = System.Drawing.Color.FromArgb(71, 85, 105);
            this.butClose.HoverColor = System.Drawing.Color.Empty;
            this.butClose.Location = new System.Drawing.Point(221, 400);
            this.butClose.Name = "butClose";
            this.butClose.PressedColor = System.Drawing.Color.Empty;
            this.butClose.Size = new System.Drawing.Size(183, 48);
            this.butClose.TabIndex = 3;
            this.butClose.Text = "断开连接";
            this.butClose.UseVisualStyleBackColor = false;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // butOK
            // 
            this.butOK.BackColor = System.Drawing.Color.FromArgb(37, 99, 235);
            this.butOK.BorderColor = System.Drawing.Color.Transparent;
            this.butOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butOK.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.butOK.ForeColor = System.Drawing.Color.White;
            this.butOK.HoverColor = System.Drawing.Color.Empty;
            this.butOK.Location = new System.Drawing.Point(16, 400);
            this.butOK.Name = "butOK";
            this.butOK.PressedColor = System.Drawing.Color.Empty;
            this.butOK.Size = new System.Drawing.Size(183, 48);
            this.butOK.TabIndex = 2;
            this.butOK.Text = "开始连接";
            this.butOK.UseVisualStyleBackColor = false;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(31, 38, 49);
            this.groupBox1.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.groupBox1.Controls.Add(this.button6);
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.labelExpireValue);
            this.groupBox1.Controls.Add(this.labelExpireTitle);
            this.groupBox1.Controls.Add(this.panelProxyMode);
            this.groupBox1.Controls.Add(this.labelProxyMode);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbLine);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtPassWord);
            this.groupBox1.Controls.Add(this.txtUserName);
            this.groupBox1.Controls.Add(this.butTapStatus);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.groupBox1.HeaderColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.groupBox1.Location = new System.Drawing.Point(16, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(12, 18, 12, 12);
            this.groupBox1.Size = new System.Drawing.Size(388, 348);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "连接设置";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.White;
            this.button6.BorderColor = System.Drawing.Color.Transparent;
            this.button6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.button6.ForeColor = System.Drawing.Color.FromArgb(51, 65, 85);
            this.button6.HoverColor = System.Drawing.Color.Empty;
            this.button6.Location = new System.Drawing.Point(274, 43);
            this.button6.Name = "button6";
            this.button6.PressedColor = System.Drawing.Color.Empty;
            this.button6.Size = new System.Drawing.Size(100, 30);
            this.button6.TabIndex = 15;
            this.button6.Text = "清空路由";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Visible = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.Color.White;
            this.button5.BorderColor = System.Drawing.Color.Transparent;
            this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.button5.ForeColor = System.Drawing.Color.FromArgb(51, 65, 85);
            this.button5.HoverColor = System.Drawing.Color.Empty;
            this.button5.Location = new System.Drawing.Point(230, 43);
            this.button5.Name = "button5";
            this.button5.PressedColor = System.Drawing.Color.Empty;
            this.button5.Size = new System.Drawing.Size(68, 30);
            this.button5.TabIndex = 17;
            this.button5.Text = "安装网卡";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.BorderColor = System.Drawing.Color.Transparent;
            this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.button4.ForeColor = System.Drawing.Color.FromArgb(51, 65, 85);
            this.button4.HoverColor = System.Drawing.Color.Empty;
            this.button4.Location = new System.Drawing.Point(306, 43);
            this.button4.Name = "button4";
            this.button4.PressedColor = System.Drawing.Color.Empty;
            this.button4.Size = new System.Drawing.Size(68, 30);
            this.button4.TabIndex = 16;
            this.button4.Text = "一键修复";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // labelExpireValue
            // 
            this.labelExpireValue.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelExpireValue.Location = new System.Drawing.Point(94, 48);
            this.labelExpireValue.Name = "labelExpireValue";
            this.labelExpireValue.Size = new System.Drawing.Size(130, 20);
            this.labelExpireValue.TabIndex = 19;
            this.labelExpireValue.Text = "未连接";
            // 
            // labelExpireTitle
            // 
            this.labelExpireTitle.AutoSize = true;
            this.labelExpireTitle.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelExpireTitle.Location = new System.Drawing.Point(24, 49);
            this.labelExpireTitle.Name = "labelExpireTitle";
            this.labelExpireTitle.Size = new System.Drawing.Size(68, 17);
            this.labelExpireTitle.TabIndex = 18;
            this.labelExpireTitle.Text = "到期时间：";
            // 
            // panelProxyMode
            // 
            this.panelProxyMode.Controls.Add(this.radioButtonProxyGlobal);
            this.panelProxyMode.Controls.Add(this.radioButtonProxyForeign);
            this.panelProxyMode.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.panelProxyMode.Location = new System.Drawing.Point(108, 293);
            this.panelProxyMode.Name = "panelProxyMode";
            this.panelProxyMode.Size = new System.Drawing.Size(266, 30);
            this.panelProxyMode.TabIndex = 13;
            // 
            // radioButtonProxyGlobal
            // 
            this.radioButtonProxyGlobal.AccentColor = System.Drawing.Color.FromArgb(34, 197, 94);
            this.radioButtonProxyGlobal.BorderColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.radioButtonProxyGlobal.Checked = true;
            this.radioButtonProxyGlobal.DisabledForeColor = System.Drawing.Color.FromArgb(203, 213, 225);
            this.radioButtonProxyGlobal.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioButtonProxyGlobal.Location = new System.Drawing.Point(0, 4);
            this.radioButtonProxyGlobal.Name = "radioButtonProxyGlobal";
            this.radioButtonProxyGlobal.Size = new System.Drawing.Size(100, 22);
            this.radioButtonProxyGlobal.TabIndex = 13;
            this.radioButtonProxyGlobal.TabStop = true;
            this.radioButtonProxyGlobal.Text = "全局代理";
            this.radioButtonProxyGlobal.UseVisualStyleBackColor = false;
            this.radioButtonProxyGlobal.CheckedChanged += new System.EventHandler(this.radioButtonProxyGlobal_CheckedChanged);
            // 
            // radioButtonProxyForeign
            // 
            this.radioButtonProxyForeign.AccentColor = System.Drawing.Color.FromArgb(34, 197, 94);
            this.radioButtonProxyForeign.BorderColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.radioButtonProxyForeign.DisabledForeColor = System.Drawing.Color.FromArgb(203, 213, 225);
            this.radioButtonProxyForeign.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioButtonProxyForeign.Location = new System.Drawing.Point(104, 4);
            this.radioButtonProxyForeign.Name = "radioButtonProxyForeign";
            this.radioButtonProxyForeign.Size = new System.Drawing.Size(112, 22);
            this.radioButtonProxyForeign.TabIndex = 14;
            this.radioButtonProxyForeign.Text = "只代理国外";
            this.radioButtonProxyForeign.UseVisualStyleBackColor = false;
            this.radioButtonProxyForeign.CheckedChanged += new System.EventHandler(this.radioButtonProxyForeign_CheckedChanged);
            // 
            // labelProxyMode
            // 
            this.labelProxyMode.AutoSize = true;
            this.labelProxyMode.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelProxyMode.Location = new System.Drawing.Point(24, 297);
            this.labelProxyMode.Name = "labelProxyMode";
            this.labelProxyMode.Size = new System.Drawing.Size(59, 17);
            this.labelProxyMode.TabIndex = 12;
            this.labelProxyMode.Text = "代理模式:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonOvpn);
            this.panel1.Controls.Add(this.radioButtonPPTP);
            this.panel1.Controls.Add(this.radioButtonL2TP);
            this.panel1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.panel1.Location = new System.Drawing.Point(108, 248);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 30);
            this.panel1.TabIndex = 5;
            // 
            // radioButtonOvpn
            // 
            this.radioButtonOvpn.AccentColor = System.Drawing.Color.FromArgb(34, 197, 94);
            this.radioButtonOvpn.BorderColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.radioButtonOvpn.DisabledForeColor = System.Drawing.Color.FromArgb(203, 213, 225);
            this.radioButtonOvpn.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioButtonOvpn.Location = new System.Drawing.Point(178, 4);
            this.radioButtonOvpn.Name = "radioButtonOvpn";
            this.radioButtonOvpn.Size = new System.Drawing.Size(94, 22);
            this.radioButtonOvpn.TabIndex = 12;
            this.radioButtonOvpn.Text = "Openvpn";
            this.radioButtonOvpn.UseVisualStyleBackColor = false;
            this.radioButtonOvpn.Visible = false;
            // 
            // radioButtonPPTP
            // 
            this.radioButtonPPTP.AccentColor = System.Drawing.Color.FromArgb(34, 197, 94);
            this.radioButtonPPTP.BorderColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.radioButtonPPTP.DisabledForeColor = System.Drawing.Color.FromArgb(203, 213, 225);
            this.radioButtonPPTP.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioButtonPPTP.Location = new System.Drawing.Point(104, 4);
            this.radioButtonPPTP.Name = "radioButtonPPTP";
            this.radioButtonPPTP.Size = new System.Drawing.Size(72, 22);
            this.radioButtonPPTP.TabIndex = 10;
            this.radioButtonPPTP.Text = "PPTP";
            this.radioButtonPPTP.UseVisualStyleBackColor = false;
            // 
            // radioButtonL2TP
            // 
            this.radioButtonL2TP.AccentColor = System.Drawing.Color.FromArgb(34, 197, 94);
            this.radioButtonL2TP.BorderColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.radioButtonL2TP.DisabledForeColor = System.Drawing.Color.FromArgb(203, 213, 225);
            this.radioButtonL2TP.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioButtonL2TP.Location = new System.Drawing.Point(0, 4);
            this.radioButtonL2TP.Name = "radioButtonL2TP";
            this.radioButtonL2TP.Size = new System.Drawing.Size(72, 22);
            this.radioButtonL2TP.TabIndex = 11;
            this.radioButtonL2TP.Text = "L2TP";
            this.radioButtonL2TP.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label4.Location = new System.Drawing.Point(24, 252);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "连接方式:";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // cmbLine
            // 
            this.cmbLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLine.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.cmbLine.FormattingEnabled = true;
            this.cmbLine.Location = new System.Drawing.Point(108, 101);
            this.cmbLine.Name = "cmbLine";
            this.cmbLine.Size = new System.Drawing.Size(266, 27);
            this.cmbLine.TabIndex = 5;
            this.cmbLine.SelectedIndexChanged += new System.EventHandler(this.cmbLine_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label3.Location = new System.Drawing.Point(24, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "选择线路:";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label2.Location = new System.Drawing.Point(24, 201);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "登录密码:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label1.Location = new System.Drawing.Point(24, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "登录账号:";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // txtPassWord
            // 
            this.txtPassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassWord.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.txtPassWord.Location = new System.Drawing.Point(108, 197);
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.Size = new System.Drawing.Size(266, 24);
            this.txtPassWord.TabIndex = 1;
            // 
            // txtUserName
            // 
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserName.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.txtUserName.Location = new System.Drawing.Point(108, 149);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(266, 24);
            this.txtUserName.TabIndex = 0;
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // butTapStatus
            // 
            this.butTapStatus.Location = new System.Drawing.Point(0, 0);
            this.butTapStatus.Name = "butTapStatus";
            this.butTapStatus.Size = new System.Drawing.Size(0, 0);
            this.butTapStatus.TabIndex = 10;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(22, 27, 34);
            this.ClientSize = new System.Drawing.Size(701, 490);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "飞鸟代理IP客户端-EXE版--客服V/Q：100000000";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelProxyMode.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.WebBrowser webBrowserLeftContent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPassWord;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbLine;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelProxyMode;
        private System.Windows.Forms.Panel panelProxyMode;
        /// <summary>
        /// Invisible fields filled by cmbLine_SelectedIndexChanged and read when dialing.
        /// </summary>
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 打开主界面ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        /// <summary>
        /// Zero-sized button whose text and enabled state mirror button5.
        /// </summary>
        private System.Windows.Forms.Button butTapStatus;
        private ModernGroupBox groupBox1;
        private ModernButton butClose;
        private ModernButton butOK;
        private ModernRadioButton radioButtonOvpn;
        private ModernRadioButton radioButtonL2TP;
        private ModernRadioButton radioButtonPPTP;
        private ModernRadioButton radioButtonProxyForeign;
        private ModernRadioButton radioButtonProxyGlobal;
        private System.Windows.Forms.Label labelExpireTitle;
        private System.Windows.Forms.Label labelExpireValue;
        private ModernButton button4;
        private ModernButton button3;
        private ModernButton button2;
        private ModernButton button1;
        private ModernButton button5;
        private ModernButton button6;
        private ModernButton button7;
        private ModernButton button8;

        #endregion
    }
}
