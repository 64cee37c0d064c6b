/*
 * Resets the provider and formats six flags while holding its SyncRoot lock, so no other caller
 * that takes that lock runs between the two calls.
 */
namespace Rendering
{
    class LockedFormatter
    {
        public static string FormatLocked(bool e, bool m, bool o, bool p, bool q, bool r)
        {
            string result;
            lock (HardwareIdentity.HardwareLicenseProvider.SyncRoot)
            {
                HardwareIdentity.HardwareLicenseProvider.Reset(false);
                // m is passed fourth, after o and p, not in parameter order.
                result = HardwareIdentity.HardwareLicenseProvider.Format(e, o, p, m, q, r);
            }
            return result;
        }
    }
}
