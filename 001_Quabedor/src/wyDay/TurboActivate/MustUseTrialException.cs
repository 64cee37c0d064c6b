/*
 * A bare TurboActivateException subtype; its type alone carries the meaning, with no extra data.
 */
#pragma warning disable 1591

namespace wyDay.TurboActivate
{
	public class MustUseTrialException : TurboActivateException
	{
	}
}
