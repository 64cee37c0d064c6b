/*
 * Both accessors call SessionFactory.RgqsYuAxtY on every use, and the state accessor then reads
 * FgjKyaTLDO from its result.
 */
namespace Integrity
{
	internal static class IntegrityGuard
	{
		public static SessionContext CurrentSession()
		{
			return SessionFactory.RgqsYuAxtY();
		}

		public static SessionState CurrentSessionState()
		{
			return SessionFactory.RgqsYuAxtY().FgjKyaTLDO();
		}
	}
}
