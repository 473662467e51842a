// Stand-in for the bridges' log console (BusinessObjects.Bridges.Common.Log): messages for the
// host's log panes.
using System;

namespace BusinessObjects.Bridges.Common.Log
{
	/// <summary>
	/// The kind of a log message.
	/// </summary>
	public enum MessageType
	{
		/// <summary>An error.</summary>
		Error
	}

	/// <summary>
	/// The log pane a message is meant for.
	/// </summary>
	public enum Pane
	{
		/// <summary>The debugging pane.</summary>
		PaneDebug
	}

	/// <summary>
	/// Writes log messages to the standard error stream, one line each: "pane type: message".
	/// </summary>
	public static class LogConsole
	{
		/// <summary>
		/// Writes the message with its type and pane.
		/// </summary>
		public static void WriteMessage(string message, MessageType type, Pane pane)
		{
			Console.Error.WriteLine("{0} {1}: {2}", pane, type, message);
		}
	}
}
