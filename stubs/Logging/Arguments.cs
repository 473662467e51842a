// Stand-in for the bridges' argument parser (BusinessObjects.Bridges.Common.Parser): the named
// values of a connection string.
using System;
using System.Collections.Generic;

namespace BusinessObjects.Bridges.Common.Parser
{
	/// <summary>
	/// Parses "Name=value;Other=x": entries are separated by ';' and split at their first '=';
	/// names and values are trimmed and names compared without case. An entry without '=' is
	/// ignored; of a name given twice the last value counts.
	/// </summary>
	public class Arguments
	{
		#region Member Variables

		private Dictionary<string, string> m_values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		#endregion

		#region Constructors

		/// <summary>
		/// Parses the string; null gives no values.
		/// </summary>
		public Arguments(string arguments)
		{
			if (arguments == null)
			{
				return;
			}
			foreach (string entry in arguments.Split(';'))
			{
				int equals = entry.IndexOf('=');
				if (equals > 0)
				{
					m_values[entry.Substring(0, equals).Trim()] = entry.Substring(equals + 1).Trim();
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The value of the name, or null when the string does not give it.
		/// </summary>
		public string this[string name]
		{
			get
			{
				string value;
				return m_values.TryGetValue(name, out value) ? value : null;
			}
		}

		#endregion
	}
}
