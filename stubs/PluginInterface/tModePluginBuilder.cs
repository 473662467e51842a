// Stand-in for the plug-in host's interface assembly (BusinessObjects.Bridges.PluginInterface):
// the way the host runs the plug-in.
namespace BusinessObjects.Bridges.PluginInterface
{
	/// <summary>
	/// How the host runs a build or an update.
	/// </summary>
	public enum tModePluginBuilder
	{
		/// <summary>From the host's own window, with the providers it listed.</summary>
		UMBUI,
		/// <summary>From automation, with only a parent window handle.</summary>
		COMUI,
		/// <summary>From the data integration program, with a provider and a parent window handle.</summary>
		DIUI
	}
}
