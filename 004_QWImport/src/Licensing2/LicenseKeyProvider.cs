/*
 * Handles license checks: it finds where license data files live, hashes strings to hex, runs a
 * seeded xorshift-style random generator over shared state words, and activates a license against
 * a server. Activation sends a request carrying a fresh 8-byte random nonce, either through
 * LicenseClient or a WCF net.tcp channel. A reply is accepted only if it passes a signature check
 * and echoes the nonce back; then a session or lease object is created with a heartbeat timer.
 * Failures set the ref status and, unless silent, may show a message, disable the main window and
 * end the process. Validate reads stored records, then either reuses the saved product fields or
 * recomputes and saves them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;

namespace Licensing2
{
	internal partial class LicenseKeyProvider : LicenseProvider
	{
		internal static string ResolveLicenseDirectory(LicenseContext context)
		{
			string text = null;
			if (context != null)
			{
				// GetService can return null when the context offers no resolution service; text
				// then stays null and the CodeBase fallback below is used.
				ITypeResolutionService typeResolutionService = (ITypeResolutionService)context.GetService(typeof(ITypeResolutionService));
				if (typeResolutionService != null)
				{
					text = Path.GetDirectoryName(typeResolutionService.GetPathOfAssembly(typeof(LicenseKeyProvider).Assembly.GetName()));
				}
			}
			if (text != null)
			{
				return text;
			}
			text = typeof(LicenseKeyProvider).Assembly.CodeBase;
			if (text.StartsWith("file:///"))
			{
				// Replace removes every occurrence of the prefix, not only the leading one;
				// forward slashes are left for Path.GetDirectoryName to handle.
				text = text.Replace("file:///", "");
			}
			else
			{
				text = typeof(LicenseKeyProvider).Module.FullyQualifiedName;
			}
			return Path.GetDirectoryName(text);
		}
		/// <summary>
		/// Path.GetTempPath already ends with a separator, so none is added: assembly "Lib" with
		/// suffix "a" gives "&lt;temp&gt;Lib_a.dat".
		/// </summary>
		internal static string BuildTempLicensePath(string suffix)
		{
			return string.Format("{0}{1}.dat", Path.GetTempPath(), typeof(LicenseKeyProvider).Assembly.GetName().Name + "_" + suffix);
		}
		/// <summary>
		/// Path.GetDirectoryName returns no trailing separator, so a backslash is inserted:
		/// assembly "Lib" with suffix "a" gives "&lt;dir&gt;\Lib_a.dat".
		/// </summary>
		internal static string BuildLicensePath(string suffix)
		{
			string text = ResolveLicenseDirectory(LicenseManager.CurrentContext);
			return string.Format("{0}\\{1}.dat", text, typeof(LicenseKeyProvider).Assembly.GetName().Name + "_" + suffix);
		}
		/// <summary>
		/// Null or empty input returns an empty string without hashing. Otherwise the string is
		/// encoded with Encoding.Default, so the same text can give different bytes under different
		/// code pages. BitConverter's "AB-CD" form is then stripped of hyphens, giving two
		/// uppercase hex characters per byte.
		/// </summary>
		internal static string ComputeHexHash(string value)
		{
			if (value == null || value.Length == 0)
			{
				return string.Empty;
			}
			byte[] bytes = Encoding.Default.GetBytes(value);
			byte[] array = StringLookup.KeyValidator.D6ldkOG20w(bytes);
			return BitConverter.ToString(array).Replace("-", "");
		}
        /// <summary>
        /// Only the first state word takes the seed; the other three are reset to fixed constants,
        /// so equal seeds reproduce the same sequence.
        /// </summary>
        internal void SeedRandom(int seed)
        {
            StateWord1 = (uint)seed;
            StateWord2 = MultiplierA;
            Peuy77bOPP = MultiplierB;
            StateWord4 = MultiplierC;
        }
        /// <summary>
        /// One xorshift step: t = x ^ (x &lt;&lt; 11), the words shift down one place, and the last
        /// word becomes w ^ (w &gt;&gt; 19) ^ t ^ (t &gt;&gt; 8). The result is masked to 31 bits.
        /// Because of the retry below, the range is 0 to int.MaxValue - 1.
        /// </summary>
        internal int NextInt()
        {
            uint num = StateWord1 ^ (StateWord1 << 11);
            StateWord1 = StateWord2;
            StateWord2 = Peuy77bOPP;
            Peuy77bOPP = StateWord4;
            StateWord4 ^= (StateWord4 >> 19) ^ (num ^ (num >> 8));
            uint num2 = StateWord4 & 0x7FFFFFFFu;
            // int.MaxValue is rejected and another step is drawn, so callers never see it.
            if (num2 == 0x7FFFFFFF)
            {
                return NextInt();
            }
            return (int)num2;
        }
        /// <summary>
        /// Scales the 31-bit output by ReciprocalInt32Range and then by maxValue, and the cast
        /// truncates toward zero. A negative maxValue throws; a maxValue of 0 gives 0.
        /// </summary>
        internal int NextScaled(int maxValue)
        {
            if (maxValue < 0)
            {
                throw new Exception("value > 0 required, but got " + maxValue.ToString() + ",fuck you bitch!!!");
            }
            uint num = StateWord1 ^ (StateWord1 << 11);
            StateWord1 = StateWord2;
            StateWord2 = Peuy77bOPP;
            Peuy77bOPP = StateWord4;
            return (int)(ReciprocalInt32Range * (int.MaxValue & (int)(StateWord4 ^= (StateWord4 >> 19) ^ (num ^ (num >> 8)))) * maxValue);
        }
        /// <summary>
        /// Any raw value outside [minValue, maxValue] is replaced by maxValue, so the result always
        /// lies inside the closed range.
        /// </summary>
        internal int NextIntInRange(int minValue, int maxValue)
        {
            int num = NextRangeRaw(minValue, maxValue);
            if (num < minValue || num > maxValue)
            {
                return maxValue;
            }
            return num;
        }
        /// <summary>
        /// Throws when minValue &gt; maxValue. Otherwise it advances the state once and maps the
        /// output into the span between the bounds.
        /// </summary>
        private int NextRangeRaw(int minValue, int maxValue)
        {
            if (minValue > maxValue)
            {
                throw new Exception("maxValue >= minValue required!");
            }
            uint num = StateWord1 ^ (StateWord1 << 11);
            StateWord1 = StateWord2;
            StateWord2 = Peuy77bOPP;
            Peuy77bOPP = StateWord4;
            // The span is negative only when the int subtraction overflows. For example, min
            // -2,000,000,000 and max 2,000,000,000 gives a true span of 4,000,000,000, which wraps
            // negative.
            int num2 = maxValue - minValue;
            if (num2 < 0)
            {
                // For an overflowed span it uses all 32 output bits, scales them by
                // ReciprocalUint32Range, and recomputes the span in long so the multiplier is
                // correct.
                return minValue + (int)(ReciprocalUint32Range * (StateWord4 ^= (StateWord4 >> 19) ^ (num ^ (num >> 8))) * ((long)maxValue - (long)minValue));
            }
            // For a normal span it uses the 31-bit masked output times ReciprocalInt32Range times
            // the span, added to minValue.
            return (int)(minValue + (int)(ReciprocalInt32Range * (int.MaxValue & (int)(StateWord4 ^= (StateWord4 >> 19) ^ (num ^ (num >> 8)))) * num2));
        }
        /// <summary>
        /// Same 31-bit value as NextInt, scaled by ReciprocalInt32Range. Unlike NextInt, there is
        /// no retry on int.MaxValue.
        /// </summary>
        internal double NextDouble()
        {
            uint num = StateWord1 ^ (StateWord1 << 11);
            StateWord1 = StateWord2;
            StateWord2 = Peuy77bOPP;
            Peuy77bOPP = StateWord4;
            return ReciprocalInt32Range * (int.MaxValue & (int)(StateWord4 ^= (StateWord4 >> 19) ^ (num ^ (num >> 8))));
        }
        /// <summary>
        /// Works on local copies of the four state words and writes them back at the end. Each step
        /// fills up to four bytes, low byte first. A length-6 buffer takes one loop step for bytes
        /// 0 to 3 and one tail step for bytes 4 and 5. An empty buffer leaves the state unchanged.
        /// </summary>
        internal void NextBytes(byte[] buffer)
        {
            uint num = StateWord1;
            uint num2 = StateWord2;
            uint num3 = Peuy77bOPP;
            uint num4 = StateWord4;
            int num5 = 0;
            uint num6;
            // The loop runs only while at least four bytes remain, since num5 < Length - 3. The
            // fourth byte is written in the loop's iterator clause.
            for (int i = buffer.Length - 3; num5 < i; buffer[num5++] = (byte)(num4 >> 24))
            {
                num6 = num ^ (num << 11);
                num = num2;
                num2 = num3;
                num3 = num4;
                num4 ^= (num4 >> 19) ^ (num6 ^ (num6 >> 8));
                buffer[num5++] = (byte)num4;
                buffer[num5++] = (byte)(num4 >> 8);
                buffer[num5++] = (byte)(num4 >> 16);
            }

            // One to three bytes remain. A single extra step supplies them from its low bytes, and
            // its unused high bytes are discarded.
            if (num5 < buffer.Length)
            {
                num6 = num ^ (num << 11);
                num = num2;
                num2 = num3;
                num3 = num4;
                num4 ^= (num4 >> 19) ^ (num6 ^ (num6 >> 8));
                buffer[num5++] = (byte)num4;
                if (num5 < buffer.Length)
                {
                    buffer[num5++] = (byte)(num4 >> 8);
                    if (num5 < buffer.Length)
                    {
                        buffer[num5++] = (byte)(num4 >> 16);
                        if (num5 < buffer.Length)
                        {
                            buffer[num5++] = (byte)(num4 >> 24);
                        }
                    }
                }
            }

            // Writing the locals back lets the next call continue the same sequence.
            StateWord1 = num;
            StateWord2 = num2;
            Peuy77bOPP = num3;
            StateWord4 = num4;
        }
        /// <summary>
        /// Returns the full 32-bit step output with no masking or scaling.
        /// </summary>
        internal uint NextUInt()
        {
            uint num = StateWord1 ^ (StateWord1 << 11);
            StateWord1 = StateWord2;
            StateWord2 = Peuy77bOPP;
            Peuy77bOPP = StateWord4;
            return StateWord4 ^= (StateWord4 >> 19) ^ (num ^ (num >> 8));
        }
        /// <summary>
        /// Masks to 31 bits like NextInt but has no retry, so this variant can return int.MaxValue.
        /// </summary>
        internal int NextNonNegativeInt()
        {
            uint num = StateWord1 ^ (StateWord1 << 11);
            StateWord1 = StateWord2;
            StateWord2 = Peuy77bOPP;
            Peuy77bOPP = StateWord4;
            return (int)((int.MaxValue) & (int)(StateWord4 ^= (StateWord4 >> 19) ^ (num ^ (num >> 8))));
        }
        /// <summary>
        /// Hands out one bit per call from a cached word in StateWord5. bitMask starts at SignBit
        /// after each refill and shifts right once per call. A new word is drawn only when the mask
        /// has reached 1. The result is true when the selected bit is clear.
        /// </summary>
        internal bool NextBoolean()
        {
            if (1 == bitMask)
            {
                uint num = StateWord1 ^ (StateWord1 << 11);
                StateWord1 = StateWord2;
                StateWord2 = Peuy77bOPP;
                Peuy77bOPP = StateWord4;
                StateWord5 = (StateWord4 ^= (StateWord4 >> 19) ^ (num ^ (num >> 8)));
                bitMask = SignBit;
                return 0 == (StateWord5 & bitMask);
            }

            return 0 == (StateWord5 & (bitMask >>= 1));
        }
        /// <summary>
        /// Has no body; calling it has no effect.
        /// </summary>
        private void EmptyHook()
        {
        }

        /// <summary>
        /// Timer handler that compares the current time with the time stored in ExpiryDate on the
        /// previous tick. If the two are less than 10,000,000 file-time units (one second) apart,
        /// it terminates the process with exit code 1. Otherwise it records the current time for
        /// the next tick.
        /// </summary>
        private static void CheckClockRollback(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Math.Abs(DateTime.Now.ToFileTimeUtc() - ExpiryDate.ToFileTimeUtc()) < 10000000L)
            {
                TerminateProcess(GetCurrentProcess(), 1);
            }
            ExpiryDate = DateTime.Now;
        }

        /// <summary>
        /// Returns false instead of throwing when either range would run past its array. The
        /// activation code uses it to compare nonce bytes 0 to 7 against reply bytes 1 to 8.
        /// </summary>
        private static bool BytesMatchAt(byte[] first, byte[] second, int firstOffset, int secondOffset, int count)
        {
            if (firstOffset + count > first.Length || secondOffset + count > second.Length)
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                if (first[firstOffset + i] != second[secondOffset + i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows HelpUrl only when ShowDetails is set. When tYP0PtouRc is set, it first starts the
        /// reminder timer if IsLicensed is true. That timer's due time is LicenseLevel ms and its
        /// period is 30 s. It then disables the main window; failures there are ignored, for
        /// example when there is no window handle. Termination happens whenever tYP0PtouRc is set,
        /// even if no message was shown, and only after ShowMessage returns.
        /// </summary>
        private static void HandleLocalFailure(LicenseInfo info)
        {
            if (info.ShowDetails)
            {
                string text = info.HelpUrl;
                if (info.tYP0PtouRc)
                {
                    if (IsLicensed)
                    {
                        LicenseTimerHost.ReminderTimer = new Timer(new TimerCallback(new LicenseTimerHost().OnReminder), null, LicenseLevel, 30000);
                    }
                    try
                    {
                        EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
                    }
                    catch
                    {
                    }
                }
                ShowMessage(text);
            }
            if (info.tYP0PtouRc)
            {
                try
                {
                    TerminateProcess(GetCurrentProcess(), 1);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same sequence as HandleLocalFailure, but it is gated by AllowTransfer and shows
        /// DeactivationUrl. It is used for replies treated as revoked.
        /// </summary>
        private static void HandleRemoteFailure(LicenseInfo info)
        {
            if (info.AllowTransfer)
            {
                string text = info.DeactivationUrl;
                if (info.tYP0PtouRc)
                {
                    if (IsLicensed)
                    {
                        LicenseTimerHost.ReminderTimer = new Timer(new TimerCallback(new LicenseTimerHost().OnReminder), null, LicenseLevel, 30000);
                    }
                    try
                    {
                        EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
                    }
                    catch
                    {
                    }
                }
                ShowMessage(text);
            }
            if (info.tYP0PtouRc)
            {
                try
                {
                    TerminateProcess(GetCurrentProcess(), 1);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds and sends a request, then decrypts and checks the reply. A raw first byte of 1 is
        /// treated as revoked before any decryption; a null or empty reply is invalid. Any
        /// exception, including from the network call or the parsing, ends in the catch below as
        /// Invalid. On success, any previous LocalLicenseSession is replaced and the method returns
        /// true.
        /// </summary>
        internal static bool TryActivateLocal(byte[] key, byte[] iv, byte[] payload, LicenseInfo serverInfo, LicenseInfo licenseInfo, ref RjWYBQdgnwObG06ESJe.LicenseStatus status, bool silent)
        {
            try
            {
                byte[] array = new byte[8];
                // A fresh nonce from the cryptographic generator; the reply must echo it back,
                // which ties that reply to this request.
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(array);
                }
                ulong num = BitConverter.ToUInt64(array, 0);
                byte[] bytes = Encoding.Unicode.GetBytes(XIHZevJn5W(true, true, true, true, true, true, true));
                byte[] bytes2 = BitConverter.GetBytes(payload.Length);
                // Request layout: byte 0 is 0, bytes 1 to 8 hold the nonce, byte 9 holds the
                // string's byte length, bytes 10 to 13 hold the payload length, then the string,
                // then the payload. A 4-byte string and a 10-byte payload give 28 bytes.
                byte[] array2 = new byte[14 + bytes.Length + payload.Length];
                array2[0] = 0;
                Array.Copy(array, 0, array2, 1, 8);
                // Convert.ToByte throws if the UTF-16 string exceeds 255 bytes; the catch then
                // reports Invalid.
                array2[9] = Convert.ToByte(bytes.Length);
                Array.Copy(bytes2, 0, array2, 10, 4);
                Array.Copy(bytes, 0, array2, 14, bytes.Length);
                Array.Copy(payload, 0, array2, 14 + bytes.Length, payload.Length);
                LicenseClient client = new LicenseClient(serverInfo.ServerUrl);
                byte[] array3 = client.ActivateLicense(array2);
                if (array3 != null && array3.Length > 0 && array3[0] == 1)
                {
                    status = RjWYBQdgnwObG06ESJe.LicenseStatus.Revoked;
                    if (!silent)
                    {
                        HandleRemoteFailure(licenseInfo);
                    }
                    return false;
                }

                if (array3 == null || array3.Length == 0)
                {
                    status = RjWYBQdgnwObG06ESJe.LicenseStatus.Invalid;
                    if (!silent)
                    {
                        HandleLocalFailure(licenseInfo);
                    }
                    return false;
                }

                byte[] array4 = new byte[0];
                SymmetricAlgorithm symmetricAlgorithm = StringLookup.KeyValidator.UXSdjY4wHM();
                symmetricAlgorithm.Mode = CipherMode.CBC;
                // Decrypts the reply in CBC mode with the caller's key and IV. FlushFinalBlock can
                // throw on malformed ciphertext, which ends in the catch as Invalid.
                ICryptoTransform transform = symmetricAlgorithm.CreateDecryptor(key, iv);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
                cryptoStream.Write(array3, 0, array3.Length);
                cryptoStream.FlushFinalBlock();
                array4 = memoryStream.ToArray();
                memoryStream.Close();
                cryptoStream.Close();

                // The decrypted block is [Int32 signature length][signature][body], and it must
                // pass licenseInfo.Verify before any field is trusted.
                if (licenseInfo.Verify(array4))
                {
                    MemoryStream input = new MemoryStream(array4);
                    BinaryReader binaryReader = new BinaryReader(input);
                    input.Position = 0L;
                    byte[] signature = binaryReader.ReadBytes(binaryReader.ReadInt32());
                    // The body length is the stream length minus the 4-byte length prefix and the
                    // signature.
                    byte[] array5 = binaryReader.ReadBytes((int)(input.Length - 4 - signature.Length));
                    binaryReader.Close();
                    // A body that does not start with 0 is reported as Revoked; a body whose nonce
                    // does not match is reported as Invalid.
                    if (array5.Length > 0 && array5[0] == 0)
                    {
                        if (BytesMatchAt(array, array5, 0, 1, 8))
                        {
                            byte[] array6 = new byte[16];
                            // The session GUID is in body bytes 9 to 24. The lease seconds are at
                            // offset 25 and the heartbeat interval at offset 29.
                            Array.Copy(array5, 9, array6, 0, 16);
                            Guid sessionId = new Guid(array6);
                            int leaseSeconds = BitConverter.ToInt32(array5, 25);
                            int heartBeatInterval = BitConverter.ToInt32(array5, 29);
                            // The previous session's timer is disposed before replacement, so this
                            // method never leaves two heartbeats running.
                            if (LocalLicenseSession.Instance != null)
                            {
                                LocalLicenseSession.Instance.DisposeTimer();
                            }
                            LocalLicenseSession.Instance = new LocalLicenseSession(num, bytes, sessionId, leaseSeconds, serverInfo.ServerUrl, heartBeatInterval, licenseInfo);
                            // The heartbeat is in seconds and is converted to milliseconds for
                            // both the due time and the period; 60 gives 60000.
                            LocalLicenseSession.Instance.RenewTimer = new Timer(new TimerCallback(LocalLicenseSession.Instance.CheckExpiry), null, heartBeatInterval * 1000, heartBeatInterval * 1000);
                            return true;
                        }
                        status = RjWYBQdgnwObG06ESJe.LicenseStatus.Invalid;
                        if (!silent)
                        {
                            HandleLocalFailure(licenseInfo);
                        }
                        return false;
                    }
                    status = RjWYBQdgnwObG06ESJe.LicenseStatus.Revoked;
                    if (!silent)
                    {
                        HandleRemoteFailure(licenseInfo);
                    }
                    return false;
                }
                status = RjWYBQdgnwObG06ESJe.LicenseStatus.Invalid;
                if (!silent)
                {
                    HandleLocalFailure(licenseInfo);
                }
                return false;
            }
            catch (Exception)
            {
                status = RjWYBQdgnwObG06ESJe.LicenseStatus.Invalid;
                if (!silent)
                {
                    HandleLocalFailure(licenseInfo);
                }
                return false;
            }
        }

        /// <summary>
        /// Calls OnRenew(true) on the current lease while the process exits. Exceptions are
        /// swallowed so they cannot disrupt shutdown.
        /// </summary>
        private static void OnProcessExit(object sender, EventArgs e)
        {
            try
            {
                if (OnlineLease.Instance != null)
                {
                    OnlineLease.Instance.OnRenew(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same reply protocol as TryActivateLocal, but sent over WCF net.tcp to ProxyAddress. Here
        /// the reply is checked with LicenseInfo.hXAEut0ZaY without any decryption step. On
        /// success, the channel and its factory are handed to the new OnlineLease.
        /// </summary>
        internal static bool TryActivateRemote(byte[] key, byte[] iv, LicenseInfo serverInfo, LicenseInfo licenseInfo, ref RjWYBQdgnwObG06ESJe.LicenseStatus status, bool silent)
        {
            try
            {
                // IsValidated makes sure the ProcessExit handler is attached only once, however
                // many activations run.
                if (!IsValidated)
                {
                    IsValidated = true;
                    AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
                }
                byte[] array = new byte[8];
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(array);
                }
                ulong num = BitConverter.ToUInt64(array, 0);
                byte[] bytes = Encoding.Unicode.GetBytes(XIHZevJn5W(true, true, true, true, true, true, true));
                byte[] bytes2 = Encoding.Unicode.GetBytes(Environment.MachineName);
                // Layout: byte 0 is 0, bytes 1 to 8 hold the nonce, byte 9 holds the string
                // length, then the string, then one length byte, then the machine name. A 4-byte
                // string and machine name "PC" (4 bytes) give 19 bytes, with the name starting at
                // offset 15.
                byte[] array2 = new byte[11 + bytes.Length + bytes2.Length];
                array2[0] = 0;
                Array.Copy(array, 0, array2, 1, 8);
                array2[9] = Convert.ToByte(bytes.Length);
                Array.Copy(bytes, 0, array2, 10, bytes.Length);
                // Convert.ToByte throws if the encoded machine name exceeds 255 bytes; the catch
                // then reports Invalid.
                array2[10 + bytes.Length] = Convert.ToByte(bytes2.Length);
                Array.Copy(bytes2, 0, array2, 11 + bytes.Length, bytes2.Length);
                EndpointAddress address = new EndpointAddress(new Uri(serverInfo.ProxyAddress));
                ChannelFactory<IPayloadService> channelFactory = new ChannelFactory<IPayloadService>(new NetTcpBinding(), address);
                IPayloadService channel = channelFactory.CreateChannel();
                byte[] array3 = channel.ProcessPayload(array2);
                if (array3 != null && array3.Length > 0 && array3[0] == 1)
                {
                    status = RjWYBQdgnwObG06ESJe.LicenseStatus.Revoked;
                    if (!silent)
                    {
                        HandleRemoteFailure(licenseInfo);
                    }
                    return false;
                }
                if (array3 == null || array3.Length == 0)
                {
                    status = RjWYBQdgnwObG06ESJe.LicenseStatus.Invalid;
                    if (!silent)
                    {
                        HandleLocalFailure(licenseInfo);
                    }
                    return false;
                }
                byte[] array4 = array3;
                if (LicenseInfo.hXAEut0ZaY(array4))
                {
                    MemoryStream input = new MemoryStream(array4);
                    BinaryReader binaryReader = new BinaryReader(input);
                    input.Position = 0L;
                    byte[] signature = binaryReader.ReadBytes(binaryReader.ReadInt32());
                    // Same framing as the local path: a 4-byte signature length, then the
                    // signature, then a body whose byte 0, bytes 1 to 8, and offsets 9, 25 and 29
                    // carry status, nonce, GUID, lease and heartbeat.
                    byte[] array5 = binaryReader.ReadBytes((int)(input.Length - 4 - signature.Length));
                    binaryReader.Close();
                    if (array5.Length > 0 && array5[0] == 0)
                    {
                        if (BytesMatchAt(array, array5, 0, 1, 8))
                        {
                            byte[] array6 = new byte[16];
                            Array.Copy(array5, 9, array6, 0, 16);
                            Guid sessionId = new Guid(array6);
                            int leaseSeconds = BitConverter.ToInt32(array5, 25);
                            int heartBeatInterval = BitConverter.ToInt32(array5, 29);
                            // The previous lease's timer is disposed before the new lease and
                            // timer replace it.
                            if (OnlineLease.Instance != null)
                            {
                                OnlineLease.Instance.DisposeTimer();
                            }
                            OnlineLease.Instance = new OnlineLease(num, bytes, sessionId, leaseSeconds, serverInfo.ProxyAddress, heartBeatInterval, licenseInfo, channel, channelFactory);
                            OnlineLease.Instance.RenewTimer = new Timer(OnlineLease.Instance.OnRenew, null, heartBeatInterval * 1000, heartBeatInterval * 1000);
                            return true;
                        }
                        status = RjWYBQdgnwObG06ESJe.LicenseStatus.Invalid;
                        if (!silent)
                        {
                            HandleLocalFailure(licenseInfo);
                        }
                        return false;
                    }
                    status = RjWYBQdgnwObG06ESJe.LicenseStatus.Revoked;
                    if (!silent)
                    {
                        HandleRemoteFailure(licenseInfo);
                    }
                    return false;
                }
                status = RjWYBQdgnwObG06ESJe.LicenseStatus.Invalid;
                if (!silent)
                {
                    HandleLocalFailure(licenseInfo);
                }
                return false;
            }
            catch (Exception)
            {
                status = RjWYBQdgnwObG06ESJe.LicenseStatus.Invalid;
                if (!silent)
                {
                    HandleLocalFailure(licenseInfo);
                }
                return false;
            }
        }

        /// <summary>
        /// BackgroundWorker DoWork handler that always forces a full run of Validate.
        /// </summary>
        private static void OnBackgroundValidate(object sender, DoWorkEventArgs e)
        {
            Validate(true);
        }

        /// <summary>
        /// IsTrialExpired is set on the first run and blocks later unforced runs. Three loader
        /// calls fill record in turn through ref, using the same key text. Only an unforced run may
        /// reuse a saved record.
        /// </summary>
        internal static void Validate(bool force)
        {
            if (!IsTrialExpired || force)
            {
                IsTrialExpired = true;
                string text = "";

                bool flag = false;
                LicenseRecord record = null;
                try
                {
                    text = sKqZOVxSa1(false);
                    ReadRegistryLicense(ref record, null, text);
                    LoadAssemblyLicense(ref record, typeof(LicenseKeyProvider), text);
                    ReadCommonDataLicense(ref record, null, text);
                    // The saved CompanyName is expected as "a\b\c", and Notes as Base64 of UTF-16
                    // text. Fewer than three parts, or bad Base64, throws before flag is set, and
                    // the empty catch leaves flag false, so the values are recomputed.
                    if (!force && record != null && record.CompanyName != null && record.CompanyName.Length > 0)
                    {
                        string[] array = record.CompanyName.Split(new char[1] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                        ProductName = array[0].Trim();
                        ProductVersion = array[1].Trim();
                        CompanyName = array[2].Trim();
                        ContactEmail = Encoding.Unicode.GetString(Convert.FromBase64String(record.Notes));
                        flag = true;
                    }
                }
                catch
                {
                }
                // A match on this fixed value discards the values just read and forces a
                // recompute.
                if (GetExpectedSeed() == 1718264361)
                {
                    flag = false;
                }
                // Recomputes the three product fields and takes ContactEmail from OrderNumber,
                // then ClientId, then MachineId, whichever is first non-empty. If all are empty,
                // the previous value is kept. The values are then written back in the same "a\b\c"
                // and Base64 form and saved.
                if (!flag)
                {
                    ProductName = nIDZgalJ5H(true, true, true, true, true, true, false);
                    ProductVersion = wu9Z4l3pNJ(true, true, true, true, true, true, false);
                    CompanyName = XIHZevJn5W(true, true, true, true, true, true, false);
                    if (OrderNumber != null && OrderNumber.Length > 0)
                    {
                        ContactEmail = OrderNumber;
                    }
                    else if (ClientId != null && ClientId.Length > 0)
                    {
                        ContactEmail = ClientId;
                    }
                    else if (MachineId != null && MachineId.Length > 0)
                    {
                        ContactEmail = MachineId;
                    }
                    if (record == null)
                    {
                        record = new LicenseRecord();
                    }
                    record.CompanyName = ProductName + "\\" + ProductVersion + "\\" + CompanyName;
                    record.Notes = Convert.ToBase64String(Encoding.Unicode.GetBytes(ContactEmail));
                    SaveLicense(ref record, typeof(LicenseKeyProvider), false, text);
                }
                // Under StateLock, and only the first time an unforced run reused saved values,
                // this starts the ExpiryGuard timer (500 ms due time and period) and subscribes
                // UnhookIdleCallback.
                lock (StateLock)
                {
                    if (!force && flag && !IsActivated)
                    {
                        IsActivated = true;
                        ExpiryGuard.CheckTimer = new Timer(ExpiryGuard.OnTick, null, 500, 500);
                        LicenseMaintenance.IdleNotifier.fSL4qifGKu += UnhookIdleCallback;
                    }
                }
            }
        }

        /// <summary>
        /// IsRevoked makes this run only once: the first call unsubscribes it, and later calls do
        /// nothing. Errors while unsubscribing are ignored.
        /// </summary>
        private static void UnhookIdleCallback()
        {
            if (!IsRevoked)
            {
                IsRevoked = true;
                try
                {
                    LicenseMaintenance.IdleNotifier.fSL4qifGKu -= UnhookIdleCallback;
                }
                catch
                {
                }
            }
        }
	}
}
