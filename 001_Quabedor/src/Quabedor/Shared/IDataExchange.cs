/*
 * Contract for exporting data to a string and importing it from a path.
 */
namespace Quabedor.Shared
{
	public interface IDataExchange
	{
		bool CanExport();
		bool CanImport(string path);
		string Export();
		void Import(string path);
	}

}
