/*
 * Declares a member-less TurboActivateException subclass, so a catch can single out this
 * condition.
 */
#pragma warning disable 1591

namespace wyDay.TurboActivate
{
	public class MustSpecifyTrialTypeException : TurboActivateException
	{
	}
}
