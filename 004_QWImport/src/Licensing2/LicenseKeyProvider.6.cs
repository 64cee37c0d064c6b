/*
 * Runs the timer-driven checks that keep a license in force after startup and reacts when it
 * lapses. LocalLicenseSession and OnlineLease renew a lease by sending an 8-byte random nonce with
 * the license identity and secret. They move LastRenewal forward only when the reply proves it
 * answers that nonce. If no renewal succeeds within LeaseSeconds, they persist ConnectionLost,
 * stop their timer and go through ReportFailure, which can show a message and end the process.
 * CounterCheck and TimeCheck count one use per instance in a shared UsageCounters and mark the
 * license expired once its limit is reached. LicenseTimerHost ends the process after a delay.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.ComponentModel;

namespace Licensing2 {

   internal partial class LicenseKeyProvider : LicenseProvider {

       private partial class ExpiryGuard {

          /// <summary>
          /// Runs before any OnTick, so the flag and the lock object exist by the first timer
          /// callback.
          /// </summary>
          static ExpiryGuard() {
              initialized = false;
              syncLock = new object();
          }

          /// <summary>
          /// Under the lock, Validate(true) runs at most once, on the first tick where IsRevoked is
          /// true, and then the guard's timer is disposed. Later or concurrent ticks find
          /// initialized already set and do nothing.
          /// </summary>
          internal static void OnTick(Object e) {
              lock (syncLock) {
                  if (!initialized && LicenseKeyProvider.IsRevoked) {
                      initialized = true;
                      LicenseKeyProvider.Validate(true);
                      DisposeTimer();
                  }
              }
          }

          /// <summary>
          /// Nulling after disposal makes a second call harmless, because it then finds CheckTimer
          /// null.
          /// </summary>
          public static void DisposeTimer() {
              if (CheckTimer != null)
                  CheckTimer.Dispose();
              CheckTimer = null;
          }

       }

       /// <summary>
       /// Renews a lease through a new LicenseClient on each tick, using the identity, lease
       /// length, endpoint and policy given to the constructor.
       /// </summary>
       private class LocalLicenseSession {

          internal static LocalLicenseSession Instance;

          internal Timer RenewTimer;

          private ulong LicenseId;

          private byte[] Secret;

          private int LeaseSeconds;

          private String Endpoint;

          private DateTime LastRenewal;

          private Guid ClientId;

          private int Attempts;

          private LicenseKeyProvider.LicenseInfo Policy;

          /// <summary>
          /// The message is shown only when AllowReinstall is set. The exit with code 1 depends
          /// only on ExitOnFailure, so a policy with ExitOnFailure but no AllowReinstall ends the
          /// process without any message.
          /// </summary>
          internal static void ReportFailure(LicenseKeyProvider.LicenseInfo e) {
            if (e.AllowReinstall) {
                String u = e.ActivationUrl;

                if (e.ExitOnFailure) {

                    // The reminder first fires after LicenseLevel milliseconds and then every
                    // 30000 ms, and OnReminder ends the process. So if ShowMessage blocks, the
                    // process still ends.
                    if (LicenseKeyProvider.IsLicensed)
                        LicenseKeyProvider.LicenseTimerHost.ReminderTimer = new Timer(new TimerCallback(
                        new LicenseTimerHost().OnReminder), null, LicenseKeyProvider.LicenseLevel, 30000);

                    try {
                        // Disabling the main window keeps the user from working in the application
                        // while the message is up; any failure here, such as there being no
                        // window, is ignored.
                        LicenseKeyProvider.EnableWindow(
                        Process.GetCurrentProcess().MainWindowHandle, false);
                    } catch { }
                }

                LicenseKeyProvider.ShowMessage(u);
            }

            if (e.ExitOnFailure) {
                try {
                    LicenseKeyProvider.TerminateProcess(LicenseKeyProvider.GetCurrentProcess(), 1);
                } catch { }
            }
          }

          public LocalLicenseSession(ulong e, byte[] u, Guid v, int w, String x, int y,
              LicenseKeyProvider.LicenseInfo z) {

              LicenseId = e;
              Secret = u;
              ClientId = v;
              LeaseSeconds = w;
              Endpoint = x;
              Attempts = y;
              Policy = z;
              // The lease window counts from construction until the first successful renewal.
              LastRenewal = DateTime.Now;
          }

          public void DisposeTimer() {
              if (RenewTimer != null)
                  RenewTimer.Dispose();
              // Clearing Instance lets a new session be registered; RenewTimer itself keeps its
              // reference.
              Instance = null;
          }

          internal void CheckExpiry(Object e) {

              // Expiry is tested before any network call. For example, with LeaseSeconds 300 and
              // the last success 301 seconds ago, the failure path runs even if the server would
              // answer now.
              if ((DateTime.Now - LastRenewal).TotalSeconds > LeaseSeconds) {
                  // The status is written only to the storage kind the notifier reports; other
                  // kinds persist nothing here.
                  if (LicenseMaintenance.IdleNotifier.GetInstance().GetStorageKind() == Storage.StorageKind.HDD)
                      LicenseMaintenance.IdleNotifier.GetInstance().SaveStatusToDisk(
                      LicenseStates.LicenseStatus.ConnectionLost);

                  if (LicenseMaintenance.IdleNotifier.GetInstance().GetStorageKind() == Storage.StorageKind.ExternalAssembly)
                      LicenseMaintenance.IdleNotifier.GetInstance().SaveStatusToAssembly(
                      LicenseStates.LicenseStatus.ConnectionLost);

                  // The status is persisted and the timer stopped before ReportFailure, because
                  // ReportFailure may terminate the process.
                  DisposeTimer();
                  LicenseMaintenance.IdleNotifier.Release();
                  ReportFailure(Policy);
                  return;
              }

              try {
                  // Request layout: byte 0 is 1, bytes 1-8 are LicenseId in BitConverter byte
                  // order, bytes 9-16 are the nonce, bytes 17-32 are ClientId, and the secret
                  // starts at byte 33. For example, a 16-byte secret gives a 49-byte request.
                  byte[] u = BitConverter.GetBytes(LicenseId);
                  RandomNumberGenerator v = RandomNumberGenerator.Create();
                  byte[] w = new byte[8];
                  v.GetBytes(w);
                  byte[] x = new byte[33 + Secret.Length];
                  x[0] = 1;
                  Array.Copy(u, 0, x, 1, 8);
                  Array.Copy(w, 0, x, 9, 8);
                  Array.Copy(ClientId.ToByteArray(), 0, x, 17, 16);
                  Array.Copy(Secret, 0, x, 33, Secret.Length);

                  LicenseClient y = new LicenseClient(Endpoint);

                  byte[] z = y.ActivateLicense(x);
                  // A null reply or one shorter than 8 bytes is ignored, so LastRenewal stays put
                  // and the lease keeps aging.
                  if (z != null && z.Length >= 8) {
                      byte[] aa = new byte[0];

                      // The reply is decrypted in CBC mode, using EncodedKeyA as the key and
                      // EncodedKeyB as the IV.
                      SymmetricAlgorithm ab = StringLookup.KeyValidator.CreateCipher();
                      ab.Mode = CipherMode.CBC;

                      ICryptoTransform ac = ab.CreateDecryptor(LicenseKeyProvider.EncodedKeyA,
                      LicenseKeyProvider.EncodedKeyB);

                      MemoryStream ad = new MemoryStream();
                      CryptoStream ae = new CryptoStream(ad, ac, CryptoStreamMode.Write);

                      ae.Write(z, 0, z.Length);
                      // FlushFinalBlock handles the final block and its padding; if the padding is
                      // invalid it throws, the catch below swallows it, and the renewal does not
                      // count.
                      ae.FlushFinalBlock();

                      aa = ad.ToArray();
                      ad.Close();
                      ae.Close();

                      // A renewal counts only when the plaintext is exactly 8 bytes and equals the
                      // nonce w sent in this request, so a replayed earlier reply fails.
                      if (aa != null && aa.Length == 8 &&
                      LicenseKeyProvider.BytesMatchAt(aa, w, 0, 0, 8)) {
                          LastRenewal = DateTime.Now;
                      }
                  }
              } catch { }
          }

      }

      /// <summary>
      /// Does the same lease renewal over a channel made by ChannelFactory. The channel is kept
      /// across ticks and rebuilt after errors.
      /// </summary>
      private class OnlineLease {

          internal static LicenseKeyProvider.OnlineLease Instance;

          internal Timer RenewTimer;

          private ulong LicenseId;

          private byte[] Secret;

          private int LeaseSeconds;

          private String ServerUrl;

          private DateTime LastRenewal;

          private Guid ClientId;

          private int Attempts;

          private ILicenseService Channel;

          private LicenseKeyProvider.LicenseInfo Policy;

          private System.ServiceModel.ChannelFactory<ILicenseService> ChannelFactory;

          /// <summary>
          /// True only while OpenChannel runs; OnRenew skips a tick while it is set.
          /// </summary>
          private bool IsConnecting;

          /// <summary>
          /// Failure handling is shared with LocalLicenseSession, so both lease kinds react the
          /// same way.
          /// </summary>
          private static void NotifyFailure(LicenseKeyProvider.LicenseInfo e) {
              LicenseKeyProvider.LocalLicenseSession.ReportFailure(e);
          }

          public OnlineLease(ulong e, byte[] u, Guid v, int w, String x, int y,
          LicenseKeyProvider.LicenseInfo z, ILicenseService aa, System.ServiceModel.ChannelFactory<ILicenseService> ab) {

              LicenseId = e;
              Secret = u;
              ClientId = v;
              LeaseSeconds = w;
              ServerUrl = x;
              Attempts = y;
              Policy = z;
              Channel = aa;
              LastRenewal = DateTime.Now;
              ChannelFactory = ab;
          }

          public void DisposeTimer() {
              if (RenewTimer != null)
                  RenewTimer.Dispose();
              Instance = null;
          }

          /// <summary>
          /// Closes the channel gracefully unless it is faulted and aborts it on any exception. The
          /// finally clause clears Channel, so the next OnRenew opens a fresh one.
          /// </summary>
          internal void CloseChannel() {

              System.ServiceModel.Channels.IChannel channel = null;

              try {
                  if (Channel != null) {

                      channel = (System.ServiceModel.Channels.IChannel)Channel;

                      // Close on a faulted channel would throw, so a faulted channel goes straight
                      // to Abort.
                      if (channel.State != System.ServiceModel.CommunicationState.Faulted) {
                          ((System.ServiceModel.ICommunicationObject)channel).Close();
                      } else {
                          channel.Abort();
                      }
                  }
              } catch (System.ServiceModel.CommunicationException) {

                  if (channel != null)
                      channel.Abort();

              } catch (TimeoutException) {

                  if (channel != null)
                      channel.Abort();

              } catch (Exception) {

                  if (channel != null)
                      channel.Abort();
              } finally {
                  Channel = null;
              }
          }

          /// <summary>
          /// If CreateChannel throws, Channel keeps its earlier value, which is null when called
          /// from OnRenew, and the caller's null check then ends the tick.
          /// </summary>
          internal void OpenChannel() {

              IsConnecting = true;
              try {
                  Channel = ChannelFactory.CreateChannel();
              } catch { }
              IsConnecting = false;
          }

          internal void OnRenew(Object e) {

              // The expiry test comes before any channel work, so a lease whose channel can never
              // be opened still expires after LeaseSeconds.
              if ((DateTime.Now - LastRenewal).TotalSeconds > LeaseSeconds) {
                  if (LicenseMaintenance.IdleNotifier.GetInstance().GetStorageKind() == Storage.StorageKind.HDD)
                      LicenseMaintenance.IdleNotifier.GetInstance().SaveStatusToDisk(
                      LicenseStates.LicenseStatus.ConnectionLost);

                  if (LicenseMaintenance.IdleNotifier.GetInstance().GetStorageKind() == Storage.StorageKind.ExternalAssembly)
                      LicenseMaintenance.IdleNotifier.GetInstance().SaveStatusToAssembly(
                      LicenseStates.LicenseStatus.ConnectionLost);

                  DisposeTimer();
                  LicenseMaintenance.IdleNotifier.Release();
                  NotifyFailure(Policy);
                  return;
              }

              // The timer can start another tick while OpenChannel is still running; this return
              // stops it from also opening a channel.
              if (IsConnecting)
                  return;

              if (Channel == null)
                  OpenChannel();

              // If opening failed, this tick sends nothing; the next tick tries again until the
              // lease window runs out.
              if (Channel == null)
                  return;

              try {
                  byte[] u = BitConverter.GetBytes(LicenseId);
                  RandomNumberGenerator v = RandomNumberGenerator.Create();
                  byte[] w = new byte[8];
                  v.GetBytes(w);
                  byte[] x = new byte[33 + Secret.Length];
                  // The timer state picks the request type: a boxed true gives 2, and anything
                  // else, including null, gives 1.
                  if (e is Boolean && (Boolean)e) {
                      x[0] = 2;
                  } else {
                      x[0] = 1;
                  }
                  Array.Copy(u, 0, x, 1, 8);
                  Array.Copy(w, 0, x, 9, 8);
                  Array.Copy(ClientId.ToByteArray(), 0, x, 17, 16);
                  Array.Copy(Secret, 0, x, 33, Secret.Length);

                  byte[] y = Channel.ProcessPayload(x);
                  if (y != null && y.Length >= 8) {
                      byte[] z = y;
                      // VerifyResponse must accept the whole reply before it is parsed.
                      if (LicenseKeyProvider.LicenseInfo.VerifyResponse(z)) {

                          MemoryStream aa = new MemoryStream(z);
                          BinaryReader ab = new BinaryReader(aa);
                          aa.Position = 0;

                          // Reply layout: an Int32 length, that many bytes, then the rest. For
                          // example, a 40-byte reply with a length prefix of 10 gives 10 bytes in
                          // ac and 40 - 4 - 10 = 26 bytes in ad.
                          byte[] ac = ab.ReadBytes(ab.ReadInt32());
                          byte[] ad = ab.ReadBytes((int)(aa.Length - 4 - ac.Length));

                          ab.Close();

                          // The trailing part must match both the nonce sent in this request and
                          // this client's ClientId bytes; otherwise LastRenewal stays unchanged.
                          if (LicenseKeyProvider.BytesMatchAt(w, ad, 0, 0, 8) && LicenseKeyProvider.BytesMatchAt(ClientId.ToByteArray(), ad, 0, 8, 16)) {
                              LastRenewal = DateTime.Now;
                          }
                      }
                  }
              } catch {
                  // On any error the channel is rebuilt for the next tick; LastRenewal is not
                  // touched, so repeated errors end in the expiry path.
                  try {
                      CloseChannel();
                      OpenChannel();
                  } catch { }
              }
          }

      }

      /// <summary>
      /// MaxCount is the allowed number of counted uses and CurrentCount the number used so far.
      /// The object is assigned through each checker's Counters field, so several checkers may
      /// share one.
      /// </summary>
      private class UsageCounters {

          internal int MaxCount;

          internal int CurrentCount;

      }

      /// <summary>
      /// A one-shot check: the first OnCheck disposes its own timer, counts one use and decides
      /// whether the license has expired.
      /// </summary>
      private class CounterCheck {

          internal static LicenseKeyProvider.CounterCheck Instance;

          internal Timer CheckTimer;

          internal LicenseKeyProvider.UsageCounters Counters;

          private bool IsCounted;

          private LicenseKeyProvider.LicenseInfo Policy;

          private Assembly Assembly;

          public CounterCheck(LicenseKeyProvider.LicenseInfo e, Assembly u) {
              Assembly = u;
              Policy = e;
          }

          public void DisposeTimer() {
              if (CheckTimer != null)
                  CheckTimer.Dispose();
              Instance = null;
          }

          internal void OnCheck(Object e) {

              try {
                  CheckTimer.Dispose();
              } catch { }
              // IsCounted limits each instance to a single increment, even if OnCheck runs again.
              if (!IsCounted) {
                  Counters.CurrentCount++;
                  IsCounted = true;
              }

              try {
                  // With AllowRenewal, expiry comes when CurrentCount reaches MaxCount; for
                  // example, MaxCount 3 expires on the third counted use. Without AllowRenewal,
                  // any count above zero expires it.
                  if (
                      (Policy.AllowRenewal && Counters.MaxCount <= Counters.CurrentCount) ||
                      (!Policy.AllowRenewal && Counters.CurrentCount > 0)) {

                      // NotifyExpiry picks between ExpiredNotified and plain Expired, and that
                      // status is then saved to the reported storage.
                      if (Policy != null && Policy.NotifyExpiry) {
                          LicenseMaintenance.IdleNotifier.GetInstance().SetStatus(
                          LicenseStates.LicenseStatus.ExpiredNotified);
                      } else {
                          LicenseMaintenance.IdleNotifier.GetInstance().SetStatus(
                          LicenseStates.LicenseStatus.Expired);
                      }

                      if (LicenseMaintenance.IdleNotifier.GetInstance().GetStorageKind() == Storage.StorageKind.HDD)
                          LicenseMaintenance.IdleNotifier.GetInstance().SaveStatusToDisk(
                          LicenseMaintenance.IdleNotifier.GetInstance().GetStatus());

                      if (LicenseMaintenance.IdleNotifier.GetInstance().GetStorageKind() == Storage.StorageKind.ExternalAssembly)
                          LicenseMaintenance.IdleNotifier.GetInstance().SaveStatusToAssembly(
                          LicenseMaintenance.IdleNotifier.GetInstance().GetStatus());

                      // The message, built from SupportUrl, is shown only when RememberKey is set;
                      // the exit below does not depend on it.
                      if (Policy.RememberKey) {

                          // Show message.
                          if (Policy.ExitOnFailure) {

                              if (LicenseKeyProvider.IsLicensed)
                                  LicenseKeyProvider.LicenseTimerHost.ReminderTimer = new Timer(new TimerCallback(
                                  new LicenseTimerHost().OnReminder), null, LicenseKeyProvider.LicenseLevel, 30000);

                              try {
                                  LicenseKeyProvider.EnableWindow(
                                  Process.GetCurrentProcess().MainWindowHandle, false);
                              } catch { }
                          }

                          String u = Policy.SupportUrl;
                          LicenseKeyProvider.ShowMessage(u);
                      }

                      // Exit code 1, attempted whenever ExitOnFailure is set, whether or not a
                      // message was shown.
                      if (Policy.ExitOnFailure) {
                          try {
                              LicenseKeyProvider.TerminateProcess(LicenseKeyProvider.GetCurrentProcess(), 1);
                          } catch { }
                      }
                  }

              } catch { }
          }

      }

      /// <summary>
      /// ReminderTimer is static so that the callback, which runs on a fresh instance, can still
      /// reach and dispose it.
      /// </summary>
      private class LicenseTimerHost {

          internal static Timer ReminderTimer;

          /// <summary>
          /// The timer is disposed first so that repeat firings stop, and then the process is ended
          /// with exit code 1.
          /// </summary>
          internal void OnReminder(Object e) {
              ReminderTimer.Dispose();
              try {
                  LicenseKeyProvider.TerminateProcess(LicenseKeyProvider.GetCurrentProcess(), 1);
              } catch { }
          }

      }

      private partial class TimeCheck {

          internal static LicenseKeyProvider.TimeCheck Instance;

          internal Timer CheckTimer;

          internal LicenseKeyProvider.UsageCounters Counters;

          private bool IsCounted;

          private LicenseKeyProvider.LicenseInfo Policy;

          private LicenseKeyProvider.LicenseRecord State;

          private Type ValidatorType;

          private byte[] KeyBytes;

          private byte[] ExtraBytes;

          public TimeCheck(LicenseKeyProvider.LicenseInfo e,
          LicenseKeyProvider.LicenseRecord u, Type v, byte[] w, byte[] x) {

              KeyBytes = new byte[0];
              ExtraBytes = new byte[0];

              Policy = e;
              State = u;
              ValidatorType = v;
              KeyBytes = w;
              ExtraBytes = x;
          }

          public void DisposeTimer() {
              if (CheckTimer != null)
                  CheckTimer.Dispose();
              Instance = null;
          }

          /// <summary>
          /// Everything runs under SyncRoot so that the stored record and the counters change
          /// together with the provider's other license work.
          /// </summary>
          internal void OnCheck(Object e) {

              String u;

              lock (LicenseKeyProvider.SyncRoot) {

                  // IssueDate only moves forward and is saved each time. If the clock is set back
                  // before the stored date, the stored date stays, so the time already used is not
                  // given back.
                  if (DateTime.Compare(DateTime.Now, State.IssueDate) >= 0) {
                      State.IssueDate = DateTime.Now;
                      LicenseKeyProvider.SaveLicense(ref State, ValidatorType, true, null);
                  }

                  // Nothing is counted until the stored date reaches NextCheckTime; before that
                  // each tick only refreshes IssueDate.
                  if (State.IssueDate >= Policy.NextCheckTime) {

                      if (!IsCounted) {
                          Counters.CurrentCount++;
                          IsCounted = true;
                      }

                      // Same limit rule as CounterCheck: a count at MaxCount with AllowRenewal, or
                      // any count above zero without it.
                      if ((Policy.AllowRenewal && Counters.MaxCount <= Counters.CurrentCount) ||
                      (!Policy.AllowRenewal && Counters.CurrentCount > 0)) {

                          try {

                              if (Policy != null && Policy.NotifyExpiry) {
                                  LicenseMaintenance.IdleNotifier.GetInstance().SetStatus(
                                  LicenseStates.LicenseStatus.ExpiredNotified);
                              } else {
                                  LicenseMaintenance.IdleNotifier.GetInstance().SetStatus(
                                  LicenseStates.LicenseStatus.Expired);
                              }

                              if (LicenseMaintenance.IdleNotifier.GetInstance().GetStorageKind() == Storage.StorageKind.HDD)
                                  LicenseMaintenance.IdleNotifier.GetInstance().SaveStatusToDisk(
                                  LicenseMaintenance.IdleNotifier.GetInstance().GetStatus());

                              if (LicenseMaintenance.IdleNotifier.GetInstance().GetStorageKind() == Storage.StorageKind.ExternalAssembly)
                                  LicenseMaintenance.IdleNotifier.GetInstance().SaveStatusToAssembly(
                                  LicenseMaintenance.IdleNotifier.GetInstance().GetStatus());

                              // The timer is stopped only once the limit is hit; before that the
                              // check keeps running on each tick.
                              CheckTimer.Dispose();

                              if (Policy.CheckNetwork) {

                                  u = Policy.SuccessMessage;
                                  // Placeholder text in SuccessMessage is replaced with
                                  // NextCheckTime and the current time, both formatted by
                                  // DateTime.ToString in the current culture.
                                  u = u.Replace(LicenseKeyProvider.LookupStrings.KeyEntry18,
                                  Policy.NextCheckTime.ToString());
                                  u = u.Replace(LicenseKeyProvider.LookupStrings.KeyEntry19,
                                  DateTime.Now.ToString());

                                  // Show message.
                                  if (Policy.ExitOnFailure) {
                                      // As in ReportFailure, a reminder timer makes sure the
                                      // process ends even if the message blocks.
                                      if (LicenseKeyProvider.IsLicensed)
                                          LicenseKeyProvider.LicenseTimerHost.ReminderTimer = new Timer(new TimerCallback(
                                          new LicenseTimerHost().OnReminder), null, LicenseKeyProvider.LicenseLevel, 30000);
                                      try {
                                          LicenseKeyProvider.EnableWindow(
                                          Process.GetCurrentProcess().MainWindowHandle, false);
                                      } catch { }
                                  }

                                  LicenseKeyProvider.ShowMessage(u);
                              }

                              if (Policy.ExitOnFailure) {
                                  try {
                                      LicenseKeyProvider.TerminateProcess(LicenseKeyProvider.GetCurrentProcess(), 1);
                                  } catch { }
                                  // Nothing remains to run once termination has been attempted.
                                  return;
                              }

                          } catch { }
                      }
                  }
              }
          }
      }
   }
}
