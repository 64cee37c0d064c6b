/*
 * Contract for a firmware update wizard that holds credentials and a firmware file path, starts
 * the update, and reports outcomes through UpdateFirmwareAsyncResultEvent.
 */
using Quabedor.Shared.Async;

namespace Quabedor.Shared
{
	public interface IFWWizard
	{
		event AsyncResultEventHandler UpdateFirmwareAsyncResultEvent;

		string Model{get;}
		string Firmware{get;}
		string Name{get;}
		IConnectionInfo ConnectionInfo{get;}
		string FirmwareFile{get;set;}
 
		void UpdateFirmware();
		void CheckFWLogin(string username, string password);
		string Username{get;set;}
		string Password{get;set;}
		string GetFirmwareVersion(string FirmwareFile);
	}

}
