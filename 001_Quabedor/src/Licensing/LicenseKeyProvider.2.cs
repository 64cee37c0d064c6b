/*
 * Reads text and bytes from files and named streams, builds and checks RSA signatures through
 * RsaVerifier, and collects identifying strings from WMI classes, .NET network interfaces and
 * native adapter data. Each Get… collector runs its query once per process and caches the result
 * in a static field guarded by a boolean flag. Later calls return the cached string without
 * querying again. Most collectors swallow exceptions and fall back to an empty string, so callers
 * see "" rather than an error. GetPreferredMacAddress depends on GetNetworkAddress, which in turn
 * tries GetAdapterMacAddress before falling back to WMI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.IO;
using System.Management;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using Magic;
using YCMc7QtGp3DkKHm0o2;
using Licensing2;

namespace Licensing {
    internal partial class LicenseKeyProvider : LicenseProvider {
        uint revision = 1;
        internal partial class StringTable {
            public StringTable() {
                 Initializer.SLV0fFIsptsZtjvFft17();
            }
            /// <summary>
            /// Static slots shared by every caller; CachedText01 through CachedText40 give forty of
            /// them, and the constructor only calls Initializer.SLV0fFIsptsZtjvFft17 without
            /// setting any slot.
            /// </summary>
            internal static string CachedText01;
            internal static string CachedText02,
            CachedText03, CachedText04, CachedText05, CachedText06, CachedText07, CachedText08, CachedText09, CachedText10, CachedText11, CachedText12, CachedText13, CachedText14, CachedText15, CachedText16, CachedText17, CachedText18, CachedText19, CachedText20, CachedText21, CachedText22, CachedText23, CachedText24, CachedText25, CachedText26, CachedText27, CachedText28, CachedText29, CachedText30, CachedText31, CachedText32, CachedText33, CachedText34, CachedText35, CachedText36, CachedText37, CachedText38, CachedText39, CachedText40;
        }

        public LicenseKeyProvider() {
        }

        /// <summary>
        /// Every exception from ReadStreamText is turned into "", including the one thrown for an
        /// invalid handle, so a missing stream and an empty one look the same to the caller.
        /// </summary>
        internal static string TryReadFileText(string fileName, string streamName) {
            try {
                return ReadStreamText(fileName, streamName);
            } catch {
                return "";
            }
        }
        /// <summary>
        /// The key size goes to the RsaVerifier constructor before the XML key is loaded;
        /// exceptions from FromXmlString are not caught here and reach the caller.
        /// </summary>
        internal static RsaVerifier CreateRsaVerifier(string xml, int keySize) {
            RsaVerifier d = new RsaVerifier(keySize);
            d.FromXmlString(xml);
            return d;
        }
        /// <summary>
        /// Passes the data and signature straight to vffJTiK58o and returns its result unchanged.
        /// </summary>
        internal static bool VerifySignature(RsaVerifier rsa, byte[] data, byte[] sig) {
            return rsa.vffJTiK58o(data, sig);
        }
        /// <summary>
        /// The whole file is read into one array sized from the stream length taken once at open;
        /// FileShare.Read lets other readers keep the file open meanwhile.
        /// </summary>
        internal static byte[] ReadFileBytes(string path) {
            byte[] bc;
            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                int offs = 0;
                long ln = f.Length;
                int a = (int)ln;
                bc = new byte[a];
                // Read may return fewer bytes than requested, so the loop moves offs forward and
                // shrinks a until the array is full; for example, a 10-byte file read as 6 and
                // then 4 ends with offs 10 and a 0.
                while (a > 0) {
                    int i = f.Read(bc, offs, a);
                    offs += i;
                    a -= i;
                }
            }
            return bc;
        }
        public static void WriteFileBytes(string path, byte[] bc) {
            // FileMode.Create replaces any existing content, and the array is written in one call
            // from offset 0.
            using (FileStream f = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read)) {
                f.Write(bc, 0, bc.Length);
            }
        }
        /// <summary>
        /// The target name is fn, then the string from CJsOJps4Vo(34336), then the stream name. A
        /// handle equal to 0xffffffff makes the method throw an Exception carrying fn, which
        /// TryReadFileText converts to "".
        /// </summary>
        private static string ReadStreamText(string fn, string mutex) {
            uint h, bw;
            h = zVoaBFt9ok(fn + IntegrityGuard.CJsOJps4Vo(34336) + mutex, k5qabCQqcU, 1u, IntPtr.Zero, 3u, 0, IntPtr.Zero);
            if (h != 0xffffffff) {
                // The value returned for the handle sets the buffer length, so the whole content
                // is read in a single call to LXma5Lp9db.
                uint sz = YQhaDGjJUb(h, IntPtr.Zero);
                byte[] ret = new byte[sz];
                bw = 0;
                LXma5Lp9db(h, ret, sz, ref bw, IntPtr.Zero);
                // The handle is released before decoding. Each byte becomes one ASCII character,
                // so bytes above 127 do not round-trip.
                LRFaqn1yb8(h);
                return Encoding.ASCII.GetString(ret, 0, ret.Length);
            } else {
                throw new Exception(fn);
            }
        }
        /// <summary>
        /// Builds the name the same way as ReadStreamText, but opens it with different flag values
        /// for writing. The text is ASCII-encoded first, so non-ASCII characters are replaced.
        /// </summary>
        private static uint WriteStreamText(string ss, string fn, string mutex) {
            byte[] buf = Encoding.ASCII.GetBytes(ss);
            uint bw = 0;
            uint h = zVoaBFt9ok(fn + IntegrityGuard.CJsOJps4Vo(34336) + mutex, JcGaVYGanC, 2u, IntPtr.Zero, 2u, 0, IntPtr.Zero);
            bool b = XIHakN9477(h, buf, (uint)buf.Length, ref bw, IntPtr.Zero);
            // The handle is closed before the write result is checked, so it is released on
            // failure as well. Marshal.GetLastWin32Error then supplies the code for the
            // Win32Exception.
            LRFaqn1yb8(h);
            if (!b) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            // Returns the count that XIHakN9477 stored in bw.
            return bw;
        }
        /// <summary>
        /// Runs the WMI lookup once, because oggmcJRXfA is set after the attempt even when the
        /// outer try fails. The first instance with a non-empty value for the property wins. An
        /// instance whose value is null throws inside the inner try and is skipped.
        /// </summary>
        private static string GetFirstInstanceId() {
            if (!oggmcJRXfA) {
                try {
                    string id = String.Empty;
                    ManagementClass mmc = new ManagementClass(IntegrityGuard.CJsOJps4Vo(34342));
                    ManagementObjectCollection mmcs = mmc.GetInstances();
                    foreach (ManagementObject mo in mmcs) {
                        if (id == String.Empty) {
                            try {
                                id = mo.Properties[IntegrityGuard.CJsOJps4Vo(34376)].Value.ToString();
                                if (id.Length == 0) {
                                    id = String.Empty;
                                } else {
                                    break;
                                }
                            } catch { }
                        }
                    }
                    guEmek5pl2 = id;
                } catch { }
                oggmcJRXfA = true;
            }
            if (guEmek5pl2 == String.Empty) {
                guEmek5pl2 = "";
            }
            return guEmek5pl2;
        }
        /// <summary>
        /// PY1mJdV2Li is set before the query, so a failing query is never retried. The result
        /// joins three properties, each taken from the first instance of the same collection that
        /// yields a value. A property that cannot be read adds "" to the string.
        /// </summary>
        private static string GetCombinedClassValues() {
            if (!PY1mJdV2Li) {
                PY1mJdV2Li = true;
                try {
                    ManagementObjectCollection collect = QueryWmiClass(IntegrityGuard.CJsOJps4Vo(34402));
                    UHQmg7qRpf = GetFirstPropertyValue(collect, IntegrityGuard.CJsOJps4Vo(34436))
                        + GetFirstPropertyValue(collect, IntegrityGuard.CJsOJps4Vo(34454))
                        + GetFirstPropertyValue(collect, IntegrityGuard.CJsOJps4Vo(34482));
                } catch { }
                if (UHQmg7qRpf == String.Empty) {
                    UHQmg7qRpf = "";
                }
            }
            return UHQmg7qRpf;
        }
        /// <summary>
        /// Uses the native adapter bytes from GetAdapterMacAddress first. Only when that returns ""
        /// does it scan WMI instances and take the first one whose flag property reads true.
        /// </summary>
        private static string GetNetworkAddress() {
            if (!z87m6UAKIS) {
                try {
                    string s = GetAdapterMacAddress();
                    if (s.Length == 0) {
                        s = String.Empty;
                        ManagementClass mc = new ManagementClass(IntegrityGuard.CJsOJps4Vo(34510));
                        ManagementObjectCollection moc = mc.GetInstances();
                        foreach (ManagementObject mo in moc) {
                            if (s == string.Empty) {
                                try {
                                    // Casting to bool? lets a null flag skip the instance. A value
                                    // that is not a boolean throws here and is swallowed, so that
                                    // instance is also skipped.
                                    if ((((bool?)mo[IntegrityGuard.CJsOJps4Vo(34580)]) != null)
                                        && ((bool)mo[IntegrityGuard.CJsOJps4Vo(34580)])) {
                                        if ((mo[IntegrityGuard.CJsOJps4Vo(34602)] != null) && (mo[IntegrityGuard.CJsOJps4Vo(34602)].ToString().Length > 0)) {
                                            // The value is upper-cased and every occurrence of the
                                            // CJsOJps4Vo(34336) string is removed before it is
                                            // cached.
                                            s = mo[IntegrityGuard.CJsOJps4Vo(34602)].ToString().ToUpper();
                                            s = s.Replace(IntegrityGuard.CJsOJps4Vo(34336), "");
                                        }
                                    }
                                } catch { }
                            }
                        }
                    }
                    unImvZr9Ik = s;
                } catch { }
                z87m6UAKIS = true;
            }
            if (unImvZr9Ik == String.Empty) {
                unImvZr9Ik = "";
            }
            return unImvZr9Ik;
        }
        /// <summary>
        /// Collects WMI values whose property contains a given substring. It then chooses, among
        /// Ethernet, FastEthernetFx and FastEthernetT adapters that support IPv4 and whose
        /// physical-address text is in that list, the one with the lowest IPv4 interface index.
        /// </summary>
        private static string GetPreferredMacAddress() {
            if (!kHhmdXgD7B) {
                try {
                    List<string> macList = new List<string>();
                    ManagementObjectSearcher mos = new ManagementObjectSearcher(IntegrityGuard.CJsOJps4Vo(34626));
                    foreach (ManagementObject mo in mos.Get()) {
                        if (mo[IntegrityGuard.CJsOJps4Vo(34854)].ToString().Contains(IntegrityGuard.CJsOJps4Vo(34880))) {
                            string s;
                            s = mo[IntegrityGuard.CJsOJps4Vo(34892)].ToString().Replace(IntegrityGuard.CJsOJps4Vo(34336), "");
                            macList.Add(s);
                        }
                    }
                    string first = "";
                    int lowestIndex = int.MaxValue;
                    foreach (System.Net.NetworkInformation.NetworkInterface adapter in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()) {
                        if (adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet || adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetFx || adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetT) {
                            if (adapter.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4)) {
                                string address = adapter.GetPhysicalAddress().ToString();
                                // An exact, case-sensitive string match between the adapter's
                                // physical-address text and a WMI value that had the
                                // CJsOJps4Vo(34336) string removed.
                                if (macList.Contains(address)) {
                                    System.Net.NetworkInformation.IPv4InterfaceProperties prop = adapter.GetIPProperties().GetIPv4Properties();
                                    // A smaller index replaces the current choice. When several
                                    // adapters match, the one with the lowest index is kept,
                                    // independent of enumeration order.
                                    if ((prop != null) && (prop.Index < lowestIndex)) {
                                        lowestIndex = prop.Index;
                                        first = address;
                                    }
                                }
                            }
                        }
                    }
                    string ret = "";
                    // Splits the chosen text into two-character pairs with the CJsOJps4Vo(5676)
                    // string between them. For example, "001A2B3C4D5E" gives six pairs: "00", "1A"
                    // and so on. Integer division drops a trailing odd character.
                    if (first.Length > 0) {
                        for (int i = 0; i < (first.Length / 2); i++) {
                            if (i > 0) {
                                ret += IntegrityGuard.CJsOJps4Vo(5676);
                            }
                            ret += first.Substring(i * 2, 2);
                        }
                        XORm4PWI3H = ret;
                    } else {
                        XORm4PWI3H = GetNetworkAddress();
                    }
                } catch {
                    XORm4PWI3H = GetNetworkAddress();
                }
                kHhmdXgD7B = true;
                if (XORm4PWI3H == String.Empty) {
                    XORm4PWI3H = "";
                }
            }
            return XORm4PWI3H;
        }
        /// <summary>
        /// Returns the named property of the first instance whose value converts to text. A null
        /// value throws inside the inner try, resets s to "" and moves on to the next instance.
        /// Failure to build or enumerate the class returns "".
        /// </summary>
        internal static string QueryWmiProperty(string strClass, string strValue) {
            string s = "";
            try {
                ManagementClass mc = new ManagementClass(strClass);
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc) {
                    if (s == "") {
                        try {
                            s = mo[strValue].ToString();
                            break;
                        } catch {
                            s = "";
                        }
                    }
                }
            } catch {
                s = "";
            }
            return s;
        }
        /// <summary>
        /// Works like QueryWmiProperty but over a collection the caller already fetched, which lets
        /// GetCombinedClassValues and GetCombinedHardwareValues read several properties from one
        /// query.
        /// </summary>
        internal static string GetFirstPropertyValue(ManagementObjectCollection moc, string strValue) {
            string s = "";
            try {
                foreach (ManagementObject mo in moc) {
                    if (s == "") {
                        try {
                            s = mo[strValue].ToString();
                            break;
                        } catch {
                            s = "";
                        }
                    }
                }
            } catch {
                s = "";
            }
            return s;
        }
        /// <summary>
        /// Catches nothing; both callers wrap it in their own try blocks.
        /// </summary>
        internal static ManagementObjectCollection QueryWmiClass(string strClass) {
            ManagementClass mc = new ManagementClass(strClass);
            ManagementObjectCollection moc = mc.GetInstances();
            return moc;
        }
        
        /// <summary>
        /// Concatenates four properties from one class query. Any exception discards the whole
        /// concatenation and caches "". Because W7Hmr8VIfo is set first, the query never runs a
        /// second time.
        /// </summary>
        private static string GetCombinedHardwareValues() {
            if (!W7Hmr8VIfo) {
                try {
                    W7Hmr8VIfo = true;
                    ManagementObjectCollection collect = QueryWmiClass(IntegrityGuard.CJsOJps4Vo(34916));
                    KtjmjFwAeT = GetFirstPropertyValue(collect, IntegrityGuard.CJsOJps4Vo(34454))
                        + GetFirstPropertyValue(collect, IntegrityGuard.CJsOJps4Vo(34940))
                        + GetFirstPropertyValue(collect, IntegrityGuard.CJsOJps4Vo(34978))
                        + GetFirstPropertyValue(collect, IntegrityGuard.CJsOJps4Vo(3434));
                } catch {
                    KtjmjFwAeT = "";
                }
            }
            return KtjmjFwAeT;
        }
        /// <summary>
        /// Caches the first readable value of one property of one class. A7omn8U4tX is set before
        /// the call, so the lookup runs only once.
        /// </summary>
        private static string GetSingleClassValue() {
            if (!a7omn8U4tX) {
                try {
                    a7omn8U4tX = true;
                    m5wmKeYiiv = QueryWmiProperty(IntegrityGuard.CJsOJps4Vo(35004), IntegrityGuard.CJsOJps4Vo(34482));
                } catch {

                    m5wmKeYiiv = "";
                }
            }
            return m5wmKeYiiv;
        }
        /// <summary>
        /// Works in two passes. The first query keeps the identifiers of instances whose property
        /// 35132 exists and equals neither of two excluded values. The second query is then
        /// searched, in the order those identifiers were kept, for an instance with a matching
        /// identifier.
        /// </summary>
        private static string GetAdapterValue() {
            if (Y5mm0jxY3d) {
                return Wotm2KQotA;
            }
            Y5mm0jxY3d = true;
            Wotm2KQotA = "";
            try {
                ArrayList safeHost = new ArrayList();
                ManagementObjectSearcher mos = new ManagementObjectSearcher(IntegrityGuard.CJsOJps4Vo(35050));
                foreach (ManagementObject mo in mos.Get()) {
                    if ((mo[IntegrityGuard.CJsOJps4Vo(35112)] != null) && (mo[IntegrityGuard.CJsOJps4Vo(35132)] != null)
                        && (mo[IntegrityGuard.CJsOJps4Vo(35132)].ToString() != IntegrityGuard.CJsOJps4Vo(35162))
                        && (mo[IntegrityGuard.CJsOJps4Vo(35132)].ToString() != IntegrityGuard.CJsOJps4Vo(35172))) {
                        safeHost.Add(mo[IntegrityGuard.CJsOJps4Vo(35112)].ToString());
                    }
                }
                ManagementObjectSearcher mosNic = new ManagementObjectSearcher(IntegrityGuard.CJsOJps4Vo(35184));
                ManagementObjectCollection mocNic = mosNic.Get();
                // A match whose value is empty or starts with character 31 breaks only the inner
                // loop, so the search moves on to the next kept identifier. The first usable value
                // is trimmed, cached and returned.
                foreach (string sb in safeHost) {
                    foreach (ManagementObject mo in mocNic) {
                        if (mo[IntegrityGuard.CJsOJps4Vo(35254)] != null) {
                            string hostId = mo[IntegrityGuard.CJsOJps4Vo(35254)].ToString();
                            if (hostId == sb && mo[IntegrityGuard.CJsOJps4Vo(34482)] != null) {
                                object value = mo[IntegrityGuard.CJsOJps4Vo(34482)];
                                if (value == null || value.ToString() == string.Empty || value.ToString()[0] == Convert.ToChar(31)) {
                                    break;
                                }
                                Wotm2KQotA = value.ToString().Trim();
                                return Wotm2KQotA;
                            }
                        }
                    }
                }
            } catch {
                Wotm2KQotA = "";
            }
            // When nothing matches, or a query throws, the cache keeps the "" set above, and later
            // calls return "" because Y5mm0jxY3d is already true.
            return "";
        }
        /// <summary>
        /// Uses the same filter and two-pass order as GetAdapterValue. Here the text comes from
        /// property 34482 of the first query's instance, looked up by identifier in srvName, and
        /// not from the second query.
        /// </summary>
        private static string GetAdapterName() {
            if (YgxmZRK9hA) {
                return Cybmx3qesp;
            }
            YgxmZRK9hA = true;
            Cybmx3qesp = "";
            try {
                ArrayList safeHost = new ArrayList();
                Dictionary<string, string> srvName = new Dictionary<string, string>();
                ManagementObjectSearcher mos = new ManagementObjectSearcher(IntegrityGuard.CJsOJps4Vo(35050));
                foreach (ManagementObject mo in mos.Get()) {
                    if ((mo[IntegrityGuard.CJsOJps4Vo(35112)] != null) && (mo[IntegrityGuard.CJsOJps4Vo(35132)] != null)
                        && (mo[IntegrityGuard.CJsOJps4Vo(35132)].ToString() != IntegrityGuard.CJsOJps4Vo(35162))
                        && (mo[IntegrityGuard.CJsOJps4Vo(35132)].ToString() != IntegrityGuard.CJsOJps4Vo(35172))) {
                        safeHost.Add(mo[IntegrityGuard.CJsOJps4Vo(35112)].ToString());
                        if (mo[IntegrityGuard.CJsOJps4Vo(34482)] != null
                            && mo[IntegrityGuard.CJsOJps4Vo(34482)].ToString().Trim().Length > 0) {
                            // An identifier seen twice keeps the last non-blank trimmed value,
                            // because the indexer overwrites earlier entries.
                            srvName[mo[IntegrityGuard.CJsOJps4Vo(35112)].ToString()] = mo[IntegrityGuard.CJsOJps4Vo(34482)].ToString().Trim();
                        }
                    }
                }
                ManagementObjectSearcher mosNic = new ManagementObjectSearcher(IntegrityGuard.CJsOJps4Vo(35184));
                ManagementObjectCollection mocNic = mosNic.Get();
                foreach (string sb in safeHost) {
                    foreach (ManagementObject mo in mocNic) {
                        if (mo[IntegrityGuard.CJsOJps4Vo(35254)] != null) {
                            string hostId = mo[IntegrityGuard.CJsOJps4Vo(35254)].ToString();
                            // The identifier has to appear in both queries and have a recorded
                            // name. The first kept identifier in safeHost order that satisfies
                            // this decides the result.
                            if (hostId == sb && srvName.ContainsKey(hostId)) {
                                Cybmx3qesp = srvName[hostId];
                                return Cybmx3qesp;
                            }
                        }
                    }
                }
            } catch { }
            return "";
        }
        /// <summary>
        /// For each instance, takes property 35298 and clears it when it contains the 35324 string
        /// or when property 35132 equals either excluded value. The first value still non-empty
        /// ends the scan. Exceptions on one instance move on to the next.
        /// </summary>
        private static string GetDeviceIdentifier() {
            if (!tjrmMKCPqS) {
                tjrmMKCPqS = true;
                try {
                    string id = String.Empty;
                    ManagementClass mo = new ManagementClass(IntegrityGuard.CJsOJps4Vo(35264));
                    ManagementObjectCollection mmcs = mo.GetInstances();
                    foreach (ManagementObject m in mmcs) {
                        try {
                            if ((id == String.Empty) && (m.Properties[IntegrityGuard.CJsOJps4Vo(35298)] != null)
                                && (m.Properties[IntegrityGuard.CJsOJps4Vo(35298)].Value != null)) {
                                id = m.Properties[IntegrityGuard.CJsOJps4Vo(35298)].Value.ToString();
                                if ((id.Length > 0) && (id.IndexOf(IntegrityGuard.CJsOJps4Vo(35324)) >= 0)) {
                                    id = "";
                                }
                                if ((m.Properties[IntegrityGuard.CJsOJps4Vo(35132)] != null) && (m.Properties[IntegrityGuard.CJsOJps4Vo(35132)].Value != null)) {
                                    if (m.Properties[IntegrityGuard.CJsOJps4Vo(35132)].Value.ToString() == IntegrityGuard.CJsOJps4Vo(35162)) {
                                        id = "";
                                    }
                                    if (m.Properties[IntegrityGuard.CJsOJps4Vo(35132)].Value.ToString() == IntegrityGuard.CJsOJps4Vo(35172)) {
                                        id = "";
                                    }
                                }
                                if (id.Length == 0) {
                                    id = String.Empty;
                                } else {
                                    break;
                                }
                            }
                        } catch { }
                    }
                    if (id == String.Empty) {
                        id = "";
                    }
                    dVSmAXbfY5 = id;
                    // Keeps only the text after the last backslash. For example, "A\B\C" becomes
                    // "C", and a value without a backslash stays whole.
                    if (dVSmAXbfY5.Length > 0) {
                        string[] p = dVSmAXbfY5.Split(new char[] { '\\' });
                        dVSmAXbfY5 = p[p.Length - 1];
                    }
                } catch {
                    dVSmAXbfY5 = "";
                }
            }
            return dVSmAXbfY5;
        }
        /// <summary>
        /// The buffer first holds one AdapterAddressBuffer. When GetAdaptersInfo returns 111, the
        /// buffer is reallocated to the size written back into capcity and the call is repeated. A
        /// result of 0 means the buffer was filled.
        /// </summary>
        internal static string GetAdapterMacAddress() {
            string src = String.Empty;
            try {
                long capcity = Marshal.SizeOf(typeof(AdapterAddressBuffer));
                IntPtr buffer = Marshal.AllocHGlobal(new IntPtr(capcity));
                int retpacity = GetAdaptersInfo(buffer, ref capcity);
                if (retpacity == 111) {
                    buffer = Marshal.ReAllocHGlobal(buffer, new IntPtr(capcity));
                    retpacity = GetAdaptersInfo(buffer, ref capcity);
                }
                if (retpacity == 0) {
                    IntPtr curPtr = buffer;
                    // Only the structure at the start of the buffer is read. Its first zSXgVIQS8t
                    // bytes of gC9gbYFwGW are formatted one by one with the CJsOJps4Vo(34126)
                    // format string and appended.
                    AdapterAddressBuffer adapterInfo = (AdapterAddressBuffer)Marshal.PtrToStructure(curPtr, typeof(AdapterAddressBuffer));
                    for (int i = 0; i < adapterInfo.zSXgVIQS8t; i++) {
                        src += adapterInfo.gC9gbYFwGW[i].ToString(IntegrityGuard.CJsOJps4Vo(34126));
                    }
                    // The buffer is freed on both the success and the failure branch before the
                    // method returns.
                    Marshal.FreeHGlobal(buffer);
                } else {
                    Marshal.FreeHGlobal(buffer);
                }
            } catch { }
            if (src == String.Empty) {
                src = "";
            }
            return src;
        }

        /// <summary>
        /// Each of the six Return… methods returns a fixed constant, touches no state and has no
        /// side effects.
        /// </summary>
        internal static bool ReturnTrueOne() {
            return true;
        }

        internal static bool ReturnFalseOne() {
            return false;
        }

        internal static bool ReturnTrueTwo() {
            return true;
        }

        internal static bool ReturnFalseTwo() {
            return false;
        }

        internal static bool ReturnTrueThree() {
            return true;
        }

        internal static bool ReturnFalseThree() {
            return false;
        }
    }
}
