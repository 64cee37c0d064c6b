/*
 * Contract for a progress task with a value range, a completion flag, a read-only percentage, an
 * owning ProgressManager and a free-form Tag.
 */
using System;

namespace Quabedor.Shared.Progress
{
	public interface ITask
	{
		string Description
		{
			get; set;
		}

		long MinValue
		{
			get; set;
		}

		long MaxValue
		{
			get; set;
		}

		bool Completed
		{
			get;
			set;
		}

		int PercentageCompleted
		{
			get;
		}

		long Value
		{
			get;
			set;
		}

		ProgressManager ProgressManager
		{
			get;
		}

		object Tag
		{
			get; set;
		}

		void Abort();
	}
}
