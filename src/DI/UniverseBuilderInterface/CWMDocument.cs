using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface
{
	/// <summary>
	/// A CWM file: XMI of the CWM 1.x relational package. Each CWMRDB:Catalog is a database, with
	/// its CWMRDB:Schema, CWMRDB:Table and CWMRDB:Column elements (their name attribute), and the
	/// CWM:TaggedValue elements (tag and value attributes) of tables and columns, written under
	/// CWM:ModelElement.taggedValue or directly in the element. Elements are matched by local name,
	/// so other prefixes, or none, are read too. The tags read are Business_Name,
	/// Business_Description, Description (technical), Table_Usage (Fact), Column_Usage
	/// (Dimension, Detail, Measure), Associated_Dimension (the column a detail describes: COLUMN,
	/// TABLE.COLUMN or SCHEMA.TABLE.COLUMN), Mapping and Lineage.
	/// </summary>
	public class CWMDocument
	{
		#region Enums

		/// <summary>How an update treats the business names.</summary>
		public enum eOptionBusinessName { obKeep, obReplace }

		/// <summary>How an update treats the business descriptions.</summary>
		public enum eOptionDescription { odKeep, odConcat, odReplace }

		/// <summary>How an update treats the technical descriptions.</summary>
		public enum eOptionTechnicalDescription { otKeep, otConcat, otReplace }

		/// <summary>How an update treats the object types.</summary>
		public enum eOptionColumnType { ctKeep, ctReplace }

		/// <summary>How an update treats the mapping expressions.</summary>
		public enum eOptionMappingExpression { otKeep, otReplace }

		/// <summary>How an update treats the lineages.</summary>
		public enum eOptionLineage { otKeep, otReplace }

		#endregion

		#region Constants

		private const string c_catalog = "Catalog";
		private const string c_schema = "Schema";
		private const string c_table = "Table";
		private const string c_column = "Column";
		private const string c_taggedValue = "TaggedValue";

		#endregion

		#region Member Variables

		private string m_szFile;
		private List<XmlElement> m_catalogs;

		#endregion

		#region Constructors

		/// <summary>
		/// Reads the file; throws with a plain message when it is missing, is not XML or holds no
		/// catalog.
		/// </summary>
		internal CWMDocument(string file)
		{
			m_szFile = file;
			if (!File.Exists(file))
			{
				throw new Exception("The CWM file '" + file + "' does not exist.");
			}
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(file);
			}
			catch (XmlException e)
			{
				throw new Exception("The file '" + file + "' is not a CWM XML file: " + e.Message);
			}
			m_catalogs = ownedElements(doc.DocumentElement, c_catalog);
			if (m_catalogs.Count == 0)
			{
				throw new Exception("The file '" + file + "' is not a CWM XML file: it holds no CWMRDB:Catalog.");
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// The names of the file's databases, in the file's order.
		/// </summary>
		internal List<string> getDatabaseNames()
		{
			List<string> names = new List<string>();
			foreach (XmlElement catalog in m_catalogs)
			{
				names.Add(catalog.GetAttribute("name"));
			}
			return names;
		}

		/// <summary>
		/// The tree of one database: its schemas, their tables, the tables' columns and, under
		/// tables and columns, one property leaf per tag present. Reports the share of the tables
		/// read, from 0 to 100. Throws when the file has no such database.
		/// </summary>
		internal TreeDataObject createDatabaseTree(string database, Action<int> progress)
		{
			XmlElement catalog = null;
			foreach (XmlElement element in m_catalogs)
			{
				if (element.GetAttribute("name") == database)
				{
					catalog = element;
					break;
				}
			}
			if (catalog == null)
			{
				throw new Exception("The database '" + database + "' is not in the CWM file '" + m_szFile + "'.");
			}

			progress(0);
			List<XmlElement> schemas = ownedElements(catalog, c_schema);
			int nTables = 0;
			foreach (XmlElement schema in schemas)
			{
				nTables += ownedElements(schema, c_table).Count;
			}

			TreeDataObject databaseNode = new TreeDataObject(database, TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DATABASE);
			List<KeyValuePair<TreeDataObject, string>> details = new List<KeyValuePair<TreeDataObject, string>>();
			int nDone = 0;
			foreach (XmlElement schema in schemas)
			{
				TreeDataObject schemaNode = databaseNode.addChild(new TreeDataObject(schema.GetAttribute("name"), TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_SCHEMA));
				foreach (XmlElement table in ownedElements(schema, c_table))
				{
					Dictionary<string, string> tableTags = taggedValues(table);
					TreeDataObject.tTreeDataObjectType tableType = TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_TABLE;
					if (string.Equals(tag(tableTags, "Table_Usage"), "Fact", StringComparison.OrdinalIgnoreCase))
					{
						tableType = TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_FACT;
					}
					TreeDataObject tableNode = schemaNode.addChild(new TreeDataObject(table.GetAttribute("name"), tableType));
					addProperties(tableNode, tableTags);

					foreach (XmlElement column in ownedElements(table, c_column))
					{
						Dictionary<string, string> columnTags = taggedValues(column);
						TreeDataObject columnNode = tableNode.addChild(new TreeDataObject(column.GetAttribute("name"), columnType(tag(columnTags, "Column_Usage"))));
						addProperties(columnNode, columnTags);
						string dimension = tag(columnTags, "Associated_Dimension");
						if (columnNode.Type == TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL && dimension != null)
						{
							details.Add(new KeyValuePair<TreeDataObject, string>(columnNode, dimension));
						}
					}

					nDone++;
					progress(nDone * 100 / nTables);
				}
			}

			foreach (KeyValuePair<TreeDataObject, string> detail in details)
			{
				TreeDataObject dimension = findColumn(databaseNode, detail.Key, detail.Value);
				if (dimension != null)
				{
					detail.Key.AssociatedNodes.Add(dimension);
				}
			}
			if (nTables == 0)
			{
				progress(100);
			}
			return databaseNode;
		}

		#endregion

		#region Internals

		/// <summary>
		/// The elements of that local name held by an element, not counting those held by the
		/// catalogs, schemas, tables and columns inside it, nor references to another element
		/// (xmi.idref).
		/// </summary>
		private static List<XmlElement> ownedElements(XmlElement parent, string localName)
		{
			List<XmlElement> found = new List<XmlElement>();
			foreach (XmlNode node in parent.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child == null)
				{
					continue;
				}
				if (child.LocalName == localName && !child.HasAttribute("xmi.idref"))
				{
					found.Add(child);
				}
				else if (child.LocalName != c_catalog && child.LocalName != c_schema && child.LocalName != c_table && child.LocalName != c_column)
				{
					found.AddRange(ownedElements(child, localName));
				}
			}
			return found;
		}

		/// <summary>
		/// The tag and value pairs of a table or column; the first value of a tag is kept.
		/// </summary>
		private static Dictionary<string, string> taggedValues(XmlElement element)
		{
			Dictionary<string, string> tags = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (XmlElement taggedValue in ownedElements(element, c_taggedValue))
			{
				string name = taggedValue.GetAttribute("tag");
				if (name.Length != 0 && !tags.ContainsKey(name))
				{
					tags.Add(name, taggedValue.GetAttribute("value"));
				}
			}
			return tags;
		}

		private static string tag(Dictionary<string, string> tags, string name)
		{
			string value;
			return tags.TryGetValue(name, out value) ? value : null;
		}

		/// <summary>
		/// Adds one leaf per property tag present and not empty, named by its value.
		/// </summary>
		private static void addProperties(TreeDataObject node, Dictionary<string, string> tags)
		{
			node.addProperty(tag(tags, "Business_Name"), TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME);
			node.addProperty(tag(tags, "Business_Description"), TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION);
			node.addProperty(tag(tags, "Description"), TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION);
			node.addProperty(tag(tags, "Mapping"), TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_MAPPING);
			node.addProperty(tag(tags, "Lineage"), TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_LINEAGE);
		}

		private static TreeDataObject.tTreeDataObjectType columnType(string usage)
		{
			if (string.Equals(usage, "Detail", StringComparison.OrdinalIgnoreCase))
			{
				return TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL;
			}
			if (string.Equals(usage, "Measure", StringComparison.OrdinalIgnoreCase))
			{
				return TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE;
			}
			return TreeDataObject.tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN;
		}

		/// <summary>
		/// Finds the column that an Associated_Dimension value names: COLUMN in the detail's
		/// table, TABLE.COLUMN in its schema, or SCHEMA.TABLE.COLUMN in its database.
		/// </summary>
		private static TreeDataObject findColumn(TreeDataObject database, TreeDataObject detail, string path)
		{
			string[] parts = path.Split('.');
			if (parts.Length > 3)
			{
				return null;
			}
			TreeDataObject table = detail.Parent;
			if (parts.Length >= 2)
			{
				TreeDataObject schema = parts.Length == 3 ? database.getChild(parts[0], false) : table.Parent;
				table = schema == null ? null : schema.getChild(parts[parts.Length - 2], true);
			}
			return table == null ? null : table.getChild(parts[parts.Length - 1], false);
		}

		#endregion
	}
}
