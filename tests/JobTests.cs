/*
 * Runs a Job through Execute and records each StatusUpdate it has raised by the time Execute
 * returns. Work that returns gives Running and then Success with an empty Error. Work that throws
 * gives Running and then Error with the exception's message, and Execute itself does not throw.
 */
using System;
using System.Collections.Generic;
using BusinessObjects.Bridges.Plugin.Common.Tools;
using Xunit;

namespace PluginTests
{
	public class JobTests
	{
		private static List<Job.StatusUpdateEventArgs> Run(Job.FunctionToThread work)
		{
			var events = new List<Job.StatusUpdateEventArgs>();
			Job job = new Job("test", work);
			job.StatusUpdate += (sender, e) => events.Add(e);
			job.Execute();
			return events;
		}

		[Fact]
		public void ReportsRunningThenSuccess()
		{
			var events = Run(() => { });

			Assert.Equal(new[] { Job.eStatus.Running, Job.eStatus.Success }, events.ConvertAll(e => e.Status).ToArray());
			Assert.Equal("", events[1].Error);
		}

		[Fact]
		public void ReportsErrorWithTheExceptionMessage()
		{
			var events = Run(() => { throw new InvalidOperationException("disk full"); });

			Assert.Equal(new[] { Job.eStatus.Running, Job.eStatus.Error }, events.ConvertAll(e => e.Status).ToArray());
			Assert.Equal("disk full", events[1].Error);
		}
	}
}
