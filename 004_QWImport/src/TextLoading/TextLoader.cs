/*
 * Abstract base for text loaders: each subclass supplies ReadText, and every instance first passes
 * a license check.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TextLoading
{
	/// <summary>
	/// Summary description for TextLoader.
	/// </summary>
    [LicenseProviderAttribute(typeof(ComponentLicense))]
	internal abstract class TextLoader
	{
		protected TextLoader()
		{
			LicenseManager.Validate(typeof(TextLoader));
		}

		public abstract string ReadText(string path);
	}
}
