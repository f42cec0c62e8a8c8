using System;
using System.IO;
using System.Text;

namespace 南山代理IP客户端 {
    public static class fun {
        private const string UserConfigFileName = "user.ini";
        private const string UserIdKey = "UserId";
        private const string PassWordKey = "PassWord";

        public static string Get_UserId_Config() {
            return ReadUserConfig(UserIdKey);
        }

        public static string Get_PassWord_Config() {
            return ReadUserConfig(PassWordKey);
        }

        public static void Set_UserInfo_Config(string userName, string password) {
            try {
                string configPath = GetConfigFilePath(UserConfigFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(configPath));
                File.WriteAllLines(configPath, new string[] { UserIdKey + "=" + userName, PassWordKey + "=" + password }, Encoding.UTF8);
            }
            catch {
            }
        }

        public static string GetConfigFilePath(string fileName) {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "openvpnlb", fileName);
        }

        public static string GetCacheDirectory() {
            string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "openvpnlb", "cache");
            Directory.CreateDirectory(directory);
            return directory;
        }

        private static string ReadUserConfig(string key) {
            try {
                string configPath = GetConfigFilePath(UserConfigFileName);
                if (!File.Exists(configPath)) {
                    return string.Empty;
                }
                foreach (string line in File.ReadAllLines(configPath, Encoding.UTF8)) {
                    if (line.StartsWith(key + "=", StringComparison.Ordinal)) {
                        return line.Substring(key.Length + 1);
                    }
                }
            }
            catch {
            }
            return string.Empty;
        }
    }
}
