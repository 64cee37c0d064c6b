namespace Licensing2
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using StringLookup;

    internal partial class LicenseKeyProvider
    {
        internal partial class LicenseInfo
        {
            private static readonly int[] SettingKeyIds =
            {
                9254, 9298, 9332, 9374, 9402, 9422, 9444, 9466, 9492, 9520,
                9530, 9540, 9552, 9560, 9584, 9610, 9636, 9646, 9668, 9696,
                9716, 9746, 9780, 9814, 9838, 9882, 9914, 9952, 9984, 10028,
                10060, 10104, 10128, 10164, 10182, 10212, 10236, 10272, 10294, 10328,
                10344, 10392, 10446, 10472, 10506, 10554, 10580, 10606, 10644, 10690,
                10726, 10756, 10780, 10820, 10860, 10904, 10936, 10974, 11012, 11062,
                11120, 11168, 11210, 11246, 11298, 11354, 11406, 11450, 11480, 11524,
                11568, 11594
            };

            internal bool ParseLicense(byte[] data)
            {
                try
                {
                    MemoryStream stream = new MemoryStream(data);
                    BinaryReader reader = new BinaryReader(stream);
                    stream.Position = 0L;
                    byte[] signature = reader.ReadBytes(reader.ReadInt32());
                    byte[] payload = reader.ReadBytes((int)(stream.Length - 4L - signature.Length));
                    reader.Close();
                    string text = Encoding.Unicode.GetString(payload, 0, payload.Length);
                    ActivationHistory.Clear();
                    Cache.Clear();
                    string[] parts = text.Split('|');
                    for (int i = 0; i < parts.Length / 2; i++)
                    {
                        string key = parts[i * 2];
                        if (key == null)
                        {
                            continue;
                        }
                        if (IntegrityGuard.ValueLookup == null)
                        {
                            Dictionary<string, int> lookup = new Dictionary<string, int>(72);
                            for (int k = 0; k < SettingKeyIds.Length; k++)
                            {
                                lookup.Add(KeyValidator.GetString(SettingKeyIds[k]), k);
                            }
                            IntegrityGuard.ValueLookup = lookup;
                        }
                        int index;
                        if (!IntegrityGuard.ValueLookup.TryGetValue(key, out index))
                        {
                            continue;
                        }
                        string value = parts[i * 2 + 1];
                        switch (index)
                        {
                            case 0: AutoRenew = ParseBool(value); break;
                            case 1: StrictMode = ParseBool(value); break;
                            case 2: ServerUrl = DecodeString(value); break;
                            case 3: ProxyAddress = DecodeString(value); break;
                            case 4: UseProxy = ParseBool(value); break;
                            case 5: AllowOffline = ParseBool(value); break;
                            case 6: ShowReminders = ParseBool(value); break;
                            case 7: EnableLogging = ParseBool(value); break;
                            case 8: ValidateOnStart = ParseBool(value); break;
                            case 9: CheckClock = ParseBool(value); break;
                            case 10: AllowTrialReset = ParseBool(value); break;
                            case 11: CacheResults = ParseBool(value); break;
                            case 12: EncryptStore = ParseBool(value); break;
                            case 13: RequireSignature = ParseBool(value); break;
                            case 14: NotifyExpiry = ParseBool(value); break;
                            case 15: ContactEmail = DecodeString(value); break;
                            case 16: AllowSharing = ParseBool(value); break;
                            case 17: ReportUsage = ParseBool(value); break;
                            case 18: AllowRemote = ParseBool(value); break;
                            case 19: AllowLocal = ParseBool(value); break;
                            case 20: TrialMessage = DecodeString(value); break;
                            case 21: ShowDialog = ParseBool(value); break;
                            case 22: TrialWarningDays = ParseInt(value); break;
                            case 23: DefaultEdition = DecodeString(value); break;
                            case 24: MaxRetries = ParseInt(value); break;
                            case 25: RetryDelaySeconds = ParseInt(value); break;
                            case 26: AllowDebug = ParseBool(value); break;
                            case 27: AllowVirtualMachine = ParseBool(value); break;
                            case 28: GracePeriodDays = ParseInt(value); break;
                            case 29: AllowTerminalServer = ParseBool(value); break;
                            case 30: NextCheckTime = ParseDate(value); break;
                            case 31: IsCheckDue = ParseBool(value); break;
                            case 32: CacheLifetimeMinutes = ParseInt(value); break;
                            case 33: CompressCache = ParseBool(value); break;
                            case 34: ConnectTimeoutSeconds = ParseInt(value); break;
                            case 35: KeepAlive = ParseBool(value); break;
                            case 36: ReadTimeoutSeconds = ParseInt(value); break;
                            case 37: ForceOnline = ParseBool(value); break;
                            case 38: Revision = ParseInt(value); break;
                            case 39: HasRevoked = ParseBool(value); break;
                            case 40: AllowRenewal = ParseBool(value); break;
                            case 41: LogErrors = ParseBool(value); break;
                            case 42: NotifyUser = ParseBool(value); break;
                            case 43: NotifyAdmin = ParseBool(value); break;
                            case 44: AllowCopy = ParseBool(value); break;
                            case 45: AllowMove = ParseBool(value); break;
                            case 46: CheckNetwork = ParseBool(value); break;
                            case 47: Verbose = ParseBool(value); break;
                            case 48: AutoUpdate = ParseBool(value); break;
                            case 49: UseCertificate = ParseBool(value); break;
                            case 50: UseTls = ParseBool(value); break;
                            case 51: AllowBackdate = ParseBool(value); break;
                            case 52: ShowDetails = ParseBool(value); break;
                            case 53: AllowTransfer = ParseBool(value); break;
                            case 54: AllowReinstall = ParseBool(value); break;
                            case 55: RememberKey = ParseBool(value); break;
                            case 56: ErrorMessage = DecodeString(value); break;
                            case 57: SuccessMessage = DecodeString(value); break;
                            case 58: ExpiredMessage = DecodeString(value); break;
                            case 59: RevokedMessage = DecodeString(value); break;
                            case 60: OfflineMessage = DecodeString(value); break;
                            case 61: InfoMessage = DecodeString(value); break;
                            case 62: PurchaseUrl = DecodeString(value); break;
                            case 63: HelpUrl = DecodeString(value); break;
                            case 64: ActivationUrl = DecodeString(value); break;
                            case 65: DeactivationUrl = DecodeString(value); break;
                            case 66: SupportUrl = DecodeString(value); break;
                            case 67: IsEnabled = ParseBool(value); break;
                            case 68: LicenseTermDays = ParseInt(value); break;
                            case 69: LastError = DecodeString(value); break;
                            case 70: ProductName = DecodeString(value); break;
                            case 71:
                                string entries = DecodeString(value);
                                string[] entryParts = entries.Split('|');
                                for (int e = 0; e < entryParts.Length / 2; e++)
                                {
                                    Cache.Add(
                                        entryParts[e * 2].Replace(KeyValidator.GetString(11624), KeyValidator.GetString(6636)),
                                        entryParts[e * 2 + 1].Replace(KeyValidator.GetString(11624), KeyValidator.GetString(6636)));
                                }
                                break;
                        }
                    }
                    if (AllowVirtualMachine | AllowTerminalServer | IsCheckDue | CompressCache | KeepAlive | ForceOnline)
                    {
                        HasRevoked = false;
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }

            internal bool ParseBool(string value)
            {
                return value == KeyValidator.GetString(3010);
            }

            internal int ParseInt(string value)
            {
                return Convert.ToInt32(value);
            }

            internal string DecodeString(string value)
            {
                if (value.Length != 0)
                {
                    byte[] bytes = Convert.FromBase64String(value);
                    return Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
                }
                return "";
            }

            internal DateTime ParseDate(string value)
            {
                string year = value.Substring(0, 4);
                string month = value.Substring(4, 2);
                string day = value.Substring(6, 2);
                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }

            internal static bool AlwaysValid()
            {
                return true;
            }

            internal static bool NeverValid()
            {
                return false;
            }
        }

        internal class LicenseClient
        {
            private object service;

            public LicenseClient(string url)
            {
                service = new ActivationService(url);
            }

            public byte[] ActivateLicense(byte[] license)
            {
                return ((ActivationService)service).Activate(license);
            }
        }

        [DebuggerStepThrough]
        [WebServiceBinding(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/")]
        [DesignerCategory("code")]
        [GeneratedCode("wsdl", "2.0.50727.42")]
        internal class ActivationService : SoapHttpClientProtocol
        {
            private SendOrPostCallback activateCompletedCallback;

            public ActivationService(string url)
            {
                this.Url = url;
            }

            public event ActivationCompletedEventHandler ActivateCompleted;

            [SoapDocumentMethod("http://tempuri.org/Activate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            [return: XmlElement(DataType = "base64Binary")]
            public byte[] Activate([XmlElement(DataType = "base64Binary")] byte[] license)
            {
                object[] results = Invoke(KeyValidator.GetString(11640), new object[] { license });
                return (byte[])results[0];
            }

            public IAsyncResult BeginActivate(byte[] license, AsyncCallback callback, object asyncState)
            {
                return BeginInvoke(KeyValidator.GetString(11640), new object[] { license }, callback, asyncState);
            }

            public byte[] EndActivate(IAsyncResult asyncResult)
            {
                object[] results = EndInvoke(asyncResult);
                return (byte[])results[0];
            }

            public void ActivateAsync(byte[] license)
            {
                ActivateAsync(license, null);
            }

            public void ActivateAsync(byte[] license, object userState)
            {
                if (activateCompletedCallback == null)
                {
                    activateCompletedCallback = new SendOrPostCallback(OnActivateCompleted);
                }
                InvokeAsync(KeyValidator.GetString(11640), new object[] { license }, activateCompletedCallback, userState);
            }

            private void OnActivateCompleted(object arg)
            {
                ActivationCompletedEventHandler handler = ActivateCompleted;
                if (handler != null)
                {
                    InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                    handler(this, new ActivationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            public new void CancelAsync(object userState)
            {
                base.CancelAsync(userState);
            }
        }

        [DesignerCategory("code")]
        [GeneratedCode("wsdl", "2.0.50727.42")]
        [DebuggerStepThrough]
        internal class ActivationCompletedEventArgs : AsyncCompletedEventArgs
        {
            private object[] results;

            internal ActivationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
                : base(exception, cancelled, userState)
            {
                this.results = results;
            }

            public byte[] Result
            {
                get
                {
                    RaiseExceptionIfNecessary();
                    return (byte[])results[0];
                }
            }
        }

        private partial class ExpiryGuard
        {
            internal static Timer CheckTimer;
            private static bool initialized;
            private static object syncLock;
        }
    }
}
