/*
 * Describes a device type by platform, model, firmware and image, and creates IDevice instances
 * for a data path, with or without a connection.
 */
using System.Drawing;

namespace Quabedor.Shared
{
	public interface IDeviceInfo
	{
		string GetPlatform();
		string GetAlias();
		string GetFirmware();
		string description{get;}
		Image Image{get;}
		string Firmware{get;}
		string Model{get;}
		string DeviceId{get;}
		IDevice CreateDevice(string dataPath, IDeviceInfo deviceInfo);
		IDevice CreateDevice(string dataPath, IDeviceInfo deviceInfo, IConnectionInfo connectionInfo);
		object GetObject();
	}
}
