// Stand-in for the plug-in host's interface assembly (BusinessObjects.Bridges.PluginInterface):
// the name, version and description of a plug-in, as one value.
namespace BusinessObjects.Bridges.PluginInterface
{
	/// <summary>
	/// What a plug-in tells the host about itself. No host stand-in reads it back, so the
	/// stand-in keeps nothing.
	/// </summary>
	public class PluginDescription
	{
		#region Constructors

		/// <summary>
		/// Describes a plug-in.
		/// </summary>
		public PluginDescription(string name, string version, string description)
		{
		}

		#endregion
	}
}
