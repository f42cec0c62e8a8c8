using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace openvpnlb {
    public class VPNHelper {
        private const int RasDialTimeoutMilliseconds = 60000;

        public class RasDialResult {
            public int ExitCode { get; set; }
            public string Message { get; set; }
            public string ErrorCode { get; set; }
            public bool TimedOut { get; set; }
        }

        private static string GetPhoneBookPath() {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Network", "Connections", "Pbk", "rasphone.pbk");
        }

        public void CreateOrUpdateVPN(string name, string server, string type, bool useRemoteDefaultGateway) {
            string phoneBookPath = GetPhoneBookPath();
            Directory.CreateDirectory(Path.GetDirectoryName(phoneBookPath));
            List<string> lines = new List<string>();
            if (File.Exists(phoneBookPath)) {
                bool inEntry = false;
                foreach (string line in File.ReadAllLines(phoneBookPath, Encoding.UTF8)) {
                    if (line.StartsWith("[")) {
                        inEntry = line == "[" + name + "]";
                    }
                    if (!inEntry) {
                        lines.Add(line);
                    }
                }
            }
            bool isL2tp = string.Equals(type, "l2tp", StringComparison.OrdinalIgnoreCase);
            lines.Add("[" + name + "]");
            lines.Add("MEDIA=rastapi");
            lines.Add("Device=" + (isL2tp ? "WAN Miniport (L2TP)" : "WAN Miniport (PPTP)"));
            lines.Add("VpnStrategy=" + (isL2tp ? "3" : "1"));
            lines.Add("IpPrioritizeRemote=" + (useRemoteDefaultGateway ? "1" : "0"));
            lines.Add("PhoneNumber=" + server);
            lines.Add(string.Empty);
            File.WriteAllLines(phoneBookPath, lines, new UTF8Encoding(false));
        }

        public RasDialResult ConnectVPN(string name, string userName, string password) {
            return RunCommand("rasdial.exe", "\"" + name + "\" \"" + userName + "\" \"" + password + "\"", RasDialTimeoutMilliseconds);
        }

        public void TryDisConnectVPN(string name) {
            try {
                RunCommand("rasdial.exe", "\"" + name + "\" /disconnect", RasDialTimeoutMilliseconds);
            }
            catch {
            }
        }

        public void DisConnectOPENVPN() {
            foreach (string processName in new string[] { "openvpn", "obfsproxy" }) {
                foreach (Process process in Process.GetProcessesByName(processName)) {
                    try {
                        process.Kill();
                        process.WaitForExit(5000);
                    }
                    catch {
                    }
                }
            }
        }

        internal static RasDialResult RunCommand(string fileName, string arguments, int timeoutMilliseconds) {
            using (Process process = new Process()) {
                process.StartInfo.FileName = fileName;
                process.StartInfo.Arguments = arguments;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.Start();
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(timeoutMilliseconds)) {
                    try {
                        process.Kill();
                    }
                    catch {
                    }
                    return new RasDialResult { ExitCode = -1, Message = string.Empty, ErrorCode = string.Empty, TimedOut = true };
                }
                process.WaitForExit();
                string message = (output.Result + " " + error.Result).Trim();
                Match match = Regex.Match(message, @"(?:error|错误)\s*(\d+)", RegexOptions.IgnoreCase);
                return new RasDialResult {
                    ExitCode = process.ExitCode,
                    Message = message,
                    ErrorCode = process.ExitCode != 0 && match.Success ? match.Groups[1].Value : string.Empty,
                    TimedOut = false
                };
            }
        }
    }
}
