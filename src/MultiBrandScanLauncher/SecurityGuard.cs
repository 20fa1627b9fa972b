/*
 * Decides whether the program may run on this machine by checking its IPv4 addresses against a set
 * of allowed address prefixes that are stored in encoded form. ValidateEnvironment gets the
 * addresses from GetAllLocalIps and decodes each prefix through Dec. It passes if any address
 * starts with any non-empty prefix. On failure it can show an error dialog, with decoded text and
 * the detected addresses, and it returns false.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace MultiBrandScanLauncher {
    public static class SecurityGuard {
        // XOR 복호 키
        private static readonly byte[] _k = Encoding.UTF8.GetBytes("TO_INFO_COMM_AUTH_KEY_2026_SCAN");

        // 허용 IP 대역 암호화 배열
        private static readonly string[] _encSubnets = new string[] {
            "PyUrIiQtOzcqLTk=",
            "PyUrJyUyIjU3",
            "PyUrIiQuOzctOw==",
            "PyUrJyUyIzU3",
            "PyUrJyUyJDQhOw==",
            "PyUrJyUyJzE3",
            "PyUrJyUyID03",
            "PyUrJyUyJDUhOw==",
            "Pyw3PSUqLSsoJyQ5"
        };

        private static readonly string _encMsg = "44KN+aSc/pWB+bCXJfeahP6YkT/ogcyH4tTpkpX2laI16IqM9qe49Yij/bSr5IyKJf2Cu+/Y6oP8neW+mzTigI//iZw1VVr5iZLukIflmaE/FQnu29JIgZGN8rqI5KK9+Iq0+ZiZNfuwhfevm/mVjT/pseiBzsAl46y3+Jm4Jf+0mPmfsPmJku6Qh+WZoT8V6KnQhvX0JeKplDTil6n/jrU16ZOs+4q9IS9aXemxiui23Ifu2emCuTs8PiQ1Pi0lLDU0JCAmNDvim47onZ/vm81D";
        private static readonly string _encTitle = "5aax/4GUNe6pmjf8mKfjk6bplb/vj8xKhPG95b+GNOKeof6YtA==";

        /// <summary>
        /// Base64-decodes the input, XORs each byte with the key byte at index i modulo the key
        /// length and with 0x5A, then reads the result as UTF-8. Any exception, such as from
        /// invalid Base64, returns an empty string, and ValidateEnvironment skips empty prefixes.
        /// </summary>
        public static string Dec(string enc) {
            try {
                byte[] b = Convert.FromBase64String(enc);
                for (int i = 0; i < b.Length; i++) b[i] = (byte)(b[i] ^ _k[i % _k.Length] ^ 0x5A);
                return Encoding.UTF8.GetString(b);
            } catch { return string.Empty; }
        }

        public static bool ValidateEnvironment(bool showPrompt = true) {
            List<string> currentIps = GetAllLocalIps();
            List<string> allowedPrefixes = new List<string>();
            foreach(var e in _encSubnets) allowedPrefixes.Add(Dec(e));

            bool authorized = false;
            // Matching is a plain StartsWith test on the dotted text. The inner break ends the
            // prefix scan, and the outer break stops at the first address that matched.
            foreach (var ip in currentIps) {
                foreach (var pref in allowedPrefixes) {
                    if (!string.IsNullOrEmpty(pref) && ip.StartsWith(pref)) {
                        authorized = true; break;
                    }
                }
                if(authorized) break;
            }

            // If no usable address was found, the list is empty, the loops never run, and the
            // check fails.
            if (!authorized) {
                if (showPrompt) {
                    string m = Dec(_encMsg);
                    string t = Dec(_encTitle);
                    // Detected addresses are joined with commas, or a fixed placeholder is shown
                    // when the list is empty.
                    MessageBox.Show(m + "\n\n[현재 PC IP: " + (currentIps.Count > 0 ? string.Join(", ", currentIps.ToArray()) : "확인불가") + "]", t, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects distinct IPv4 addresses from interfaces that are up and not loopback, and whose
        /// description does not mention virtual, Hyper-V or loopback. It drops 127.x and 169.254.x
        /// addresses. An exception ends the scan and returns whatever was gathered so far.
        /// </summary>
        private static List<string> GetAllLocalIps() {
            List<string> ips = new List<string>();
            try {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
                    if (ni.OperationalStatus != OperationalStatus.Up) continue;
                    if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                    // Lowercasing makes the description checks below case-insensitive.
                    string desc = (ni.Description ?? "").ToLower();
                    string name = (ni.Name ?? "").ToLower();
                    // 가상 어댑터 및 하이퍼바이저 배제
                    if (desc.Contains("virtual") || desc.Contains("hyper-v") || desc.Contains("loopback")) continue;

                    IPInterfaceProperties props = ni.GetIPProperties();
                    foreach (UnicastIPAddressInformation ua in props.UnicastAddresses) {
                        if (ua.Address.AddressFamily == AddressFamily.InterNetwork) {
                            string ipAddr = ua.Address.ToString();
                            if (!ipAddr.StartsWith("127.") && !ipAddr.StartsWith("169.254.")) {
                                if (!ips.Contains(ipAddr)) ips.Add(ipAddr);
                            }
                        }
                    }
                }
            } catch { }
            return ips;
        }
    }
}
