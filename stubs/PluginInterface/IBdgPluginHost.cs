// Stand-in for the plug-in host's interface assembly (BusinessObjects.Bridges.PluginInterface):
// what a plug-in sees of the program that loaded it.
using System.Windows.Forms;

namespace BusinessObjects.Bridges.PluginInterface
{
	/// <summary>
	/// The program hosting a plug-in.
	/// </summary>
	public interface IBdgPluginHost
	{
		/// <summary>
		/// The host's window, which the plug-in refreshes after its dialogs close.
		/// </summary>
		Control Parent { get; }
	}
}
