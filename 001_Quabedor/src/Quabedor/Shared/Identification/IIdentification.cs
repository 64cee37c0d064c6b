/*
 * Contract that pairs device info with the queries used to identify it.
 */
namespace Quabedor.Shared.Identification
{
	public interface IIdentification
	{
		IDeviceInfo DeviceInfo{get;}
		IdentificationQuerySet QuerySet{get;}
		HelloQuery HelloQuery{get;}
	}
}
