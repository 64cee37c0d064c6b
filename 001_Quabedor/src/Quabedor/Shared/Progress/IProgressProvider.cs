/*
 * Contract for sources that announce tasks to start and stop tracking through AddTask and
 * KillTask, and that can be aborted.
 */
using System;

namespace Quabedor.Shared.Progress
{
	public delegate void ProgressProviderEventHandler(object sender, ProgressProviderEventArgs e);

	public interface IProgressProvider
	{
		event ProgressProviderEventHandler AddTask;
		event ProgressProviderEventHandler KillTask;
		void Abort();
	}
}
