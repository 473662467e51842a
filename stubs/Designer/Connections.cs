// Stand-in for the designer program's connection list (BusinessObjects.Bridges.Common.DesignerSdkWrapper):
// the connections that a universe can be built on.
using System.Collections.Generic;

namespace BusinessObjects.Bridges.Common.DesignerSdkWrapper
{
	/// <summary>
	/// One connection of the designer.
	/// </summary>
	public class Connection
	{
		#region Member Variables

		private string m_name;
		private DsConnectionType m_type;
		private string m_networkLayer;
		private string m_databaseEngine;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a connection with its name, kind, network layer and database engine.
		/// </summary>
		public Connection(string name, DsConnectionType type, string networkLayer, string databaseEngine)
		{
			m_name = name;
			m_type = type;
			m_networkLayer = networkLayer;
			m_databaseEngine = databaseEngine;
		}

		#endregion

		#region Properties

		/// <summary>The name universes refer to the connection by.</summary>
		public string Name { get { return m_name; } }

		/// <summary>The kind of connection.</summary>
		public DsConnectionType Type { get { return m_type; } }

		/// <summary>The middleware the connection goes through, e.g. "ODBC".</summary>
		public string NetworkLayer { get { return m_networkLayer; } }

		/// <summary>The database product behind the connection, e.g. "Oracle 10".</summary>
		public string DatabaseEngine { get { return m_databaseEngine; } }

		#endregion
	}

	/// <summary>
	/// The designer's connections, found by name or by a position counted from 1.
	/// </summary>
	public class Connections
	{
		#region Member Variables

		private List<Connection> m_connections = new List<Connection>();

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the list over the given connections.
		/// </summary>
		public Connections(IEnumerable<Connection> connections)
		{
			m_connections.AddRange(connections);
		}

		#endregion

		#region Properties

		/// <summary>The number of connections.</summary>
		public int Count { get { return m_connections.Count; } }

		/// <summary>The connection at a position from 1 to Count.</summary>
		public Connection this[int index] { get { return m_connections[index - 1]; } }

		/// <summary>The connection of that name, or null when there is none.</summary>
		public Connection this[string name]
		{
			get
			{
				foreach (Connection connection in m_connections)
				{
					if (connection.Name == name)
					{
						return connection;
					}
				}
				return null;
			}
		}

		#endregion
	}
}
