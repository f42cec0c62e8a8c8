// Stand-in for System.Management (WMI), which Mono has not: only what frmMain.SetDnsServers calls.
// The query for Win32_NetworkAdapterConfiguration WHERE IPEnabled = True is answered from this
// machine's adapters that have an IPv4 address; SetDNSServerSearchOrder records the order in
// $OPENVPNLB_STUB_STATE (default /tmp/openvpnlb-stubs)/dns, one "CAPTION ORDER" a line, and returns 0.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management {
    public class ManagementObjectSearcher : IDisposable {
        private readonly string query;

        public ManagementObjectSearcher(string queryString) {
            query = queryString;
        }

        public ManagementObjectCollection Get() {
            if (query.IndexOf("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase) < 0) {
                throw new NotSupportedException("Only Win32_NetworkAdapterConfiguration is answered here: " + query);
            }
            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces()
                .Where(adapter => adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                                  adapter.GetIPProperties().UnicastAddresses.Any(address => address.Address.AddressFamily == AddressFamily.InterNetwork))
                .Select(adapter => new ManagementObject(adapter.Description)));
        }

        public void Dispose() {
        }
    }

    public class ManagementObjectCollection : IEnumerable {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects) {
            this.objects = objects.ToList();
        }

        public IEnumerator GetEnumerator() {
            return objects.GetEnumerator();
        }
    }

    public class ManagementBaseObject {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName] {
            get { return properties.ContainsKey(propertyName) ? properties[propertyName] : null; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject {
        internal ManagementObject(string caption) {
            this["Caption"] = caption;
        }

        public ManagementBaseObject GetMethodParameters(string methodName) {
            return new ManagementBaseObject();
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options) {
            if (methodName != "SetDNSServerSearchOrder") {
                throw new NotSupportedException("Only SetDNSServerSearchOrder is answered here: " + methodName);
            }
            string state = Environment.GetEnvironmentVariable("OPENVPNLB_STUB_STATE") ?? "/tmp/openvpnlb-stubs";
            string path = Path.Combine(state, "dns");
            Directory.CreateDirectory(state);
            List<string> lines = File.Exists(path) ? File.ReadAllLines(path).Where(line => !line.StartsWith(this["Caption"] + " ")).ToList() : new List<string>();
            lines.Add(this["Caption"] + " " + string.Join(",", (string[])inParameters["DNSServerSearchOrder"]));
            File.WriteAllLines(path, lines);
            ManagementBaseObject result = new ManagementBaseObject();
            result["ReturnValue"] = 0u;
            return result;
        }
    }
}
