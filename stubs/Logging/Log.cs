// Stand-in for the logging library (BusinessObjects.Logging): category trace lines.
using System;
using System.Diagnostics;

namespace BusinessObjects.Logging
{
	/// <summary>
	/// Writes formatted lines to System.Diagnostics.Trace.
	/// </summary>
	public static class Log
	{
		/// <summary>
		/// Writes String.Format(format, args) under the category.
		/// </summary>
		public static void WriteLineForCategory(string category, string format, params object[] args)
		{
			Trace.WriteLine(String.Format(format, args), category);
		}
	}
}
