/*
 * Internal string constants name five mode codes, one of them the empty string.
 */
namespace QuizApi.Codes
{
	internal class ModeCodes
	{
		public const string TextMode = "mt";

		public const string SingleMode = "s";

		public const string PageMode = "p";

		public const string PageCountMode = "pc";

		public const string EmptyMode = "";
	}
}
