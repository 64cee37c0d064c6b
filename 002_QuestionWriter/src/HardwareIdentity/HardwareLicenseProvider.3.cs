/*
 * Stores a license record and a block of license settings, and turns the record into an encrypted
 * text token and back. ConfigStrings fills its fields once from StringTable, and LicenseData uses
 * ConfigEntry27 through ConfigEntry37 and pcodrA8qg0 as the key names of its key/value text.
 * Encrypt builds that text through AppendKey and AppendValue, encodes it as UTF-16, encrypts it in
 * CBC mode and returns Base64; Decrypt reverses those steps and parses each pair back into a field
 * through the Parse helpers. Both directions need the same key and IV. LicenseSettings holds
 * defaults for many settings and checks a length-prefixed signed blob in VerifyData.
 */
using Core;
using ResourceStrings;

namespace HardwareIdentity
{
    internal partial class HardwareLicenseProvider : System.ComponentModel.LicenseProvider
    {
        internal partial class ConfigStrings
        {
            /// <summary>
            /// Runs once, before the first use of any ConfigStrings member, and calls
            /// ComponentBase.Initialize ahead of every StringTable lookup. Each field holds the
            /// text stored at its index. Changing the index behind any LicenseData key changes the
            /// key that Encrypt writes and that Decrypt expects, so tokens made before the change
            /// would no longer be read.
            /// </summary>
            static ConfigStrings()
            {
                ComponentBase.Initialize();

                ConfigEntry01 = StringTable.Get(12708);
                ConfigEntry02 = StringTable.Get(12754);
                ConfigEntry03 = StringTable.Get(12770);
                ConfigEntry04 = StringTable.Get(12820);
                ConfigEntry05 = StringTable.Get(12860);
                ConfigEntry06 = StringTable.Get(12898);
                ConfigEntry07 = StringTable.Get(12930);
                ConfigEntry08 = StringTable.Get(12968);
                ConfigEntry09 = StringTable.Get(13010);
                ConfigEntry10 = StringTable.Get(13052);
                ConfigEntry11 = StringTable.Get(13090);
                ConfigEntry12 = StringTable.Get(13128);
                ConfigEntry13 = StringTable.Get(13174);
                ConfigEntry14 = StringTable.Get(13208);
                knid5USDWb = StringTable.Get(13270);
                ConfigEntry16 = StringTable.Get(13302);
                QoGdaaPinA = StringTable.Get(13328);
                ConfigEntry18 = StringTable.Get(13358);
                ConfigEntry19 = StringTable.Get(13382);
                ConfigEntry20 = StringTable.Get(13420);
                ConfigEntry21 = StringTable.Get(13452);
                ConfigEntry22 = StringTable.Get(13494);
                ConfigEntry23 = StringTable.Get(13530);
                ConfigEntry24 = StringTable.Get(13568);
                ConfigEntry25 = StringTable.Get(13602);
                ConfigEntry26 = StringTable.Get(13638);
                ConfigEntry27 = StringTable.Get(13666);
                ConfigEntry28 = StringTable.Get(13672);
                ConfigEntry29 = StringTable.Get(13678);
                ConfigEntry30 = StringTable.Get(13684);
                ConfigEntry31 = StringTable.Get(13690);
                ConfigEntry32 = StringTable.Get(13696);
                ConfigEntry33 = StringTable.Get(13702);
                ConfigEntry34 = StringTable.Get(13708);
                ConfigEntry35 = StringTable.Get(13714);
                ConfigEntry36 = StringTable.Get(13720);
                ConfigEntry37 = StringTable.Get(13726);
                pcodrA8qg0 = StringTable.Get(13732);
                ConfigEntry39 = StringTable.Get(13738);
                ConfigEntry40 = StringTable.Get(6896);
            }
        }

        /// <summary>
        /// Holds one license's fields, which callers read and write directly; the private buffer is
        /// scratch space for Encrypt.
        /// </summary>
        internal class LicenseData
        {
            internal System.DateTime IssueDate;
            internal System.DateTime ExpiryDate;
            internal System.DateTime LastCheckDate;
            internal int ProductCode;
            internal int Edition;
            internal int UserCount;
            /// <summary>
            /// Written with ToString and read back with Convert.ToUInt64, so the full unsigned
            /// 64-bit range round-trips.
            /// </summary>
            internal ulong HardwareId;
            internal int Version;
            internal string LicenseeName;
            internal bool IsEnabled;
            internal string Reference;
            internal string Notes;
            /// <summary>
            /// AppendKey and AppendValue build the plaintext here during Encrypt, and after Encrypt
            /// returns it holds the Base64 result.
            /// </summary>
            private string buffer;

            public LicenseData()
            {
                ComponentBase.Initialize();

                // Issue and expiry both default to today at midnight. Building them from year,
                // month and day leaves the time part zero, which matches the date-only precision
                // that AppendValue and ParseDate keep.
                IssueDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                ExpiryDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                LastCheckDate = new System.DateTime(1700, 1, 1);

                // Keeps its default of 1 unless a decoded token carries the matching key.
                UserCount = 1;

                // Strings start empty rather than null because AppendValue throws on null: null
                // fails the "is string" test, so Encrypt would fail.
                LicenseeName = "";
                IsEnabled = true;
                Reference = "";
                Notes = "";

                buffer = "";

            }

            /// <summary>
            /// Reverses Encrypt. Fields whose keys are absent from the token keep their current
            /// values. Returns false only when parsing a value throws. Errors from Base64 decoding
            /// or from the cipher happen before the try, so they reach the caller as exceptions and
            /// not as false.
            /// </summary>
            internal bool Decrypt(string encoded, byte[] key, byte[] iv)
            {
                byte[] Data = System.Convert.FromBase64String(encoded);
                // Uses the same CreateAlgorithm call as Encrypt, so both sides share the
                // algorithm's block size and padding; only the mode is set here.
                System.Security.Cryptography.SymmetricAlgorithm oTDES = StringTable.CreateAlgorithm();

                oTDES.Mode = System.Security.Cryptography.CipherMode.CBC;

                System.Security.Cryptography.ICryptoTransform decryptor = oTDES.CreateDecryptor(key, iv);
                System.IO.MemoryStream msDecrypt = new System.IO.MemoryStream();

                // In write mode, ciphertext flows through the decryptor into msDecrypt.
                // FlushFinalBlock must run before ToArray, or the last block is missing from the
                // result.
                System.Security.Cryptography.CryptoStream csDecrypt = new System.Security.Cryptography.CryptoStream(msDecrypt, decryptor, System.Security.Cryptography.CryptoStreamMode.Write);
                csDecrypt.Write(Data, 0, Data.Length);
                csDecrypt.FlushFinalBlock();

                byte[] bytResult = msDecrypt.ToArray();
                msDecrypt.Close();
                csDecrypt.Close();
                // The bytes are read as UTF-16 to match Encoding.Unicode in Encrypt. The encoded
                // parameter is reused to hold this plaintext.
                encoded = System.Text.Encoding.Unicode.GetString(bytResult, 0, bytResult.Length);

                string[] oData;

                int i;

                try
                {
                    oData = encoded.Split('|');
                    // Tokens alternate key, value, key, value and are read in pairs by index. With
                    // 5 tokens the bound is 5 / 2 = 2, so pairs (0,1) and (2,3) are read and the
                    // last token is dropped. The split character must match the separator text
                    // that AppendKey and AppendValue write. A string value that contains '|' adds
                    // a token and shifts every later pair.
                    for (i = 0; i < (oData.Length / 2); i++)
                    {
                        // Keys are matched by exact text. An unknown key is skipped, and a key
                        // seen twice keeps its last value. A value that fails to parse ends the
                        // loop through the catch, but fields set from earlier pairs keep their new
                        // values.
                        if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry27)
                        {
                            ProductCode = ParseInt(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry28)
                        {
                            Edition = ParseInt(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry29)
                        {
                            UserCount = ParseInt(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry30)
                        {
                            Version = ParseInt(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry31)
                        {
                            HardwareId = ParseULong(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry32)
                        {
                            IssueDate = ParseDate(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry33)
                        {
                            ExpiryDate = ParseDate(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry35)
                        {
                            LastCheckDate = ParseDate(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry36)
                        {
                            IsEnabled = ParseBool(oData[(i * 2) + 1]);
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry34)
                        {
                            // Text values are taken as they stand, so they never make parsing
                            // fail.
                            LicenseeName = oData[(i * 2) + 1];
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry37)
                        {
                            Reference = oData[(i * 2) + 1];
                        }
                        else if (oData[i * 2] == HardwareIdentity.HardwareLicenseProvider.ConfigStrings.pcodrA8qg0)
                        {
                            Notes = oData[(i * 2) + 1];
                        }

                    }

                }
                catch
                {
                    // Reached when ParseInt, ParseULong or ParseDate throws.
                    return false;
                }



                return true;


            }

            /// <summary>
            /// Returns true only for the exact text at index 2894, which AppendValue writes for
            /// true. The false text, empty text or any other value gives false, so this method
            /// never throws.
            /// </summary>
            internal bool ParseBool(string value)
            {
                if (value == StringTable.Get(2894))
                {
                    return true;
                }
                return false;
            }

            internal int ParseInt(string value)
            {
                // Convert.ToInt32 returns 0 for null and throws FormatException or
                // OverflowException for text that is not a 32-bit integer; Decrypt turns those
                // exceptions into a false result.
                return System.Convert.ToInt32(value);
            }

            internal ulong ParseULong(string value)
            {
                return System.Convert.ToUInt64(value);
            }

            /// <summary>
            /// Reads a fixed-width date: characters 0–3 are the year, 4–5 the month and 6–7 the
            /// day, and anything after that is ignored. Text shorter than eight characters throws
            /// from Substring, and a month or day out of range throws from the DateTime
            /// constructor. The format strings AppendValue uses must give widths of four, two and
            /// two for dates to round-trip.
            /// </summary>
            internal System.DateTime ParseDate(string value)
            {
                string t1 = value.Substring(0, 4);
                string t2 = value.Substring(4, 2);
                string t3 = value.Substring(6, 2);

                return new System.DateTime(System.Convert.ToInt32(t1), System.Convert.ToInt32(t2), System.Convert.ToInt32(t3));
            }


            /// <summary>
            /// Writes twelve key/value pairs in a fixed order, then encrypts their UTF-16 bytes and
            /// returns Base64. The order does not matter to Decrypt, which matches pairs by key.
            /// </summary>
            internal string Encrypt(byte[] key, byte[] iv)
            {
                // Reset so that AppendKey puts no separator before the first key and no text
                // carries over from an earlier call.
                buffer = "";

                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry27);
                AppendValue(ProductCode);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry28);
                AppendValue(Edition);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry29);
                AppendValue(UserCount);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry30);
                AppendValue(Version);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry31);
                AppendValue(HardwareId);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry32);
                AppendValue(IssueDate);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry33);
                AppendValue(ExpiryDate);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry35);
                AppendValue(LastCheckDate);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry36);
                AppendValue(IsEnabled);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry34);
                AppendValue(LicenseeName);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry37);
                AppendValue(Reference);
                AppendKey(HardwareIdentity.HardwareLicenseProvider.ConfigStrings.pcodrA8qg0);
                AppendValue(Notes);

                byte[] Data = System.Text.Encoding.Unicode.GetBytes(buffer);


                System.Security.Cryptography.SymmetricAlgorithm oTDES = StringTable.CreateAlgorithm();
                oTDES.Mode = System.Security.Cryptography.CipherMode.CBC;
                System.Security.Cryptography.ICryptoTransform encryptor = oTDES.CreateEncryptor(key, iv);

                System.IO.MemoryStream msEncrypt = new System.IO.MemoryStream();

                System.Security.Cryptography.CryptoStream csEncrypt = new System.Security.Cryptography.CryptoStream(msEncrypt, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);

                csEncrypt.Write(Data, 0, Data.Length);
                // Writes the final padded block; without this step the ciphertext would be cut
                // short.
                csEncrypt.FlushFinalBlock();

                byte[] bytEncrypted = msEncrypt.ToArray();
                msEncrypt.Close();
                csEncrypt.Close();
                // The Base64 result is stored in buffer as well as returned.
                buffer = System.Convert.ToBase64String(bytEncrypted);

                return buffer;
            }

            /// <summary>
            /// Adds the separator only when buffer already has text. After the first pair, buffer
            /// is key, separator, value; the next call appends separator and key, so every token
            /// ends up separated by exactly one separator.
            /// </summary>
            internal void AppendKey(string key)
            {
                if (buffer.Length > 0)
                {
                    buffer = buffer + StringTable.Get(13746);
                }
                buffer = buffer + key;
            }

            /// <summary>
            /// Always writes the separator first, then the value in the form its Parse helper
            /// reads. Types are tried in the order int, DateTime, ulong, string, bool. Any other
            /// type, or null, reaches the throw after the separator was added, and the exception
            /// propagates out of Encrypt.
            /// </summary>
            internal void AppendValue(object value)
            {
                buffer = buffer + StringTable.Get(13746);
                if (value is int)
                {
                    buffer = buffer + ((int)value).ToString();
                    return;
                }
                if (value is System.DateTime)
                {
                    buffer = buffer + ((System.DateTime)value).Year.ToString(StringTable.Get(13752)) + ((System.DateTime)value).Month.ToString(StringTable.Get(13760)) + ((System.DateTime)value).Day.ToString(StringTable.Get(13760));
                    return;
                }
                if (value is System.UInt64)
                {
                    buffer = buffer + ((System.UInt64)value).ToString();
                    return;
                }
                if (value is string)
                {
                    buffer = buffer + (value.ToString());
                    return;
                }
                if (value is bool)
                {
                    if ((bool)value)
                    {
                        // ParseBool accepts only this text as true; the false branch writes the
                        // text at index 2888.
                        buffer = buffer + StringTable.Get(2894);
                        return;
                    }
                    else
                    {
                        buffer = buffer + StringTable.Get(2888);
                        return;
                    }
                }

                throw new System.Exception(StringTable.Get(13768));

            }


        }

        internal partial class LicenseSettings
        {
            internal string LicenseKey;
            /// <summary>
            /// Created empty in the constructor, so it starts non-null.
            /// </summary>
            internal System.Collections.ArrayList Items;
            internal bool Flag01;
            internal bool Flag02;
            internal bool Flag03;
            internal bool Flag04;
            internal bool Flag05;
            internal string Text01;
            internal string Text02;
            internal bool Flag06;
            internal bool Flag07;
            internal bool Flag08;
            internal bool Flag09;
            internal bool Flag10;
            internal bool Flag11;
            internal bool Flag12;
            internal bool Flag13;
            internal bool Flag14;
            internal string Text03;
            internal bool Flag15;
            internal bool Flag16;
            internal bool Flag17;
            internal string Text04;
            internal bool Flag18;
            internal int Number01;
            internal string Text05;
            internal int Number02;
            internal int Number03;
            internal bool Flag19;
            internal bool Flag20;
            internal int Number04;
            internal bool Flag21;
            /// <summary>
            /// Defaults to one day after construction time and, unlike the LicenseData dates, keeps
            /// the time of day.
            /// </summary>
            internal System.DateTime NextCheck;
            internal bool Flag22;
            internal int Number05;
            internal bool Flag23;
            internal int Number06;
            internal bool Flag24;
            internal int Number07;
            internal bool Flag25;
            internal int Number08;

            internal bool Feature01;
            internal bool Feature02;
            internal bool Feature03;
            internal bool Feature04;
            internal bool Feature05;
            internal bool Feature06;
            internal bool Feature07;
            internal bool Feature08;
            internal bool Feature09;
            internal bool Feature10;
            internal bool Feature11;
            internal bool Feature12;
            internal bool Feature13;
            internal bool Feature14;
            internal bool Feature15;
            internal bool Feature16;
            internal bool Feature17;

            internal string Message01;
            internal string Message02;
            internal string Message03;
            internal string Message04;
            internal string Message05;
            internal string Message06;
            internal string Message07;
            internal string Message08;
            internal string Message09;
            internal string Message10;
            internal string Message11;

            internal bool Flag26;
            internal int Number09;
            internal string Text06;
            internal string Text07;

            internal System.Collections.Hashtable Properties;


            /// <summary>
            /// Fields not assigned here keep the language default. Feature01, Feature14, Number03
            /// and every flag except Flag01, Flag02, Flag08, Flag11, Flag15 and Flag26 start as
            /// false or 0.
            /// </summary>
            public LicenseSettings()
            {
                ComponentBase.Initialize();

                LicenseKey = "";
                Items = new System.Collections.ArrayList();

                Flag01 = true;
                Flag02 = true;

                Text01 = "";
                Text02 = "";
                Flag08 = true;

                Flag11 = true;

                Text03 = "";

                Flag15 = true;

                Text04 = StringTable.Get(13804);

                Number01 = 28;
                // Copies the ConfigStrings entry, so the static constructor of ConfigStrings runs
                // first if it has not run yet.
                Text05 = HardwareIdentity.HardwareLicenseProvider.ConfigStrings.ConfigEntry14;
                Number02 = 5;
                Number04 = 31;
                NextCheck = System.DateTime.Now.AddDays(1);
                Number05 = 20;
                Number06 = 10;
                Number07 = 60;
                Number08 = 1;

                Feature02 = true;
                Feature03 = true;
                Feature04 = true;
                Feature05 = true;
                Feature06 = true;
                Feature07 = true;
                Feature08 = true;
                Feature09 = true;
                Feature10 = true;
                Feature11 = true;
                Feature12 = true;
                Feature13 = true;
                Feature15 = true;
                Feature16 = true;
                Feature17 = true;

                Message01 = StringTable.Get(13822);
                Message02 = StringTable.Get(14134);
                Message03 = StringTable.Get(14356);
                Message04 = StringTable.Get(14784);
                Message05 = StringTable.Get(15054);
                Message06 = StringTable.Get(15228);
                Message07 = StringTable.Get(15562);
                Message08 = StringTable.Get(15616);
                Message09 = StringTable.Get(15778);
                Message10 = StringTable.Get(15970);
                Message11 = StringTable.Get(16156);

                Flag26 = true;
                Number09 = 90;
                Text06 = "";
                Text07 = StringTable.Get(16266);

                Properties = new System.Collections.Hashtable();

            }

            /// <summary>
            /// Expects a little-endian Int32 length N, then N bytes, then the rest of the data;
            /// both parts go to VerifySignature together with a verifier built from the text at
            /// index 10120 and the value 2048. Any exception gives false, including null data,
            /// fewer than four bytes or a negative N.
            /// </summary>
            internal bool VerifyData(byte[] data)
            {
                try
                {
                    System.IO.MemoryStream t1 = new System.IO.MemoryStream(data);
                    System.IO.BinaryReader t2 = new System.IO.BinaryReader(t1);
                    t1.Position = 0;

                    // Example: 300 bytes with N = 256 gives a 256-byte mi. If N is larger than
                    // what remains, ReadBytes returns only the bytes left.
                    byte[] mi = t2.ReadBytes(t2.ReadInt32());

                    // Sized from the bytes actually read into mi, so in the short case above this
                    // reads zero bytes; with 300 bytes and N = 256 it reads 300 - 4 - 256 = 40.
                    byte[] qj = t2.ReadBytes((int)(t1.Length - 4 - mi.Length));

                    t2.Close();


                    if (HardwareLicenseProvider.VerifySignature(HardwareLicenseProvider.CreateVerifier(StringTable.Get(10120), 2048), qj, mi))
                    {
                        return true;
                    }

                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }


            /// <summary>
            /// Reads a block whose length is the single byte at offset, so a block holds at most
            /// 255 bytes. It advances offset past the length byte and the block: with offset 0 and
            /// data[0] = 3, it copies bytes 1–3 and offset becomes 4. Running past the end throws.
            /// </summary>
            private static byte[] ReadBlock(ref int offset, byte[] data)
            {
                byte[] o = new byte[(int)data[offset]];
                System.Array.Copy(data, offset + 1, o, 0, o.Length);
                offset = offset + 1 + o.Length;
                return o;
            }


            /// <summary>
            /// Static, so one value is shared by all LicenseSettings instances; it starts null.
            /// </summary>
            internal static LicenseSession Session;

        }
    }
}
