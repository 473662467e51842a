// Stand-in for the plug-in host's interface assembly (BusinessObjects.Bridges.PluginInterface):
// the interface the host calls a plug-in through.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;

namespace BusinessObjects.Bridges.PluginInterface
{
	/// <summary>
	/// A plug-in that lists information providers and builds, updates or exports universes from
	/// them.
	/// </summary>
	public interface IBdgPlugin
	{
		/// <summary>The program hosting the plug-in.</summary>
		IBdgPluginHost Host { get; set; }

		/// <summary>The plug-in's name.</summary>
		string Name { get; }

		/// <summary>The plug-in's version.</summary>
		string Version { get; }

		/// <summary>What the plug-in does.</summary>
		string Description { get; }

		/// <summary>The plug-in's help file.</summary>
		string HelpFileName { get; }

		/// <summary>The images of the provider nodes, by the image index given to each.</summary>
		ImageList ImageList { get; }

		/// <summary>The plug-in's icon.</summary>
		Icon Icon { get; }

		/// <summary>How many providers the last listing found.</summary>
		int InfoProvidersCount { get; }

		/// <summary>Name, version and description together.</summary>
		PluginDescription PluginDescription { get; }

		/// <summary>A new pane with the plug-in's options, for the host's options dialog.</summary>
		PropertyPane OptionsPropertyPage { get; }

		/// <summary>
		/// Lists the providers into the document, using the designer connection named in the
		/// connection string ("DesignerConnection=name;..."). False when nothing was listed.
		/// </summary>
		bool GetProviders(IDesignerSdkWrapper iDesigner, string szConnectionString, XmlDocument tree);

		/// <summary>
		/// Lists the providers into the document with the connection already chosen.
		/// </summary>
		bool GetProviders(IDesignerSdkWrapper iDesigner, XmlDocument tree);

		/// <summary>Builds a universe from the providers.</summary>
		bool BuildUniverse(tModePluginBuilder mode, IDesignerSdkWrapper iDesigner, IntPtr hWndParent, ProviderCollection providers);

		/// <summary>Updates a universe from the provider.</summary>
		bool UpdateUniverse(tModePluginBuilder mode, IDesignerSdkWrapper iDesigner, IntPtr hWndParent, Provider provider);

		/// <summary>Exports a universe to the provider.</summary>
		bool ExportUniverse(tModePluginBuilder mode, IDesignerSdkWrapper iDesigner, IntPtr hWndParent, Provider provider);

		/// <summary>Called once after the host has loaded the plug-in.</summary>
		void Initialize();

		/// <summary>Called when the host unloads the plug-in.</summary>
		void Dispose();
	}
}
