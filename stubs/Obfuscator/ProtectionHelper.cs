// Stand-in for the obfuscator's runtime (outside code): the tamper check and its licence provider.
// The check stays in force: the hash of this build never matches the one the code expects, and
// the failure call throws. The licence provider grants no licence.
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;

namespace QPispxbdq8c1J1y6QB
{
    public static class ProtectionHelper
    {
        /// <summary>Hashes the token with the salt (SHA-256, Base64).</summary>
        public static string USSC7wKV91(string token, string salt)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(token + salt)));
            }
        }

        /// <summary>Called when the hash does not match: the type may not be used.</summary>
        public static void ce4DmfsmSrOT856tDgfrkMb()
        {
            throw new InvalidOperationException("Integrity check failed.");
        }
    }
}

namespace yfUrAT4qMYme8dIxM8
{
    public class LicenseService : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
            {
                throw new LicenseException(type);
            }
            return null;
        }
    }
}
