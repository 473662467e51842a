// Stand-in for the plug-in host's interface assembly (BusinessObjects.Bridges.PluginInterface):
// the name, version and description of a plug-in, as one value.
namespace BusinessObjects.Bridges.PluginInterface
{
	/// <summary>
	/// What a plug-in tells the host about itself.
	/// </summary>
	public class PluginDescription
	{
		#region Member Variables

		private string m_name;
		private string m_version;
		private string m_description;

		#endregion

		#region Constructors

		/// <summary>
		/// Describes a plug-in.
		/// </summary>
		public PluginDescription(string name, string version, string description)
		{
			m_name = name;
			m_version = version;
			m_description = description;
		}

		#endregion

		#region Properties

		/// <summary>The plug-in's name.</summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>The plug-in's version.</summary>
		public string Version
		{
			get { return m_version; }
		}

		/// <summary>What the plug-in does.</summary>
		public string Description
		{
			get { return m_description; }
		}

		#endregion
	}
}
