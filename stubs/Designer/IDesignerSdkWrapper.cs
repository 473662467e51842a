// Stand-in for the designer program's automation interface (BusinessObjects.Bridges.Common.DesignerSdkWrapper):
// what the plug-in asks of the running designer: its window state, its connections, its folders,
// and the universes it creates and opens.
namespace BusinessObjects.Bridges.Common.DesignerSdkWrapper
{
	/// <summary>
	/// The kinds of connection the designer knows.
	/// </summary>
	public enum DsConnectionType
	{
		/// <summary>Kept for one user only.</summary>
		dsPersonalConnection,
		/// <summary>Shared by the users of one machine or folder.</summary>
		dsSharedConnection,
		/// <summary>Kept in the repository, with its rights.</summary>
		dsSecured
	}

	/// <summary>
	/// The folders of the designer that GetInstallDirectory gives.
	/// </summary>
	public enum DsDirectoryID
	{
		/// <summary>The folder where the designer keeps its universes.</summary>
		dsUniverseDirectory
	}

	/// <summary>
	/// The running designer, as the plug-in drives it.
	/// </summary>
	public interface IDesignerSdkWrapper
	{
		/// <summary>Whether the designer's window is shown.</summary>
		bool Visible { get; set; }

		/// <summary>Whether the user may work in the designer.</summary>
		bool Interactive { get; set; }

		/// <summary>The connections defined in the designer.</summary>
		Connections Connections { get; }

		/// <summary>
		/// Returns the full path of one of the designer's folders.
		/// </summary>
		string GetInstallDirectory(DsDirectoryID id);

		/// <summary>
		/// Creates a new, empty universe on a connection of the designer; it is written to disk
		/// only by Universe.Save. Throws when the connection is not defined.
		/// </summary>
		Universe CreateUniverse(string name, string connection);

		/// <summary>
		/// Opens the universe kept in the given file. Throws when the file is missing or is not a
		/// universe.
		/// </summary>
		Universe OpenUniverse(string path);
	}
}
