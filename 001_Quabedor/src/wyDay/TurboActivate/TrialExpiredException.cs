#pragma warning disable 1591

namespace wyDay.TurboActivate
{
	/// <summary>
	/// Adds no members; callers can catch it only by its type, distinct from other failures.
	/// </summary>
	public class TrialExpiredException : TurboActivateException
	{
	}
}
