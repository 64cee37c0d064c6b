/*
 * Adds nothing to TurboActivateException, so callers can only tell this failure apart by catching
 * its type.
 */
#pragma warning disable 1591

namespace wyDay.TurboActivate
{
	public class BrokenWMIException : TurboActivateException
	{
	}
}
