/*
 * Contract for a wizard that prints two label batches; PrintBatch2 and SetValues take a selection
 * index, and results arrive via ResultEvent.
 */
using Quabedor.Shared.Async;

namespace Quabedor.Shared
{
	public interface IPQWizard
	{
		event AsyncResultEventHandler ResultEvent;
		string Model {get;}
		string Firmware {get;}
		int LabelsInBatch1 {get;}
		int LabelsInBatch2 {get;}
		string [] CurrentMediaSettings {get;}
		void PrintBatch1();
		void PrintBatch2(int selection);
		void Abort();
		void SetValues(int selection);
	}
}
