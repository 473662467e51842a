// Stand-in for the designer program (BusinessObjects.Bridges.Common.DesignerSdkWrapper): a designer
// working over one folder on disk. Its universes are kept in <folder>/Universes, and its
// connections are read from <folder>/connections.txt, one connection a line:
//     name|type|network layer|database engine
// where type is personal, shared or secured; blank lines and lines starting with # are skipped.
using System;
using System.Collections.Generic;
using System.IO;

namespace BusinessObjects.Bridges.Common.DesignerSdkWrapper
{
	/// <summary>
	/// A designer over a folder: the universe folder and the connection file live in it.
	/// </summary>
	public class Designer : IDesignerSdkWrapper
	{
		#region Member Variables

		private string m_folder;
		private bool m_visible = true;
		private bool m_interactive = true;
		private Connections m_connections;

		#endregion

		#region Constructors

		/// <summary>
		/// Opens the designer over the folder and reads its connections.
		/// </summary>
		public Designer(string folder)
		{
			m_folder = folder;
			m_connections = new Connections(readConnections(Path.Combine(folder, "connections.txt")));
		}

		#endregion

		#region IDesignerSdkWrapper

		/// <summary>Whether the designer's window is shown.</summary>
		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; }
		}

		/// <summary>Whether the user may work in the designer.</summary>
		public bool Interactive
		{
			get { return m_interactive; }
			set { m_interactive = value; }
		}

		/// <summary>The connections read from connections.txt.</summary>
		public Connections Connections
		{
			get { return m_connections; }
		}

		/// <summary>
		/// The universe folder is &lt;folder&gt;/Universes, created when missing.
		/// </summary>
		public string GetInstallDirectory(DsDirectoryID id)
		{
			string path = Path.Combine(m_folder, "Universes");
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// Creates an empty universe on one of the designer's connections.
		/// </summary>
		public Universe CreateUniverse(string name, string connection)
		{
			if (m_connections[connection] == null)
			{
				throw new Exception("The connection '" + connection + "' is not defined in the designer.");
			}
			return new Universe(name, connection);
		}

		/// <summary>
		/// Opens the universe kept in the file.
		/// </summary>
		public Universe OpenUniverse(string path)
		{
			return Universe.Load(path);
		}

		#endregion

		#region Internals

		private static List<Connection> readConnections(string file)
		{
			List<Connection> list = new List<Connection>();
			if (!File.Exists(file))
			{
				return list;
			}
			foreach (string rawLine in File.ReadAllLines(file))
			{
				string line = rawLine.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] fields = line.Split('|');
				if (fields.Length != 4)
				{
					throw new Exception("The line '" + line + "' of " + file + " is not name|type|network layer|database engine.");
				}
				list.Add(new Connection(fields[0].Trim(), parseType(fields[1].Trim(), file), fields[2].Trim(), fields[3].Trim()));
			}
			return list;
		}

		private static DsConnectionType parseType(string type, string file)
		{
			switch (type.ToLowerInvariant())
			{
				case "personal": return DsConnectionType.dsPersonalConnection;
				case "shared": return DsConnectionType.dsSharedConnection;
				case "secured": return DsConnectionType.dsSecured;
				default: throw new Exception("The connection type '" + type + "' of " + file + " is not personal, shared or secured.");
			}
		}

		#endregion
	}
}
