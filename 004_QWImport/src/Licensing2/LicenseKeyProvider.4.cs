/*
 * Serializes a license record by writing alternating key and value fields into a text buffer,
 * encoding it as UTF-16, encrypting it in CBC mode with a caller-supplied key and IV, and
 * returning Base64. Load decodes, decrypts and splits such text, then assigns each recognized
 * key's value to its field. The key names are filled into LookupStrings by its static constructor,
 * and both Save and Load compare against those same entries. LicenseInfo carries option flags,
 * messages and limits with constructor defaults, and checks an RSA signature over a
 * length-prefixed byte block.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using TELRELOR;
using System.ServiceModel.Description;
using Licensing2;

namespace Licensing2
{
	internal partial class LicenseKeyProvider : LicenseProvider
	{
		internal partial class LookupStrings
		{
			/// <summary>
			/// Runs once, before any member of LookupStrings is first used, so every key name Load
			/// and Save compare against is already filled from the string table by then.
			/// </summary>
			static LookupStrings()
			{
				// The same setup call opens each constructor in this file and runs before any
				// table lookup.
				global::ClassSetup.AppInitializer.SLV0fFIsptsZtjvFft17();
				KeyEntry01 = StringLookup.KeyValidator.o97dDnWl2H(5604);
				KeyEntry02 = StringLookup.KeyValidator.o97dDnWl2H(5650);
				KeyEntry03 = StringLookup.KeyValidator.o97dDnWl2H(5666);
				KeyEntry04 = StringLookup.KeyValidator.o97dDnWl2H(5716);
				KeyEntry05 = StringLookup.KeyValidator.o97dDnWl2H(5756);
				KeyEntry06 = StringLookup.KeyValidator.o97dDnWl2H(5794);
				KeyEntry07 = StringLookup.KeyValidator.o97dDnWl2H(5826);
				GUEExay5Jc = StringLookup.KeyValidator.o97dDnWl2H(5864);
				KeyEntry09 = StringLookup.KeyValidator.o97dDnWl2H(5906);
				KeyEntry10 = StringLookup.KeyValidator.o97dDnWl2H(5948);
				KeyEntry11 = StringLookup.KeyValidator.o97dDnWl2H(5986);
				KeyEntry12 = StringLookup.KeyValidator.o97dDnWl2H(6024);
				KeyEntry13 = StringLookup.KeyValidator.o97dDnWl2H(6070);
				KeyDefaultEdition = StringLookup.KeyValidator.o97dDnWl2H(6104);
				KeyEntry14 = StringLookup.KeyValidator.o97dDnWl2H(6166);
				KeyEntry15 = StringLookup.KeyValidator.o97dDnWl2H(6198);
				KeyEntry16 = StringLookup.KeyValidator.o97dDnWl2H(6224);
				KeyEntry17 = StringLookup.KeyValidator.o97dDnWl2H(6254);
				KeyEntry18 = StringLookup.KeyValidator.o97dDnWl2H(6278);
				KeyEntry19 = StringLookup.KeyValidator.o97dDnWl2H(6316);
				KeyEntry20 = StringLookup.KeyValidator.o97dDnWl2H(6348);
				KeyEntry21 = StringLookup.KeyValidator.o97dDnWl2H(6390);
				KeyEntry22 = StringLookup.KeyValidator.o97dDnWl2H(6426);
				KeyEntry23 = StringLookup.KeyValidator.o97dDnWl2H(6464);
				KeyEntry24 = StringLookup.KeyValidator.o97dDnWl2H(6498);
				KeyEntry25 = StringLookup.KeyValidator.o97dDnWl2H(6534);
				KeyEdition = StringLookup.KeyValidator.o97dDnWl2H(6562);
				KeyMaxUsers = StringLookup.KeyValidator.o97dDnWl2H(6568);
				KeyVersion = StringLookup.KeyValidator.o97dDnWl2H(6574);
				KeyTrialDays = StringLookup.KeyValidator.o97dDnWl2H(6580);
				KeySerial = StringLookup.KeyValidator.o97dDnWl2H(6586);
				KeyIssueDate = StringLookup.KeyValidator.o97dDnWl2H(6592);
				KeyLastCheckDate = StringLookup.KeyValidator.o97dDnWl2H(6598);
				KeyCustomerName = StringLookup.KeyValidator.o97dDnWl2H(6604);
				KeyExpiryDate = StringLookup.KeyValidator.o97dDnWl2H(2178);
				KeyIsActive = StringLookup.KeyValidator.o97dDnWl2H(2184);
				KeyCompanyName = StringLookup.KeyValidator.o97dDnWl2H(6610);
				KeyNotes = StringLookup.KeyValidator.o97dDnWl2H(6616);
				KeyEntry26 = StringLookup.KeyValidator.o97dDnWl2H(6622);
				KeyEntry27 = StringLookup.KeyValidator.o97dDnWl2H(6630);
			}
		}
		/// <summary>
		/// One license's fields, plus a private buffer that Save reuses as its working text and
		/// that ends up holding the last Base64 result.
		/// </summary>
		internal class LicenseRecord
		{
			internal DateTime IssueDate;

			internal DateTime LastCheckDate;

			internal DateTime ExpiryDate;

			internal int Edition;

			internal int MaxUsers;

			internal int Version;

			internal ulong Serial;

			internal int TrialDays;

			internal string CustomerName;

			internal bool IsActive;

			internal string CompanyName;

			internal string Notes;

			private string serializationBuffer;

			public LicenseRecord()
			{
				global::ClassSetup.AppInitializer.SLV0fFIsptsZtjvFft17();
				// Built from year, month and day only, so the time of day is dropped, matching
				// ParseDate, which also yields midnight.
				IssueDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
				LastCheckDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
				ExpiryDate = new DateTime(1700, 1, 1);
				Version = 1;
				CustomerName = "";
				IsActive = true;
				CompanyName = "";
				Notes = "";
				serializationBuffer = "";
			}

			/// <summary>
			/// Base64 decoding and decryption run outside the try block, so malformed Base64, a
			/// wrong key or IV, or bad padding throws to the caller instead of returning false.
			/// Only failures while parsing fields return false, and any fields already assigned
			/// before the failure keep their new values.
			/// </summary>
			internal bool Load(string text, byte[] key, byte[] iv)
			{
				byte[] cipherBytes = Convert.FromBase64String(text);
				SymmetricAlgorithm algorithm = StringLookup.KeyValidator.UXSdjY4wHM();
				// CBC is forced here and in Save, so the key and IV must match in length what the
				// returned algorithm accepts, and Save and Load must be given the same pair.
				algorithm.Mode = CipherMode.CBC;
				ICryptoTransform decryptor = algorithm.CreateDecryptor(key, iv);
				MemoryStream output = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(output, decryptor, CryptoStreamMode.Write);
				cryptoStream.Write(cipherBytes, 0, cipherBytes.Length);
				// Processes the last block and strips its padding; the output stream is only
				// complete after this call.
				cryptoStream.FlushFinalBlock();
				byte[] plainBytes = output.ToArray();
				output.Close();
				cryptoStream.Close();
				// Decoded as UTF-16 because Save encodes its buffer with Encoding.Unicode before
				// encrypting.
				text = Encoding.Unicode.GetString(plainBytes, 0, plainBytes.Length);
				string[] parts;
				int index;
				try
				{
					// Splits on '|', so a value that itself contains '|' produces extra parts and
					// shifts every later key onto the wrong index.
					parts = text.Split('|');
					// Parts are read as key/value pairs at even and odd indexes; with an odd count
					// the last part is ignored, for example five parts give two pairs. Unknown
					// keys are skipped, and if a key repeats, the later value overwrites the
					// earlier one.
					for (index = 0; index < parts.Length / 2; index++)
					{
						if (parts[index * 2] == LookupStrings.KeyEdition)
						{
							Edition = ParseInt(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeyMaxUsers)
						{
							MaxUsers = ParseInt(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeyVersion)
						{
							Version = ParseInt(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeyTrialDays)
						{
							TrialDays = ParseInt(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeySerial)
						{
							Serial = ParseUInt64(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeyIssueDate)
						{
							IssueDate = ParseDate(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeyLastCheckDate)
						{
							LastCheckDate = ParseDate(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeyExpiryDate)
						{
							ExpiryDate = ParseDate(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeyIsActive)
						{
							IsActive = ParseBool(parts[index * 2 + 1]);
						}
						else if (parts[index * 2] == LookupStrings.KeyCustomerName)
						{
							CustomerName = parts[index * 2 + 1];
						}
						else if (parts[index * 2] == LookupStrings.KeyCompanyName)
						{
							CompanyName = parts[index * 2 + 1];
						}
						else if (parts[index * 2] == LookupStrings.KeyNotes)
						{
							Notes = parts[index * 2 + 1];
						}
					}
				}
				catch
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Returns true only on an exact match with table entry 3010, the same string
			/// AppendValue writes for true; every other value, including the one written for false,
			/// gives false.
			/// </summary>
			internal bool ParseBool(string value)
			{
				if (value == StringLookup.KeyValidator.o97dDnWl2H(3010))
				{
					return true;
				}
				return false;
			}

			internal int ParseInt(string value)
			{
				// A non-numeric or out-of-range value throws, which Load catches and turns into a
				// false result.
				return Convert.ToInt32(value);
			}

			internal ulong ParseUInt64(string value)
			{
				return Convert.ToUInt64(value);
			}

			/// <summary>
			/// Reads fixed positions: characters 0 to 3 as year, 4 and 5 as month, 6 and 7 as day.
			/// A string shorter than eight characters, non-digits, or an impossible month or day
			/// throws, which Load turns into false.
			/// </summary>
			internal DateTime ParseDate(string value)
			{
				string year = value.Substring(0, 4);
				string month = value.Substring(4, 2);
				string day = value.Substring(6, 2);
				return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
			}

			/// <summary>
			/// Starts from an empty buffer and writes the twelve fields in a fixed order, the same
			/// twelve keys Load recognizes, then encrypts and Base64-encodes the result.
			/// </summary>
			internal string Save(byte[] key, byte[] iv)
			{
				serializationBuffer = "";
				AppendKey(LookupStrings.KeyEdition);
				AppendValue(Edition);
				AppendKey(LookupStrings.KeyMaxUsers);
				AppendValue(MaxUsers);
				AppendKey(LookupStrings.KeyVersion);
				AppendValue(Version);
				AppendKey(LookupStrings.KeyTrialDays);
				AppendValue(TrialDays);
				AppendKey(LookupStrings.KeySerial);
				// Serial is a ulong, so AppendValue handles it in its ulong branch rather than the
				// int one.
				AppendValue(Serial);
				AppendKey(LookupStrings.KeyIssueDate);
				AppendValue(IssueDate);
				AppendKey(LookupStrings.KeyLastCheckDate);
				AppendValue(LastCheckDate);
				AppendKey(LookupStrings.KeyExpiryDate);
				AppendValue(ExpiryDate);
				AppendKey(LookupStrings.KeyIsActive);
				AppendValue(IsActive);
				AppendKey(LookupStrings.KeyCustomerName);
				AppendValue(CustomerName);
				AppendKey(LookupStrings.KeyCompanyName);
				AppendValue(CompanyName);
				AppendKey(LookupStrings.KeyNotes);
				AppendValue(Notes);
				byte[] plainBytes = Encoding.Unicode.GetBytes(serializationBuffer);
				SymmetricAlgorithm algorithm = StringLookup.KeyValidator.UXSdjY4wHM();
				algorithm.Mode = CipherMode.CBC;
				ICryptoTransform encryptor = algorithm.CreateEncryptor(key, iv);
				MemoryStream output = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(output, encryptor, CryptoStreamMode.Write);
				cryptoStream.Write(plainBytes, 0, plainBytes.Length);
				cryptoStream.FlushFinalBlock();
				byte[] cipherBytes = output.ToArray();
				output.Close();
				cryptoStream.Close();
				serializationBuffer = Convert.ToBase64String(cipherBytes);
				return serializationBuffer;
			}

			/// <summary>
			/// The separator goes before every key except the first, so the buffer never starts
			/// with a separator.
			/// </summary>
			internal void AppendKey(string key)
			{
				if (serializationBuffer.Length > 0)
				{
					serializationBuffer += StringLookup.KeyValidator.o97dDnWl2H(6636);
				}
				serializationBuffer += key;
			}

			/// <summary>
			/// Always writes the separator before the value, so the buffer alternates key,
			/// separator, value, separator, key. Only int, DateTime, ulong, string and bool are
			/// accepted, and every field Save passes is one of these types.
			/// </summary>
			internal void AppendValue(object value)
			{
				serializationBuffer += StringLookup.KeyValidator.o97dDnWl2H(6636);
				if (value is int)
				{
					serializationBuffer += ((int)value).ToString();
					return;
				}
				if (value is DateTime)
				{
					// ParseDate reads fixed widths of 4, 2 and 2 characters, so the year format
					// and the month and day format must produce exactly that many digits for the
					// saved date to load back correctly.
					serializationBuffer = serializationBuffer + ((DateTime)value).Year.ToString(StringLookup.KeyValidator.o97dDnWl2H(6642)) + ((DateTime)value).Month.ToString(StringLookup.KeyValidator.o97dDnWl2H(6650)) + ((DateTime)value).Day.ToString(StringLookup.KeyValidator.o97dDnWl2H(6650));
					return;
				}
				if (value is ulong)
				{
					serializationBuffer += ((ulong)value).ToString();
					return;
				}
				if (value is string)
				{
					serializationBuffer += value.ToString();
					return;
				}
				if (value is bool)
				{
					if ((bool)value)
					{
						serializationBuffer += StringLookup.KeyValidator.o97dDnWl2H(3010);
						return;
					}
					// False is written as a different table entry; since ParseBool accepts only
					// the true string, any value other than that one reads back as false.
					serializationBuffer += StringLookup.KeyValidator.o97dDnWl2H(758);
					return;
				}
				// Reached only for types not listed above.
				throw new Exception(StringLookup.KeyValidator.o97dDnWl2H(6658));
			}
		}

		internal partial class LicenseInfo
		{
			/// <summary>
			/// Fields left unassigned in the constructor keep the language defaults, for instance
			/// StrictMode is false, RetryDelaySeconds is 0 and HasRevoked is false.
			/// </summary>
			internal string ProductKey;

			internal ArrayList ActivationHistory;

			internal bool AllowOffline;

			internal bool ShowReminders;

			internal bool EnableLogging;

			internal bool AutoRenew;

			internal bool StrictMode;

			internal string ServerUrl;

			internal string ProxyAddress;

			internal bool UseProxy;

			internal bool ValidateOnStart;

			internal bool CheckClock;

			internal bool AllowTrialReset;

			internal bool AllowRestore;

			internal bool CacheResults;

			internal bool EncryptStore;

			internal bool RequireSignature;

			internal bool NotifyExpiry;

			internal string ContactEmail;

			internal bool ReportUsage;

			internal bool AllowRemote;

			internal bool AllowLocal;

			internal string TrialMessage;

			internal bool ShowDialog;

			internal int TrialWarningDays;

			internal string DefaultEdition;

			internal int MaxRetries;

			internal int RetryDelaySeconds;

			internal bool AllowDebug;

			internal bool AllowVirtualMachine;

			internal int GracePeriodDays;

			internal bool IsGracePeriod;

			internal DateTime NextCheckTime;

			internal bool IsCheckDue;

			internal int CacheLifetimeMinutes;

			internal bool CompressCache;

			internal int ConnectTimeoutSeconds;

			internal bool KeepAlive;

			internal int ReadTimeoutSeconds;

			internal bool ForceOnline;

			internal int Revision;

			internal bool HasRevoked;

			internal bool AllowRenewal;

			internal bool LogErrors;

			internal bool NotifyUser;

			internal bool AllowUpgrade;

			internal bool AllowCopy;

			internal bool AllowMove;

			internal bool CheckNetwork;

			internal bool Verbose;

			internal bool RememberKey;

			internal bool AutoUpdate;

			internal bool UseCertificate;

			internal bool UseTls;

			internal bool AllowBackdate;

			internal bool ShowDetails;

			internal bool AllowReinstall;

			internal bool AllowTransfer;

			internal string ErrorMessage;

			internal string SuccessMessage;

			internal string ExpiredMessage;

			internal string RevokedMessage;

			internal string OfflineMessage;

			internal string InvalidMessage;

			internal string SupportUrl;

			internal string PurchaseUrl;

			internal string HelpUrl;

			internal string ActivationUrl;

			internal string DeactivationUrl;

			internal bool IsEnabled;

			internal int LicenseTermDays;

			internal string LastError;

			internal string ProductName;

			internal Hashtable Cache;

			/// <summary>
			/// Static, so one value is shared by all instances; the constructor does not assign it.
			/// </summary>
			internal static LicenseKeyProvider.RsaKeyVerifier Verifier;

			public LicenseInfo()
			{
				global::ClassSetup.AppInitializer.SLV0fFIsptsZtjvFft17();
				ProductKey = "";
				ActivationHistory = new ArrayList();
				AllowOffline = true;
				ShowReminders = true;
				ServerUrl = "";
				ProxyAddress = "";
				CheckClock = true;
				CacheResults = true;
				ContactEmail = "";
				ReportUsage = true;
				TrialMessage = StringLookup.KeyValidator.o97dDnWl2H(6694);
				TrialWarningDays = 28;
				DefaultEdition = LookupStrings.KeyDefaultEdition;
				MaxRetries = 5;
				GracePeriodDays = 31;
				// Unlike the dates in LicenseRecord, this keeps the time of day, one day after
				// construction.
				NextCheckTime = DateTime.Now.AddDays(1.0);
				CacheLifetimeMinutes = 20;
				ConnectTimeoutSeconds = 10;
				ReadTimeoutSeconds = 60;
				Revision = 1;
				AllowRenewal = true;
				LogErrors = true;
				NotifyUser = true;
				AllowUpgrade = true;
				AllowCopy = true;
				AllowMove = true;
				CheckNetwork = true;
				Verbose = true;
				RememberKey = true;
				AutoUpdate = true;
				UseCertificate = true;
				UseTls = true;
				ShowDetails = true;
				AllowReinstall = true;
				AllowTransfer = true;
				ErrorMessage = StringLookup.KeyValidator.o97dDnWl2H(6712);
				SuccessMessage = StringLookup.KeyValidator.o97dDnWl2H(7024);
				ExpiredMessage = StringLookup.KeyValidator.o97dDnWl2H(7246);
				RevokedMessage = StringLookup.KeyValidator.o97dDnWl2H(7674);
				OfflineMessage = StringLookup.KeyValidator.o97dDnWl2H(7944);
				InvalidMessage = StringLookup.KeyValidator.o97dDnWl2H(8118);
				SupportUrl = StringLookup.KeyValidator.o97dDnWl2H(8452);
				PurchaseUrl = StringLookup.KeyValidator.o97dDnWl2H(8506);
				HelpUrl = StringLookup.KeyValidator.o97dDnWl2H(8668);
				ActivationUrl = StringLookup.KeyValidator.o97dDnWl2H(8860);
				DeactivationUrl = StringLookup.KeyValidator.o97dDnWl2H(9046);
				IsEnabled = true;
				LicenseTermDays = 90;
				LastError = "";
				ProductName = StringLookup.KeyValidator.o97dDnWl2H(9156);
				Cache = new Hashtable();
			}

			/// <summary>
			/// Expects a 4-byte little-endian length N, then N signature bytes, then the payload to
			/// the end. For example, 300 bytes with N equal to 256 gives a 40-byte payload, since
			/// 300 minus 4 minus 256 is 40. Any exception, such as data shorter than four bytes or
			/// a length that leaves a negative payload size, is caught and returns false.
			/// </summary>
			internal bool Verify(byte[] data)
			{
				try
				{
					MemoryStream stream = new MemoryStream(data);
					BinaryReader reader = new BinaryReader(stream);
					stream.Position = 0L;
					byte[] signature = reader.ReadBytes(reader.ReadInt32());
					// Uses the number of signature bytes actually read, which can be fewer than N
					// if the data is short, to size the payload.
					byte[] payload = reader.ReadBytes((int)(stream.Length - 4L - signature.Length));
					reader.Close();
					// The key is built from table entry 3174 with a size of 2048 bits, and the
					// result of VerifyRsaSignature over the payload and signature becomes the
					// return value.
					if (LicenseKeyProvider.VerifyRsaSignature(LicenseKeyProvider.CreateRsaFromXml(StringLookup.KeyValidator.o97dDnWl2H(3174), 2048), payload, signature))
					{
						return true;
					}
					return false;
				}
				catch
				{
					return false;
				}
			}

			/// <summary>
			/// Reads a one-byte length, so a block holds 0 to 255 bytes, copies that many bytes
			/// after it, and moves offset past them. For example, offset 10 with a buffer value of
			/// 3 there copies bytes 11 to 13 and leaves offset at 14; a length that runs past the
			/// buffer's end throws.
			/// </summary>
			private static byte[] ReadLengthPrefixed(ref int offset, byte[] buffer)
			{
				byte[] result = new byte[(int)buffer[offset]];
				Array.Copy(buffer, offset + 1, result, 0, result.Length);
				offset = offset + 1 + result.Length;
				return result;
			}
		}
	}
}
