/*
 * Adds no members, so a base TurboActivateException catch also catches this case.
 */
#pragma warning disable 1591

namespace wyDay.TurboActivate
{
	public class NoMoreTrialsAllowedException : TurboActivateException
	{
	}
}
