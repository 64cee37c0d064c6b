/*
 * Builds machine-bound licence strings from hardware identifiers. ComposeLicenseString joins six
 * two-byte groups, each taken from the hash of a hardware ID or, when that source is switched off,
 * from the hash of the text built so far. BuildFormattedKey and ResolveHashKey share one pipeline:
 * an optional KeyPrefix, EncryptAndEncode, the first 16 bytes of the result, and fixed wrapping
 * and separator insertion. BuildFormattedKey(true) first calls ResolveHashKey, which rewrites
 * ComputedHash, and then stores its own result in LastLicenseHash.
 */
using System;
using System.Text;
using Licensing2;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Licensing
{
    internal partial class LicenseKeyProvider : LicenseProvider
    {
        internal static string ComposeLicenseString(bool b,bool e,bool m,bool x,bool y,bool ab,bool ac)
        {
            // The lock keeps ApplyStoredLicense and the string building from running alongside
            // another caller on the same shared state.
            lock (LockObject)
            {
                // A stored value is applied only when ac is set and it has at least 29 characters;
                // shorter or null values are skipped.
                if (ac && rL2mpDulsN != null && rL2mpDulsN.Length >= 29) ApplyStoredLicense(rL2mpDulsN, b, e, m, x, y, ab);
                string ad = "";
                // Each flag picks a source for its group: the hardware ID's hash, or a hash of ad
                // itself, so that group then depends on every earlier group.
                if (y)
                {
                    byte[] ae = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(GetMachineId()));
                    ad = ae[3].ToString(IntegrityGuard.GetString(34126));
                    ad += ae[11].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                else ad = IntegrityGuard.GetString(34134);
                if (b)
                {
                    byte[] af = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(GetProcessorId()));
                    ad += af[3].ToString(IntegrityGuard.GetString(34126));
                    ad += af[11].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                else
                {
                    byte[] ag = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(ad));
                    ad += ag[6].ToString(IntegrityGuard.GetString(34126));
                    ad += ag[7].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                if (e)
                {
                    byte[] ah = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(GetBiosId()));
                    ad += ah[3].ToString(IntegrityGuard.GetString(34126));
                    ad += ah[11].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                else
                {
                    byte[] ai = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(ad));
                    ad += ai[15].ToString(IntegrityGuard.GetString(34126));
                    ad += ai[7].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                if (m)
                {
                    byte[] aj = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(GetDiskId()));
                    ad += aj[3].ToString(IntegrityGuard.GetString(34126));
                    ad += aj[11].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                else
                {
                    byte[] ak = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(ad));
                    ad += ak[2].ToString(IntegrityGuard.GetString(34126));
                    ad += ak[14].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                if (x)
                {
                    byte[] al = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(GetNetworkId()));
                    ad += al[3].ToString(IntegrityGuard.GetString(34126));
                    ad += al[11].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                else
                {
                    byte[] am = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(ad));
                    ad += am[1].ToString(IntegrityGuard.GetString(34126));
                    ad += am[9].ToString(IntegrityGuard.GetString(34126)) + IntegrityGuard.GetString(5676);
                }
                // This last group adds no trailing separator, so the result has six groups and
                // five separators.
                if (ab)
                {
                    byte[] an = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(GetBoardId()));
                    ad += an[3].ToString(IntegrityGuard.GetString(34126));
                    ad += an[11].ToString(IntegrityGuard.GetString(34126));
                }
                else
                {
                    byte[] ao = IntegrityGuard.ComputeHash(Encoding.Unicode.GetBytes(ad));
                    ad += ao[6].ToString(IntegrityGuard.GetString(34126));
                    ad += ao[8].ToString(IntegrityGuard.GetString(34126));
                }
                return ad;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string EncryptAndEncode(string b)
        {
            // The cipher must accept a 32-byte key and a 16-byte IV, or CreateEncryptor throws.
            byte[] key = new byte[32];
            byte[] iv = new byte[16];
            SymmetricAlgorithm x = IntegrityGuard.CreateCipher();
            x.Mode = CipherMode.CBC;
            ICryptoTransform y = x.CreateEncryptor(key, iv);
            System.IO.MemoryStream ab = new System.IO.MemoryStream();
            CryptoStream ac = new CryptoStream((System.IO.Stream)ab, y, CryptoStreamMode.Write);
            byte[] ad = Encoding.Unicode.GetBytes(b);
            ac.Write(ad, 0, ad.Length);
            // FlushFinalBlock writes the final padded block, so it must run before ToArray or the
            // output would lack that block.
            ac.FlushFinalBlock();
            byte[] ae = ab.ToArray();
            ab.Close();
            ac.Close();
            return Convert.ToBase64String(ae);
        }

internal static string BuildFormattedKey(bool b)
{
if(b)ResolveHashKey();string m=IntegrityGuard.GetString(34156);
if(b&&KeyPrefix.Length>0)m=KeyPrefix+m;m=EncryptAndEncode(m);
// Base64 text is ASCII, so each character becomes its code byte followed by a zero byte, and the
// 16 bytes read below cover the first eight characters. Shorter text makes the indexing throw.
byte[] x=Encoding.Unicode.GetBytes(m);m="";
for(int y=0;y<16;y++)m+=x[y].ToString(IntegrityGuard.GetString(34126));
m=IntegrityGuard.GetString(34240)+m+IntegrityGuard.GetString(34246);
// The offsets rise by 5 because each earlier insertion has already shifted the text, so 9, 14, 19
// and 24 count positions in the string as it stands after the previous insert.
m=m.Insert(9,IntegrityGuard.GetString(5676));
m=m.Insert(9+5,IntegrityGuard.GetString(5676));
m=m.Insert(9+5+5,IntegrityGuard.GetString(5676));
m=m.Insert(9+5+5+5,IntegrityGuard.GetString(5676));
// Only the b-true path records its result in LastLicenseHash.
if(b)LastLicenseHash=m;return m;}
internal static string ResolveHashKey()
{
// A stored value of at least 29 characters is used as is. Otherwise the disk, volume and processor
// IDs are tried in turn, each failure falling back to the next, and an empty string is used if all
// three throw.
ComputedHash="";if(JePmkHKCW7!=null&&JePmkHKCW7.Length>=29)ComputedHash=JePmkHKCW7;else
{
try{ComputedHash=GetDiskId();}
catch{try{ComputedHash=GetVolumeId();}
catch{try{ComputedHash=GetProcessorId();}
catch{ComputedHash="";}}}}
ComputedHash+=IntegrityGuard.GetString(34252);
// From here on the steps match BuildFormattedKey, so keys from the two methods use the same shape.
if(KeyPrefix.Length>0)ComputedHash=KeyPrefix+ComputedHash;ComputedHash=EncryptAndEncode(ComputedHash);
byte[] b=Encoding.Unicode.GetBytes(ComputedHash);ComputedHash="";
for(int e=0;e<16;e++)
ComputedHash+=b[e].ToString(IntegrityGuard.GetString(34126));
ComputedHash=IntegrityGuard.GetString(34240)+ComputedHash+IntegrityGuard.GetString(34246);
ComputedHash=ComputedHash.Insert(9,IntegrityGuard.GetString(5676));ComputedHash=ComputedHash.Insert(9+5,IntegrityGuard.GetString(5676));
ComputedHash=ComputedHash.Insert(9+5+5,IntegrityGuard.GetString(5676));
ComputedHash=ComputedHash.Insert(9+5+5+5,IntegrityGuard.GetString(5676));
return ComputedHash;}
/// <summary>
/// The arguments are passed on rotated, as m, b, e. Any exception returns 0, so callers cannot tell
/// a failure from a real checksum of 0.
/// </summary>
internal static uint ComputeChecksumOrZero(string b,string e,string m)
{
try{
return ComputeChecksum(m,b,e);}
catch{return 0;}}}}
