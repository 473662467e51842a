// Stand-in for the designer program's universe (BusinessObjects.Bridges.Common.DesignerSdkWrapper):
// a universe with its connection, its tables, and its classes of objects. It is kept as a plain
// XML file named like the real one (UniverseName.unv), which stands in for the designer's own
// universe format:
//     <Universe name="..." connection="...">
//       <Table name="SCHEMA.TABLE"/>
//       <Class name="..." description="..." technicalDescription="..." mapping="..." lineage="...">
//         <Object name="..." type="dimension|detail|measure" select="SCHEMA.TABLE.COLUMN" description="..." .../>
//       </Class>
//     </Universe>
// Empty descriptions, mappings and lineages are left out.
using System;
using System.Collections.Generic;
using System.Xml;

namespace BusinessObjects.Bridges.Common.DesignerSdkWrapper
{
	/// <summary>
	/// The kinds of universe object.
	/// </summary>
	public enum DsObjectType
	{
		/// <summary>An axis of analysis.</summary>
		dsDimension,
		/// <summary>An attribute that describes a dimension.</summary>
		dsDetail,
		/// <summary>A value that is aggregated.</summary>
		dsMeasure
	}

	/// <summary>
	/// What classes and objects share: a name and the texts kept with it.
	/// </summary>
	public class UniverseItem
	{
		#region Member Variables

		private string m_name;
		private string m_description = "";
		private string m_technicalDescription = "";
		private string m_mapping = "";
		private string m_lineage = "";

		#endregion

		#region Constructors

		/// <summary>
		/// Creates an item of that name, with empty texts.
		/// </summary>
		public UniverseItem(string name)
		{
			m_name = name;
		}

		#endregion

		#region Properties

		/// <summary>The name the users of the universe see.</summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>The description the users of the universe see.</summary>
		public string Description
		{
			get { return m_description; }
			set { m_description = value ?? ""; }
		}

		/// <summary>The description of the data for the people who maintain it.</summary>
		public string TechnicalDescription
		{
			get { return m_technicalDescription; }
			set { m_technicalDescription = value ?? ""; }
		}

		/// <summary>The expression that loads the data.</summary>
		public string Mapping
		{
			get { return m_mapping; }
			set { m_mapping = value ?? ""; }
		}

		/// <summary>Where the data comes from.</summary>
		public string Lineage
		{
			get { return m_lineage; }
			set { m_lineage = value ?? ""; }
		}

		#endregion

		#region Internals

		internal void writeTexts(XmlElement element)
		{
			element.SetAttribute("name", m_name);
			setOptional(element, "description", m_description);
			setOptional(element, "technicalDescription", m_technicalDescription);
			setOptional(element, "mapping", m_mapping);
			setOptional(element, "lineage", m_lineage);
		}

		internal void readTexts(XmlElement element)
		{
			m_description = element.GetAttribute("description");
			m_technicalDescription = element.GetAttribute("technicalDescription");
			m_mapping = element.GetAttribute("mapping");
			m_lineage = element.GetAttribute("lineage");
		}

		private static void setOptional(XmlElement element, string name, string value)
		{
			if (value.Length != 0)
			{
				element.SetAttribute(name, value);
			}
		}

		#endregion
	}

	/// <summary>
	/// A universe object: a dimension, detail or measure with the SQL it selects.
	/// </summary>
	public class UniverseObject : UniverseItem
	{
		#region Member Variables

		private DsObjectType m_type;
		private string m_select;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates an object of that name, kind and select.
		/// </summary>
		public UniverseObject(string name, DsObjectType type, string select) : base(name)
		{
			m_type = type;
			m_select = select;
		}

		#endregion

		#region Properties

		/// <summary>Whether the object is a dimension, a detail or a measure.</summary>
		public DsObjectType Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>The SQL the object selects, e.g. SCHEMA.TABLE.COLUMN.</summary>
		public string Select
		{
			get { return m_select; }
		}

		#endregion
	}

	/// <summary>
	/// A universe class: a folder of objects.
	/// </summary>
	public class UniverseClass : UniverseItem
	{
		#region Member Variables

		private List<UniverseObject> m_objects = new List<UniverseObject>();

		#endregion

		#region Constructors

		/// <summary>
		/// Creates an empty class of that name.
		/// </summary>
		public UniverseClass(string name) : base(name)
		{
		}

		#endregion

		#region Properties

		/// <summary>The objects of the class.</summary>
		public List<UniverseObject> Objects { get { return m_objects; } }

		#endregion
	}

	/// <summary>
	/// A universe: its connection, the tables it uses and its classes.
	/// </summary>
	public class Universe
	{
		#region Constants

		private const string c_header = " Stands in for the designer's own universe format (.unv): a universe kept by the designer stand-in as plain XML. ";

		#endregion

		#region Member Variables

		private string m_name;
		private string m_connection;
		private List<string> m_tables = new List<string>();
		private List<UniverseClass> m_classes = new List<UniverseClass>();

		#endregion

		#region Constructors

		internal Universe(string name, string connection)
		{
			m_name = name;
			m_connection = connection;
		}

		#endregion

		#region Properties

		/// <summary>The universe's name.</summary>
		public string Name { get { return m_name; } }

		/// <summary>The tables the universe uses, as SCHEMA.TABLE.</summary>
		public List<string> Tables { get { return m_tables; } }

		/// <summary>The universe's classes.</summary>
		public List<UniverseClass> Classes { get { return m_classes; } }

		#endregion

		#region Methods

		/// <summary>
		/// Writes the universe to the file, replacing it if it exists.
		/// </summary>
		public void Save(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			doc.AppendChild(doc.CreateComment(c_header));
			XmlElement root = doc.CreateElement("Universe");
			root.SetAttribute("name", m_name);
			root.SetAttribute("connection", m_connection);
			doc.AppendChild(root);
			foreach (string table in m_tables)
			{
				XmlElement tableElement = doc.CreateElement("Table");
				tableElement.SetAttribute("name", table);
				root.AppendChild(tableElement);
			}
			foreach (UniverseClass universeClass in m_classes)
			{
				XmlElement classElement = doc.CreateElement("Class");
				universeClass.writeTexts(classElement);
				root.AppendChild(classElement);
				foreach (UniverseObject universeObject in universeClass.Objects)
				{
					XmlElement objectElement = doc.CreateElement("Object");
					universeObject.writeTexts(objectElement);
					objectElement.SetAttribute("type", typeName(universeObject.Type));
					objectElement.SetAttribute("select", universeObject.Select);
					classElement.AppendChild(objectElement);
				}
			}
			doc.Save(path);
		}

		#endregion

		#region Internals

		internal static Universe Load(string path)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(path);
			}
			catch (Exception e)
			{
				throw new Exception("The universe file '" + path + "' cannot be read: " + e.Message);
			}
			XmlElement root = doc.DocumentElement;
			if (root.Name != "Universe")
			{
				throw new Exception("The file '" + path + "' is not a universe.");
			}
			Universe universe = new Universe(root.GetAttribute("name"), root.GetAttribute("connection"));
			foreach (XmlElement tableElement in root.SelectNodes("Table"))
			{
				universe.Tables.Add(tableElement.GetAttribute("name"));
			}
			foreach (XmlElement classElement in root.SelectNodes("Class"))
			{
				UniverseClass universeClass = new UniverseClass(classElement.GetAttribute("name"));
				universeClass.readTexts(classElement);
				universe.Classes.Add(universeClass);
				foreach (XmlElement objectElement in classElement.SelectNodes("Object"))
				{
					UniverseObject universeObject = new UniverseObject(objectElement.GetAttribute("name"), parseType(objectElement.GetAttribute("type"), path), objectElement.GetAttribute("select"));
					universeObject.readTexts(objectElement);
					universeClass.Objects.Add(universeObject);
				}
			}
			return universe;
		}

		private static string typeName(DsObjectType type)
		{
			switch (type)
			{
				case DsObjectType.dsDetail: return "detail";
				case DsObjectType.dsMeasure: return "measure";
				default: return "dimension";
			}
		}

		private static DsObjectType parseType(string type, string path)
		{
			switch (type)
			{
				case "dimension": return DsObjectType.dsDimension;
				case "detail": return DsObjectType.dsDetail;
				case "measure": return DsObjectType.dsMeasure;
				default: throw new Exception("The object type '" + type + "' in '" + path + "' is not dimension, detail or measure.");
			}
		}

		#endregion
	}
}
