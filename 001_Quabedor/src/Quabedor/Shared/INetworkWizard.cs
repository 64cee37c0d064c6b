/*
 * Contract for a wizard that edits a device's network settings. It covers login checking, wireless
 * authentication (WEP keys, WPA preshared key, EAP credentials and certificates) and IP
 * addressing. The login check, Apply and the validation methods all return void. Their outcomes
 * can therefore only reach the caller through WWAsyncResultEvent or through exceptions.
 */
using Quabedor.Shared.Async;

namespace Quabedor.Shared
{
	public interface INetworkWizard
	{
		event AsyncResultEventHandler WWAsyncResultEvent;

		string Model{get;}
		string Firmware{get;}
		string Name{get;}
		bool IsWireless{get;}
		IConnectionInfo ConnectionInfo{get;}
		string Password{get;set;}
		string Username{get;set;}
		void CheckNWLogin(string username, string password);
		void Apply();
		/// <summary>
		/// Pairs with ChangeConnectionToSerial; both switch the wizard between its two kinds of
		/// connection.
		/// </summary>
		void ChangeConnectionToNetwork();
		void ChangeConnectionToSerial();
		void ValidateWepKey(string key);
		void ValidateSSID(string ssid);
		void ValidatePresharedKey(string key);

		//Authentication
		string EAPType{get;set;}
		string WPAEnable{get;set;}
		string SSID{get;set;}
		string PresharedKey{get;set;}
		string WEPKey1{get;set;}
		string WEPKey2{get;set;}
		string WEPKey3{get;set;}
		string WEPKey4{get;set;}
		string ActiveWEPkey{get;set;}
		string EAP_Username{get;set;}
		string EAP_Password{get;set;}
		string InnerAuthentication{get;set;}
		string OuterName{get;set;}
		string ServerCommonName1{get;set;}
		string ServerCommonName2{get;set;}
		bool ValidateServerCertificate{get;set;}
		bool UseCurrentCertificate{get;set;}
		bool UseDefaultCertificate{get;set;}
		bool InstallNewCertificate{get;set;}
		/// <summary>
		/// Read-only, unlike CertificatePath and CertificatePassword, which callers can set.
		/// </summary>
		string CertificateInPrinter{get;}
		string CertificatePath{get;set;}
		string CertificatePassword{get;set;}

		//Communication
		string IPSelection{get;set;}
		string IPAddress{get;set;}
		string IPNetmask{get;set;}
		string IPDefaultRouter{get;set;}
		string IPNameServer{get;set;}

	}
}
