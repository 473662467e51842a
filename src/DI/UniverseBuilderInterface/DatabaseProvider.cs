using System.Collections.Generic;

namespace BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface
{
	/// <summary>
	/// A database of a CWM file, offered as a source of universes.
	/// </summary>
	public class DatabaseProvider
	{
		#region Member Variables

		private string m_szName;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the provider of the database of that name.
		/// </summary>
		public DatabaseProvider(string name)
		{
			m_szName = name;
		}

		#endregion

		#region Properties

		/// <summary>The database's name, as the CWM catalog gives it.</summary>
		public string Name
		{
			get { return m_szName; }
		}

		#endregion
	}

	/// <summary>
	/// The databases of a CWM file, in the file's order.
	/// </summary>
	public class DatabaseProviderCollection : List<DatabaseProvider>
	{
	}
}
