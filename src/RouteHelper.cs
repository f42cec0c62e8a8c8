using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace openvpnlb {
    public static class RouteHelper {
        private const string RouteListFileName = "china_routes.txt";
        private const int RouteTimeoutMilliseconds = 10000;

        public static string GetDefaultGateway() {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()) {
                if (adapter.OperationalStatus != OperationalStatus.Up || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                foreach (GatewayIPAddressInformation gateway in adapter.GetIPProperties().GatewayAddresses) {
                    if (gateway.Address.AddressFamily == AddressFamily.InterNetwork && !gateway.Address.Equals(IPAddress.Any)) {
                        return gateway.Address.ToString();
                    }
                }
            }
            return string.Empty;
        }

        public static void Apply(ProxyRouteMode mode, string localGateway, string routeListPath, Action<string> status) {
            if (mode != ProxyRouteMode.ForeignOnly) {
                Clear(status);
                return;
            }
            if (string.IsNullOrEmpty(localGateway)) {
                status("未获取到本地网关，无法使用只代理国外");
                return;
            }
            status("正在添加国内直连路由...");
            int added = 0;
            List<string> failures = new List<string>();
            foreach (string[] route in ReadRoutes(routeListPath)) {
                VPNHelper.RunCommand("route.exe", "delete " + route[0], RouteTimeoutMilliseconds);
                VPNHelper.RasDialResult result = VPNHelper.RunCommand("route.exe", "add " + route[0] + " mask " + route[1] + " " + localGateway + " metric 5", RouteTimeoutMilliseconds);
                if (result.ExitCode == 0) {
                    added++;
                } else {
                    failures.Add(route[0] + ": " + result.Message);
                }
            }
            if (failures.Count == 0) {
                status("已使用代理模式：只代理国外（" + added + "条国内直连路由）");
            } else {
                status("只代理国外路由部分添加失败: " + string.Join("；", failures.ToArray()));
            }
        }

        public static void Clear(Action<string> status) {
            foreach (string[] route in ReadRoutes(string.Empty)) {
                VPNHelper.RunCommand("route.exe", "delete " + route[0], RouteTimeoutMilliseconds);
            }
            status("已使用代理模式：全局代理");
        }

        private static IEnumerable<string[]> ReadRoutes(string routeListPath) {
            if (string.IsNullOrEmpty(routeListPath)) {
                routeListPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RouteListFileName);
            }
            foreach (string line in File.ReadAllLines(routeListPath).Select(l => l.Trim()).Where(l => l.Length > 0)) {
                string[] parts = line.Split('/');
                int prefix = int.Parse(parts[1]);
                uint mask = prefix == 0 ? 0 : uint.MaxValue << (32 - prefix);
                yield return new string[] { parts[0], string.Join(".", new int[] { 24, 16, 8, 0 }.Select(shift => ((mask >> shift) & 255).ToString()).ToArray()) };
            }
        }
    }
}
