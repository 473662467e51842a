using System.IO;

namespace BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface
{
	/// <summary>
	/// The plug-in's default folders, beside its assembly: SourceFiles for the CWM files,
	/// ReferenceFiles for the reference files of the universes, ParamFiles for the parameter
	/// files, and Traces. Each is created when missing.
	/// </summary>
	public class PathConfiguration
	{
		#region Member Variables

		private string m_szSourceFilesPath;
		private string m_szReferenceFilesPath;
		private string m_szParamFilesPath;
		private string m_szTracesPath;

		#endregion

		#region Constructors

		/// <summary>
		/// Sets the folders beside the plug-in's assembly and creates the missing ones.
		/// </summary>
		public PathConfiguration()
		{
			string root = Path.GetDirectoryName(typeof(PathConfiguration).Assembly.Location);
			m_szSourceFilesPath = createFolder(root, "SourceFiles");
			m_szReferenceFilesPath = createFolder(root, "ReferenceFiles");
			m_szParamFilesPath = createFolder(root, "ParamFiles");
			m_szTracesPath = createFolder(root, "Traces");
		}

		#endregion

		#region Properties

		/// <summary>The folder where the CWM files are looked for first.</summary>
		public string SourceFilesPath
		{
			get { return m_szSourceFilesPath; }
			set { m_szSourceFilesPath = value; }
		}

		/// <summary>The folder of the default reference files.</summary>
		public string ReferenceFilesPath
		{
			get { return m_szReferenceFilesPath; }
		}

		/// <summary>The folder of the parameter files.</summary>
		public string ParamFilesPath
		{
			get { return m_szParamFilesPath; }
		}

		/// <summary>The default traces folder.</summary>
		internal string TracesPath
		{
			get { return m_szTracesPath; }
		}

		#endregion

		#region Internals

		private static string createFolder(string root, string name)
		{
			string path = Path.Combine(root, name);
			Directory.CreateDirectory(path);
			return path;
		}

		#endregion
	}
}
