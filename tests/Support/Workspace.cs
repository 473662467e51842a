using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;

namespace PluginTests
{
	/// <summary>
	/// A designer over a fresh folder with one connection, and the example's sample CWM files.
	/// </summary>
	internal sealed class Workspace : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "plugin-tests-" + Guid.NewGuid().ToString("N"));
		public readonly Designer Designer;

		/// <summary>The reference files of the prepared builds, deleted with the workspace.</summary>
		public readonly List<string> ReferenceFiles = new List<string>();

		public Workspace()
		{
			Directory.CreateDirectory(Folder);
			File.WriteAllText(Path.Combine(Folder, "connections.txt"), "Warehouse|shared|ODBC|Generic ODBC\n");
			Designer = new Designer(Folder);
		}

		/// <summary>A sample file of the example, examples/data/name.</summary>
		public static string Sample(string name)
		{
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!Directory.Exists(Path.Combine(dir.FullName, "examples")))
				dir = dir.Parent;
			return Path.Combine(dir.FullName, "examples", "data", name);
		}

		/// <summary>The saved universe file of that name.</summary>
		public string UniverseFile(string name)
		{
			return Path.Combine(Designer.GetInstallDirectory(DsDirectoryID.dsUniverseDirectory), name + ".unv");
		}

		/// <summary>The saved universe as XML.</summary>
		public XmlDocument Universe(string name)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(UniverseFile(name));
			return doc;
		}

		/// <summary>
		/// Sets up a build of database on the one connection, with the default reference file that
		/// the update pages look for (ReferenceFilesPath, Database_Universe.xml).
		/// </summary>
		public void PrepareBuild(UniverseBuilder builder, string cwmFile, string database, string universe)
		{
			BuildProperties p = builder.ActiveProperties;
			p.ActionType = BuildProperties.tActionType.atBUILD;
			p.CWMFile = cwmFile;
			p.ActiveDatabase = database;
			p.ActiveConnection = "Warehouse";
			p.UniverseName = universe;
			p.ReferenceFile = "";
			ReferenceFiles.Add(Path.Combine(p.Configuration.ReferenceFilesPath, database + "_" + universe + ".xml"));
			builder.createCWMTreeDataObjectForCreation(cwmFile, database);
		}

		/// <summary>Checks the element and everything below it, as Add All does.</summary>
		public static void CheckAll(TreeDataObject obj)
		{
			obj.Checked = true;
			foreach (TreeDataObject child in obj.ChildNodes)
				CheckAll(child);
		}

		/// <summary>The element of that name anywhere below root, or null.</summary>
		public static TreeDataObject Find(TreeDataObject root, string name)
		{
			foreach (TreeDataObject child in root.ChildNodes)
			{
				if (child.Name == name)
					return child;
				TreeDataObject found = Find(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		public void Dispose()
		{
			try { Directory.Delete(Folder, true); } catch (IOException) { }
			ReferenceFiles.ForEach(File.Delete);
		}
	}
}
