/*
 * Reads and writes small files through Win32 handle calls and through FileStream, wraps an RSA
 * signature check, and builds a formatted machine key from hardware values read through WMI and
 * the IP helper adapter list. The hardware getters each pair a static result field with a static
 * flag, so their WMI query runs once and later calls return the stored value while the flag stays
 * set. ComputeHardwareKey is the entry point that ties them together: it picks a hardware source,
 * mixes in the license key, transforms the text and lays out the first 16 encoded bytes as grouped
 * text. Most getters swallow exceptions and fall back to an empty string rather than failing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Licensing2
{
	internal partial class LicenseKeyProvider : LicenseProvider
	{
		/// <summary>
		/// Constant-result predicates with no side effects; each always returns the same value.
		/// </summary>
		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}

		internal static bool AlwaysTrueAlt()
		{
			return true;
		}

		internal static bool AlwaysFalseAlt()
		{
			return false;
		}

		internal static bool AlwaysTrueSecond()
		{
			return true;
		}

		internal static bool AlwaysFalseSecond()
		{
			return false;
		}

		#region "Internal Read File"
		/// <summary>
		/// GENERIC_READ access right passed to CreateFile when opening the file.
		/// </summary>
		private const uint C_GENERIC_READ = 0x80000000;
		/// <summary>
		/// OPEN_EXISTING disposition, so a missing file makes CreateFile fail instead of creating
		/// an empty one.
		/// </summary>
		private const uint C_OPEN_EXISTING = 3;
		#endregion

		#region "Internal Read"
		/// <summary>
		/// Catches every exception, so a missing file, a failed open or any read error comes back
		/// as the empty string, which callers cannot tell apart from an empty file.
		/// </summary>
		internal static string TryReadFileText(string path, string fileName)
		{
			try
			{
				return ReadFileText(path, fileName);
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Joins path and fileName with a separator from the string lookup, opens with read access
		/// and share mode 1, sizes the buffer from GetFileSize and decodes it as ASCII; for a
		/// 10-byte file the result is a 10-character string, with any non-ASCII byte decoded as
		/// '?'.
		/// </summary>
		private static string ReadFileText(string path, string fileName)
		{
			string str = "";
			uint handle = CreateFile(path + StringLookup.KeyValidator.o97dDnWl2H(4580) + fileName, C_GENERIC_READ, 1, IntPtr.Zero, C_OPEN_EXISTING, 0, IntPtr.Zero);
			// 0xFFFFFFFF is the 32-bit invalid handle value returned when the open fails.
			if (handle != 0xFFFFFFFF)
			{
				uint num = GetFileSize(handle, IntPtr.Zero);
				byte[] array = new byte[num];
				uint lpNumberOfBytesRead = 0;

				ReadFile(handle, array, num, ref lpNumberOfBytesRead, IntPtr.Zero);
				CloseHandle(handle);
				str = System.Text.Encoding.ASCII.GetString(array, 0, array.Length);
				return str;
			}
			// The exception carries only the path as its message; TryReadFileText turns it into an
			// empty string.
			throw new Exception(path);
		}
		#endregion

		#region "Internal write"
		/// <summary>
		/// GENERIC_WRITE access right for CreateFile.
		/// </summary>
		private const uint C_GENERIC_WRITE = 0x40000000;
		/// <summary>
		/// Returns the number of bytes written, or 0 on any exception; note that text becomes the
		/// first argument of WriteFileBytes.
		/// </summary>
		internal static uint TryWriteFileBytes(string path, string fileName, string text)
		{
			try
			{
				return WriteFileBytes(text, path, fileName);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Creation disposition 2 creates the file or truncates an existing one, and share mode 2
		/// allows concurrent writers; the text is encoded as ASCII before writing.
		/// </summary>
		private static uint WriteFileBytes(string str, string path, string fileName)
		{
			uint value = 0;
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str);
			uint handle = CreateFile(path + StringLookup.KeyValidator.o97dDnWl2H(4580) + fileName, C_GENERIC_WRITE, 2, IntPtr.Zero, 2u, 0u, IntPtr.Zero);

			bool valid = WriteFile(handle, bytes, (uint)bytes.Length, ref value, IntPtr.Zero);
			// The handle is closed before the write result is examined, so a failed write still
			// releases it.
			CloseHandle(handle);
			if (!valid)
			{
				// A failed WriteFile becomes a Win32Exception built from the last Win32 error
				// code, which TryWriteFileBytes reports as 0.
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}

			return value;
		}
		#endregion

		/// <summary>
		/// Opens with read sharing and reads the whole file into one buffer sized from the stream
		/// length.
		/// </summary>
		internal static byte[] ReadAllBytes(string path)
		{
			byte[] buffer;
			using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				int i = 0;
				long length = fileStream.Length;
				int num = (int)length;
				buffer = new byte[num];
				// Read may return fewer bytes than requested, so the loop advances the offset and
				// shrinks the remaining count until the buffer is full.
				while (num > 0)
				{
					int num2 = fileStream.Read(buffer, i, num);
					i += num2;
					num -= num2;
				}
			}
			return buffer;
		}

		public static void WriteAllBytes(string path, byte[] data)
		{
			// FileMode.Create replaces any existing content; FileShare.Read lets other readers
			// open the file while it is written.
			using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
			{
				fileStream.Write(data, 0, data.Length);
			}
		}

		/// <summary>
		/// Creates the verifier at the given key size first, then loads the key parameters from the
		/// XML.
		/// </summary>
		internal static RsaKeyVerifier CreateRsaFromXml(string xml, int keySize)
		{
			RsaKeyVerifier verifier = new RsaKeyVerifier(keySize);
			verifier.FromXmlString(xml);
			return verifier;
		}

		/// <summary>
		/// Returns whatever the verifier's x1Js8X2y1G reports for this data and signature pair.
		/// </summary>
		internal static bool VerifyRsaSignature(RsaKeyVerifier verifier, byte[] data, byte[] signature)
		{
			return verifier.x1Js8X2y1G(data, signature);
		}

		private uint bitMask = 1u;

		#region "Internal Fingerprint Get"
		/// <summary>
		/// Uses the static UserEmail as its working buffer, so the field holds the finished key
		/// after the call.
		/// </summary>
		internal static string ComputeHardwareKey()
		{
			UserEmail = "";

			// A ContactEmail of 29 or more characters is used directly and no hardware is queried.
			if (ContactEmail != null && ContactEmail.Length >= 29)
			{
				UserEmail = ContactEmail;
			}
			else
			{
				// Each next source is tried only when the previous call throws; an empty result
				// from a source does not trigger the fallback.
				try
				{
					UserEmail = GetProcessorId();
				}
				catch
				{
					try
					{
						UserEmail = GetProductSerial();
					}
					catch
					{
						try
						{
							UserEmail = GetBaseboardSerial();
						}
						catch
						{
							UserEmail = "";
						}
					}
				}
			}

			UserEmail = UserEmail + StringLookup.KeyValidator.o97dDnWl2H(4496);
			// Prefixing the license key ties the result to both the key and the machine value.
			if (LicenseKey.Length > 0)
			{
				UserEmail = LicenseKey + UserEmail;
			}

			UserEmail = HZCZ6qtaea(UserEmail);

			// The transformed text is taken as UTF-16 bytes and only the first 16 are formatted,
			// so it must be at least 8 characters long or the index throws.
			byte[] bytes = Encoding.Unicode.GetBytes(UserEmail);

			UserEmail = "";
			for (int i = 0; i < 16; i++)
			{
				UserEmail = UserEmail + bytes[i].ToString(StringLookup.KeyValidator.o97dDnWl2H(4376));
			}

			UserEmail = StringLookup.KeyValidator.o97dDnWl2H(4490) + UserEmail + StringLookup.KeyValidator.o97dDnWl2H(2266);

			// Each insert shifts the later text, so positions count on the already expanded
			// string; with a one-character separator, inserts at 9, 14, 19 and 24 leave four
			// characters between separators.
			UserEmail = UserEmail.Insert(9, StringLookup.KeyValidator.o97dDnWl2H(2786));
			UserEmail = UserEmail.Insert(14, StringLookup.KeyValidator.o97dDnWl2H(2786));
			UserEmail = UserEmail.Insert(19, StringLookup.KeyValidator.o97dDnWl2H(2786));
			UserEmail = UserEmail.Insert(24, StringLookup.KeyValidator.o97dDnWl2H(2786));

			return UserEmail;
		}
		#endregion 

		/// <summary>
		/// Takes the property from the first instance whose value is non-empty; an instance that
		/// throws is skipped.
		/// </summary>
		private static string GetBaseboardSerial()
		{
			if (!HasMachineId)
			{
				try
				{
					string response = string.Empty;
					_ = string.Empty;
					var managementClass = new ManagementClass(StringLookup.KeyValidator.o97dDnWl2H(4586));
					ManagementObjectCollection instances = managementClass.GetInstances();
					foreach (ManagementObject instance in instances)
					{
						if (response == string.Empty)
						{
							try
							{
								response = instance.Properties[StringLookup.KeyValidator.o97dDnWl2H(4620)].Value.ToString();
								if (response.Length == 0)
								{
									response = string.Empty;
								}
								else
								{
									break;
								}
							}
							catch
							{
							}
						}
					}
					MachineId = response;
				}
				catch
				{
				}
				// The flag is set even when the query fails, so the query is not repeated and
				// MachineId keeps whatever it held.
				HasMachineId = true;
			}

			if (MachineId == string.Empty)
			{
				MachineId = "";
			}
			return MachineId;
		}

		private static string GetProcessorId()
		{
			// The flag is set before the query, so a throwing query still counts as done and
			// OrderNumber keeps its previous value.
			if (!IsOrderValid)
			{
				IsOrderValid = true;
				try
				{
					ManagementObjectCollection instances = GetWmiInstances(StringLookup.KeyValidator.o97dDnWl2H(4646));
					// Concatenates the first value of three properties from the same collection; a
					// missing property adds nothing, so the result can be partial.
					OrderNumber = GetFirstPropertyValue(instances, StringLookup.KeyValidator.o97dDnWl2H(4680)) + GetFirstPropertyValue(instances, StringLookup.KeyValidator.o97dDnWl2H(4698)) + GetFirstPropertyValue(instances, StringLookup.KeyValidator.o97dDnWl2H(4726));
				}
				catch
				{
				}
				if (OrderNumber == string.Empty)
				{
					OrderNumber = "";
				}
			}
			return OrderNumber;
		}

		/// <summary>
		/// Prefers the IP helper adapter address; only when that is empty does it scan WMI adapters
		/// for the first one whose boolean property is true and whose address property is
		/// non-empty.
		/// </summary>
		private static string GetMacAddress()
		{
			if (!IsProductValid)
			{
				try
				{
					string mac = GetAdapterAddress();
					if (mac.Length == 0)
					{
						mac = string.Empty;
						var managementClass = new ManagementClass(StringLookup.KeyValidator.o97dDnWl2H(4754));
						ManagementObjectCollection instances = managementClass.GetInstances();
						foreach (ManagementObject adapter in instances)
						{
							if (mac != string.Empty)
							{
								break;
							}
							try
							{
								if (adapter[StringLookup.KeyValidator.o97dDnWl2H(4824)] != null && (bool)adapter[StringLookup.KeyValidator.o97dDnWl2H(4824)] && adapter[StringLookup.KeyValidator.o97dDnWl2H(4846)] != null && adapter[StringLookup.KeyValidator.o97dDnWl2H(4846)].ToString().Length > 0)
								{
									// The address is upper-cased and the lookup separator removed,
									// giving the same plain hex form as GetAdapterAddress.
									mac = adapter[StringLookup.KeyValidator.o97dDnWl2H(4846)].ToString().ToUpper();
									mac = mac.Replace(StringLookup.KeyValidator.o97dDnWl2H(4580), "");
								}
							}
							catch
							{
							}
						}
					}
					ProductCode = mac;
				}
				catch
				{
				}
				IsProductValid = true;
			}

			if (ProductCode == string.Empty)
			{
				ProductCode = "";
			}
			return ProductCode;
		}

		#region "Internal NetworkAdapter"
		/// <summary>
		/// Gathers WMI adapter addresses whose property contains a lookup substring, then picks
		/// among them the Ethernet adapter that supports IPv4 and has the lowest IPv4 interface
		/// index.
		/// </summary>
		private static string GetNetworkId()
		{
			if (!IsServerReachable)
			{
				try
				{
					List<string> macAddresses = new List<string>();
					var managementObjectSearcher = new ManagementObjectSearcher(StringLookup.KeyValidator.o97dDnWl2H(4870));
					string toAdd;

					foreach (ManagementObject adapterObject in managementObjectSearcher.Get())
						{
							if (adapterObject[StringLookup.KeyValidator.o97dDnWl2H(5098)].ToString().Contains(StringLookup.KeyValidator.o97dDnWl2H(5124)))
							{
								// The separator is removed so the value can match
								// PhysicalAddress.ToString, which gives plain uppercase hex
								// digits.
								toAdd = adapterObject[StringLookup.KeyValidator.o97dDnWl2H(5136)].ToString().Replace(StringLookup.KeyValidator.o97dDnWl2H(4580), "");
								macAddresses.Add(toAdd);
							}
						}

					NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
					int index = int.MaxValue;
					string macAddressWhenNoIndex = "";
					foreach (NetworkInterface adapter in nics)
					{
						if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
							adapter.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx ||
							adapter.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT)
						{
							if (adapter.Supports(NetworkInterfaceComponent.IPv4))
							{
								string MacAddress = adapter.GetPhysicalAddress().ToString();
								if (macAddresses.Contains(MacAddress))
								{
									IPv4InterfaceProperties ipprop = adapter.GetIPProperties().GetIPv4Properties();
									if (ipprop != null && ipprop.Index < index)
									{
										index = ipprop.Index;
										macAddressWhenNoIndex = MacAddress;
									}
								}
							}
						}
					}
					if (macAddressWhenNoIndex.Length > 0)
					{
						string result = "";
						// Re-splits the hex text into pairs joined by the lookup separator;
						// "001122334455" becomes six pairs "00" through "55".
						for (int i = 0; i < macAddressWhenNoIndex.Length / 2; i++)
						{
							if (i > 0) result += StringLookup.KeyValidator.o97dDnWl2H(2786);
							result += macAddressWhenNoIndex.Substring(i * 2, 2);
						}
						ServerUrl = result;
					}
					else
					{
						// With no matching adapter, or on any exception, the value comes from
						// GetMacAddress instead.
						ServerUrl = GetMacAddress();
					}
				}
				catch
				{
					ServerUrl = GetMacAddress();
				}
				IsServerReachable = true;
				if (ServerUrl == string.Empty)
				{
					ServerUrl = "";
				}
			}

			return ServerUrl;
		}
		#endregion 

		#region "Internal GetComputerSetting"
		/// <summary>
		/// Returns the property from the first instance whose value converts to text; a null value
		/// throws inside the inner try and the next instance is tried, and any failure on the class
		/// yields an empty string.
		/// </summary>
		internal static string QueryWmiProperty(string className, string propertyName)
		{
			string str = "";
			try
			{
				var managementClass = new ManagementClass(className);
				var instances = managementClass.GetInstances();
				foreach (ManagementObject instance in instances)
				{
					if (str == "")
					{
						try
						{
							str = instance[propertyName].ToString();
							break;
						}
						catch
						{
							str = "";
						}
					}
				}
			}
			catch
			{
				str = "";
			}
			return str;
		}
		#endregion 

		#region "Internal GetHardwareInfo"
		/// <summary>
		/// Same first-usable-value rule as QueryWmiProperty, applied to a collection the caller
		/// already has, so one query can serve several properties.
		/// </summary>
		internal static string GetFirstPropertyValue(ManagementObjectCollection instances, string propertyName)
		{
			string str = "";
			try
			{
				foreach (ManagementObject managementObject in instances)
				{
					if (str == "")
					{
						try
						{
							str = managementObject[propertyName].ToString();
							break;
						}
						catch
						{
							str = "";
						}
					}
				}
			}
			catch
			{
				str = "";
			}
			return str;
		}
    #endregion

    #region "GetManagementObjects"
    /// <summary>
    /// Does not catch exceptions; callers wrap it in their own try block.
    /// </summary>
    internal static ManagementObjectCollection GetWmiInstances(string className)
		{
			var managementClass = new ManagementClass(className);
			ManagementObjectCollection instances = managementClass.GetInstances();
			return instances;
		}
		#endregion 

		/// <summary>
		/// Concatenates the first values of four properties, with the flag set first so a failing
		/// query is not retried.
		/// </summary>
		private static string GetSystemUuid()
		{
			if (!IsProxyUsed)
			{
				try
				{
					IsProxyUsed = true;
					ManagementObjectCollection instances = GetWmiInstances(StringLookup.KeyValidator.o97dDnWl2H(5160));
					ProxyAddress = GetFirstPropertyValue(instances, StringLookup.KeyValidator.o97dDnWl2H(4698)) + GetFirstPropertyValue(instances, StringLookup.KeyValidator.o97dDnWl2H(5184)) + GetFirstPropertyValue(instances, StringLookup.KeyValidator.o97dDnWl2H(5222)) + GetFirstPropertyValue(instances, StringLookup.KeyValidator.o97dDnWl2H(5248));
				}
				catch
				{
					ProxyAddress = "";
				}
			}
			return ProxyAddress;
		}

		/// <summary>
		/// Reads one property through QueryWmiProperty and keeps it in ReferenceId.
		/// </summary>
		private static string GetMotherboardSerial()
		{
			if (!IsReferenceSet)
			{
				try
				{
					IsReferenceSet = true;
					ReferenceId = QueryWmiProperty(StringLookup.KeyValidator.o97dDnWl2H(5266), StringLookup.KeyValidator.o97dDnWl2H(4726));
				}
				catch
				{
					ReferenceId = "";
				}
			}
			return ReferenceId;
		}

		/// <summary>
		/// Runs two queries and joins them: the first collects key values from objects whose
		/// status-like property is present and differs from two excluded values, the second looks
		/// up objects with a matching key and returns the trimmed serial of the first match.
		/// </summary>
		private static string GetProductSerial()
		{
			if (IsClientIdSet)
			{
				return ClientId;
			}
			IsClientIdSet = true;
			// ClientId is reset before querying, so a failure leaves it empty and later calls
			// return that empty value.
			ClientId = "";

			try
			{
				ArrayList list = new ArrayList();
				var searcher = new ManagementObjectSearcher(StringLookup.KeyValidator.o97dDnWl2H(5312));
				foreach (ManagementObject managementObject in searcher.Get())
				{
					if (((managementObject[StringLookup.KeyValidator.o97dDnWl2H(5374)] != null) && 
					    (managementObject[StringLookup.KeyValidator.o97dDnWl2H(5394)] != null) &&
					    (managementObject[StringLookup.KeyValidator.o97dDnWl2H(5394)].ToString() != StringLookup.KeyValidator.o97dDnWl2H(5424)) &&
					    (managementObject[StringLookup.KeyValidator.o97dDnWl2H(5394)].ToString() != StringLookup.KeyValidator.o97dDnWl2H(5434))))
					{
						list.Add(managementObject[StringLookup.KeyValidator.o97dDnWl2H(5374)].ToString());
					}
				}

				searcher = new ManagementObjectSearcher(StringLookup.KeyValidator.o97dDnWl2H(5446));
				var relatedObjects = searcher.Get();

				foreach (string st2 in list)
				{
					foreach (ManagementObject relatedObject in relatedObjects)
					{	
						if (relatedObject[StringLookup.KeyValidator.o97dDnWl2H(5516)] != null)
						{	
							string st = relatedObject[StringLookup.KeyValidator.o97dDnWl2H(5516)].ToString();
							if (st == st2)
							{
								if (relatedObject[StringLookup.KeyValidator.o97dDnWl2H(4726)] != null)
								{
									object serialValue = relatedObject[StringLookup.KeyValidator.o97dDnWl2H(4726)];
									// An empty serial or one starting with character code 31 stops
									// the scan for this key and moves on to the next collected
									// key.
									if ((serialValue == null) || (serialValue.ToString() == string.Empty) || (serialValue.ToString()[0] == Convert.ToChar(31)))
									{
										break;
									}
									ClientId = serialValue.ToString().Trim();
									return ClientId;
								}
							}

						}
					}
				}
			}
			catch
			{
				ClientId = "";
			}

			return "";
		}

		/// <summary>
		/// Same two-query join as GetProductSerial, but the serial comes from the first query's own
		/// objects, stored by key; the first key in list order that also appears in the second
		/// query wins.
		/// </summary>
		private static string GetAdapterName()
		{
			if (IsSessionActive)
			{
				return SessionToken;
			}
			IsSessionActive = true;
			SessionToken = "";

			try
			{
				ArrayList list = new ArrayList();
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				var searcher = new ManagementObjectSearcher(StringLookup.KeyValidator.o97dDnWl2H(5312));
				foreach (ManagementObject managementObject in searcher.Get())
				{
					if (((managementObject[StringLookup.KeyValidator.o97dDnWl2H(5374)] != null) && 
					    (managementObject[StringLookup.KeyValidator.o97dDnWl2H(5394)] != null) &&
					    (managementObject[StringLookup.KeyValidator.o97dDnWl2H(5394)].ToString() != StringLookup.KeyValidator.o97dDnWl2H(5424)) &&
					    (managementObject[StringLookup.KeyValidator.o97dDnWl2H(5394)].ToString() != StringLookup.KeyValidator.o97dDnWl2H(5434))))
					{
						list.Add(managementObject[StringLookup.KeyValidator.o97dDnWl2H(5374)].ToString());
						if (managementObject[StringLookup.KeyValidator.o97dDnWl2H(4726)] != null && managementObject[StringLookup.KeyValidator.o97dDnWl2H(4726)].ToString().Trim().Length > 0)
						{
							// Assigning by index means a repeated key keeps the serial of its last
							// object.
							dictionary[managementObject[StringLookup.KeyValidator.o97dDnWl2H(5374)].ToString()] = managementObject[StringLookup.KeyValidator.o97dDnWl2H(4726)].ToString().Trim();
						}
					}
				}

				searcher = new ManagementObjectSearcher(StringLookup.KeyValidator.o97dDnWl2H(5446));
				var relatedObjects = searcher.Get();

				foreach (string st2 in list)
				{
					foreach (ManagementObject relatedObject in relatedObjects)
					{
						if (relatedObject[StringLookup.KeyValidator.o97dDnWl2H(5516)] != null)
						{
							string text3 = relatedObject[StringLookup.KeyValidator.o97dDnWl2H(5516)].ToString();
							if ((text3 == st2) && dictionary.ContainsKey(text3))
							{
								SessionToken = dictionary[text3];
								return SessionToken;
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
		/// Takes the first instance whose property has a value, clears it when it contains a lookup
		/// substring or when the status-like property equals either excluded value, and moves on to
		/// the next instance whenever it was cleared.
		/// </summary>
		private static string GetDeviceName()
		{
			if (!HasError)
			{
				HasError = true;
				try
				{
					string response = string.Empty;
					_ = string.Empty;
					var managementClass = new ManagementClass(StringLookup.KeyValidator.o97dDnWl2H(5526));
					ManagementObjectCollection instances = managementClass.GetInstances();
					foreach (ManagementObject instance in instances)
					{
						try
						{
							if (response == string.Empty && instance.Properties[StringLookup.KeyValidator.o97dDnWl2H(5560)] != null && instance.Properties[StringLookup.KeyValidator.o97dDnWl2H(5560)].Value != null)
							{
								response = instance.Properties[StringLookup.KeyValidator.o97dDnWl2H(5560)].Value.ToString();
								if (response.Length > 0)
								{
									if (response.IndexOf(StringLookup.KeyValidator.o97dDnWl2H(5586)) >= 0)
									{
										response = "";
									}
								}
								if (instance.Properties[StringLookup.KeyValidator.o97dDnWl2H(5394)] != null && instance.Properties[StringLookup.KeyValidator.o97dDnWl2H(5394)].Value != null)
								{
									if (instance.Properties[StringLookup.KeyValidator.o97dDnWl2H(5394)].Value.ToString() == StringLookup.KeyValidator.o97dDnWl2H(5424))
									{
										response = "";
									}
									if (instance.Properties[StringLookup.KeyValidator.o97dDnWl2H(5394)].Value.ToString() == StringLookup.KeyValidator.o97dDnWl2H(5434))
									{
										response = "";
									}
								}
								if (response.Length == 0)
								{
									response = string.Empty;
								}
								else
								{
									break;
								}
							}
						}
						catch
						{
						}
					}

					if (response == string.Empty)
					{
						response = "";
					}
					DeviceName = response;

					if (DeviceName.Length > 0)
					{
						// Keeps only the text after the last backslash, so "A\B\C" becomes "C" and
						// a value without a backslash is kept whole.
						string[] text = DeviceName.Split(new char[]
						{
							'\\'
						});
						DeviceName = text[text.Length - 1];
					}
				}
				catch
				{
					DeviceName = "";
				}
			}
			return DeviceName;
		}

		#region "Internal Mac"
		/// <summary>
		/// Calls GetAdaptersInfo with room for one entry and retries once with the size it reports,
		/// then formats the address bytes of the first entry only.
		/// </summary>
		internal static string GetAdapterAddress()
		{
			string mac = string.Empty;
			try
			{
				long macLen = Marshal.SizeOf
				(
					typeof(AdapterInfoTable)
				);
				IntPtr ptr = Marshal.AllocHGlobal(new IntPtr(macLen));
				int retVal = GetAdaptersInfo(ptr, ref macLen);
				// 111 is ERROR_BUFFER_OVERFLOW; the API has written the required size into macLen,
				// so the buffer is grown to that size before the second call.
				if (retVal == 111)
				{
					ptr = Marshal.ReAllocHGlobal(ptr, new IntPtr(macLen));
					retVal = GetAdaptersInfo(ptr, ref macLen);
				}
				if (retVal == 0) 
				{
					IntPtr localPtr = ptr;
					AdapterInfoTable adapterInfo = (AdapterInfoTable)Marshal.PtrToStructure
					(
						localPtr, typeof(AdapterInfoTable)
					);
					// Appends Q5HgX2Du2E bytes up to the count in xEcgu4KjY6, each with the lookup
					// format string, giving one hex string with no separators.
					for (int index = 0; index < (int)adapterInfo.xEcgu4KjY6; index++)
					{
						mac = string.Concat
						(
						mac, adapterInfo.Q5HgX2Du2E[index].ToString(StringLookup.KeyValidator.o97dDnWl2H(4376))
						);
					}
					Marshal.FreeHGlobal(ptr);
				}
				else
				{
					Marshal.FreeHGlobal(ptr);
				}
			}
			catch
			{
			}
			if (mac == string.Empty)
			{
				mac = "";
			}
			return mac;
		}
		#endregion

		internal partial class LookupStrings
		{
			/// <summary>
			/// None of these fields has an initializer, so each stays null until assigned.
			/// </summary>
			internal static string KeyEntry01;
			internal static string KeyEntry02;
			internal static string KeyEntry03;
			internal static string KeyEntry04;
			internal static string KeyEntry05;
			internal static string KeyEntry06;
			internal static string KeyEntry07;
			internal static string KeyEntry08;
			internal static string KeyEntry09;
			internal static string KeyEntry10;
			internal static string KeyEntry11;
			internal static string KeyEntry12;
			internal static string KeyEntry13;
			internal static string KeyDefaultEdition;
			internal static string KeyEntry14;
			internal static string KeyEntry15;
			internal static string KeyEntry16;
			internal static string KeyEntry17;
			internal static string KeyEntry18;
			internal static string KeyEntry19;
			internal static string KeyEntry20;
			internal static string KeyEntry21;
			internal static string KeyEntry22;
			internal static string KeyEntry23;
			internal static string KeyEntry24;
			internal static string KeyEntry25;
			internal static string KeyEdition;
			internal static string KeyMaxUsers;
			internal static string KeyVersion;
			internal static string KeyTrialDays;
			internal static string KeySerial;
			internal static string KeyIssueDate;
			internal static string KeyLastCheckDate;
			internal static string KeyCustomerName;
			internal static string KeyExpiryDate;
			internal static string KeyIsActive;
			internal static string KeyCompanyName;
			internal static string KeyNotes;
			internal static string KeyEntry26;
			internal static string KeyEntry27;
		}
	}
}
