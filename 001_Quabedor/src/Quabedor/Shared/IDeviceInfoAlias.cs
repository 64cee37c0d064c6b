/*
 * Adds a check for whether an alias can be made for a firmware.
 */
namespace Quabedor.Shared
{
	public interface IDeviceInfoAlias : IDeviceInfo
	{
		bool CanCreateAlias(string firmware);
	}
}
