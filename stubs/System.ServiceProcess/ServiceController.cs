// Stand-in for System.ServiceProcess, which Mono has not and which needs Windows' service manager:
// only what frmMain.EnsureServices calls. A service's state is shared with stubs/sc.exe in
// $OPENVPNLB_STUB_STATE (default /tmp/openvpnlb-stubs)/services: NAME.start holds the start type
// that sc.exe records, NAME.status the status (a service with none is stopped).
using System.IO;
using System.Threading;

namespace System.ServiceProcess {
    public enum ServiceControllerStatus {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : IDisposable {
        private readonly string name;
        private readonly string statePath;

        public ServiceController(string name) {
            this.name = name;
            statePath = Path.Combine(Environment.GetEnvironmentVariable("OPENVPNLB_STUB_STATE") ?? "/tmp/openvpnlb-stubs", "services", name);
        }

        public ServiceControllerStatus Status {
            get {
                return File.Exists(statePath + ".status")
                    ? (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(statePath + ".status").Trim())
                    : ServiceControllerStatus.Stopped;
            }
        }

        public void Start() {
            if (File.Exists(statePath + ".start") && File.ReadAllText(statePath + ".start").Trim() == "disabled") {
                throw new InvalidOperationException("Cannot start service " + name + " on computer '.'.");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(statePath));
            File.WriteAllText(statePath + ".status", ServiceControllerStatus.Running.ToString());
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout) {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus) {
                if (DateTime.Now >= end) {
                    throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }

        public void Dispose() {
        }
    }

    public class TimeoutException : SystemException {
        public TimeoutException(string message) : base(message) {
        }
    }
}
