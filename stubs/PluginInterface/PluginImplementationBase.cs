// Stand-in for the plug-in host's interface assembly (BusinessObjects.Bridges.PluginInterface):
// the base class of a plug-in, which describes it from its assembly and writes provider nodes.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;

namespace BusinessObjects.Bridges.PluginInterface
{
	/// <summary>
	/// Common part of a plug-in. Name, version and description come from the attributes of the
	/// derived class's assembly; the derived class fills <see cref="m_ImageList"/>, sets
	/// <see cref="m_Icon"/> and <see cref="m_nProvidersCount"/>, and writes the provider document
	/// with <see cref="createElement"/>.
	/// </summary>
	public class PluginImplementationBase
	{
		#region Member Variables

		/// <summary>The images of the provider nodes; created empty here.</summary>
		protected ImageList m_ImageList = new ImageList();
		/// <summary>The plug-in's icon.</summary>
		protected Icon m_Icon;
		/// <summary>How many providers the last listing found.</summary>
		protected int m_nProvidersCount;

		private IBdgPluginHost m_host;

		#endregion

		#region Properties

		/// <summary>The program hosting the plug-in, set by the host.</summary>
		public IBdgPluginHost Host
		{
			get { return m_host; }
			set { m_host = value; }
		}

		/// <summary>The assembly's title, or its name when it has none.</summary>
		public string Name
		{
			get
			{
				AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(pluginAssembly, typeof(AssemblyTitleAttribute));
				return (title != null && title.Title.Length != 0) ? title.Title : pluginAssembly.GetName().Name;
			}
		}

		/// <summary>The assembly's informational version, or its version when it has none.</summary>
		public string Version
		{
			get
			{
				AssemblyInformationalVersionAttribute version = (AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(pluginAssembly, typeof(AssemblyInformationalVersionAttribute));
				return (version != null) ? version.InformationalVersion : pluginAssembly.GetName().Version.ToString();
			}
		}

		/// <summary>The assembly's description, or "" when it has none.</summary>
		public string Description
		{
			get
			{
				AssemblyDescriptionAttribute description = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(pluginAssembly, typeof(AssemblyDescriptionAttribute));
				return (description != null) ? description.Description : "";
			}
		}

		/// <summary>The help file beside the plug-in's assembly: its path with the extension .chm.</summary>
		public string HelpFileName
		{
			get { return Path.ChangeExtension(pluginAssembly.Location, ".chm"); }
		}

		/// <summary>The images of the provider nodes.</summary>
		public ImageList ImageList
		{
			get { return m_ImageList; }
		}

		/// <summary>The plug-in's icon.</summary>
		public Icon Icon
		{
			get { return m_Icon; }
		}

		/// <summary>How many providers the last listing found.</summary>
		public int InfoProvidersCount
		{
			get { return m_nProvidersCount; }
		}

		/// <summary>Name, version and description together.</summary>
		public PluginDescription PluginDescription
		{
			get { return new PluginDescription(Name, Version, Description); }
		}

		private Assembly pluginAssembly
		{
			get { return this.GetType().Assembly; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Appends to parent an element named tag with the attributes name, value and imageIndex,
		/// as the provider list reads them, and returns it.
		/// </summary>
		protected XmlNode createElement(XmlDocument tree, XmlNode parent, string tag, string name, string value, int imageIndex)
		{
			XmlElement element = tree.CreateElement(tag);
			element.SetAttribute(ProviderXml.NameAttribute, name);
			element.SetAttribute(ProviderXml.ValueAttribute, value);
			element.SetAttribute(ProviderXml.ImageIndexAttribute, XmlConvert.ToString(imageIndex));
			parent.AppendChild(element);
			return element;
		}

		#endregion
	}
}
