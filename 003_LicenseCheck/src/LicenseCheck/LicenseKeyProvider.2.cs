/*
 * Checks a license blob against a key table that is decrypted from an embedded resource on the
 * first call and then kept in the static KeyTable. ValidateLicense reads the whole resource,
 * decrypts it in CBC mode, and reads chunks into modulus and exponent, plus six more components
 * when bytes remain. It then splits the input into a length-prefixed first segment and the
 * remaining bytes, and passes both, with KeyTable, to VerifySignature. Any exception during this
 * makes the result false.
 */
using System.ComponentModel;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Text;

namespace LicenseCheck
{
    internal partial class LicenseKeyProvider : LicenseProvider
    {
        internal partial class ActivationState
        {
            /// <summary>
            /// Stays null until the first load assigns it; later calls see it non-null and reuse it
            /// without reloading.
            /// </summary>
            internal static KeyData KeyTable;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ValidateLicense(byte[] e)
            {
                try
                {
                    // Load errors are swallowed so the input is still parsed, and verification
                    // runs with whatever KeyTable then holds.
                    try
                    {
                        if (KeyTable == null)
                        {
                            BinaryReader binaryReader = new BinaryReader(typeof(ActivationState).Assembly.GetManifestResourceStream(StringTable.GetString(13218)));
                            binaryReader.BaseStream.Position = 0L;
                            byte[] array = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
                            // Placeholder: supply the real 32-byte decryption key.
                            byte[] key = new byte[32];
                            // Placeholder: supply the real 16-byte initialization vector.
                            byte[] iv = new byte[16];
                            SymmetricAlgorithm symmetricAlgorithm = StringTable.CreateCipher();
                            symmetricAlgorithm.Mode = CipherMode.CBC;
                            ICryptoTransform transform = symmetricAlgorithm.CreateDecryptor(key, iv);
                            MemoryStream memoryStream = new MemoryStream();
                            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
                            cryptoStream.Write(array, 0, array.Length);
                            cryptoStream.FlushFinalBlock();
                            byte[] array2 = memoryStream.ToArray();
                            memoryStream.Close();
                            cryptoStream.Close();
                            binaryReader.Close();
                            KeyTable = new KeyData(1024);
                            // Each ReadChunk call advances pos, so the chunks must be read in this
                            // fixed order.
                            int pos = 0;
                            KeyTable.Modulus = new ChunkReader(ReadChunk(ref pos, array2));
                            KeyTable.Exponent = new ChunkReader(ReadChunk(ref pos, array2));
                            // Reads the private components only when at least two bytes remain:
                            // for a 300-byte plaintext, pos 298 reads them and pos 299 does not.
                            if (pos < array2.Length - 1)
                            {
                                KeyTable.PrimeP = new ChunkReader(ReadChunk(ref pos, array2));
                                KeyTable.PrimeQ = new ChunkReader(ReadChunk(ref pos, array2));
                                KeyTable.ExponentP = new ChunkReader(ReadChunk(ref pos, array2));
                                KeyTable.ExponentQ = new ChunkReader(ReadChunk(ref pos, array2));
                                KeyTable.Coefficient = new ChunkReader(ReadChunk(ref pos, array2));
                                KeyTable.PrivateExponent = new ChunkReader(ReadChunk(ref pos, array2));
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Checked after the load, so even a null input triggers the one-time table
                    // load.
                    if (e == null)
                    {
                        return false;
                    }
                    MemoryStream input = new MemoryStream(e);
                    BinaryReader binaryReader2 = new BinaryReader(input);
                    binaryReader2.BaseStream.Position = 0L;
                    // Input layout is a 4-byte Int32 length, that many bytes, then the rest; a
                    // 100-byte input with prefix 64 gives a 64-byte key_ and 32 trailing bytes.
                    byte[] key_ = binaryReader2.ReadBytes(binaryReader2.ReadInt32());
                    byte[] bytes = binaryReader2.ReadBytes((int)(binaryReader2.BaseStream.Length - 4L - key_.Length));
                    binaryReader2.Close();
                    // The trailing bytes go second and the length-prefixed segment goes last.
                    return LicenseKeyProvider.VerifySignature(KeyTable, bytes, key_);
                }
                catch
                {
                }
                return false;
            }
        }
    }
}
