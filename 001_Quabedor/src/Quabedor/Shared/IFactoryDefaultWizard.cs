/*
 * Contract for a wizard that checks login and resets a device to factory defaults, optionally
 * keeping connection settings, and reports through an event.
 */
using Quabedor.Shared.Async;
using Quabedor.Shared;

namespace Quabedor.Shared
{
	public interface IFactoryDefaultWizard
	{
		event AsyncResultEventHandler FactoryDefaultWizardResultEvent;

		string Model{get;}
		string Firmware{get;}
		string Name{get;}
		void CheckFactoryDefaultLogin(string username, string password);
		bool KeepConnectionRelatedSettings{set;}
		void SetFactoryDefault();
		void Abort();
	}

}
