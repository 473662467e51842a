/*
 * Tests the universe builder on its own, without wizards. Each test gets a fresh Workspace and the
 * Builder of a new PluginImplementation, reads sample.cwm.xml into a tree of TreeDataObject nodes,
 * checks nodes, builds a universe with the workspace's designer, and reads the saved universe back
 * as XML. Update tests call BuildAllOfSales and then PrepareUpdate, which compares the second
 * sample with the built universe. New elements can then be added to the universe tree before
 * updateUniverse writes them. xUnit creates one instance per test, so Dispose releases each test's
 * workspace when that test ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BusinessObjects.Bridges.Plugin.DI;
using BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface;
using Xunit;
using Type = BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface.TreeDataObject.tTreeDataObjectType;

namespace PluginTests
{
	/// <summary>
	/// The builder as PluginImplementation holds it: reading a CWM file, building a universe and
	/// updating it.
	/// </summary>
	public class BuilderTests : IDisposable
	{
		/// <summary>
		/// Created anew for each test, since xUnit builds one instance per test, and released in
		/// Dispose.
		/// </summary>
		private readonly Workspace m_ws = new Workspace();
		/// <summary>
		/// Only the builder is kept; the PluginImplementation that made it is not held by the test.
		/// </summary>
		private readonly UniverseBuilder m_builder = new PluginImplementation().Builder;

		public void Dispose()
		{
			m_ws.Dispose();
		}

		/// <summary>
		/// Reads one attribute from each element the XPath selects, in document order, so a list of
		/// classes, objects or types can be compared as an array; the attribute is name unless
		/// another is given.
		/// </summary>
		private static string[] Names(XmlDocument doc, string xpath, string attribute = "name")
		{
			return doc.SelectNodes(xpath).Cast<XmlElement>().Select(e => e.GetAttribute(attribute)).ToArray();
		}

		/// <summary>Builds the whole of SALES from the first sample as a universe of that name.</summary>
		private void BuildAllOfSales(string universe)
		{
			// CheckAll gets the first child of the tree root, which is the SALES database node, so
			// the build takes the whole database.
			m_ws.PrepareBuild(m_builder, Workspace.Sample("sample.cwm.xml"), "SALES", universe);
			Workspace.CheckAll(m_builder.CWMTreeDataObject.ChildNodes[0]);
			m_builder.buildUniverse(m_ws.Designer);
		}

		/// <summary>Opens the universe for an update from the second sample, as the update page does.</summary>
		private void PrepareUpdate(string universe)
		{
			// Sets up an update the way the update page does: the synchronize action, the second
			// sample as CWM file, the universe file the workspace built, and replacement allowed.
			BuildProperties p = m_builder.ActiveProperties;
			p.ActionType = BuildProperties.tActionType.atSYNCHRONIZE;
			p.CWMFile = Workspace.Sample("sample_v2.cwm.xml");
			p.UniverseFile = m_ws.UniverseFile(universe);
			p.UniverseName = universe;
			p.ReplaceExistingUniverse = true;
			// The CWM tree is read first, then the universe tree is opened from the built file,
			// and compareCWM_To_Universe links the two; the update tests read LinkedNode and
			// isNewData only after this.
			m_builder.createCWMTreeDataObjectForCreation(p.CWMFile, p.ActiveDatabase);
			Assert.True(m_builder.createBOTreeDataObjectForUpdate(p.CWMFile, p.UniverseFile, p.UniverseName, p.ReferenceFile, p.ReferenceFile, p.ActionType, m_ws.Designer, p.Configuration.ReferenceFilesPath));
			m_builder.compareCWM_To_Universe();
		}

		[Fact]
		public void ReadsTheDatabaseTreeWithKindsAndProperties()
		{
			// Keeps the last progress value the parse reports; a value of 100 shows the parse ran
			// to its end.
			int last = -1;
			m_builder.OnCompletedParseCWMFile += n => last = n;
			// Only SALES is read, so the HR database in the same file never enters the tree.
			m_builder.createCWMTreeDataObjectForCreation(Workspace.Sample("sample.cwm.xml"), "SALES");

			TreeDataObject root = m_builder.CWMTreeDataObject;
			Assert.Equal(100, last);
			Assert.Equal(Type.tDATAOBJECTTYPE_DATABASE, root.ChildNodes.Single().Type);
			// ORDERS, the table that holds the AMOUNT measure, is typed as a fact.
			Assert.Equal(Type.tDATAOBJECTTYPE_FACT, Workspace.Find(root, "ORDERS").Type);
			// CUSTOMER's primary key refers to CUST_ID, which stays one column.
			Assert.Equal(new[] { "CUST_ID", "CUST_NAME", "CUST_PHONE" }, Workspace.Find(root, "CUSTOMER").ChildNodes.Where(c => c.isColumn).Select(c => c.Name));
			Assert.Equal(Type.tDATAOBJECTTYPE_MEASURE, Workspace.Find(root, "AMOUNT").Type);
			// CUST_PHONE is a detail whose associated node is CUST_NAME; the build test sees it
			// written as a detail object next to the CUST_NAME dimension.
			TreeDataObject phone = Workspace.Find(root, "CUST_PHONE");
			Assert.Equal(Type.tDATAOBJECTTYPE_DETAIL, phone.Type);
			Assert.Equal("CUST_NAME", phone.AssociatedNodes[0].Name);
			TreeDataObject name = Workspace.Find(root, "CUST_NAME");
			// A column's children are its properties, in this order: business name, business
			// description, mapping, lineage.
			Assert.Equal(new[] { Type.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME, Type.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION, Type.tDATAOBJECTTYPE_PROPERTY_MAPPING, Type.tDATAOBJECTTYPE_PROPERTY_LINEAGE },
				name.ChildNodes.Select(c => c.Type).ToArray());
			// The business name node carries the text the universe uses for the object name, as
			// Customer Name in the build test.
			Assert.Equal("Customer Name", name.ChildNodes[0].Name);
			// Reading checks nothing; a build takes only the nodes that are checked afterwards.
			Assert.False(root.ChildNodes[0].Checked);
		}

		[Fact]
		public void BuildSavesExactlyTheCheckedElements()
		{
			// CheckAll is not called here, so only the nodes checked below reach the universe.
			m_ws.PrepareBuild(m_builder, Workspace.Sample("sample.cwm.xml"), "SALES", "Checked");
			TreeDataObject root = m_builder.CWMTreeDataObject;
			// Checks the path from the database down to the chosen columns; CUST_ID and any other
			// ORDERS column stay unchecked, so ORDERS ends up with the single AMOUNT object.
			foreach (string name in new[] { "SALES", "DW", "CUSTOMER", "CUST_NAME", "CUST_PHONE", "ORDERS", "AMOUNT" })
				Workspace.Find(root, name).Checked = true;
			// Checking CUSTOMER's business name gives its class the name Customer, and checking
			// CUST_NAME's first property, its business name, gives its object the name Customer
			// Name.
			Workspace.Find(root, "CUSTOMER").ChildNodes.First(c => c.Type == Type.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME).Checked = true;
			Workspace.Find(root, "CUST_NAME").ChildNodes[0].Checked = true;

			m_builder.buildUniverse(m_ws.Designer);

			// Reads the saved universe file back as XML, so the test checks what was written to
			// disk.
			XmlDocument unv = m_ws.Universe("Checked");
			Assert.Equal("Warehouse", unv.DocumentElement.GetAttribute("connection"));
			Assert.Equal(new[] { "DW.CUSTOMER", "DW.ORDERS" }, Names(unv, "/Universe/Table"));
			// A class is named by its checked business name, else by the table.
			Assert.Equal(new[] { "Customer", "ORDERS" }, Names(unv, "/Universe/Class"));
			Assert.Equal(new[] { "Customer Name", "CUST_PHONE" }, Names(unv, "/Universe/Class[1]/Object"));
			Assert.Equal(new[] { "dimension", "detail" }, Names(unv, "/Universe/Class[1]/Object", "type"));
			// A select names the column as schema.table.column, matching the schema.table names of
			// the tables.
			Assert.Equal(new[] { "DW.CUSTOMER.CUST_NAME", "DW.CUSTOMER.CUST_PHONE" }, Names(unv, "/Universe/Class[1]/Object", "select"));
			Assert.Equal(new[] { "measure" }, Names(unv, "/Universe/Class[2]/Object", "type"));
			// The build also writes exactly one reference file.
			Assert.True(File.Exists(m_ws.ReferenceFiles.Single()));
		}

		[Fact]
		public void ExistingUniverseIsReplacedOnlyWhenAsked()
		{
			// The first build creates Twice.unv. A second build under the same name fails with the
			// already exists message until ReplaceExistingUniverse is set, and after that it must
			// end without throwing.
			BuildAllOfSales("Twice");

			Exception e = Assert.ThrowsAny<Exception>(() => m_builder.buildUniverse(m_ws.Designer));
			Assert.Contains("Twice.unv already exists", e.Message);

			m_builder.ActiveProperties.ReplaceExistingUniverse = true;
			m_builder.buildUniverse(m_ws.Designer);
		}

		[Fact]
		public void UpdateMarksOnlyTheNewElementsAndAddsThem()
		{
			// Builds all of the first sample, then compares it with the second sample, in which
			// PRODUCT and ORDERS.ORDER_DATE appear.
			BuildAllOfSales("Grown");
			PrepareUpdate("Grown");

			TreeDataObject cwm = m_builder.CWMTreeDataObject;
			TreeDataObject product = Workspace.Find(cwm, "PRODUCT");
			TreeDataObject orderDate = Workspace.Find(cwm, "ORDER_DATE");
			Assert.True(product.isNewData());
			Assert.True(orderDate.isNewData());
			// The other tables are linked to their universe twins, and hold no other new column.
			foreach (string name in new[] { "CUSTOMER", "ORDERS" })
				Assert.Same(Workspace.Find(cwm, name), Workspace.Find(cwm, name).LinkedNode.LinkedNode);
			Assert.DoesNotContain(Workspace.Find(cwm, "CUSTOMER").ChildNodes, c => c.isNewData());
			Assert.Equal(new[] { "ORDER_DATE" }, Workspace.Find(cwm, "ORDERS").ChildNodes.Where(c => c.isNewData()).Select(c => c.Name));
			// ORDERS is not new itself, yet it holds new data that has not been added.
			Assert.True(Workspace.Find(cwm, "ORDERS").containsDataNotAdded());

			// Each addTreeData call returns true, and the added node shows up in the universe tree
			// marked as added data.
			Assert.True(TreeDataObjectTools.addTreeData(product, true));
			Assert.True(TreeDataObjectTools.addTreeData(orderDate, true));
			Assert.True(Workspace.Find(m_builder.BOTreeDataObject, "PRODUCT").isAddedData());
			// Only added data reaches the universe: PRODUCT becomes a table and a class, and Order
			// Date comes after the objects ORDERS already had.
			m_builder.updateUniverse(m_ws.Designer);

			XmlDocument unv = m_ws.Universe("Grown");
			Assert.Equal(new[] { "DW.CUSTOMER", "DW.ORDERS", "DW.PRODUCT" }, Names(unv, "/Universe/Table"));
			Assert.Contains("Product", Names(unv, "/Universe/Class"));
			Assert.Equal(new[] { "Order Number", "CUST_ID", "Order Amount", "Order Date" }, Names(unv, "/Universe/Class[2]/Object"));
		}

		[Fact]
		public void RemovingAnAddedElementMakesItNewAgain()
		{
			BuildAllOfSales("Removed");
			PrepareUpdate("Removed");
			TreeDataObject product = Workspace.Find(m_builder.CWMTreeDataObject, "PRODUCT");
			// Adds PRODUCT and then removes its copy from the universe tree.
			TreeDataObjectTools.addTreeData(product, true);

			TreeDataObjectTools.removeTreeData(Workspace.Find(m_builder.BOTreeDataObject, "PRODUCT"));

			// Removing the copy makes the CWM node new again and leaves no added data in the
			// universe tree.
			Assert.True(product.isNewData());
			Assert.Null(Workspace.Find(m_builder.BOTreeDataObject, "PRODUCT"));
			Assert.False(m_builder.BOTreeDataObject.isAddedData());
		}

		/// <summary>
		/// Nothing is added before this update. obKeep keeps the class name Customer the universe
		/// already has, while obReplace takes the second sample's business name, Client.
		/// </summary>
		[Theory]
		[InlineData(CWMDocument.eOptionBusinessName.obKeep, "Customer")]
		[InlineData(CWMDocument.eOptionBusinessName.obReplace, "Client")]
		public void BusinessNameOptionKeepsOrReplacesTheClassName(CWMDocument.eOptionBusinessName option, string expected)
		{
			BuildAllOfSales("Renamed");
			PrepareUpdate("Renamed");
			m_builder.ActiveProperties.OptionBusinessName = option;

			m_builder.updateUniverse(m_ws.Designer);

			Assert.Equal(expected, Names(m_ws.Universe("Renamed"), "/Universe/Class")[0]);
		}

		[Fact]
		public void BadFileAndUnknownDatabaseFailWithTheirMessage()
		{
			// A file that exists but is not XML.
			string notXml = Path.Combine(m_ws.Folder, "plain.txt");
			File.WriteAllText(notXml, "not xml at all");

			// getDatabaseList rejects the file with a message saying it is not a CWM XML file, and
			// asking for a database that is not in a valid file fails with a message of its own.
			Exception bad = Assert.ThrowsAny<Exception>(() => m_builder.getDatabaseList(notXml));
			Assert.Contains("is not a CWM XML file", bad.Message);
			Exception unknown = Assert.ThrowsAny<Exception>(() => m_builder.createCWMTreeDataObjectForCreation(Workspace.Sample("sample.cwm.xml"), "NOPE"));
			Assert.Contains("The database 'NOPE' is not in the CWM file", unknown.Message);
		}
	}
}
