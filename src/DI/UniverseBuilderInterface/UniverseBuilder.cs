using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using BusinessObjects.Bridges.Common.DesignerSdkWrapper;

namespace BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface
{
	/// <summary>
	/// Reads CWM files, builds universes from the elements checked in the CWM tree, and updates
	/// a universe with the CWM elements added to its BO tree. Each universe gets a reference file
	/// that records what it was built from:
	///     &lt;Reference cwmFile="..." database="..." universe="..."&gt;
	///       &lt;Table schema="..." name="..." fact="true|false" class="class name"&gt;
	///         &lt;Column name="..." object="object name"/&gt;
	///       &lt;/Table&gt;
	///     &lt;/Reference&gt;
	/// </summary>
	public class UniverseBuilder
	{
		#region Delegates and events

		/// <summary>
		/// Reports how far the reading of a CWM file has gone, from 0 to 100.
		/// </summary>
		public delegate void CompletedParseCWMFileHandler(int nPercent);

		/// <summary>
		/// Raised as createCWMTreeDataObjectForCreation reads the file.
		/// </summary>
		public event CompletedParseCWMFileHandler OnCompletedParseCWMFile;

		#endregion

		#region Constants

		private const string c_referenceHeader = " Reference file of a universe: the CWM file and database it was built from, and for each class and object the CWM table or column it came from. ";

		private enum tMergeMode { mmKeep, mmConcat, mmReplace }

		#endregion

		#region Member Variables

		private BuildProperties m_iActiveProperties;
		private TreeDataObject m_iCWMTreeDataObject = new TreeDataObject("CWM", TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_ROOT);
		private TreeDataObject m_iBOTreeDataObject = new TreeDataObject("Universe", TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_ROOT);

		// The universe being updated, where it is kept, and what its update starts from.
		private Universe m_iUniverse = null;
		private string m_szUniverseFile = null;
		private string m_szCWMFile = null;
		private string m_szReferenceFileOut = null;

		// The universe class or object behind each table or column of the BO tree.
		private Dictionary<TreeDataObject, UniverseItem> m_items = new Dictionary<TreeDataObject, UniverseItem>();

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a builder with default settings over the folders of the configuration.
		/// </summary>
		public UniverseBuilder(PathConfiguration configuration)
		{
			m_iActiveProperties = new BuildProperties(configuration);
		}

		#endregion

		#region Properties

		/// <summary>The settings of the job at hand.</summary>
		public BuildProperties ActiveProperties
		{
			get { return m_iActiveProperties; }
		}

		/// <summary>The root of the CWM tree; its one child is the database read.</summary>
		public TreeDataObject CWMTreeDataObject
		{
			get { return m_iCWMTreeDataObject; }
		}

		/// <summary>The root of the BO tree; its one child is the universe's database.</summary>
		public TreeDataObject BOTreeDataObject
		{
			get { return m_iBOTreeDataObject; }
		}

		#endregion

		#region Reading the CWM file

		/// <summary>
		/// One provider per database of the CWM file. Throws when the file is not a CWM file.
		/// </summary>
		public DatabaseProviderCollection getDatabaseList(string szCWMFile)
		{
			DatabaseProviderCollection providers = new DatabaseProviderCollection();
			foreach (string name in new CWMDocument(szCWMFile).getDatabaseNames())
			{
				providers.Add(new DatabaseProvider(name));
			}
			return providers;
		}

		/// <summary>
		/// Puts the tree of one database of the CWM file under CWMTreeDataObject, nothing
		/// checked, and raises OnCompletedParseCWMFile as it goes. Throws when the file is not a
		/// CWM file or has no such database.
		/// </summary>
		public void createCWMTreeDataObjectForCreation(string szCWMFile, string szDatabase)
		{
			m_iCWMTreeDataObject.ChildNodes.Clear();
			TreeDataObject database = new CWMDocument(szCWMFile).createDatabaseTree(szDatabase, reportProgress);
			m_iCWMTreeDataObject.addChild(database);
		}

		#endregion

		#region Build

		/// <summary>
		/// Builds the universe UniverseName on ActiveConnection from what is checked in the CWM
		/// tree: a class per checked table, holding an object per checked column. When
		/// SaveUniverseAutomatically, saves it as UniverseName.unv in the designer's universe
		/// folder and writes the reference file; an existing universe file is replaced only when
		/// ReplaceExistingUniverse, else the build is refused.
		/// </summary>
		public void buildUniverse(IDesignerSdkWrapper iDesigner)
		{
			BuildProperties properties = m_iActiveProperties;
			if (m_iCWMTreeDataObject.ChildNodes.Count == 0)
			{
				throw new Exception("There is nothing to build: no CWM database has been read.");
			}
			if (properties.UniverseName.Length == 0)
			{
				throw new Exception("The universe has no name.");
			}
			string szUniverseFile = Path.Combine(iDesigner.GetInstallDirectory(DsDirectoryID.dsUniverseDirectory), properties.UniverseName + ".unv");
			if (properties.SaveUniverseAutomatically && File.Exists(szUniverseFile) && !properties.ReplaceExistingUniverse)
			{
				throw new Exception("The universe " + properties.UniverseName + ".unv already exists and is not replaced: choose another name, or ask for the existing universe to be replaced.");
			}

			Universe universe = iDesigner.CreateUniverse(properties.UniverseName, properties.ActiveConnection);
			TreeDataObject database = m_iCWMTreeDataObject.ChildNodes[0];
			Dictionary<TreeDataObject, UniverseItem> items = new Dictionary<TreeDataObject, UniverseItem>();
			foreach (TreeDataObject schema in database.ChildNodes)
			{
				foreach (TreeDataObject table in schema.ChildNodes)
				{
					if (table.isTable && table.Checked)
					{
						createClass(universe, table, items);
					}
				}
			}

			if (properties.SaveUniverseAutomatically)
			{
				universe.Save(szUniverseFile);
				writeReferenceFile(referenceFile(properties.ReferenceFile, properties.Configuration.ReferenceFilesPath, properties.UniverseName), properties.CWMFile, universe.Name, database, items);
			}
		}

		#endregion

		#region Update

		/// <summary>
		/// Opens the universe (szUniverseFile, else UniverseName.unv in the designer's universe
		/// folder) and puts its elements under BOTreeDataObject: its database, schemas, tables
		/// (one per class), columns (one per object) and their properties. The reference file read
		/// (szReferenceFileIn, else the default one in szReferenceFolder) tells which table and
		/// column each class and object came from; objects it does not name are placed by their
		/// select, SCHEMA.TABLE.COLUMN. The update later saves the reference file
		/// szReferenceFileOut (else the default one). Returns false when the universe cannot be
		/// opened.
		/// </summary>
		public bool createBOTreeDataObjectForUpdate(string szCWMFile, string szUniverseFile, string szUniverseName, string szReferenceFileIn, string szReferenceFileOut, BuildProperties.tActionType tAction, IDesignerSdkWrapper iDesigner, string szReferenceFolder)
		{
			m_iBOTreeDataObject.ChildNodes.Clear();
			m_items.Clear();
			m_iUniverse = null;

			string szFile = szUniverseFile.Length != 0 ? szUniverseFile : Path.Combine(iDesigner.GetInstallDirectory(DsDirectoryID.dsUniverseDirectory), szUniverseName + ".unv");
			Universe universe;
			try
			{
				universe = iDesigner.OpenUniverse(szFile);
			}
			catch (Exception)
			{
				return false;
			}

			string szReferenceIn = referenceFile(szReferenceFileIn, szReferenceFolder, szUniverseName);
			XmlElement reference = File.Exists(szReferenceIn) ? loadReferenceFile(szReferenceIn) : null;
			string szDatabase = reference != null ? reference.GetAttribute("database") : m_iActiveProperties.ActiveDatabase;
			TreeDataObject database = m_iBOTreeDataObject.addChild(new TreeDataObject(szDatabase, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DATABASE));

			if (reference != null)
			{
				foreach (XmlElement tableElement in reference.SelectNodes("Table"))
				{
					UniverseClass universeClass = (UniverseClass)findItem(universe.Classes, tableElement.GetAttribute("class"));
					if (universeClass == null)
					{
						continue;
					}
					TreeDataObject table = placeClass(database, tableElement.GetAttribute("schema"), tableElement.GetAttribute("name"), tableElement.GetAttribute("fact") == "true", universeClass);
					foreach (XmlElement columnElement in tableElement.SelectNodes("Column"))
					{
						UniverseObject universeObject = (UniverseObject)findItem(universeClass.Objects, columnElement.GetAttribute("object"));
						if (universeObject != null)
						{
							placeObject(table, columnElement.GetAttribute("name"), universeObject);
						}
					}
				}
			}

			foreach (UniverseClass universeClass in universe.Classes)
			{
				foreach (UniverseObject universeObject in universeClass.Objects)
				{
					string[] select = universeObject.Select.Split('.');
					if (m_items.ContainsValue(universeObject) || select.Length != 3)
					{
						continue;
					}
					TreeDataObject schema = database.getChild(select[0], false);
					TreeDataObject table = schema != null ? schema.getChild(select[1], true) : null;
					if (table == null)
					{
						table = placeClass(database, select[0], select[1], false, universeClass);
					}
					placeObject(table, select[2], universeObject);
				}
			}

			m_iUniverse = universe;
			m_szUniverseFile = szFile;
			m_szCWMFile = szCWMFile;
			m_szReferenceFileOut = referenceFile(szReferenceFileOut, szReferenceFolder, szUniverseName);
			return true;
		}

		/// <summary>
		/// Links each CWM element to its twin in the BO tree, both ways: the same database,
		/// schema, table (or fact table) and column (of any kind) by name, the same property by
		/// kind. A CWM element without a twin, and all below it, gets the NEW status; a linked one
		/// gets LINKED when new elements are below it, else NONE.
		/// </summary>
		public void compareCWM_To_Universe()
		{
			unlinkAll(m_iBOTreeDataObject);
			compareNodes(m_iCWMTreeDataObject, m_iBOTreeDataObject);
		}

		/// <summary>
		/// Updates the universe opened by createBOTreeDataObjectForUpdate: the classes and
		/// objects of the tables and columns added to the BO tree are created as in a build, and
		/// the linked classes and objects take the CWM properties as the six options say (an added
		/// property is always taken). When SaveUniverseAutomatically, the universe is saved over
		/// its file and the reference file is written again.
		/// </summary>
		public void updateUniverse(IDesignerSdkWrapper iDesigner)
		{
			if (m_iUniverse == null)
			{
				throw new Exception("No universe is open for update.");
			}
			applyOptions(m_iCWMTreeDataObject);
			addElements(m_iBOTreeDataObject);

			if (m_iActiveProperties.SaveUniverseAutomatically)
			{
				m_iUniverse.Save(m_szUniverseFile);
				foreach (TreeDataObject database in m_iBOTreeDataObject.ChildNodes)
				{
					writeReferenceFile(m_szReferenceFileOut, m_szCWMFile, m_iUniverse.Name, database, m_items);
				}
			}
		}

		#endregion

		#region Internals: building classes and objects

		/// <summary>
		/// Creates the class of a table and the objects of its checked columns; the names and
		/// texts come from the checked property leaves.
		/// </summary>
		private static void createClass(Universe universe, TreeDataObject table, Dictionary<TreeDataObject, UniverseItem> items)
		{
			UniverseClass universeClass = new UniverseClass(table.Name);
			setTexts(universeClass, table);
			universe.Classes.Add(universeClass);
			string szTable = table.Parent.Name + "." + table.Name;
			if (!universe.Tables.Contains(szTable))
			{
				universe.Tables.Add(szTable);
			}
			items[table] = universeClass;

			foreach (TreeDataObject column in table.ChildNodes)
			{
				if (column.isColumn && column.Checked)
				{
					createObject(universeClass, column, items);
				}
			}
		}

		private static void createObject(UniverseClass universeClass, TreeDataObject column, Dictionary<TreeDataObject, UniverseItem> items)
		{
			TreeDataObject table = column.Parent;
			UniverseObject universeObject = new UniverseObject(column.Name, objectType(column.Type), table.Parent.Name + "." + table.Name + "." + column.Name);
			setTexts(universeObject, column);
			universeClass.Objects.Add(universeObject);
			items[column] = universeObject;
		}

		private static void setTexts(UniverseItem item, TreeDataObject node)
		{
			item.Name = checkedProperty(node, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME) ?? node.Name;
			item.Description = checkedProperty(node, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION);
			item.TechnicalDescription = checkedProperty(node, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION);
			item.Mapping = checkedProperty(node, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_MAPPING);
			item.Lineage = checkedProperty(node, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_LINEAGE);
		}

		private static string checkedProperty(TreeDataObject node, TreeDataObject.tTreeDataObjectType type)
		{
			TreeDataObject property = node.getChild(type);
			return property != null && property.Checked ? property.Name : null;
		}

		private static DsObjectType objectType(TreeDataObject.tTreeDataObjectType type)
		{
			switch (type)
			{
				case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL: return DsObjectType.dsDetail;
				case TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE: return DsObjectType.dsMeasure;
				default: return DsObjectType.dsDimension;
			}
		}

		private static TreeDataObject.tTreeDataObjectType columnType(DsObjectType type)
		{
			switch (type)
			{
				case DsObjectType.dsDetail: return TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL;
				case DsObjectType.dsMeasure: return TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE;
				default: return TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN;
			}
		}

		#endregion

		#region Internals: the BO tree

		/// <summary>
		/// Adds the table node of a class (its schema node too when missing), with its properties.
		/// </summary>
		private TreeDataObject placeClass(TreeDataObject database, string szSchema, string szTable, bool bFact, UniverseClass universeClass)
		{
			TreeDataObject schema = database.getChild(szSchema, false);
			if (schema == null)
			{
				schema = database.addChild(new TreeDataObject(szSchema, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_SCHEMA));
			}
			TreeDataObject table = schema.addChild(new TreeDataObject(szTable, bFact ? TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT : TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_TABLE));
			addProperties(table, universeClass);
			return table;
		}

		private void placeObject(TreeDataObject table, string szColumn, UniverseObject universeObject)
		{
			TreeDataObject column = table.addChild(new TreeDataObject(szColumn, columnType(universeObject.Type)));
			addProperties(column, universeObject);
		}

		/// <summary>
		/// Records the item behind a node and adds the node's property leaves: a business name
		/// when the item's name is not the node's own, and each text that is not empty.
		/// </summary>
		private void addProperties(TreeDataObject node, UniverseItem item)
		{
			m_items[node] = item;
			if (item.Name != node.Name)
			{
				node.addChild(new TreeDataObject(item.Name, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME));
			}
			node.addProperty(item.Description, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION);
			node.addProperty(item.TechnicalDescription, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION);
			node.addProperty(item.Mapping, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_MAPPING);
			node.addProperty(item.Lineage, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_LINEAGE);
		}

		/// <summary>
		/// The first class or object of that name that no node stands for yet.
		/// </summary>
		private UniverseItem findItem<T>(List<T> items, string szName) where T : UniverseItem
		{
			foreach (T item in items)
			{
				if (item.Name == szName && !m_items.ContainsValue(item))
				{
					return item;
				}
			}
			return null;
		}

		#endregion

		#region Internals: comparing and updating

		private static void unlinkAll(TreeDataObject node)
		{
			node.LinkedNode = null;
			foreach (TreeDataObject child in node.ChildNodes)
			{
				unlinkAll(child);
			}
		}

		private static void compareNodes(TreeDataObject cwm, TreeDataObject bo)
		{
			cwm.LinkedNode = bo;
			bo.LinkedNode = cwm;
			foreach (TreeDataObject cwmChild in cwm.ChildNodes)
			{
				TreeDataObject twin = findTwin(bo, cwmChild);
				if (twin != null)
				{
					compareNodes(cwmChild, twin);
				}
				else
				{
					markNew(cwmChild);
				}
			}
			cwm.Status = cwm.containsDataNotAdded() ? TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_LINKED : TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE;
		}

		private static TreeDataObject findTwin(TreeDataObject bo, TreeDataObject cwm)
		{
			foreach (TreeDataObject child in bo.ChildNodes)
			{
				if (child.LinkedNode != null)
				{
					continue;
				}
				bool bSameKind = child.Type == cwm.Type || (child.isTable && cwm.isTable) || (child.isColumn && cwm.isColumn);
				if (bSameKind && (cwm.isProperty || string.Equals(child.Name, cwm.Name, StringComparison.OrdinalIgnoreCase)))
				{
					return child;
				}
			}
			return null;
		}

		private static void markNew(TreeDataObject cwm)
		{
			cwm.Status = TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_NEW;
			cwm.LinkedNode = null;
			foreach (TreeDataObject child in cwm.ChildNodes)
			{
				markNew(child);
			}
		}

		/// <summary>
		/// Gives each class and object linked to a CWM table or column the CWM properties, as the
		/// options say.
		/// </summary>
		private void applyOptions(TreeDataObject cwm)
		{
			foreach (TreeDataObject child in cwm.ChildNodes)
			{
				applyOptions(child);
			}
			UniverseItem item;
			if (cwm.LinkedNode == null || cwm.LinkedNode.Status == TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED || !m_items.TryGetValue(cwm.LinkedNode, out item))
			{
				return;
			}
			BuildProperties properties = m_iActiveProperties;
			item.Name = merge(cwm, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME, item.Name,
				properties.OptionBusinessName == CWMDocument.eOptionBusinessName.obKeep ? tMergeMode.mmKeep : tMergeMode.mmReplace);
			item.Description = merge(cwm, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION, item.Description,
				properties.OptionDescription == CWMDocument.eOptionDescription.odKeep ? tMergeMode.mmKeep : properties.OptionDescription == CWMDocument.eOptionDescription.odConcat ? tMergeMode.mmConcat : tMergeMode.mmReplace);
			item.TechnicalDescription = merge(cwm, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION, item.TechnicalDescription,
				properties.OptionTechnicalDescription == CWMDocument.eOptionTechnicalDescription.otKeep ? tMergeMode.mmKeep : properties.OptionTechnicalDescription == CWMDocument.eOptionTechnicalDescription.otConcat ? tMergeMode.mmConcat : tMergeMode.mmReplace);
			item.Mapping = merge(cwm, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_MAPPING, item.Mapping,
				properties.OptionMappingExpression == CWMDocument.eOptionMappingExpression.otKeep ? tMergeMode.mmKeep : tMergeMode.mmReplace);
			item.Lineage = merge(cwm, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_LINEAGE, item.Lineage,
				properties.OptionLineage == CWMDocument.eOptionLineage.otKeep ? tMergeMode.mmKeep : tMergeMode.mmReplace);
			if (cwm.isColumn && properties.OptionColumnType == CWMDocument.eOptionColumnType.ctReplace)
			{
				((UniverseObject)item).Type = objectType(cwm.Type);
			}
		}

		/// <summary>
		/// The value a universe text takes from the CWM property of that kind: unchanged when the
		/// property is missing or new and not added, the CWM value when it was added, else as the
		/// mode says. Concatenation appends the CWM value unless the text already holds it.
		/// </summary>
		private static string merge(TreeDataObject cwm, TreeDataObject.tTreeDataObjectType type, string szCurrent, tMergeMode mode)
		{
			TreeDataObject property = cwm.getChild(type);
			if (property == null || property.LinkedNode == null)
			{
				return szCurrent;
			}
			if (property.LinkedNode.Status == TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED || mode == tMergeMode.mmReplace)
			{
				return property.Name;
			}
			if (mode == tMergeMode.mmKeep || szCurrent.Contains(property.Name))
			{
				return szCurrent;
			}
			return szCurrent.Length == 0 ? property.Name : szCurrent + " " + property.Name;
		}

		/// <summary>
		/// Creates in the universe the classes of the added tables and the objects of the added
		/// columns of the tables it has.
		/// </summary>
		private void addElements(TreeDataObject bo)
		{
			foreach (TreeDataObject child in bo.ChildNodes)
			{
				if (child.isTable && child.Status == TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED)
				{
					createClass(m_iUniverse, child, m_items);
				}
				else if (child.isColumn && child.Status == TreeDataObject.tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED)
				{
					createObject((UniverseClass)m_items[bo], child, m_items);
				}
				else if (!child.isProperty)
				{
					addElements(child);
				}
			}
		}

		#endregion

		#region Internals: files and progress

		/// <summary>
		/// The reference file given, else the default one: Database_Universe.xml in the folder.
		/// </summary>
		private string referenceFile(string szReferenceFile, string szReferenceFolder, string szUniverseName)
		{
			return szReferenceFile.Length != 0 ? szReferenceFile : Path.Combine(szReferenceFolder, m_iActiveProperties.ActiveDatabase + "_" + szUniverseName + ".xml");
		}

		private void reportProgress(int nPercent)
		{
			CompletedParseCWMFileHandler handler = OnCompletedParseCWMFile;
			if (handler != null)
			{
				handler(nPercent);
			}
		}

		private static XmlElement loadReferenceFile(string szFile)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(szFile);
			}
			catch (XmlException e)
			{
				throw new Exception("The reference file '" + szFile + "' is not XML: " + e.Message);
			}
			if (doc.DocumentElement.Name != "Reference")
			{
				throw new Exception("The file '" + szFile + "' is not a reference file.");
			}
			return doc.DocumentElement;
		}

		/// <summary>
		/// Writes, for each table and column of the tree that stands for a class or object, the
		/// CWM element it came from.
		/// </summary>
		private static void writeReferenceFile(string szFile, string szCWMFile, string szUniverseName, TreeDataObject database, Dictionary<TreeDataObject, UniverseItem> items)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			doc.AppendChild(doc.CreateComment(c_referenceHeader));
			XmlElement root = doc.CreateElement("Reference");
			root.SetAttribute("cwmFile", szCWMFile);
			root.SetAttribute("database", database.Name);
			root.SetAttribute("universe", szUniverseName);
			doc.AppendChild(root);
			foreach (TreeDataObject schema in database.ChildNodes)
			{
				foreach (TreeDataObject table in schema.ChildNodes)
				{
					UniverseItem universeClass;
					if (!items.TryGetValue(table, out universeClass))
					{
						continue;
					}
					XmlElement tableElement = doc.CreateElement("Table");
					tableElement.SetAttribute("schema", schema.Name);
					tableElement.SetAttribute("name", table.Name);
					tableElement.SetAttribute("fact", table.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT ? "true" : "false");
					tableElement.SetAttribute("class", universeClass.Name);
					root.AppendChild(tableElement);
					foreach (TreeDataObject column in table.ChildNodes)
					{
						UniverseItem universeObject;
						if (items.TryGetValue(column, out universeObject))
						{
							XmlElement columnElement = doc.CreateElement("Column");
							columnElement.SetAttribute("name", column.Name);
							columnElement.SetAttribute("object", universeObject.Name);
							tableElement.AppendChild(columnElement);
						}
					}
				}
			}
			doc.Save(szFile);
		}

		#endregion
	}
}
