using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;
using BusinessObjects.Bridges.Plugin.DI;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.PluginInterface;

namespace ExampleHost
{
	/// <summary>
	/// An example host: it opens the designer stand-in over the designer folder beside this file
	/// (examples/ExampleHost/designer, whose universes land in designer/Universes), loads the
	/// plug-in with its own window as parent, and runs the one job named on the command line.
	/// </summary>
	public class Program : IBdgPluginHost
	{
		#region Member Variables

		private const string m_usage =
			"usage: ExampleHost providers [connection]\n" +
			"       ExampleHost build|update umbui\n" +
			"       ExampleHost build|update com\n" +
			"       ExampleHost build|update di <cwm file> <database>\n" +
			"       ExampleHost options";

		private Form m_window;
		private Designer m_designer;
		private PluginImplementation m_implementation;
		private IBdgPlugin m_plugin;

		#endregion

		#region Main

		/// <summary>
		/// Runs the job; exits with 0 when it returned true, 1 when not, 2 on a wrong command line.
		/// </summary>
		[STAThread]
		public static int Main(string[] args)
		{
			if (!isValid(args))
			{
				Console.Error.WriteLine(m_usage);
				return 2;
			}
			return new Program().run(args) ? 0 : 1;
		}

		private static bool isValid(string[] args)
		{
			if (args.Length == 0) return false;
			switch (args[0])
			{
				case "providers": return args.Length <= 2;
				case "options": return args.Length == 1;
				case "build":
				case "update":
					return (args.Length == 2 && (args[1] == "umbui" || args[1] == "com"))
						|| (args.Length == 4 && args[1] == "di");
				default: return false;
			}
		}

		#endregion

		#region IBdgPluginHost

		/// <summary>The example's own window.</summary>
		Control IBdgPluginHost.Parent
		{
			get { return m_window; }
		}

		#endregion

		#region Jobs

		private bool run(string[] args)
		{
			m_designer = new Designer(findDesignerFolder());
			m_window = new Form();
			m_window.Text = "Example host";
			m_window.Show();

			m_implementation = new PluginImplementation();
			m_plugin = m_implementation;
			m_plugin.Host = this;
			Console.WriteLine("Plug-in: " + m_plugin.Name + " " + m_plugin.Version + " - " + m_plugin.Description);

			if (args[0] == "providers")
			{
				XmlDocument tree = new XmlDocument();
				bool listed = (args.Length == 2)
					? m_plugin.GetProviders(m_designer, "DesignerConnection=" + args[1], tree)
					: m_plugin.GetProviders(m_designer, tree);
				Console.WriteLine("GetProviders: " + listed);
				Console.WriteLine(indented(tree));
				Console.WriteLine("InfoProvidersCount: " + m_plugin.InfoProvidersCount);
				return listed;
			}
			if (args[0] == "options")
			{
				return showOptions();
			}

			ProviderCollection providers = null;
			if (args[1] == "umbui")
			{
				XmlDocument tree = new XmlDocument();
				providers = m_plugin.GetProviders(m_designer, tree) ? pickProviders(tree) : null;
				if (providers == null) return false;
			}
			else if (args[1] == "di")
			{
				providers = new ProviderCollection();
				providers.Add(new Provider(Path.GetFullPath(args[2]), "Database", args[3]));
			}

			tModePluginBuilder mode = (args[1] == "umbui") ? tModePluginBuilder.UMBUI
				: (args[1] == "com") ? tModePluginBuilder.COMUI : tModePluginBuilder.DIUI;
			bool result = (args[0] == "build")
				? m_plugin.BuildUniverse(mode, m_designer, m_window.Handle, providers)
				: m_plugin.UpdateUniverse(mode, m_designer, m_window.Handle, (providers != null && providers.Count > 0) ? providers[0] : null);

			Console.WriteLine(args[0] + " " + args[1] + ": " + result);
			string universes = m_designer.GetInstallDirectory(DsDirectoryID.dsUniverseDirectory);
			foreach (string file in Directory.GetFiles(universes, "*.unv"))
			{
				Console.WriteLine("  " + file);
			}
			return result;
		}

		/// <summary>
		/// The host's provider list: the user checks or selects the database and presses OK;
		/// null when the dialog is closed otherwise.
		/// </summary>
		private ProviderCollection pickProviders(XmlDocument tree)
		{
			ProviderCollection picked = null;
			using (Form dialog = new Form())
			{
				ProviderListControl list = new ProviderListControl();
				list.Dock = DockStyle.Fill;
				list.ImgList = m_plugin.ImageList;
				list.XmlDoc = tree;
				list.FillTreeView();
				Button ok = new Button();
				ok.Text = "OK";
				ok.Dock = DockStyle.Bottom;
				ok.DialogResult = DialogResult.OK;
				// Read while the tree is still shown: it may forget its selection once closed.
				ok.Click += delegate { picked = list.SelectedProviders; };
				dialog.Text = "Providers";
				dialog.ClientSize = new System.Drawing.Size(400, 300);
				dialog.Controls.Add(list);
				dialog.Controls.Add(ok);
				dialog.AcceptButton = ok;
				return (dialog.ShowDialog(m_window) == DialogResult.OK) ? picked : null;
			}
		}

		/// <summary>
		/// The plug-in's options page in a dialog whose OK applies it (and closes only when it
		/// applied); then prints the paths and options the builder holds.
		/// </summary>
		private bool showOptions()
		{
			bool applied;
			using (Form dialog = new Form())
			{
				PropertyPane pane = m_plugin.OptionsPropertyPage;
				Button ok = new Button();
				ok.Text = "OK";
				ok.Location = new System.Drawing.Point(pane.Width - 80, pane.Height + 8);
				ok.Click += delegate { if (pane.OnApply()) dialog.DialogResult = DialogResult.OK; };
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.Location = new System.Drawing.Point(pane.Width - 160, pane.Height + 8);
				cancel.DialogResult = DialogResult.Cancel;
				dialog.Text = "Options";
				dialog.ClientSize = new System.Drawing.Size(pane.Width, pane.Height + 40);
				dialog.Controls.Add(pane);
				dialog.Controls.Add(ok);
				dialog.Controls.Add(cancel);
				dialog.CancelButton = cancel;
				applied = (dialog.ShowDialog(m_window) == DialogResult.OK);
			}

			BuildProperties properties = m_implementation.Builder.ActiveProperties;
			Console.WriteLine("Applied: " + applied);
			Console.WriteLine("TracesDirectory: " + properties.TracesDirectory);
			Console.WriteLine("ParameterFile: " + properties.ParameterFile);
			Console.WriteLine("SourceFilesPath: " + properties.Configuration.SourceFilesPath);
			Console.WriteLine("ReferenceFilesPath: " + properties.Configuration.ReferenceFilesPath);
			Console.WriteLine("ParamFilesPath: " + properties.Configuration.ParamFilesPath);
			Console.WriteLine("OptionBusinessName: " + properties.OptionBusinessName);
			Console.WriteLine("OptionDescription: " + properties.OptionDescription);
			Console.WriteLine("OptionTechnicalDescription: " + properties.OptionTechnicalDescription);
			Console.WriteLine("OptionColumnType: " + properties.OptionColumnType);
			Console.WriteLine("OptionMappingExpression: " + properties.OptionMappingExpression);
			Console.WriteLine("OptionLineage: " + properties.OptionLineage);
			return applied;
		}

		#endregion

		#region Internals

		/// <summary>
		/// The example's designer folder: the first examples/ExampleHost/designer found going up
		/// from the exe's folder, so universes are saved beside the sources, not in bin/.
		/// </summary>
		private static string findDesignerFolder()
		{
			for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string folder = Path.Combine(dir.FullName, "designer");
				if (dir.Name == "ExampleHost" && File.Exists(Path.Combine(folder, "connections.txt")))
				{
					return folder;
				}
			}
			throw new DirectoryNotFoundException("examples/ExampleHost/designer not found above " + AppDomain.CurrentDomain.BaseDirectory);
		}

		private static string indented(XmlDocument tree)
		{
			StringWriter text = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter(text);
			writer.Formatting = Formatting.Indented;
			tree.WriteTo(writer);
			writer.Flush();
			return text.ToString();
		}

		#endregion
	}
}
