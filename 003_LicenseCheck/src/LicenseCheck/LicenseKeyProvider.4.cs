/*
 * Nested helper classes run the timed parts of license enforcement: a one-shot deferred check, two
 * heartbeat monitors that poll a license server, a one-shot counter check, a date check and a
 * forced-shutdown timer. Each monitor owns a System.Threading.Timer and a static Instance, and its
 * ReleaseTimer disposes the timer and clears Instance. When a heartbeat goes stale or an expiry
 * condition holds, the code sets a session state through LicenseRegistry.SessionFactory and saves
 * it to disk or to an assembly, depending on the host kind. It may then show a message and disable
 * the main window, and, if TerminateOnFailure is set, it ends the process with exit code 1. Both
 * heartbeat requests use one layout: a type byte, the 8-byte license id, an 8-byte random nonce,
 * the 16-byte product GUID and then the key bytes.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.Principal;
using System.Threading;
using System.IO;
using System.Management;
using System.Reflection;
using System.ServiceModel;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.ServiceModel.Security;
using System.Net.Security;
#pragma warning disable 1591
namespace LicenseCheck
{
internal partial class LicenseKeyProvider: LicenseProvider
{
    /// <summary>
    /// Guards a deferred license check so that RunLicenseCheck runs at most once, however often or
    /// concurrently the timer fires.
    /// </summary>
    private class TimerGuard
    {
        /// <summary>
        /// Static, so a single pending timer is shared by the whole process; it is disposed and set
        /// to null after the check has run.
        /// </summary>
        internal static System.Threading.Timer updateTimer;
        /// <summary>
        /// Stays true once set, so every later callback does nothing.
        /// </summary>
        private static bool initialized = false;
        private static object syncLock = new object();

        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal static void OnTimerElapsed(object state)
        {
            // The lock serializes overlapping timer callbacks, so two threads cannot both see
            // initialized as false and run the check twice.
            lock (syncLock)
            {
                // If no check is pending, nothing changes; a later tick can still run the check.
                if (initialized == false && LicenseKeyProvider.IsCheckPending)
                {
                    // Set before the check runs, so a check that throws is not retried by later
                    // ticks.
                    initialized = true;
                    LicenseKeyProvider.RunLicenseCheck(true);
                    DisposeTimer();
                }
            }
        }

        /// <summary>
        /// Can be called repeatedly: a null timer is skipped, and the field is cleared so that a
        /// second call does nothing.
        /// </summary>
        public static void DisposeTimer()
        {
            if (updateTimer != null)
            {
                updateTimer.Dispose ();
            }
            updateTimer = null;
        }
    }

    /// <summary>
    /// Polls a license server over HTTP through LicenseActivator; only a reply that decrypts to the
    /// request's own nonce refreshes lastHeartbeat, and a heartbeat older than maxAgeSeconds ends
    /// the session.
    /// </summary>
    private class HeartbeatMonitor
    {
        public HeartbeatMonitor(UInt64 id, byte[] data, System.Guid guid, int maxAge, string url, int interval, LicenseKeyProvider.ActivationState state)
        {
            licenseId = id;
            key = data;
            productGuid = guid;
            maxAgeSeconds = maxAge;
            serverUrl = url;
            checkInterval = interval;
            settings = state;
            // Starting the clock at construction gives a grace period of maxAgeSeconds before the
            // first valid reply is needed.
            lastHeartbeat = DateTime.Now;
        }
        private UInt64 licenseId;
        private byte[] key;
        private int maxAgeSeconds;
        private string serverUrl;
        private DateTime lastHeartbeat;
        private System.Guid productGuid;
        private int checkInterval;
        private LicenseKeyProvider.ActivationState settings;
        internal static LicenseKeyProvider.HeartbeatMonitor Instance;
        internal System.Threading.Timer timer;

        /// <summary>
        /// Clears the static Instance as well as disposing the timer, so the monitor stops being
        /// reachable once it is released.
        /// </summary>
        public void ReleaseTimer()
        {
            if (timer != null)
            {
                timer.Dispose ();
            }
            Instance = null;
        }

        /// <summary>
        /// Shared expiry path, also used by ChannelHeartbeatMonitor. The message step and the
        /// termination step are gated independently, so termination happens even when no message is
        /// shown.
        /// </summary>
        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal static void HandleExpiry(LicenseKeyProvider.ActivationState state)
        {
            if (state.ShowHeartbeatMessage == true)
            {
                String message = state.HeartbeatMessage;
                if (state.TerminateOnFailure)
                {
                    if (IsActivated)
                    {
                        // RemainingDays is passed as the due time in milliseconds, and the period
                        // is 30 seconds, so the ShutdownTimer callback keeps trying to end the
                        // process. It is scheduled before ShowMessage, so termination can still
                        // happen if the message call does not return.
                        ShutdownTimer.timer = new Timer(new TimerCallback(new LicenseKeyProvider.ShutdownTimer().OnShutdownTimerFired), null, RemainingDays, 30 * 1000);
                    }
                    try
                    {
                        // Disabling the main window blocks user input while the message is up;
                        // failures, such as a process with no window, are ignored.
                        LicenseKeyProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                    }
                    catch { }
                }
                ShowMessage(message);
            }
            if (state.TerminateOnFailure)
            {
                try
                {
                    // Exit code 1; any exception is swallowed, leaving whatever ShutdownTimer was
                    // scheduled as the remaining path to exit.
                    LicenseKeyProvider.TerminateProcess(LicenseKeyProvider.GetCurrentProcess(), 1);
                }
                catch { }
            }
        }

        /// <summary>
        /// Timer callback. Each tick either expires the session, if no valid reply has arrived
        /// recently enough, or sends one request and refreshes lastHeartbeat on a valid reply.
        /// </summary>
        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal void SendHeartbeat(object state)
        {
            // Example: with maxAgeSeconds 300, a last valid reply 301 seconds ago expires the
            // session, while one 299 seconds ago sends another request.
            if ((DateTime.Now - lastHeartbeat).TotalSeconds > maxAgeSeconds)
            {
                // The ConnectionLost state is persisted where the host keeps it; the two host-kind
                // checks are separate session lookups.
                if (LicenseRegistry.SessionFactory.GetSession().GetHostKind() == HostInfo.HostKind.HDD)
                {
                    LicenseRegistry.SessionFactory.GetSession().SaveToDisk(ProtectionAction.SessionState.ConnectionLost);
                }
                if (LicenseRegistry.SessionFactory.GetSession().GetHostKind() == HostInfo.HostKind.ExternalAssembly)
                {
                    LicenseRegistry.SessionFactory.GetSession().SaveToAssembly(ProtectionAction.SessionState.ConnectionLost);
                }
                // The timer is released before ending the session and calling HandleExpiry, so no
                // further tick runs this path again while the process is shutting down.
                ReleaseTimer();
                LicenseRegistry.SessionFactory.EndSession();
                HandleExpiry (settings);
            }
            else
            {
                try
                {
                    byte[] idBytes = BitConverter.GetBytes(licenseId);
                    byte[] nonce = new byte[8];
                    // A fresh nonce per request means a replayed earlier reply cannot match.
                    using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                    {
                        random.GetBytes(nonce);
                    }
                    // Example: a 32-byte key gives a 65-byte request, with the type byte at 0, the
                    // id at 1-8, the nonce at 9-16, the GUID at 17-32 and the key at 33-64.
                    // BitConverter writes the id in the machine's byte order.
                    byte[] request = new byte[33 + key.Length];
                    request[0] = (byte)1;
                    Array.Copy(idBytes, 0, request, 1, 8);
                    Array.Copy(nonce, 0, request, 9, 8);
                    Array.Copy(productGuid.ToByteArray (), 0, request, 17, 16);
                    Array.Copy(key, 0, request, 33, key.Length);
                    LicenseKeyProvider.LicenseActivator activator = new LicenseKeyProvider.LicenseActivator(serverUrl);
                    byte[] response = activator.ActivateLicense(request);
                    // Null or short responses are ignored and lastHeartbeat stays unchanged, so
                    // repeated failures eventually trip the staleness check.
                    if (response != null && response.Length >= 8)
                    {
                        byte[] decrypted = new byte[] { };
                        using (System.Security.Cryptography.SymmetricAlgorithm cipher = SupportHelpers.ResourceHelpers.CreateCipher())
                        {
                            cipher.Mode = System.Security.Cryptography.CipherMode.CBC;
                            // The response is decrypted in CBC mode with the provider's
                            // KeyMaterial and KeyBlock.
                            ICryptoTransform decryptor = cipher.CreateDecryptor(KeyMaterial, KeyBlock);
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, System.Security.Cryptography.CryptoStreamMode.Write))
                                {
                                    cryptoStream.Write(response, 0, response.Length);
                                    // FlushFinalBlock removes padding; a response that does not
                                    // decrypt cleanly throws here and is swallowed by the outer
                                    // catch, so it counts as no reply.
                                    cryptoStream.FlushFinalBlock();
                                    decrypted = memoryStream.ToArray();
                                    memoryStream.Close();
                                    cryptoStream.Close();
                                }
                            }
                        }
                        // A reply is accepted only if it decrypts to exactly the 8 nonce bytes
                        // just sent.
                        if (decrypted != null && decrypted.Length == 8 && BytesEqual(decrypted, nonce, 0, 0, 8))
                        {
                            lastHeartbeat = DateTime.Now;
                        }
                    }
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Heartbeat over a WCF channel from a ChannelFactory. The channel is opened lazily and rebuilt
    /// after a failed call, and expiry is handled the same way as in HeartbeatMonitor.
    /// </summary>
    private class ChannelHeartbeatMonitor
    {
        public ChannelHeartbeatMonitor(UInt64 id, byte[] data, System.Guid guid, int maxAge, string endpoint, int interval, LicenseKeyProvider.ActivationState state, ILicenseService service, ChannelFactory<ILicenseService> factory)
        {
            licenseId = id;
            key = data;
            productGuid = guid;
            maxAgeSeconds = maxAge;
            endpointName = endpoint;
            checkInterval = interval;
            settings = state;
            channel = service;
            lastHeartbeat = DateTime.Now;
            channelFactory = factory;
        }
        private UInt64 licenseId;
        private byte[] key;
        private int maxAgeSeconds;
        private string endpointName;
        private DateTime lastHeartbeat;
        private System.Guid productGuid;
        private int checkInterval;
        private ILicenseService channel;
        private LicenseKeyProvider.ActivationState settings;
        internal static LicenseKeyProvider.ChannelHeartbeatMonitor Instance;
        internal System.Threading.Timer timer;
        /// <summary>
        /// Set while OpenChannel runs, so that a tick arriving meanwhile returns instead of using a
        /// half-created channel.
        /// </summary>
        private bool isConnecting = false;
        private ChannelFactory<ILicenseService> channelFactory;

        public void ReleaseTimer()
        {
            if (timer != null)
            {
                timer.Dispose ();
            }
            Instance = null;
        }

        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        private static void HandleExpiry(LicenseKeyProvider.ActivationState e)
        {
            // Delegates so that both monitors expire the same way.
            LicenseKeyProvider.HeartbeatMonitor.HandleExpiry (e);
        }

        /// <summary>
        /// Closes gracefully unless the channel is faulted, where Close would throw. Any exception
        /// while closing falls back to Abort, and the finally block always clears channel so the
        /// next tick reopens it.
        /// </summary>
        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal void CloseChannel()
        {
            System.ServiceModel.Channels.IChannel networkChannel = null;
            try
            {
                if (this.channel != null)
                {
                    // If the cast fails, networkChannel stays null, so the catch aborts nothing;
                    // channel is still cleared.
                    networkChannel = (System.ServiceModel.Channels.IChannel)this.channel;
                    if (networkChannel.State != System.ServiceModel.CommunicationState.Faulted)
                    {
                        networkChannel.Close ();
                    }
                    else
                    {
                        networkChannel.Abort ();
                    }
                }
            }
            catch (System.ServiceModel.CommunicationException)
            {
                if (networkChannel != null)
                {
                    networkChannel.Abort ();
                }
            }
            catch (System.TimeoutException)
            {
                if (networkChannel != null)
                {
                    networkChannel.Abort ();
                }
            }
            catch (System.Exception)
            {
                if (networkChannel != null)
                {
                    networkChannel.Abort ();
                }
            }
            finally
            {
                channel = null;
            }
        }

        /// <summary>
        /// Creation failures are swallowed, leaving channel as it was (null after CloseChannel),
        /// and the caller checks for that.
        /// </summary>
        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal void OpenChannel()
        {
            isConnecting = true;
            try
            {
                channel = this.channelFactory.CreateChannel();
            }
            catch {}            
            isConnecting = false;
        }

        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal void SendHeartbeat(object state)
        {
            if ((DateTime.Now - lastHeartbeat).TotalSeconds > maxAgeSeconds)
            {
                if (LicenseRegistry.SessionFactory.GetSession().GetHostKind() == HostInfo.HostKind.HDD)
                {
                    LicenseRegistry.SessionFactory.GetSession().SaveToDisk(ProtectionAction.SessionState.ConnectionLost);
                }
                if (LicenseRegistry.SessionFactory.GetSession().GetHostKind() == HostInfo.HostKind.ExternalAssembly)
                {
                    LicenseRegistry.SessionFactory.GetSession().SaveToAssembly(ProtectionAction.SessionState.ConnectionLost);
                }
                ReleaseTimer();
                LicenseRegistry.SessionFactory.EndSession();
                HandleExpiry (settings);
            }
            else
            {
                // Skips this tick rather than waiting on a connection attempt already under way.
                if (isConnecting == true) return;
                if (channel == null) OpenChannel();
                // If the channel still could not be created, the tick sends nothing; the staleness
                // check still expires the session once maxAgeSeconds has passed.
                if (channel == null) return;
                try
                {
                    byte[] idBytes = BitConverter.GetBytes(licenseId);
                    byte[] nonce = new byte[8];
                    using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                    {
                        random.GetBytes(nonce);
                    }
                    byte[] request = new byte[33 + key.Length];
                    // A timer state of boxed true marks the request with type byte 2; any other
                    // state, including null, uses 1.
                    if (state is bool && (bool)state)
                    {
                        request[0] = 2;
                    }
                    else
                    {
                        request[0] = 1;
                    }
                    Array.Copy(idBytes, 0, request, 1, 8);
                    Array.Copy(nonce, 0, request, 9, 8);
                    Array.Copy(productGuid.ToByteArray(), 0, request, 17, 16);
                    Array.Copy(key, 0, request, 33, key.Length);
                    byte[] response = this.channel.ProcessBytes(request);
                    if (response != null && response.Length >= 8)
                    {
                        byte[] payload = response;
                        // The whole payload must pass ActivationState.ValidateLicense before it is
                        // parsed.
                        if (LicenseKeyProvider.ActivationState.ValidateLicense(payload))
                        {
                            MemoryStream stream = new MemoryStream(payload);
                            BinaryReader reader = new BinaryReader(stream);
                            stream.Position = 0;
                            // The payload holds an Int32 header length, then the header, then the
                            // body. Example: a 60-byte payload with header length 20 gives a body
                            // of 60 - 4 - 20 = 36 bytes.
                            byte[] header = reader.ReadBytes(reader.ReadInt32());
                            byte[] body = reader.ReadBytes((int)(stream.Length - 4 - header.Length));
                            reader.Close();
                            // The body must start with the request's nonce (bytes 0-7) followed by
                            // this product's GUID (bytes 8-23).
                            if (BytesEqual(nonce, body, 0, 0, 8) && BytesEqual(productGuid.ToByteArray(), body, 0, 8, 16))
                            {
                                lastHeartbeat = DateTime.Now;
                            }
                        }
                    }
                }
                catch {
                    // Any failure in the exchange rebuilds the channel, so the next tick starts
                    // from a fresh proxy.
                    try
                    {
                        CloseChannel();
                        OpenChannel();
                    }
                    catch { }
                }
            }
        }
    }
    /// <summary>
    /// Counter shared by reference between checkers; when UseCounterThreshold is set, expiry is
    /// acted on only once currentCount reaches requiredCount.
    /// </summary>
    private class CounterState
    {
        internal int requiredCount;
        internal int currentCount;
    }

    /// <summary>
    /// One-shot check that counts itself once against the shared CounterState and, once the
    /// threshold is met, applies the expired or blocked state.
    /// </summary>
    private class ExpiryChecker
    {
        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        public ExpiryChecker(LicenseKeyProvider.ActivationState computedLicence, Assembly assemblyVerification)
        {
            assembly = assemblyVerification;
            settings = computedLicence;
        }
        /// <summary>
        /// Ensures this instance adds at most one to currentCount, however many times the callback
        /// runs.
        /// </summary>
        private bool counted;
        private LicenseKeyProvider.ActivationState settings;
        private Assembly assembly;
        internal static LicenseKeyProvider.ExpiryChecker Instance;
        internal System.Threading.Timer timer;
        internal LicenseKeyProvider.CounterState counter;

        public void ReleaseTimer()
        {
            if (timer != null)
            {
                timer.Dispose ();
            }
            Instance = null;
        }

        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal void OnCheckExpiry(object state)
        {
            try
            {
                // The timer is disposed first, so the callback acts once; a missing timer is
                // ignored.
                timer.Dispose ();
            }
            catch { }
            if (counted == false)
            {
                counter.currentCount++;
                counted = true;
            }            
            try
            {
                // Example: with the threshold on and requiredCount 3, the third checker to count
                // triggers expiry. With the threshold off, any count above zero triggers it, which
                // holds right after this instance counts from zero.
                if ((settings.UseCounterThreshold == true && counter.requiredCount <= counter.currentCount) ||
                    (settings.UseCounterThreshold == false && counter.currentCount > 0))
                {
                    if (settings != null && settings.UseAlternateState == true)
                    {
                        // UseAlternateState chooses Blocked instead of Expired; the chosen state
                        // is read back with GetState when it is saved.
                        LicenseRegistry.SessionFactory.GetSession().SetState(ProtectionAction.SessionState.Blocked);
                    }
                    else
                    {
                        LicenseRegistry.SessionFactory.GetSession().SetState(ProtectionAction.SessionState.Expired);
                    }
                    if (LicenseRegistry.SessionFactory.GetSession().GetHostKind() == HostInfo.HostKind.HDD)
                    {
                        LicenseRegistry.SessionFactory.GetSession().SaveToDisk(LicenseRegistry.SessionFactory.GetSession().GetState());
                    }
                    if (LicenseRegistry.SessionFactory.GetSession().GetHostKind() == HostInfo.HostKind.ExternalAssembly)
                    {
                        LicenseRegistry.SessionFactory.GetSession().SaveToAssembly(LicenseRegistry.SessionFactory.GetSession().GetState());
                    }
                    if (settings.ShowExpiryMessage == true)
                    {
                        // Same sequence as HeartbeatMonitor.HandleExpiry: schedule the forced
                        // shutdown if activated, disable the window, then show ExpiryMessage.
                        if (settings.TerminateOnFailure)
                        {
                            if (IsActivated)
                            {
                                ShutdownTimer.timer = new Timer(new TimerCallback(new LicenseKeyProvider.ShutdownTimer().OnShutdownTimerFired), null, RemainingDays, 30 * 1000);
                            }
                            try
                            {
                                LicenseKeyProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                            }
                            catch { }      
                        }
                        String message = settings.ExpiryMessage;
                        ShowMessage(message);
                    }                   
                    // Checked separately from the message flag, so the process is terminated even
                    // when no message is configured.
                    if (settings.TerminateOnFailure)
                    {
                        try
                        {
                            LicenseKeyProvider.TerminateProcess(LicenseKeyProvider.GetCurrentProcess(), 1);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }        
    }

    /// <summary>
    /// Forced-exit timer, armed by the expiry paths with a period of 30 seconds; the static field
    /// lets the callback dispose it.
    /// </summary>
    private class ShutdownTimer
    {
        internal static System.Threading.Timer timer;

        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal void OnShutdownTimerFired(object state)
        {
            // The timer is disposed before the termination attempt, so a failed attempt is not
            // retried by this timer.
            timer.Dispose ();
            try
            {
                LicenseKeyProvider.TerminateProcess(LicenseKeyProvider.GetCurrentProcess(), 1);
            }
            catch { }
        }
    }
	
    /// <summary>
    /// Date-based expiry. It keeps a persisted LastChecked time that only moves forward, compares
    /// that time with the expiry date and counts itself once against the shared CounterState.
    /// </summary>
    private class PeriodicCheck
    {
        public PeriodicCheck(LicenseKeyProvider.ActivationState computedLicence, LicenseKeyProvider.LicenseData timeData, Type type, byte[] primary, byte[] secondary)
        {
            settings = computedLicence;
            timeState = timeData;
            targetType = type;
            primaryKey = primary;
            secondaryKey = secondary;
        }
        private bool counted;
        private LicenseKeyProvider.ActivationState settings;
        private LicenseKeyProvider.LicenseData timeState;
        private Type targetType;
        /// <summary>
        /// Empty defaults are replaced by the constructor's arguments.
        /// </summary>
        private byte[] primaryKey = new byte[] { };
        private byte[] secondaryKey = new byte[] { };
        internal static LicenseKeyProvider.PeriodicCheck Instance;
        internal System.Threading.Timer timer;
        internal LicenseKeyProvider.CounterState counter;

        public void ReleaseTimer()
        {
            if (timer != null)
            {
                timer.Dispose ();
            }
            Instance = null;
        }

        [MethodImplAttribute (MethodImplOptions.NoInlining)]
        internal void OnCheckExpiry(object state)
        {
            // SyncRoot is the provider's lock, so this check does not overlap other code that
            // holds the same lock.
            lock (SyncRoot)
            {
                // LastChecked only moves forward. If the clock is set back before the stored time,
                // the stored later time is kept, so turning back the clock does not undo progress
                // toward expiry.
                if (DateTime.Compare (DateTime.Now, this.timeState.LastChecked) >= 0)
                {
                    this.timeState.LastChecked = DateTime.Now;
                    // Each advance is persisted through SaveToAllStores, so the forward-only time
                    // survives restarts.
                    SaveToAllStores (ref this.timeState, this.targetType, true, null);
                }
                // Compares the stored LastChecked, not the current clock, with the expiry date.
                if (this.timeState.LastChecked >= settings.ExpiryDate)
                {
                    if (counted == false)
                    {
                        counter.currentCount++;
                        counted = true;
                    }
                    // Same threshold rule as ExpiryChecker, against the same kind of shared
                    // counter.
                    if ((settings.UseCounterThreshold == true && counter.requiredCount <= counter.currentCount) ||
                (settings.UseCounterThreshold == false && counter.currentCount > 0))
                    {
                        try
                        {
                            if (settings != null && settings.UseAlternateState == true)
                            {
                                LicenseRegistry.SessionFactory.GetSession().SetState(ProtectionAction.SessionState.Blocked);
                            }
                            else
                            {
                                LicenseRegistry.SessionFactory.GetSession().SetState(ProtectionAction.SessionState.Expired);
                            }
                            if (LicenseRegistry.SessionFactory.GetSession().GetHostKind() == HostInfo.HostKind.HDD)
                            {
                                LicenseRegistry.SessionFactory.GetSession().SaveToDisk(LicenseRegistry.SessionFactory.GetSession().GetState());
                            }
                            if (LicenseRegistry.SessionFactory.GetSession().GetHostKind() == HostInfo.HostKind.ExternalAssembly)
                            {
                                LicenseRegistry.SessionFactory.GetSession().SaveToAssembly(LicenseRegistry.SessionFactory.GetSession().GetState());
                            }
                            // The timer is stopped once expiry is applied, so later ticks do not
                            // repeat the state change or the message.
                            timer.Dispose ();
                            if (settings.ShowDateLimitMessage == true)
                            {
                                String message = settings.DateLimitMessage;
                                // Fills the expiry-date and current-date tokens of the message
                                // template with the default ToString formatting.
                                message = message.Replace(TemplateTokens.ExpiryDateToken, settings.ExpiryDate.ToString());
                                message = message.Replace(TemplateTokens.CurrentDateToken, DateTime.Now.ToString());
                                if (settings.TerminateOnFailure)
                                {
                                    if (IsActivated)
                                    {
                                        ShutdownTimer.timer = new Timer(new TimerCallback(new LicenseKeyProvider.ShutdownTimer().OnShutdownTimerFired), null, RemainingDays, 30 * 1000);
                                    }
                                    try
                                    {
                                        LicenseKeyProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                                    }
                                    catch { }
                                }
                                ShowMessage(message);
                            }
                            if (settings.TerminateOnFailure)
                            {
                                try
                                {
                                    LicenseKeyProvider.TerminateProcess(LicenseKeyProvider.GetCurrentProcess(), 1);
                                }
                                catch { }
                                // Reached only if TerminateProcess returns or throws; it leaves
                                // the callback, still inside the lock.
                                return;
                            }
                        }
                        catch { }
                    }
                }
            }
        }
    }	
}
}
#pragma warning restore 1591
