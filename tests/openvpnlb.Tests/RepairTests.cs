/*
 * Tests the one-click repair button on frmMain by checking what the command-line tools on PATH
 * wrote into the per-test state folder. A clean run should turn IPv6 off on each non-loopback
 * adapter, set the DNS servers, and leave four services set to auto and running. A second test
 * puts a netsh.exe that always fails first on PATH. It checks that the final status names the
 * refused step and adapter, and that later steps still ran.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

namespace openvpnlb.Tests {
    public class RepairTests : WindowTest {
        /// <summary>
        /// Clearing Statuses first means the wait only sees this run's texts. It returns once two
        /// or more statuses have arrived and button4 is enabled, or fails after WaitFor's 20 second
        /// limit.
        /// </summary>
        private void Repair(frmMain form) {
            Statuses.Clear();
            Find<Button>(form, "button4").PerformClick();
            WaitFor(() => Statuses.Count > 1 && Find<Button>(form, "button4").Enabled);
        }

        [Fact]
        public void RepairTurnsIpv6OffSetsDnsAndStartsTheServices() {
            frmMain form = Open();
            Repair(form);

            Assert.Equal(new[] { "正在执行一键修复...", "一键修复完成" }, Statuses);
            string[] adapters = NetworkInterface.GetAllNetworkInterfaces()
                .Where(adapter => adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(adapter => adapter.Name).ToArray();
            Assert.NotEmpty(adapters);
            // One "name disabled" line is expected per adapter, in enumeration order.
            // RemoveEmptyEntries drops the empty piece after the trailing newline.
            Assert.Equal(adapters.Select(name => name + " disabled"), ReadState("ipv6").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Contains(" 8.8.8.8,114.114.114.114\n", ReadState("dns"));
            foreach (string service in new[] { "RasMan", "RasAuto", "TapiSrv", "LanmanServer" }) {
                Assert.Equal("auto\n", ReadState(Path.Combine("services", service + ".start")));
                Assert.Equal("Running", ReadState(Path.Combine("services", service + ".status")));
            }
        }

        [Fact]
        public void ARefusedStepIsNamedInThePartialFailure() {
            string refusing = Path.Combine(StateDirectory, "refusing");
            Directory.CreateDirectory(refusing);
            // The script prints one error line and exits with 1, so every netsh call made while
            // this folder leads PATH fails with that text.
            File.WriteAllText(Path.Combine(refusing, "netsh.exe"), "#!/bin/sh\necho 'Element not found.'\nexit 1\n");
            Process.Start("chmod", "+x " + Path.Combine(refusing, "netsh.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending puts this folder ahead of the stubs folder added by the static
            // constructor. The finally block restores PATH so later tests find the usual tools.
            Environment.SetEnvironmentVariable("PATH", refusing + Path.PathSeparator + path);
            try {
                frmMain form = Open();
                Repair(form);
                string adapter = NetworkInterface.GetAllNetworkInterfaces().First(a => a.NetworkInterfaceType != NetworkInterfaceType.Loopback).Name;
                // The expected reason is the script's output, tied to the first non-loopback
                // adapter.
                Assert.StartsWith("一键修复完成，但部分项目失败，详情: 关闭IPv6失败(" + adapter + "): Element not found.", Statuses.Last());
                Assert.DoesNotContain("设置", Statuses.Last());
                // RasMan still reaching Running shows the repair carried on past the failed netsh
                // steps.
                Assert.Equal("Running", ReadState(Path.Combine("services", "RasMan.status")));
            } finally {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
