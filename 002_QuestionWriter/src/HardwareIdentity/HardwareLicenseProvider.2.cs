/*
 * Collects hardware identifiers for a license provider from WMI queries, network interface
 * enumeration and a native adapter call, plus file helpers and a signature check through a session
 * loaded from XML. Each identifier getter keeps a static flag and cache pair, so its query runs on
 * the first call and later calls return the stored string. Failures are caught and become empty
 * strings rather than exceptions. GetMacAddress falls back to GetNetworkAddress, which in turn
 * tries GetAdapterAddress before scanning WMI itself. GetProductKey and GetBoardInfo share
 * GetWmiInstances and GetFirstPropertyValue, so several properties come from one query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
namespace HardwareIdentity
{

#pragma warning disable
    internal partial class HardwareLicenseProvider : LicenseProvider
    {

        private uint formatVersion = 1;
        internal partial class ConfigStrings
        {
            /// <summary>
            /// Forty static string fields with no initialiser here, so each is null until something
            /// assigns it.
            /// </summary>
            internal static string ConfigEntry01;
            internal static string ConfigEntry02;
            internal static string ConfigEntry03;
            internal static string ConfigEntry04;
            internal static string ConfigEntry05;
            internal static string ConfigEntry06;
            internal static string ConfigEntry07;
            internal static string ConfigEntry08;
            internal static string ConfigEntry09;
            internal static string ConfigEntry10;
            internal static string ConfigEntry11;
            internal static string ConfigEntry12;
            internal static string ConfigEntry13;
            internal static string ConfigEntry14;
            internal static string ConfigEntry15;
            internal static string ConfigEntry16;
            internal static string ConfigEntry17;
            internal static string ConfigEntry18;
            internal static string ConfigEntry19;
            internal static string ConfigEntry20;
            internal static string ConfigEntry21;
            internal static string ConfigEntry22;
            internal static string ConfigEntry23;
            internal static string ConfigEntry24;
            internal static string ConfigEntry25;
            internal static string ConfigEntry26;
            internal static string ConfigEntry27;
            internal static string ConfigEntry28;
            internal static string ConfigEntry29;
            internal static string ConfigEntry30;
            internal static string ConfigEntry31;
            internal static string ConfigEntry32;
            internal static string ConfigEntry33;
            internal static string ConfigEntry34;
            internal static string ConfigEntry35;
            internal static string ConfigEntry36;
            internal static string ConfigEntry37;
            internal static string ConfigEntry38;
            internal static string ConfigEntry39;
            internal static string ConfigEntry40;
            /// <summary>
            /// Constructing an instance makes one static call and sets none of the fields above.
            /// </summary>
            public ConfigStrings()
            {
                Core.ComponentBase.SLV0fFIsptsZtjvFft17();
            }
        }
        /// <summary>
        /// The session is built with the key size first and then imports its parameters from the
        /// XML text. Nothing here catches, so any failure from the constructor or FromXmlString
        /// reaches the caller.
        /// </summary>
        internal static LicenseSession CreateVerifier(string xml, int keySize)
        {
            LicenseSession session = new LicenseSession(keySize);
            session.FromXmlString(xml);
            return session;
        }
        /// <summary>
        /// Passes the data and signature straight to the session and returns its boolean unchanged.
        /// </summary>
        internal static bool VerifySignature(LicenseSession session, byte[] data, byte[] signature)
        {
            return session.PIORShrbSX(data, signature);
        }
        /// <summary>
        /// The buffer is sized once from the stream length cast to int, so this assumes files under
        /// int.MaxValue bytes. FileShare.Read lets other readers keep the file open meanwhile.
        /// </summary>
        internal static byte[] ReadAllBytes(string path)
        {
            var buffer = default(byte[]);
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int offset = 0;
                long length = stream.Length;
                int remaining = (int)length;
                buffer = new byte[remaining];
                // Read may return fewer bytes than requested, so the loop advances offset and
                // shrinks remaining until the buffer is full. For a 10-byte file, a first read of
                // 6 leaves offset 6 and remaining 4, and a second read finishes it. An empty file
                // skips the loop and returns a zero-length array.
                while (remaining > 0)
                {
                    int read = stream.Read(buffer, offset, remaining);
                    offset += read;
                    remaining -= read;
                }
            }
            return buffer;
        }
        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one before writing. If data is
        /// null, the file has already been created or emptied when data.Length throws.
        /// </summary>
        public static void WriteAllBytes(string path, byte[] data)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                stream.Write(data, 0, data.Length);
            }
        }
        /// <summary>
        /// The path is the host, then a fixed table string, then the file name. A handle equal to
        /// uint.MaxValue is treated as a failed open, and the exception then carries only the host
        /// text. On success the whole file size is read and decoded as ASCII.
        /// </summary>
        static string ReadRemoteFileText(string host, string fileName)
        {
            uint handle = CreateFile(host + ResourceStrings.StringTable.PEAYW4UQgZ(11684) + fileName, GenericReadAccess, 1, IntPtr.Zero, 3, 0, IntPtr.Zero);
            if (handle != uint.MaxValue)
            {
                uint size = GetFileSize(handle, IntPtr.Zero);
                byte[] buffer = new byte[size];
                uint bytesRead = 0;
                ReadFile(handle, buffer, size, ref bytesRead, IntPtr.Zero);
                FPwDlowlul(handle);
                // The full buffer is decoded by its allocated length, not by bytesRead.
                return Encoding.ASCII.GetString(buffer, 0, buffer.Length);
            }
            throw new System.Exception(host);
        }
        /// <summary>
        /// Text is encoded as ASCII, so characters outside that range become '?'. The file is
        /// opened with the same host-plus-table-string path as the reader. The handle is released
        /// before the success flag is checked. Failure raises a Win32Exception built from the last
        /// error code. Otherwise the method returns the count the write call reported.
        /// </summary>
        static uint WriteRemoteFileBytes(string text, string host, string fileName)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            uint bytesWritten = 0;
            uint handle = CreateFile(host + ResourceStrings.StringTable.PEAYW4UQgZ(11684) + fileName, GenericWriteAccess, 2, IntPtr.Zero, 2, 0, IntPtr.Zero);
            bool success = WriteFile(handle, data, (uint)data.Length, ref bytesWritten, IntPtr.Zero);
            FPwDlowlul(handle);
            if (!success)
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
            return bytesWritten;
        }
        /// <summary>
        /// On the first call, scans every instance of one WMI class and keeps the first non-empty
        /// value of one property. An instance whose value is null throws on ToString, is caught,
        /// and the scan moves on.
        /// </summary>
        static string GetSerialNumber()
        {
            if (!serialLoaded)
            {
                try
                {
                    string serial = string.Empty;
                    var managementClass = new ManagementClass(ResourceStrings.StringTable.PEAYW4UQgZ(11690));
                    ManagementObjectCollection instances = managementClass.GetInstances();
                    foreach (ManagementObject instance in instances)
                    {
                        if (serial == string.Empty)
                        {
                            try
                            {
                                serial = instance.Properties[ResourceStrings.StringTable.PEAYW4UQgZ(11724)].Value.ToString();
                                if (serial.Length == 0)
                                {
                                    serial = string.Empty;
                                }
                                else
                                {
                                    // The break stops at the first instance that yields a
                                    // non-empty string, so later instances cannot replace it.
                                    break;
                                }
                            }
                            catch { }
                        }
                    }
                    // The cache is assigned only when the enumeration finishes. If creating the
                    // class or listing instances throws, the outer catch leaves the cache as it
                    // was.
                    cachedSerialNumber = serial;
                }
                catch { }
                // The flag is set after the try, so a failed query is still marked as done and is
                // not retried.
                serialLoaded = true;
            }
            if (cachedSerialNumber == string.Empty)
            {
                cachedSerialNumber = "";
            }
            return cachedSerialNumber;
        }
        /// <summary>
        /// The flag is set before the query, so an exception here is never retried. The result
        /// joins three properties of one WMI class with no separator. Each part is the first
        /// instance's value or "", so if the second property is missing, the result is simply the
        /// first and third values run together.
        /// </summary>
        static string GetProductKey()
        {
            if (!productLoaded)
            {
                productLoaded = true;
                try
                {
                    ManagementObjectCollection instances = GetWmiInstances(ResourceStrings.StringTable.PEAYW4UQgZ(11750));
                    cachedProductKey = GetFirstPropertyValue(instances, ResourceStrings.StringTable.PEAYW4UQgZ(11784)) + GetFirstPropertyValue(instances, ResourceStrings.StringTable.PEAYW4UQgZ(11802)) + GetFirstPropertyValue(instances, ResourceStrings.StringTable.PEAYW4UQgZ(11830));
                }
                catch { }
                if (cachedProductKey == string.Empty)
                {
                    cachedProductKey = "";
                }
            }
            return cachedProductKey;
        }
        /// <summary>
        /// The native adapter address is used when it is non-empty. Only otherwise does this scan
        /// WMI instances, taking the first whose boolean property is true and whose address
        /// property is non-empty.
        /// </summary>
        static string GetNetworkAddress()
        {
            if (!networkLoaded)
            {
                try
                {
                    string address = GetAdapterAddress();
                    if (address.Length == 0)
                    {
                        address = string.Empty;
                        ManagementClass managementClass = new ManagementClass(ResourceStrings.StringTable.PEAYW4UQgZ(11858));
                        ManagementObjectCollection instances = managementClass.GetInstances();
                        foreach (ManagementObject instance in instances)
                        {
                            if (address != string.Empty)
                            {
                                break;
                            }
                            try
                            {
                                // The cast to bool throws if the property holds another type. The
                                // inner catch then skips just that instance.
                                if (instance[ResourceStrings.StringTable.PEAYW4UQgZ(11928)] != null && (bool)instance[ResourceStrings.StringTable.PEAYW4UQgZ(11928)] && instance[ResourceStrings.StringTable.PEAYW4UQgZ(11950)] != null && instance[ResourceStrings.StringTable.PEAYW4UQgZ(11950)].ToString().Length > 0)
                                {
                                    // The value is upper-cased, and every occurrence of the table
                                    // string also used between host and file name in the
                                    // remote-file helpers is removed.
                                    address = instance[ResourceStrings.StringTable.PEAYW4UQgZ(11950)].ToString().ToUpper();
                                    address = address.Replace(ResourceStrings.StringTable.PEAYW4UQgZ(11684), "");
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    cachedNetworkAddress = address;
                }
                catch { }
                networkLoaded = true;
            }
            if (cachedNetworkAddress == string.Empty)
            {
                cachedNetworkAddress = "";
            }
            return cachedNetworkAddress;
        }
        /// <summary>
        /// Works in two stages. First, addresses are gathered from WMI adapters whose one property
        /// contains a given substring. Then, among Ethernet-type interfaces that support IPv4 and
        /// whose physical address appears in that list, the one with the lowest IPv4 interface
        /// index is chosen.
        /// </summary>
        static string GetMacAddress()
        {
            if (!macLoaded)
            {
                try
                {
                    List<string> physicalAddresses = new List<string>();
                    var searcher = new ManagementObjectSearcher(ResourceStrings.StringTable.PEAYW4UQgZ(11974));
                    foreach (ManagementObject adapter in searcher.Get())
                    {
                        // A null property here makes ToString throw. That exits the whole try, and
                        // the catch falls back to GetNetworkAddress.
                        if (adapter[ResourceStrings.StringTable.PEAYW4UQgZ(12202)].ToString().Contains(ResourceStrings.StringTable.PEAYW4UQgZ(12228)))
                        {
                            string physicalAddress;
                            // The table string is stripped so that the entry can match
                            // PhysicalAddress.ToString(), which the check below compares ordinally
                            // and case-sensitively.
                            physicalAddress = adapter[ResourceStrings.StringTable.PEAYW4UQgZ(12240)].ToString().Replace(ResourceStrings.StringTable.PEAYW4UQgZ(11684), "");
                            physicalAddresses.Add(physicalAddress);
                        }
                    }
                    string bestAddress = "";
                    int lowestIndex = int.MaxValue;
                    foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                            networkInterface.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx ||
                            networkInterface.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT)
                        {
                            if (networkInterface.Supports(NetworkInterfaceComponent.IPv4))
                            {

                                string candidate = networkInterface.GetPhysicalAddress().ToString();

                                if (physicalAddresses.Contains(candidate))
                                {

                                    IPv4InterfaceProperties ipv4Properties = networkInterface.GetIPProperties().GetIPv4Properties();

                                    // Keeping the smallest Index makes the choice independent of
                                    // enumeration order. Interfaces with indexes 12 and 4 both
                                    // match, so the one with index 4 wins.
                                    if (ipv4Properties != null && ipv4Properties.Index < lowestIndex)
                                    {
                                        lowestIndex = ipv4Properties.Index;
                                        bestAddress = candidate;
                                    }
                                }
                            }
                        }
                    }
                    string formatted = "";
                    int index;
                    if (bestAddress.Length > 0)
                    {
                        // The address is split into two-character pairs joined by a table string.
                        // "001A2B3C4D5E" has length 12, which gives six pairs. With an odd length,
                        // the integer division drops the last character.
                        for (index = 0; index < bestAddress.Length / 2; index++)
                        {
                            if (index > 0)
                            {
                                formatted += ResourceStrings.StringTable.PEAYW4UQgZ(1070);
                            }
                            formatted += bestAddress.Substring(index * 2, 2);
                        }
                        cachedMacAddress = formatted;
                    }
                    else
                    {
                        // No matching interface, or an exception anywhere above, falls back to
                        // GetNetworkAddress. The fallback result is stored in this method's own
                        // cache.
                        cachedMacAddress = GetNetworkAddress();
                    }
                }
                catch
                {
                    cachedMacAddress = GetNetworkAddress();
                }
                // The flag is set after both the success and fallback paths, so the work runs once
                // either way.
                macLoaded = true;
                if (cachedMacAddress == string.Empty)
                {
                    cachedMacAddress = "";
                }
            }
            return cachedMacAddress;
        }
        /// <summary>
        /// Returns the named property of the first instance whose value converts without throwing.
        /// For instances A (null) and B ("X"), A's ToString throws, value stays "", and B gives
        /// "X". If a property converts to "", the break still ends the loop and "" is returned. A
        /// failing class lookup also gives "".
        /// </summary>
        internal static string QueryWmiProperty(string className, string propertyName)
        {
            string value = "";
            try
            {
                var managementClass = new ManagementClass(className);
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject instance in instances)
                {
                    if (value == "")
                    {
                        try
                        {
                            value = instance[propertyName].ToString();
                            break;
                        }
                        catch
                        {
                            value = "";
                        }
                    }
                }
            }
            catch
            {
                value = "";
            }
            return value;
        }
        /// <summary>
        /// Same first-value rule as QueryWmiProperty, but over a collection the caller already
        /// fetched. This lets GetProductKey and GetBoardInfo read several properties from one
        /// query, enumerating the collection again for each one.
        /// </summary>
        internal static string GetFirstPropertyValue(ManagementObjectCollection instances, string propertyName)
        {
            string value = "";
            try
            {
                foreach (ManagementObject instance in instances)
                {
                    if (value == "")
                    {
                        try
                        {
                            value = instance[propertyName].ToString();
                            break;
                        }
                        catch
                        {
                            value = "";
                        }
                    }
                }
            }
            catch
            {
                value = "";
            }
            return value;
        }
        /// <summary>
        /// Has no catch, so lookup or enumeration errors reach callers, which wrap their calls in
        /// try blocks.
        /// </summary>
        internal static ManagementObjectCollection GetWmiInstances(string className)
        {
            ManagementClass managementClass = new ManagementClass(className);
            ManagementObjectCollection instances = managementClass.GetInstances();
            return instances;
        }
        /// <summary>
        /// The flag is set inside the try before the query, so a failure stores "" and is never
        /// retried. The result joins four properties of one WMI class with no separators.
        /// </summary>
        static string GetBoardInfo()
        {
            if (!boardLoaded)
            {
                try
                {
                    boardLoaded = true;
                    ManagementObjectCollection instances = GetWmiInstances(ResourceStrings.StringTable.PEAYW4UQgZ(12264));
                    cachedBoardInfo = GetFirstPropertyValue(instances, ResourceStrings.StringTable.PEAYW4UQgZ(11802)) + GetFirstPropertyValue(instances, ResourceStrings.StringTable.PEAYW4UQgZ(12288)) + GetFirstPropertyValue(instances, ResourceStrings.StringTable.PEAYW4UQgZ(12326)) + GetFirstPropertyValue(instances, ResourceStrings.StringTable.PEAYW4UQgZ(12352));
                }
                catch
                {
                    cachedBoardInfo = "";
                }
            }
            return cachedBoardInfo;
        }
        /// <summary>
        /// Delegates to QueryWmiProperty, which already turns errors into "". The flag is set
        /// first, so the value is computed once.
        /// </summary>
        static string GetDiskSerial()
        {
            if (!diskLoaded)
            {
                try
                {
                    diskLoaded = true;
                    cachedDiskSerial = QueryWmiProperty(ResourceStrings.StringTable.PEAYW4UQgZ(12370), ResourceStrings.StringTable.PEAYW4UQgZ(11830));
                }
                catch
                {
                    cachedDiskSerial = "";
                }
            }
            return cachedDiskSerial;
        }
        /// <summary>
        /// Marks itself loaded and clears the cache before any work, so any path that finds no
        /// serial leaves "" cached for later calls. Drive IDs are gathered from a query whose
        /// entries have a non-null ID and a type value not equal to either of two excluded strings.
        /// The IDs are then matched against a second, media query.
        /// </summary>
        static string GetStorageSerial()
        {
            if (storageLoaded)
            {
                return cachedStorageSerial;
            }
            storageLoaded = true;
            cachedStorageSerial = "";
            try
            {
                var deviceIds = new ArrayList();
                var searcher = new ManagementObjectSearcher(ResourceStrings.StringTable.PEAYW4UQgZ(12416));
                foreach (ManagementObject drive in searcher.Get())
                {
                    if (drive[ResourceStrings.StringTable.PEAYW4UQgZ(12478)] != null &&
                        drive[ResourceStrings.StringTable.PEAYW4UQgZ(12498)] != null &&
                        drive[ResourceStrings.StringTable.PEAYW4UQgZ(12498)].ToString() !=
                        ResourceStrings.StringTable.PEAYW4UQgZ(12528) &&
                        drive[ResourceStrings.StringTable.PEAYW4UQgZ(12498)].ToString() !=
                        ResourceStrings.StringTable.PEAYW4UQgZ(12538))
                    {
                        deviceIds.Add(drive[ResourceStrings.StringTable.PEAYW4UQgZ(12478)].ToString());
                    }
                }
                searcher = new ManagementObjectSearcher(ResourceStrings.StringTable.PEAYW4UQgZ(12550));
                ManagementObjectCollection media = searcher.Get();
                // IDs are tried in the order the drive query returned them. For each ID, the whole
                // media collection is enumerated again.
                foreach (string deviceId in deviceIds)
                {
                    foreach (ManagementObject medium in media)
                    {
                        if (medium[ResourceStrings.StringTable.PEAYW4UQgZ(12620)] != null)
                        {
                            string tag = medium[ResourceStrings.StringTable.PEAYW4UQgZ(12620)].ToString();
                            if (tag == deviceId)
                            {
                                // A matching entry whose serial property is null is passed over,
                                // and the media scan continues for the same ID.
                                if (medium[ResourceStrings.StringTable.PEAYW4UQgZ(11830)] != null)
                                {
                                    object serial = medium[ResourceStrings.StringTable.PEAYW4UQgZ(11830)];
                                    // Only a non-empty serial whose first character is not code 31
                                    // is accepted, and it is trimmed before caching. Any other
                                    // value on a matching entry breaks out to the next drive ID.
                                    if (serial != null && serial.ToString() != string.Empty && serial.ToString()[0] != Convert.ToChar(31))
                                    {
                                        cachedStorageSerial = serial.ToString().Trim();
                                        string result = cachedStorageSerial;
                                        return result;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                cachedStorageSerial = "";
            }
            return "";
        }
        /// <summary>
        /// Uses the same drive filter as GetStorageSerial, but takes the serial from the drive
        /// query itself, trimmed and keyed by ID. The media query only confirms that an entry with
        /// the same tag exists. Like GetStorageSerial, it caches "" up front and is not retried.
        /// </summary>
        static string GetDeviceSerial()
        {
            if (deviceMapLoaded)
            {
                return cachedDeviceSerial;
            }
            deviceMapLoaded = true;
            cachedDeviceSerial = "";
            try
            {
                var deviceIds = new ArrayList();
                var serialsById = new Dictionary<string, string>();
                var searcher = new ManagementObjectSearcher(ResourceStrings.StringTable.PEAYW4UQgZ(12416));
                foreach (ManagementObject drive in searcher.Get())
                {
                    if (drive[ResourceStrings.StringTable.PEAYW4UQgZ(12478)] != null &&
                        drive[ResourceStrings.StringTable.PEAYW4UQgZ(12498)] != null &&
                        drive[ResourceStrings.StringTable.PEAYW4UQgZ(12498)].ToString() !=
                        ResourceStrings.StringTable.PEAYW4UQgZ(12528) &&
                        drive[ResourceStrings.StringTable.PEAYW4UQgZ(12498)].ToString() !=
                        ResourceStrings.StringTable.PEAYW4UQgZ(12538))
                    {
                        deviceIds.Add(drive[ResourceStrings.StringTable.PEAYW4UQgZ(12478)].ToString());
                        if (drive[ResourceStrings.StringTable.PEAYW4UQgZ(11830)] != null &&
                            drive[ResourceStrings.StringTable.PEAYW4UQgZ(11830)].ToString().Trim().Length > 0)
                        {
                            // The indexer overwrites earlier entries, so a duplicate ID keeps the
                            // last non-empty serial seen.
                            serialsById[drive[ResourceStrings.StringTable.PEAYW4UQgZ(12478)].ToString()] =
                                drive[ResourceStrings.StringTable.PEAYW4UQgZ(11830)].ToString().Trim();
                        }
                    }
                }
                searcher = new ManagementObjectSearcher(ResourceStrings.StringTable.PEAYW4UQgZ(12550));
                ManagementObjectCollection media = searcher.Get();
                foreach (string deviceId in deviceIds)
                {
                    foreach (ManagementObject medium in media)
                    {
                        if (medium[ResourceStrings.StringTable.PEAYW4UQgZ(12620)] != null)
                        {
                            string tag = medium[ResourceStrings.StringTable.PEAYW4UQgZ(12620)].ToString();
                            if (tag == deviceId)
                            {
                                // The first drive ID, in query order, that has both a media match
                                // and a stored serial wins. IDs with a media match but no stored
                                // serial are skipped.
                                if (serialsById.ContainsKey(tag))
                                {
                                    cachedDeviceSerial = serialsById[tag];
                                    string result = cachedDeviceSerial;
                                    return result;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Takes the first WMI instance whose identifier property is non-null, does not contain a
        /// given substring, and whose type property is not one of the two values also excluded by
        /// the drive filters. Any rejected or empty value sets the candidate to "" so the scan
        /// continues. The flag is set before the query, so failures are not retried.
        /// </summary>
        static string GetDeviceId()
        {
            if (!deviceIdLoaded)
            {
                deviceIdLoaded = true;
                try
                {
                    string deviceId = string.Empty;
                    var managementClass = new ManagementClass(ResourceStrings.StringTable.PEAYW4UQgZ(12630));
                    ManagementObjectCollection instances = managementClass.GetInstances();
                    foreach (ManagementObject instance in instances)
                    {
                        try
                        {
                            if (deviceId == string.Empty)
                            {
                                if (instance.Properties[ResourceStrings.StringTable.PEAYW4UQgZ(12664)] != null)
                                {
                                    if (instance.Properties[ResourceStrings.StringTable.PEAYW4UQgZ(12664)].Value != null)
                                    {
                                        deviceId = instance.Properties[ResourceStrings.StringTable.PEAYW4UQgZ(12664)].Value.ToString();
                                        if (deviceId.Length > 0 &&
                                            deviceId.IndexOf(ResourceStrings.StringTable.PEAYW4UQgZ(12690)) >= 0)
                                        {
                                            deviceId = "";
                                        }
                                        if (instance.Properties[ResourceStrings.StringTable.PEAYW4UQgZ(12498)] != null &&
                                            instance.Properties[ResourceStrings.StringTable.PEAYW4UQgZ(12498)].Value != null)
                                        {
                                            if (instance.Properties[ResourceStrings.StringTable.PEAYW4UQgZ(12498)].Value
                                                    .ToString() ==
                                                ResourceStrings.StringTable.PEAYW4UQgZ(12528))
                                            {
                                                deviceId = "";
                                            }
                                            if (instance.Properties[ResourceStrings.StringTable.PEAYW4UQgZ(12498)].Value
                                                    .ToString() ==
                                                ResourceStrings.StringTable.PEAYW4UQgZ(12538))
                                            {
                                                deviceId = "";
                                            }
                                        }
                                        if (deviceId.Length == 0)
                                        {
                                            deviceId = string.Empty;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (deviceId == string.Empty)
                    {
                        deviceId = "";
                    }
                    cachedDeviceId = deviceId;
                    // Keeps only the text after the last backslash. "A\B\C" becomes "C", and a
                    // value with no backslash is kept whole.
                    if (cachedDeviceId.Length > 0)
                    {
                        string[] parts = cachedDeviceId.Split('\\');
                        cachedDeviceId = parts[parts.Length - 1];
                    }
                }
                catch
                {
                    cachedDeviceId = "";
                }
            }
            return cachedDeviceId;
        }
        /// <summary>
        /// Allocates room for one MacAddressBlock and calls GetAdaptersInfo. If the result is 111,
        /// the buffer is reallocated to the size the call wrote back through the ref argument, and
        /// the call is retried once.
        /// </summary>
        internal static string GetAdapterAddress()
        {
            string address = string.Empty;
            try
            {
                long size = Marshal.SizeOf(typeof(MacAddressBlock));
                var buffer = Marshal.AllocHGlobal(new System.IntPtr(size));
                int result = GetAdaptersInfo(buffer, ref size);
                if (result == 111)
                {
                    buffer = Marshal.ReAllocHGlobal(buffer, new System.IntPtr(size));
                    result = GetAdaptersInfo(buffer, ref size);
                }
                // On a result of 0, only the first block is read. Its address bytes, up to the
                // count field, are each formatted with a table format string and appended. The
                // buffer is freed in both branches.
                if (result == 0)
                {
                    IntPtr current = buffer;
                    MacAddressBlock block = (MacAddressBlock)Marshal.PtrToStructure(current, typeof(MacAddressBlock));
                    for (int index = 0; index < block.nUSRucKKtF; index++)
                    {
                        address += block.kOtRZLqQS7[index].ToString(ResourceStrings.StringTable.PEAYW4UQgZ(11474));
                    }
                    Marshal.FreeHGlobal(buffer);
                }
                else
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            catch
            {
            }
            // An exception or a non-zero result leaves the address empty, so callers such as
            // GetNetworkAddress see "".
            if (address == string.Empty)
            {
                address = "";
            }
            return address;
        }
        /// <summary>
        /// Creates an instance without touching any cached identifier state.
        /// </summary>
        public HardwareLicenseProvider()
        {
        }
        /// <summary>
        /// Returns the constant true, independent of any hardware value.
        /// </summary>
        internal static bool IsEnabled()
        {
            return true;
        }
        /// <summary>
        /// Returns the constant false.
        /// </summary>
        internal static bool IsDisabled()
        {
            return false;
        }
        /// <summary>
        /// Returns the constant true.
        /// </summary>
        internal static bool IsActive()
        {
            return true;
        }
        /// <summary>
        /// Returns the constant false.
        /// </summary>
        internal static bool IsInactive()
        {
            return false;
        }
        /// <summary>
        /// Returns the constant true.
        /// </summary>
        internal static bool IsSupported()
        {
            return true;
        }
        /// <summary>
        /// Returns the constant false.
        /// </summary>
        internal static bool IsUnsupported()
        {
            return false;
        }
    }
#pragma warning restore
}
