using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LicenseCheck
{
	internal partial class LicenseKeyProvider : LicenseProvider
	{
		internal partial class ActivationState
		{
			internal bool ParseLicense(byte[] byteLicense)
			{
				bool result;
				try
				{
					MemoryStream memoryStream = new MemoryStream(byteLicense);
					BinaryReader binaryReader = new BinaryReader(memoryStream);
					memoryStream.Position = 0L;
					byte[] array = binaryReader.ReadBytes(binaryReader.ReadInt32());
					byte[] bytes = binaryReader.ReadBytes((int)(memoryStream.Length - 4L - (long)array.Length));
					binaryReader.Close();
					string string2 = Encoding.Unicode.GetString(bytes, 0, bytes.Length);
					b0nqsk24vN.Clear();
					KuWuJKweZy.Clear();
					string[] array2 = string2.Split(new char[]
					{
						'|'
					});
					for (int i = 0; i < array2.Length / 2; i++)
					{
						string key;
						if ((key = array2[i * 2]) != null)
						{
							switch (key)
							{
							case "Authorized":
								this.KDwqeGNgFp = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "StartTime":
								this.WgiqW2h1JJ = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "EndTime":
								this.UJvqxv1tRp = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "ID":
								this.LLOqDtQ3PV = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "SpecificMac":
								this.NrLq2LKUuw = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "Brithday":
								this.dcwqkwtlSS = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "BuildTime":
								this.CI4q0LljJM = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "NextTime":
								this.BdiqVr4wcu = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "ExistDays":
								this.fmNqSv14WA = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "NoUpgradeDays":
								this.TyMqJEfbEc = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "MaxMachineCount":
								this.Dagql5dR72 = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "MinVersionNumber":
								this.XJ5qRDZbji = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "MaxMachineCountByDay":
								this.Ob1qIxKBJu = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "Relation":
								this.zArqih1adD = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "EndDataProcessCount":
								this.mOMqZ6crDy = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "ServerUploadedState":
								this.WDrqXto1La = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "ExpiredStartTime":
								this.KHKqPIlCpB = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "ExpiredEndTime":
								this.a5RqQch7QR = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "ExtendDays":
								this.q8bq83JWcq = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "MacAddress":
								this.eYdqH59QxF = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "Version":
								this.eZJqAP0HRt = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "CanTestMeasure":
								this.l0VqnNknl1 = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "LimitMac":
								this.GIgqpVDUlK = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "MachineType":
								this.UhTqLC5Ea8 = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGHardware":
								this.bCeqyLRktk = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "AreaName":
								this.JolqMAYslV = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "WGSoftware":
								this.VYqqfW1Ygw = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGComputerName":
								this.ytiqOj2Yla = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGSystemType":
								this.U4sq7Sh0a1 = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "WGOSVersion":
								this.L0mqtwWVL3 = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGOSArchitecture":
								this.ojtqd61yV1 = this.ParseDate(array2[i * 2 + 1]);
								break;
							case "WGSystemUUID":
								this.kvmqriyJ4s = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGSystemSKU":
								this.nRoq9sK7Qi = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "WGSystemFamily":
								this.YEJq5hUN68 = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGBIOSUUID":
								this.iLYqgMVio9 = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "WGBIOSInfo":
								this.yHKq46ZrRA = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGMainboardSerial":
								this.JBZqhG39xM = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "WGMainboardModel":
								this.TyVqCR8L3j = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGMainboardInfo":
								this.rSnqNYAYbY = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "WGMainboardVersion":
								this.jnxq396nWb = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGMainboardManufacturer":
								this.nuZqwIhvn0 = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGMainboardBIOSVersion":
								this.HEdqjsuL9A = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGMainboardChipset":
								this.beIqTiEvik = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGCPUSerial":
								this.ihSqcaDa3i = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGCPUVersion":
								this.MlaqUhL8cy = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGCPUInfo":
								this.gcPqY9wGHJ = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGMemorySerial":
								this.IxSqGRxyFa = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGMemoryModel":
								this.I7Zqzs3kUw = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGMemoryInfo":
								this.jMUum51Oqc = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGCDROMSerial":
								this.iWguapGNyO = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGCDROMModel":
								this.CcDuFLNGKW = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGCDROMInfo":
								this.CxAuBJ09Y2 = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGVideoCardSerial":
								this.jTku1aDvdx = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGVideoCardModel":
								this.Bf5uqodPnM = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGVideoCardInfo":
								this.VMju6ubOXF = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGDisplayModel":
								this.aWouoS2hKj = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGDisplayVersion":
								this.W5Kuu2vrCx = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGDisplayType":
								this.AefuEBESNW = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGDisplayManufacturer":
								this.mHIub8QNIs = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGMicrophoneModel":
								this.jmOuKDNNlD = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGMicrophoneVersion":
								this.SlouvyotOX = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGMicrophoneType":
								this.PPSusAh5CW = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGMicrophoneManufacturer":
								this.cOHu0qS3G8 = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGSoundCardSerial":
								this.huwuVA0Epn = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGSoundCardModel":
								this.O0sueJH87q = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGSoundCardInfo":
								this.QWEuW0yB36 = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGHardDiskSerial":
								this.hRdukyBLjw = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "WGHardDiskModel":
								this.hbquxp45gH = this.ParseFlag(array2[i * 2 + 1]);
								break;
							case "WGHardDiskInfo":
								this.B93uDkhHQn = this.ParseInt(array2[i * 2 + 1]);
								break;
							case "DateNumEncrypt":
								this.o2eu2eJDcY = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "Remark":
								this.JQ9uS8MyFn = this.ParseBase64String(array2[i * 2 + 1]);
								break;
							case "LocalRemark":
							{
								string text = this.ParseBase64String(array2[i * 2 + 1]);
								string[] array3 = text.Split(new char[]
								{
									'|'
								});
								for (int j = 0; j < array3.Length / 2; j++)
								{
									KuWuJKweZy.Add(array3[j * 2].Replace("|1", "|"), array3[j * 2 + 1].Replace("|1", "|"));
								}
								break;
							}
							}
						}
					}
					if (this.ytiqOj2Yla || this.L0mqtwWVL3 || this.kvmqriyJ4s || this.YEJq5hUN68 || this.yHKq46ZrRA || this.TyVqCR8L3j)
					{
						this.jnxq396nWb = false;
					}
				}
				catch
				{
					result = false;
					return result;
				}
				result = true;
				return result;
			}
			internal bool ParseFlag(string str)
			{
				bool result;
				if (str == "True")
				{
					result = true;
					return result;
				}
				result = false;
				return result;
			}
			internal int ParseInt(string str)
			{
				return Convert.ToInt32(str);
			}
			internal string ParseBase64String(string str)
			{
				string result;
				if (str.Length != 0)
				{
					byte[] bytes = Convert.FromBase64String(str);
					result = Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
				}
				else
				{
					result = "";
				}
				return result;
			}
			internal DateTime ParseDate(string str)
			{
				string s = str.Substring(0, 4);
				string s2 = str.Substring(4, 2);
				string s3 = str.Substring(6, 2);
				return new DateTime(Convert.ToInt32(s), Convert.ToInt32(s2), Convert.ToInt32(s3));
			}
			internal static bool AlwaysEnabled()
			{
				return true;
			}
			internal static bool AlwaysDisabled()
			{
				return false;
			}
		}
		internal class LicenseActivator
		{
			private LicenseKeyProvider.ActivationService activationClient;
			public LicenseActivator(string url)
			{
				this.activationClient = new LicenseKeyProvider.ActivationService(url);
			}
			public byte[] ActivateLicense(byte[] license)
			{
				return this.activationClient.Activate(license);
			}
		}
		[DesignerCategory("code")]
		[WebServiceBinding(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/")]
		[DebuggerStepThrough]
		[GeneratedCode("wsdl", "2.0.50727.42")]
		internal class ActivationService : SoapHttpClientProtocol
		{
			private SendOrPostCallback activateCompletedCallback;
			private LicenseKeyProvider.ActivateCompletedHandler activateCompletedHandler;
			public ActivationService(string url)
			{
				this.Url = url;
			}
			public event LicenseKeyProvider.ActivateCompletedHandler ActivateCompleted
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					this.activateCompletedHandler += value;
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					this.activateCompletedHandler -= value;
				}
			}
			[SoapDocumentMethod("http://tempuri.org/Activate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
			[return: XmlElement(DataType = "base64Binary")]
			public byte[] Activate([XmlElement(DataType = "base64Binary")] byte[] license)
			{
				return (byte[])this.Invoke("Activate", new object[]
				{
					license
				})[0];
			}
			public IAsyncResult BeginActivate(byte[] license, AsyncCallback callback, object asyncState)
			{
				return this.BeginInvoke("Activate", new object[]
				{
					license
				}, callback, asyncState);
			}
			public byte[] EndActivate(IAsyncResult asyncResult)
			{
				return (byte[])this.EndInvoke(asyncResult)[0];
			}
			public void ActivateAsync(byte[] license)
			{
				this.ActivateAsync(license, null);
			}
			public void ActivateAsync(byte[] license, object userState)
			{
				if (this.activateCompletedCallback == null)
				{
					this.activateCompletedCallback = new SendOrPostCallback(this.OnActivateCompleted);
				}
				this.InvokeAsync("Activate", new object[]
				{
					license
				}, this.activateCompletedCallback, userState);
			}
			private void OnActivateCompleted(object arg)
			{
				if (this.activateCompletedHandler != null)
				{
					InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
					this.activateCompletedHandler(this, new LicenseKeyProvider.ActivateCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
				}
			}
			public void CancelActivateAsync(object userState)
			{
				this.CancelAsync(userState);
			}
		}
		[DebuggerStepThrough]
		[GeneratedCode("wsdl", "2.0.50727.42")]
		[DesignerCategory("code")]
		internal class ActivateCompletedEventArgs : AsyncCompletedEventArgs
		{
			private object[] results;
			internal ActivateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
			{
				this.results = results;
			}
			[SpecialName]
			public byte[] LicenseData()
			{
				base.RaiseExceptionIfNecessary();
				return (byte[])this.results[0];
			}
		}
	}
}
