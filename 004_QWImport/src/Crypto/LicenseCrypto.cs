/*
 * Wraps LicenseService.exoCzOgKCQ to answer two questions about a byte array, and offers CBC
 * encryption and decryption using the key and IV held in LicenseService.CaUruGQSCy and rDDrZxhhGq,
 * with the algorithm from ProtectionHelper.aIaXkwZawk. Both wrapper calls run under the shared
 * lock used by LicenseRuntime. ExtractLicenseData returns whatever outputBuffer holds after the
 * processing call.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;
using System.IO;

namespace Crypto
{
    internal class LicenseCrypto 
    {
        /// <summary>
        /// Read back by ExtractLicenseData after processing; it is reset to an empty array first,
        /// so if nothing fills it the caller gets zero bytes, not null.
        /// </summary>
        internal static byte[] outputBuffer = new byte[0];

        /// <summary>
        /// Passes a null context and the data bytes; returns true only when the processing call
        /// returns a non-null result.
        /// </summary>
        public static bool HasLicense(byte[] data)
        {
            lock(yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
            {
                if (new yfUrAT4qMYme8dIxM8.LicenseService(
                ).exoCzOgKCQ(
                    null, Type.GetTypeFromHandle(s6Lru0oPoAN8jKbEaW.TypeHandles.e53w34m968awCm9P85taUZe(33554507)), 
                    null, true, false, false, false, "", "", data,
                    false, true, false) != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same call as HasLicense, but with the last flag set instead of the one before it; the
        /// result is taken from outputBuffer rather than from the return value.
        /// </summary>
        public static byte[] ExtractLicenseData(byte[] data)
        {
            outputBuffer = new byte[0];
            lock(yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
            {
                new yfUrAT4qMYme8dIxM8.LicenseService(
                ).exoCzOgKCQ(
                    null, Type.GetTypeFromHandle(s6Lru0oPoAN8jKbEaW.TypeHandles.e53w34m968awCm9P85taUZe(33554507)), 
                    null, true, false, false, false, "", "", data, 
                    false, false, true);
            }
            return outputBuffer;
        }

        /// <summary>
        /// Uses CBC mode with the algorithm's own padding setting. For example, with 16-byte blocks
        /// and PKCS7 padding, a 20-byte input gives 32 bytes and a 16-byte input gives 32 as well.
        /// </summary>
        public static byte[] Encrypt(byte[] input)
        {

            byte[] result = input;
            byte[] source = result;
            SymmetricAlgorithm algorithm = 
                QPispxbdq8c1J1y6QB.ProtectionHelper.aIaXkwZawk();
            algorithm.Mode = CipherMode.CBC;
            ICryptoTransform transform = algorithm.CreateEncryptor(
                yfUrAT4qMYme8dIxM8.LicenseService.CaUruGQSCy, 
                yfUrAT4qMYme8dIxM8.LicenseService.rDDrZxhhGq);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(
                memoryStream, transform,
                CryptoStreamMode.Write);
            cryptoStream.Write(source, 0, source.Length);
            // Pads and writes the final block; without this call the output would lack its last
            // block.
            cryptoStream.FlushFinalBlock();
            result = memoryStream.ToArray();
            memoryStream.Close();
            return result;
        }

        /// <summary>
        /// Reverses Encrypt with the same key and IV. Any failure, such as bad padding or a length
        /// that is not a whole number of blocks, returns null instead of throwing.
        /// </summary>
        public static byte[] Decrypt(byte[] input)
        {
            try
            {
                byte[] result = input;
                byte[] source = result;
                SymmetricAlgorithm algorithm = 
                    QPispxbdq8c1J1y6QB.ProtectionHelper.aIaXkwZawk();
                algorithm.Mode = CipherMode.CBC;
                ICryptoTransform transform = algorithm.CreateDecryptor(
                    yfUrAT4qMYme8dIxM8.LicenseService.CaUruGQSCy, 
                    yfUrAT4qMYme8dIxM8.LicenseService.rDDrZxhhGq);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(
                    memoryStream, transform,
                    CryptoStreamMode.Write);
                cryptoStream.Write(source, 0, source.Length);
                cryptoStream.FlushFinalBlock();
                byte[] resultantArray = memoryStream.ToArray();
                memoryStream.Close();
                cryptoStream.Close();
                return resultantArray;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Passes the bytes from GetKeyBytes through ProtectionHelper.B5BXhuRPhR.
        /// </summary>
        public static byte[] GetEncryptedKey()
        {
            return QPispxbdq8c1J1y6QB.ProtectionHelper.B5BXhuRPhR(GetKeyBytes());
        }
        /// <summary>
        /// Takes the same string LicenseRuntime uses to build the license name and encodes it as
        /// UTF-16 little-endian, two bytes per character in the basic plane.
        /// </summary>
        internal static byte[] GetKeyBytes()
        {
            return System.Text.Encoding.Unicode.GetBytes(
                QPispxbdq8c1J1y6QB.ProtectionHelper.nnWX06oxZx(3016));
        }
        /// <summary>
        /// Same public key token check as the other types; on a mismatch the loop never exits.
        /// </summary>
        static LicenseCrypto()
        {
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.USSC7wKV91(System.Convert.ToBase64String(typeof(LicenseCrypto).Assembly.GetName().GetPublicKeyToken()), "I9Gzn8EGw") != "fa2OhUvXdmo1trJrHTShpYsAzcZ2ndIZHR4Z/A3dV00=")
            {
                while (true)
                {
                    QPispxbdq8c1J1y6QB.ProtectionHelper.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
        }
    }
}
