/*
 * Drives the plug-in through its IBdgPlugin interface as a host does: getting providers through
 * the connect wizard, building and updating universes in the UMBUI, COMUI and DIUI modes, and
 * editing options. Before any call that opens a modal dialog, a Ui is set up whose queued steps
 * click through that dialog's pages by control name, and disposing it asserts every step ran.
 * Update tests first build a SALES universe directly through the builder, then let the wizard
 * compare the second sample with it. Results are read from the universe XML and from the builder's
 * ActiveProperties.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;
using BusinessObjects.Bridges.Plugin.DI;
using BusinessObjects.Bridges.Plugin.DI.GUI;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using BusinessObjects.Bridges.PluginInterface;
using GlacialComponents.Controls.GlacialTreeList;
using Xunit;

namespace PluginTests
{
	/// <summary>
	/// Each job of the plug-in as its host starts it, the wizards clicked through as a user does.
	/// </summary>
	public class PluginJobTests : IDisposable
	{
		private readonly Workspace m_ws = new Workspace();
		private readonly PluginImplementation m_plugin = new PluginImplementation();
		/// <summary>
		/// The same object seen as IBdgPlugin, so the tests call exactly the members a host calls.
		/// </summary>
		private readonly IBdgPlugin m_host;
		private readonly string m_sample = Workspace.Sample("sample.cwm.xml");

		public PluginJobTests()
		{
			m_host = m_plugin;
		}

		public void Dispose()
		{
			m_ws.Dispose();
		}

		/// <summary>Connect wizard: welcome, then the CWM file and Finish.</summary>
		private static void Connect(ConnectWizard w, string cwmFile)
		{
			// The first Next leaves the welcome page; the file box is on the page shown after it.
			Ui.Click(w, "m_nextButton");
			Ui.Type(w, "m_tbFileChooser", cwmFile);
			Ui.Click(w, "m_finishButton");
		}

		/// <summary>From the choose elements page of a build: all elements, a name, and Finish.</summary>
		private static void ChooseAllAndFinish(Form w, string universe)
		{
			// Moves every element of the source tree into the universe tree before the remaining
			// pages.
			Ui.Click(w, "m_AddAllButton");
			NameAndFinish(w, universe);
		}

		/// <summary>From the choose elements page of a build: the next page, a name, and Finish.</summary>
		private static void NameAndFinish(Form w, string universe)
		{
			// The name is typed on the page after the elements page, and one more Next reaches the
			// page where Finish builds.
			Ui.Click(w, "m_nextButton");
			Ui.Type(w, "m_tbUniverseName", universe);
			Ui.Click(w, "m_nextButton");
			Ui.Click(w, "m_finishButton");
		}

		/// <summary>From the universe file page of an update: the file, all new elements, and Finish.</summary>
		private void UpdateAndFinish(Form w, string universe)
		{
			// After the file is typed, Next shows the elements page, Add All moves the new
			// elements across, and two more Next clicks reach Finish.
			Ui.Type(w, "m_tbFileChooser", m_ws.UniverseFile(universe));
			Ui.Click(w, "m_nextButton");
			Ui.Click(w, "m_AddAllButton");
			Ui.Click(w, "m_nextButton");
			Ui.Click(w, "m_nextButton");
			Ui.Click(w, "m_finishButton");
		}

		/// <summary>Picks the provider of that name in the provider page on show, as a user clicks it.</summary>
		private static void PickProvider(Form w, string name)
		{
			// The provider page holds a single tree view; its top nodes group the providers, and a
			// provider is matched among their children by the start of its text.
			TreeView tree = Ui.All(Ui.Page(w)).OfType<TreeView>().Single();
			tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text.StartsWith(name));
			Ui.Click(w, "m_nextButton");
		}

		/// <summary>A universe of all SALES in the first sample, for the updates.</summary>
		private void BuildSales(string universe)
		{
			// Builds without a wizard, then empties the children of the CWM tree root, so the
			// update that follows starts without the first sample's nodes.
			m_ws.PrepareBuild(m_plugin.Builder, m_sample, "SALES", universe);
			Workspace.CheckAll(m_plugin.Builder.CWMTreeDataObject.ChildNodes[0]);
			m_plugin.Builder.buildUniverse(m_ws.Designer);
			m_plugin.Builder.CWMTreeDataObject.ChildNodes.Clear();
		}

		private string[] Classes(string universe)
		{
			return m_ws.Universe(universe).SelectNodes("/Universe/Class").Cast<XmlElement>().Select(e => e.GetAttribute("name")).ToArray();
		}

		[Fact]
		public void ProvidersListTheDatabasesOfTheChosenFile()
		{
			XmlDocument tree = new XmlDocument();
			using Ui ui = new Ui().On<ConnectWizard>(w => Connect(w, m_sample));

			// The connection string names the designer connection Warehouse, and the builder keeps
			// it as ActiveConnection.
			Assert.True(m_host.GetProviders(m_ws.Designer, "DesignerConnection=Warehouse", tree));

			XmlElement file = (XmlElement)tree.SelectSingleNode("/Root/CWM_File");
			Assert.Equal(m_sample, file.GetAttribute("value"));
			// The file chosen in the wizard becomes the CWM_File node, with one Database child per
			// database in the file, in file order.
			Assert.Equal(new[] { "SALES", "HR" }, file.SelectNodes("Database").Cast<XmlElement>().Select(e => e.GetAttribute("name")));
			Assert.Equal(2, m_host.InfoProvidersCount);
			Assert.Equal("Warehouse", m_plugin.Builder.ActiveProperties.ActiveConnection);
		}

		[Fact]
		public void CancelledConnectWizardGivesNoProviders()
		{
			XmlDocument tree = new XmlDocument();
			using Ui ui = new Ui().On<ConnectWizard>(w => Ui.Click(w, "m_cancelButton"));

			// A cancelled wizard makes the call return false and leaves the XML document without a
			// root.
			Assert.False(m_host.GetProviders(m_ws.Designer, tree));

			Assert.Null(tree.DocumentElement);
		}

		[Fact]
		public void UnknownDesignerConnectionOpensNoWizard()
		{
			using Ui ui = new Ui();

			// No steps are queued, so the call must return false without opening a dialog; a
			// dialog left open would hit the Ui deadline and fail its Dispose.
			Assert.False(m_host.GetProviders(m_ws.Designer, "DesignerConnection=Nowhere", new XmlDocument()));
		}

		[Fact]
		public void ConnectWizardRefusesAMissingFile()
		{
			// Set by the second step, once the error message box has been closed.
			bool stayed = false;
			using Ui ui = new Ui().On<ConnectWizard>(w =>
			{
				Ui.Click(w, "m_nextButton");
				Ui.Type(w, "m_tbFileChooser", Path.Combine(m_ws.Folder, "missing.xml"));
				Ui.Click(w, "m_finishButton");
			}).MessageBox().On<ConnectWizard>(w =>
			{
				// The wizard is still visible after the message box, so Finish did not close it.
				stayed = w.Visible;
				Ui.Click(w, "m_cancelButton");
			});

			Assert.False(m_host.GetProviders(m_ws.Designer, new XmlDocument()));

			Assert.True(stayed);
			Assert.Equal(ResourceMgr.ID_ERROR_XMLFCP_FILE_NOT_EXIST, ui.Messages.Single().Trim());
		}

		[Fact]
		public void BuildUmbuiNeedsExactlyOneDatabaseProvider()
		{
			// Three provider lists, each refused: no provider, two databases, and a CWM_File
			// provider that is not a database.
			ProviderCollection none = new ProviderCollection();
			ProviderCollection two = new ProviderCollection();
			two.Add(new Provider("SALES", "Database", ""));
			two.Add(new Provider("HR", "Database", ""));
			ProviderCollection file = new ProviderCollection();
			file.Add(new Provider("CWM_File", "CWM_File", m_sample));
			using Ui ui = new Ui().MessageBox().MessageBox();
			m_plugin.Builder.ActiveProperties.ActionType = BuildProperties.tActionType.atBUILD;

			Assert.False(m_host.BuildUniverse(tModePluginBuilder.UMBUI, m_ws.Designer, IntPtr.Zero, none));
			Assert.False(m_host.BuildUniverse(tModePluginBuilder.UMBUI, m_ws.Designer, IntPtr.Zero, two));
			Assert.False(m_host.BuildUniverse(tModePluginBuilder.UMBUI, m_ws.Designer, IntPtr.Zero, file));

			Assert.Equal(new[] { ResourceMgr.ID_ERROR_INFOPROVIDER, ResourceMgr.ID_ERROR_MULTIINFOPROVIDER }, ui.Messages.Select(m => m.Trim()));
			// A refused build leaves the action type at atBYPASS.
			Assert.Equal(BuildProperties.tActionType.atBYPASS, m_plugin.Builder.ActiveProperties.ActionType);
		}

		[Fact]
		public void BuildUmbuiFromTheHostsProvider()
		{
			XmlDocument tree = new XmlDocument();
			// Connects first so the builder has the CWM file; the Ui is disposed at once, which
			// asserts the connect steps ran.
			using (new Ui().On<ConnectWizard>(w => Connect(w, m_sample)))
				m_host.GetProviders(m_ws.Designer, "DesignerConnection=Warehouse", tree);
			ProviderCollection providers = new ProviderCollection();
			providers.Add(new Provider("SALES", "Database", ""));
			using Ui ui = new Ui().On<BuildUniverseWizard>(w =>
			{
				Ui.Click(w, "m_nextButton");
				ChooseAllAndFinish(w, "Umbui");
			});

			Assert.True(m_host.BuildUniverse(tModePluginBuilder.UMBUI, m_ws.Designer, IntPtr.Zero, providers));

			Assert.Equal(new[] { "Customer", "Orders" }, Classes("Umbui"));
			// The designer is visible once the build returns.
			Assert.True(m_ws.Designer.Visible);
		}

		[Fact]
		public void BuildComThroughFileAndProviderPages()
		{
			using Ui ui = new Ui().On<COMBuildUniverseWizard>(w =>
			{
				// COMUI gets nothing from the host: the wizard asks for the CWM file and then for
				// a database, and picking HR builds only its Employee class.
				Ui.Click(w, "m_nextButton");
				Ui.Type(w, "m_tbFileChooser", m_sample);
				Ui.Click(w, "m_nextButton");
				PickProvider(w, "HR");
				ChooseAllAndFinish(w, "Com");
			});

			Assert.True(m_host.BuildUniverse(tModePluginBuilder.COMUI, m_ws.Designer, IntPtr.Zero, null));

			Assert.Equal(new[] { "Employee" }, Classes("Com"));
		}

		[Fact]
		public void BuildDiFromTheCallersFileAndDatabase()
		{
			ProviderCollection providers = new ProviderCollection();
			// In DIUI the provider's first argument carries the CWM file path and its third the
			// database name, unlike UMBUI, where the first is the database name.
			providers.Add(new Provider(m_sample, "Database", "SALES"));
			using Ui ui = new Ui().On<DIBuildUniverseWizard>(w =>
			{
				Ui.Click(w, "m_nextButton");
				ChooseAllAndFinish(w, "Di");
			});

			Assert.True(m_host.BuildUniverse(tModePluginBuilder.DIUI, m_ws.Designer, IntPtr.Zero, providers));

			Assert.True(File.Exists(m_ws.UniverseFile("Di")));
		}

		[Fact]
		public void RemoveNeedsNoSelectionInTheSourceTree()
		{
			ProviderCollection providers = new ProviderCollection();
			providers.Add(new Provider(m_sample, "Database", "SALES"));
			using Ui ui = new Ui().On<DIBuildUniverseWizard>(w =>
			{
				Ui.Click(w, "m_nextButton");
				Ui.Click(w, "m_AddAllButton");
				((GlacialTreeList)Ui.Find(w, "m_CWMTreeList")).ClearSelection();
				GlacialTreeList universe = (GlacialTreeList)Ui.Find(w, "m_BOTreeList");
				// Selects the ORDERS node at the third level of the universe tree, so removing it
				// leaves only the Customer class.
				universe.Nodes.First().Nodes.First().Nodes.First(n => n.Text == "ORDERS").Selected = true;
				Ui.Click(w, "m_RemoveButton");
				NameAndFinish(w, "NoOrders");
			});

			Assert.True(m_host.BuildUniverse(tModePluginBuilder.DIUI, m_ws.Designer, IntPtr.Zero, providers));

			Assert.Equal(new[] { "Customer" }, Classes("NoOrders"));
		}

		[Fact]
		public void CancelledBuildSavesNothing()
		{
			ProviderCollection providers = new ProviderCollection();
			providers.Add(new Provider(m_sample, "Database", "SALES"));
			// Starts hidden, so the test can see that a cancelled build gives the designer back
			// that state.
			m_ws.Designer.Visible = false;
			using Ui ui = new Ui().On<DIBuildUniverseWizard>(w => Ui.Click(w, "m_cancelButton"));

			m_host.BuildUniverse(tModePluginBuilder.DIUI, m_ws.Designer, IntPtr.Zero, providers);

			// The designer gets back the visibility it had, and nothing is built.
			Assert.False(m_ws.Designer.Visible);
			// No file at all is written next to where a universe would be saved.
			Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(m_ws.UniverseFile("x"))));
		}

		[Fact]
		public void UpdateUmbuiAddsTheNewTable()
		{
			BuildSales("UpUmbui");
			// The host passes only the database name, so the second sample is set as the CWM file
			// in the builder's properties before the wizard opens.
			m_plugin.Builder.ActiveProperties.CWMFile = Workspace.Sample("sample_v2.cwm.xml");
			using Ui ui = new Ui().On<UpdateUniverseWizard>(w =>
			{
				Ui.Click(w, "m_nextButton");
				UpdateAndFinish(w, "UpUmbui");
			});

			Assert.True(m_host.UpdateUniverse(tModePluginBuilder.UMBUI, m_ws.Designer, IntPtr.Zero, new Provider("SALES", "Database", "")));

			Assert.Contains("Product", Classes("UpUmbui"));
		}

		[Fact]
		public void UpdateComThroughFileAndProviderPages()
		{
			BuildSales("UpCom");
			using Ui ui = new Ui().On<COMUpdateUniverseWizard>(w =>
			{
				Ui.Click(w, "m_nextButton");
				// COMUI update asks for the file and the database in the wizard, as the COMUI
				// build does.
				Ui.Type(w, "m_tbFileChooser", Workspace.Sample("sample_v2.cwm.xml"));
				Ui.Click(w, "m_nextButton");
				PickProvider(w, "SALES");
				UpdateAndFinish(w, "UpCom");
			});

			Assert.True(m_host.UpdateUniverse(tModePluginBuilder.COMUI, m_ws.Designer, IntPtr.Zero, null));

			Assert.Contains("Product", Classes("UpCom"));
		}

		[Fact]
		public void UpdateDiFromTheCallersFileAndDatabase()
		{
			BuildSales("UpDi");
			string title = null;
			using Ui ui = new Ui().On<DIUpdateUniverseWizard>(w =>
			{
				// The wizard's title is captured to check it against the DI update title text.
				title = w.Text;
				Ui.Click(w, "m_nextButton");
				UpdateAndFinish(w, "UpDi");
			});

			Assert.True(m_host.UpdateUniverse(tModePluginBuilder.DIUI, m_ws.Designer, IntPtr.Zero, new Provider(Workspace.Sample("sample_v2.cwm.xml"), "Database", "SALES")));

			Assert.Equal(ResourceMgr.ID_UUW_TITLE_DI, title);
			// After this update the first class is named Client rather than Customer, and Product
			// is added at the end.
			Assert.Equal(new[] { "Client", "Orders", "Product" }, Classes("UpDi"));
		}

		[Fact]
		public void OptionsPageAppliesItsValues()
		{
			using Ui ui = new Ui();
			// The page is used outside any dialog; OnApply copies the traces folder it holds into
			// ActiveProperties, and the folder is created first so it exists.
			var page = m_host.OptionsPropertyPage;
			string traces = Path.Combine(m_ws.Folder, "traces");
			Directory.CreateDirectory(traces);
			Ui.Find(page, "m_tbTracesDir").Text = traces;

			Assert.True(page.OnApply());

			Assert.Equal(traces, m_plugin.Builder.ActiveProperties.TracesDirectory);
		}

		/// <summary>Options of an update, as its universe file page opens them.</summary>
		private OptionsForm UpdateOptions(bool referenceFile)
		{
			// Sets the update action before the form is created, as the universe file page does.
			m_plugin.Builder.ActiveProperties.ActionType = BuildProperties.tActionType.atSYNCHRONIZE;
			OptionsForm form = new OptionsForm(m_plugin.Builder, tModePluginBuilder.DIUI);
			form.enableReferenceFile(referenceFile);
			return form;
		}

		private static void ShowTab(Form form, string tabPage)
		{
			// Selects a tab by the name of its page, as clicking the tab would, so the controls on
			// that page can be used.
			Ui.All(form).OfType<TabControl>().Single().SelectedTab = (TabPage)Ui.Find(form, tabPage);
		}

		[Fact]
		public void CancelledReferenceBrowseKeepsTheCustomFileBox()
		{
			OptionsForm form = UpdateOptions(true);
			string parameterFile = null, customFile = null;
			using Ui ui = new Ui().On<OptionsForm>(f =>
			{
				ShowTab(f, "m_tabPageFileLocation");
				Ui.Click(f, "m_bParameterFile");
			}).FileDialog(m_sample).On<OptionsForm>(f =>
			{
				parameterFile = Ui.Find(f, "m_tbParameterFile").Text;
				ShowTab(f, "m_tabPageUpdate");
				((RadioButton)Ui.Find(f, "m_rbCustomReferenceFile")).Checked = true;
				Ui.Click(f, "m_bCustomReferenceFile");
			}).FileDialog(null).On<OptionsForm>(f =>
			{
				customFile = Ui.Find(f, "m_tbCustomReferenceFile").Text;
				Ui.Click(f, "m_btCancel");
			});

			form.ShowDialog();

			Assert.Equal(m_sample, parameterFile);
			Assert.Equal("", customFile);
		}

		[Fact]
		public void DisabledReferenceFileIsNeitherCheckedNorStored()
		{
			BuildProperties p = m_plugin.Builder.ActiveProperties;
			// Points at a custom reference file that does not exist. With the reference file
			// disabled, OK is accepted and both the type and the path stay as they were.
			p.ReferenceFileType = BuildProperties.tReferenceFileType.rfCustom;
			string moved = Path.Combine(m_ws.Folder, "moved.xml");
			p.ReferenceFile = moved;
			OptionsForm form = UpdateOptions(false);
			using Ui ui = new Ui().On<OptionsForm>(f => Ui.Click(f, "m_btOK"));

			Assert.Equal(DialogResult.OK, form.ShowDialog());

			Assert.Equal(BuildProperties.tReferenceFileType.rfCustom, p.ReferenceFileType);
			Assert.Equal(moved, p.ReferenceFile);
		}

		[Fact]
		public void OptionsFormKeepsItsDialogOpenUntilTheTracesFolderExists()
		{
			BuildProperties p = m_plugin.Builder.ActiveProperties;
			string before = p.TracesDirectory;
			OptionsForm form = new OptionsForm(m_plugin.Builder, tModePluginBuilder.UMBUI);
			bool keptOpen = false;
			string kept = null;
			using Ui ui = new Ui().On<OptionsForm>(f =>
			{
				// A missing traces folder: OK shows a message and keeps the form open, with the
				// old folder still in the properties.
				Ui.Find(f, "m_tbTracesDir").Text = Path.Combine(m_ws.Folder, "missing");
				Ui.Click(f, "m_btOK");
			}).MessageBox().On<OptionsForm>(f =>
			{
				keptOpen = f.Visible;
				kept = p.TracesDirectory;
				// An existing folder: the second OK closes the dialog with OK and stores that
				// folder.
				Ui.Find(f, "m_tbTracesDir").Text = m_ws.Folder;
				Ui.Click(f, "m_btOK");
			});

			Assert.Equal(DialogResult.OK, form.ShowDialog());

			Assert.True(keptOpen);
			Assert.Equal(before, kept);
			Assert.Equal(ResourceMgr.ID_ERROR_PP_TRACES_DIR, ui.Messages.Single().Trim());
			Assert.Equal(m_ws.Folder, p.TracesDirectory);
		}
	}
}
