using System.Collections.Generic;

namespace BusinessObjects.Bridges.Plugin.DI.UniverseBuilderInterface
{
	/// <summary>
	/// One element of the CWM tree (what the CWM file holds) or of the BO tree (what the universe
	/// holds): a database, schema, table, column or one property of a table or column. The two
	/// trees of an update are joined element by element through LinkedNode.
	/// </summary>
	public class TreeDataObject
	{
		#region Enums

		/// <summary>
		/// The kinds of element.
		/// </summary>
		public enum tTreeDataObjectType
		{
			/// <summary>The invisible root of a tree.</summary>
			tDATAOBJECTTYPE_ROOT,
			/// <summary>A database (CWM catalog).</summary>
			tDATAOBJECTTYPE_DATABASE,
			/// <summary>A schema.</summary>
			tDATAOBJECTTYPE_SCHEMA,
			/// <summary>A table.</summary>
			tDATAOBJECTTYPE_TABLE,
			/// <summary>A fact table.</summary>
			tDATAOBJECTTYPE_FACT,
			/// <summary>A column that becomes a dimension object.</summary>
			tDATAOBJECTTYPE_COLUMN,
			/// <summary>A column that becomes a detail object of a dimension.</summary>
			tDATAOBJECTTYPE_DETAIL,
			/// <summary>A column that becomes a measure object.</summary>
			tDATAOBJECTTYPE_MEASURE,
			/// <summary>A business name; the element's Name is its value.</summary>
			tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME,
			/// <summary>A business description; the element's Name is its value.</summary>
			tDATAOBJECTTYPE_PROPERTY_BUSINESSDESCRIPTION,
			/// <summary>A technical description; the element's Name is its value.</summary>
			tDATAOBJECTTYPE_PROPERTY_TECHNICALDESCRIPTION,
			/// <summary>A mapping expression; the element's Name is its value.</summary>
			tDATAOBJECTTYPE_PROPERTY_MAPPING,
			/// <summary>A lineage; the element's Name is its value.</summary>
			tDATAOBJECTTYPE_PROPERTY_LINEAGE
		}

		/// <summary>
		/// Where an element stands in an update.
		/// </summary>
		public enum tTreeDataObjectStatus
		{
			/// <summary>In both trees, with nothing new below it.</summary>
			tDATAOBJECTSTATUS_NONE,
			/// <summary>A CWM element the universe lacks.</summary>
			tDATAOBJECTSTATUS_NEW,
			/// <summary>A CWM element in both trees, with new elements below it.</summary>
			tDATAOBJECTSTATUS_LINKED,
			/// <summary>A BO element added from the CWM tree, not yet in the universe.</summary>
			tDATAOBJECTSTATUS_ADDED
		}

		#endregion

		#region Member Variables

		private string m_szName;
		private tTreeDataObjectType m_tType;
		private tTreeDataObjectStatus m_tStatus = tTreeDataObjectStatus.tDATAOBJECTSTATUS_NONE;
		private bool m_bChecked = false;
		private bool m_bExpanded = false;
		private object m_oTag = null;
		private TreeDataObject m_iParent = null;
		private TreeDataObject m_iLinkedNode = null;
		private List<TreeDataObject> m_childNodes = new List<TreeDataObject>();
		private List<TreeDataObject> m_associatedNodes = new List<TreeDataObject>();

		#endregion

		#region Constructors

		/// <summary>
		/// Creates an element of that name and kind, unchecked, collapsed, with the NONE status.
		/// </summary>
		public TreeDataObject(string name, tTreeDataObjectType type)
		{
			m_szName = name;
			m_tType = type;
		}

		#endregion

		#region Properties

		/// <summary>The element's name; for a property, its value.</summary>
		public string Name
		{
			get { return m_szName; }
		}

		/// <summary>The kind of element.</summary>
		public tTreeDataObjectType Type
		{
			get { return m_tType; }
		}

		/// <summary>Where the element stands in an update.</summary>
		public tTreeDataObjectStatus Status
		{
			get { return m_tStatus; }
			internal set { m_tStatus = value; }
		}

		/// <summary>Whether the element is chosen for the universe.</summary>
		public bool Checked
		{
			get { return m_bChecked; }
			set { m_bChecked = value; }
		}

		/// <summary>Whether the element's node is shown expanded.</summary>
		public bool Expanded
		{
			get { return m_bExpanded; }
			set { m_bExpanded = value; }
		}

		/// <summary>Free for the caller; the pages keep the element's tree node in it.</summary>
		public object Tag
		{
			get { return m_oTag; }
			set { m_oTag = value; }
		}

		/// <summary>The element this one is a child of; null for a root.</summary>
		public TreeDataObject Parent
		{
			get { return m_iParent; }
		}

		/// <summary>The elements below this one.</summary>
		public List<TreeDataObject> ChildNodes
		{
			get { return m_childNodes; }
		}

		/// <summary>For a detail column, the dimension column it describes.</summary>
		public List<TreeDataObject> AssociatedNodes
		{
			get { return m_associatedNodes; }
		}

		/// <summary>The element's twin in the other tree, or null.</summary>
		public TreeDataObject LinkedNode
		{
			get { return m_iLinkedNode; }
			internal set { m_iLinkedNode = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// The number of direct children that are checked.
		/// </summary>
		public int countCheckedChildObject()
		{
			int count = 0;
			foreach (TreeDataObject child in m_childNodes)
			{
				if (child.Checked)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Whether this CWM element is new (the universe lacks it) and not yet added.
		/// </summary>
		public bool isNewData()
		{
			return m_tStatus == tTreeDataObjectStatus.tDATAOBJECTSTATUS_NEW && m_iLinkedNode == null;
		}

		/// <summary>
		/// Whether some element below this CWM element is new and not yet added.
		/// </summary>
		public bool containsDataNotAdded()
		{
			foreach (TreeDataObject child in m_childNodes)
			{
				if (child.isNewData() || child.containsDataNotAdded())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Whether this BO element was added, or holds an element that was.
		/// </summary>
		public bool isAddedData()
		{
			if (m_tStatus == tTreeDataObjectStatus.tDATAOBJECTSTATUS_ADDED)
			{
				return true;
			}
			foreach (TreeDataObject child in m_childNodes)
			{
				if (child.isAddedData())
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Internals

		/// <summary>
		/// Appends a child and makes this element its parent; returns the child.
		/// </summary>
		internal TreeDataObject addChild(TreeDataObject child)
		{
			child.m_iParent = this;
			m_childNodes.Add(child);
			return child;
		}

		/// <summary>
		/// The first child of that kind, or null.
		/// </summary>
		internal TreeDataObject getChild(tTreeDataObjectType type)
		{
			foreach (TreeDataObject child in m_childNodes)
			{
				if (child.Type == type)
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// The first child of that name that is not a property leaf (with bTable, a table), or null.
		/// </summary>
		internal TreeDataObject getChild(string name, bool bTable)
		{
			foreach (TreeDataObject child in m_childNodes)
			{
				if (child.Name == name && (!bTable || child.isTable) && !child.isProperty)
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a property leaf of that kind named by the value, unless the value is empty.
		/// </summary>
		internal void addProperty(string value, tTreeDataObjectType type)
		{
			if (!string.IsNullOrEmpty(value))
			{
				addChild(new TreeDataObject(value, type));
			}
		}

		/// <summary>Whether the element is a table or a fact table.</summary>
		internal bool isTable
		{
			get { return m_tType == tTreeDataObjectType.tDATAOBJECTTYPE_TABLE || m_tType == tTreeDataObjectType.tDATAOBJECTTYPE_FACT; }
		}

		/// <summary>Whether the element is a column of any kind.</summary>
		internal bool isColumn
		{
			get { return m_tType == tTreeDataObjectType.tDATAOBJECTTYPE_COLUMN || m_tType == tTreeDataObjectType.tDATAOBJECTTYPE_DETAIL || m_tType == tTreeDataObjectType.tDATAOBJECTTYPE_MEASURE; }
		}

		/// <summary>Whether the element is a property leaf.</summary>
		internal bool isProperty
		{
			get { return m_tType >= tTreeDataObjectType.tDATAOBJECTTYPE_PROPERTY_BUSINESSNAME; }
		}

		#endregion
	}
}
