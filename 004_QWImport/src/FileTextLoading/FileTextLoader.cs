/*
 * Reads an entire text file into a single string for callers of TextLoader, validating licenses
 * when created.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using TextLoading;

namespace FileTextLoading
{
	/// <summary>
	/// Summary description for FileTextLoader.
	/// </summary>
    [LicenseProviderAttribute(typeof(ComponentLicense))]
    internal class FileTextLoader : TextLoader
	{
		public FileTextLoader()
		{
			LicenseManager.Validate(typeof(FileTextLoader));
		}

		public override string ReadText(string path)
		{
			// File.OpenText decodes as UTF-8, and ReadToEnd returns an empty string for an empty
			// file.
			StreamReader streamReader = File.OpenText(path);
			string content = streamReader.ReadToEnd();
			streamReader.Close();
			return content;
		}
	
	}
}
