/*
 * Loads a file's whole contents as one string through the TextLoader contract, with a license
 * check at construction.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using TextLoading;

namespace FileStringLoading
{
	/// <summary>
	/// Summary description for FileStringLoader.
	/// </summary>
    [LicenseProviderAttribute(typeof(ComponentLicense))]
    internal class FileStringLoader : TextLoader
	{
		public FileStringLoader()
		{
			// Runs after the base constructor's check, so both TextLoader and this type must pass
			// licensing.
			LicenseManager.Validate(typeof(FileStringLoader));
		}

		public override string ReadText(string path)
		{
			StreamReader streamReader = File.OpenText(path);
			string content = streamReader.ReadToEnd();
			streamReader.Close();
			return content;
		}
	
	}
}
