/*
 * Exposes one process-wide license holder and the entry points that validate, activate and save
 * license data, all serialized through the shared lock object LicenseService.bpXrrHILJn.
 * Activation and the Instance getter call LicenseService.exoCzOgKCQ and then ValidateLicense. On
 * its first pass, ValidateLicense runs the methods that carry a matching attribute, then raises
 * Revalidated. If an event fires before anyone has subscribed, it is not lost: a 2-second timer
 * keeps retrying until a handler exists, then stops itself and raises the event once. The
 * licenseBusy and licenseFailed flags decide whether Instance runs validation again.
 */
using System;
using System.Threading;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ComponentModel;
using System.IO;

namespace Ay9EtdXJMInsvxGWf3L
{
    internal class LicenseRuntime
    {
        /// <summary>
        /// Assigned once by the static constructor; the code here only returns it and never
        /// replaces it.
        /// </summary>
        private static zIku9nXlKRTvaDnMXQi.LicenseHolder instance;
        /// <summary>
        /// If either flag is true, Instance skips re-validation and just returns the cached holder;
        /// nothing in this class sets them.
        /// </summary>
        internal static bool licenseBusy = false;
        internal static bool licenseFailed = false;
        /// <summary>
        /// Pending retry timers, where null means no retry is scheduled; they are created, stopped
        /// and cleared only while holding the shared lock.
        /// </summary>
        internal static Timer expirationTimer = null;
        internal static Timer revalidationTimer = null;
        public delegate void LicenseEventHandler();
        private static LicenseEventHandler revalidatedHandler;
        /// <summary>
        /// The accessors combine handlers into a private delegate field, so the class can test
        /// whether anyone is subscribed before raising the event, which the deferred-retry logic
        /// depends on.
        /// </summary>
        internal static event LicenseEventHandler Revalidated
        {
            add { revalidatedHandler = (LicenseEventHandler)Delegate.Combine(revalidatedHandler, value); }
            remove { revalidatedHandler = (LicenseEventHandler)Delegate.Remove(revalidatedHandler, value); }
        }
        private static LicenseEventHandler initializedHandler;
        internal static event LicenseEventHandler Initialized
        {
            add { initializedHandler = (LicenseEventHandler)Delegate.Combine(initializedHandler, value); }
            remove { initializedHandler = (LicenseEventHandler)Delegate.Remove(initializedHandler, value); }
        }
        public delegate void ExpiredEventHandler();
        private static ExpiredEventHandler expiredHandler;
        public static event ExpiredEventHandler Expired
        {
            add { expiredHandler = (ExpiredEventHandler)Delegate.Combine(expiredHandler, value); }
            remove { expiredHandler = (ExpiredEventHandler)Delegate.Remove(expiredHandler, value); }
        }

        /// <summary>
        /// If Expired has a subscriber, any pending retry timer is stopped first and the event is
        /// raised now. Otherwise a periodic 2000 ms timer is started so the notice arrives once a
        /// handler is attached. A repeat call while that timer exists does not create a second one.
        /// </summary>
        internal static void CheckExpiration()
        {
            lock (yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
            {
                if (expiredHandler != null)
                {
                    // notify
                    if (expirationTimer != null)
                    {
                        // Change(-1, -1) sets both due time and period to infinite, so no further
                        // callbacks are queued before the reference is dropped.
                        expirationTimer.Change(-1, -1);
                        expirationTimer = null;
                    }
                    expiredHandler();
                }
                else
                {
                    if (expirationTimer == null)
                    {
                        // retry later
                        expirationTimer = new Timer(new TimerCallback(OnExpirationTimer),
                            null, 2000, 2000);
                    }
                }
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread. Both checks are made under the lock, so the event is
        /// raised only once even if CheckExpiration has already delivered it and cleared the timer.
        /// </summary>
        internal static void OnExpirationTimer(object state)
        {
            lock (yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
            {
                if (expiredHandler != null && expirationTimer != null)
                {
                    expirationTimer.Change(-1, -1);
                    expirationTimer = null;
                    expiredHandler();
                }
            }
        }

        /// <summary>
        /// Guards the one-time Initialized notice and method scan. It is set before the scan, so if
        /// a marked method calls back into ValidateLicense the scan does not run again.
        /// </summary>
        internal static bool hasInitialized = false;

        internal static void ValidateLicense()
        {
            // Nothing at all happens unless ProtectionHelper.IA7Xi9KNth(124) returns true.
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.IA7Xi9KNth(124))
            {
                if (!hasInitialized)
                {
                    hasInitialized = true;
                    // notify
                    if (initializedHandler != null)
                        initializedHandler();
                    // Both the attribute type name and the feature value come from
                    // ProtectionHelper.nnWX06oxZx. A type or method qualifies only when one of its
                    // attributes has exactly that full type name and exactly that Feature.
                    string attributeTypeName = QPispxbdq8c1J1y6QB.ProtectionHelper.nnWX06oxZx(12234);
                    string featureName = QPispxbdq8c1J1y6QB.ProtectionHelper.nnWX06oxZx(12314);
                    try
                    {
                        // Scans every type in this assembly, but checks public methods only on
                        // types that carry the matching attribute. Matching methods are invoked
                        // with no target and no arguments. Any exception, including one from a
                        // method that cannot be called this way, ends the whole scan silently
                        // through the empty catch.
                        Type[] types = typeof(LicenseRuntime).
                            Assembly.GetTypes();
                        for (int typeIndex = 0; typeIndex < types.Length; typeIndex++)
                        {
                            object[] attributes = types[typeIndex].GetCustomAttributes(false);
                            bool marked = false;
                            for (int attributeIndex = 0; attributeIndex < attributes.Length; attributeIndex++)
                            {
                                // The cast runs only after the full-name match, so that name must
                                // be System.Reflection's attribute type or a subclass; otherwise
                                // the cast throws and the scan stops.
                                if (attributes[attributeIndex].GetType().FullName == attributeTypeName &&
                                    ((System.Reflection.ObfuscationAttribute)attributes[attributeIndex]).Feature ==
                                    featureName)
                                {
                                    marked = true;
                                    break;
                                }
                            }
                            if (marked)
                            {
                                foreach (System.Reflection.MethodInfo method in types[typeIndex].GetMethods())
                                {
                                    attributes = method.GetCustomAttributes(false);
                                    for (int methodAttributeIndex = 0; methodAttributeIndex < attributes.Length; methodAttributeIndex++)
                                    {
                                        if (attributes[methodAttributeIndex].GetType().FullName == attributeTypeName &&
                                            ((System.Reflection.ObfuscationAttribute)attributes[methodAttributeIndex]).Feature ==
                                            featureName)
                                        {
                                            // The inner loop does not break after a hit, so a
                                            // method with two matching attributes is invoked
                                            // twice.
                                            method.Invoke(null, new object[0]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                // Same deferred pattern as CheckExpiration: Revalidated is raised on every
                // validation that passes the check, not only the first one. If nobody has
                // subscribed yet, a 2000 ms retry timer is started instead.
                lock (yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
                {
                    if (revalidatedHandler != null)
                    {
                        // notify
                        if (revalidationTimer != null)
                        {
                            revalidationTimer.Change(-1, -1);
                            revalidationTimer = null;
                        }
                        revalidatedHandler();
                    }
                    else
                    {
                        if (revalidationTimer == null)
                        {
                            // retry later
                            revalidationTimer = new Timer(new TimerCallback(OnRevalidationTimer),
                                null, 2000, 2000);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors OnExpirationTimer, but for Revalidated and its own timer.
        /// </summary>
        internal static void OnRevalidationTimer(object state)
        {
            lock (yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
            {
                if (revalidatedHandler != null && revalidationTimer != null)
                {
                    revalidationTimer.Change(-1, -1);
                    revalidationTimer = null;
                    revalidatedHandler();
                }
            }
        }
        /// <summary>
        /// Each read, unless the busy or failed flag is set, has LicenseService.exoCzOgKCQ process
        /// the current LicenseManager context for this type and then re-runs ValidateLicense. So
        /// simply reading Instance can raise Revalidated. The lock is reentrant, so the nested lock
        /// inside ValidateLicense on the same object does not deadlock.
        /// </summary>
        public static zIku9nXlKRTvaDnMXQi.LicenseHolder Instance
        {
            get
            {
                lock (yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
                {
                    if (!licenseBusy && !licenseFailed)
                    {
                        new yfUrAT4qMYme8dIxM8.LicenseService().exoCzOgKCQ(
                            LicenseManager.CurrentContext, typeof(LicenseRuntime), 
                            null, true, false, false, false, "", "", null, 
                            false, false, false); 
                        ValidateLicense();
                    }
                    // return cached instance
                    return instance;
                }
            }
        }
        /// <summary>
        /// Gets the bytes from LicenseService.GIV7KMfUOV(path) and passes the path along, so a key
        /// file is written as well.
        /// </summary>
        public static void SaveLicenseFile(string path)
        {
            SaveLicense(yfUrAT4qMYme8dIxM8.LicenseService.GIV7KMfUOV(path), path);
        }
        /// <summary>
        /// Passing a null path means SaveLicense writes no key file.
        /// </summary>
        public static void SaveLicenseData(byte[] data)
        {
            SaveLicense(data, null);
        }
        /// <summary>
        /// Runs only when ProtectionHelper.IA7Xi9KNth(128) is true. It stores the data as Base64 as
        /// the saved key in the current LicenseContext, then writes it to a primary location. If
        /// that throws, it writes to a fallback location instead. Every failure is swallowed, so
        /// callers get no signal either way.
        /// </summary>
        public static void SaveLicense(byte[] data, string path)
        {
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.IA7Xi9KNth(128))
            {
                try
                {
                    LicenseContext context = LicenseManager.CurrentContext;
                    if (context != null)
                    {
                        // A failure here, such as a context that cannot save keys, is ignored so
                        // that the file writes below still run.
                        context.SetSavedLicenseKey(
                            Type.GetTypeFromHandle(
                            s6Lru0oPoAN8jKbEaW.TypeHandles.e53w34m968awCm9P85taUZe(33554462)), 
                            Convert.ToBase64String(data));
                    }
                }
                catch { }
                // The name from LicenseService.eRICoku9nK is the base for the primary, key-file
                // and fallback locations.
                string licenseName = yfUrAT4qMYme8dIxM8.LicenseService.eRICoku9nK(
                    QPispxbdq8c1J1y6QB.ProtectionHelper.nnWX06oxZx(3016));
                try
                {
                    string primaryPath = yfUrAT4qMYme8dIxM8.LicenseService.EuSCpVJBvC(licenseName);
                    yfUrAT4qMYme8dIxM8.LicenseService.a5W764IatJ(primaryPath, data);
                    if (path != null)
                    {
                        string keyFilePath = yfUrAT4qMYme8dIxM8.LicenseService.ON5CRIIdw8(licenseName);
                        // The key file has two lines: the source path, and the Base64 of data
                        // after ProtectionHelper.B5BXhuRPhR. An exception here also triggers the
                        // fallback write, even though the primary write already succeeded.
                        System.IO.File.WriteAllLines(
                            keyFilePath,
                            new string[]
                    {
                        path,
                        Convert.ToBase64String(
                          QPispxbdq8c1J1y6QB.ProtectionHelper.B5BXhuRPhR(
                            data))
                    });
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        string fallbackPath = yfUrAT4qMYme8dIxM8.LicenseService.P56C97QYeF(licenseName);
                        yfUrAT4qMYme8dIxM8.LicenseService.a5W764IatJ(fallbackPath, data);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns LicenseService.FHCrSVk677 as it is.
        /// </summary>
        public static byte[] GetLicenseKey()
        {
            return yfUrAT4qMYme8dIxM8.LicenseService.FHCrSVk677;
        }

        /// <summary>
        /// Same processing call as Instance, but with the path argument filled in and a different
        /// type handle. ValidateLicense then runs under the lock, so its events reflect the new
        /// data. Unlike Instance, this ignores licenseBusy and licenseFailed.
        /// </summary>
        public static void ActivateFromFile(string path)
        {
            lock (yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
            {
                new yfUrAT4qMYme8dIxM8.LicenseService(
                ).exoCzOgKCQ(
                    LicenseManager.CurrentContext,
                    Type.GetTypeFromHandle(s6Lru0oPoAN8jKbEaW.TypeHandles.e53w34m968awCm9P85taUZe(33554507)), 
                    null, true, true, false, false, "", 
                    path, null,
                    false, false, false);
                ValidateLicense();
            }
        }
        /// <summary>
        /// Like ActivateFromFile, except the bytes go in the data position and the path is empty.
        /// </summary>
        public static void ActivateFromData(byte[] value)
        {
            lock (yfUrAT4qMYme8dIxM8.LicenseService.bpXrrHILJn)
            {
                new yfUrAT4qMYme8dIxM8.LicenseService(
                ).exoCzOgKCQ(
                    LicenseManager.CurrentContext,
                    Type.GetTypeFromHandle(s6Lru0oPoAN8jKbEaW.TypeHandles.e53w34m968awCm9P85taUZe(33554507)), 
                    null, true, true, false, false, "", "", value,
                    false, false, false);
                ValidateLicense();
            }
        }
        /// <summary>
        /// Runs the same public key token comparison as the other types before creating the single
        /// LicenseHolder. If the check fails, the loop never exits and instance is never assigned.
        /// </summary>
        static LicenseRuntime()
        {
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.USSC7wKV91(System.Convert.ToBase64String(typeof(LicenseRuntime).Assembly.GetName().GetPublicKeyToken()), "Stm6aUFFh") != "16/EIaBfbaXPKc5CRfWL9dTm9xEKvC48yTjexnf+AdI=")
            {
                while (true)
                {
                    QPispxbdq8c1J1y6QB.ProtectionHelper.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
            instance = new zIku9nXlKRTvaDnMXQi.LicenseHolder();
        }
    }
}
