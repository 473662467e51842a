// Stand-in for the tree list control library (GlacialComponents.Controls.GlacialTreeList): the
// in-memory node model (text, images, tri-state check, selection, expansion, children). It works
// without a window; the owning tree list only draws it and raises its events.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GlacialComponents.Controls.GlacialTreeList
{
	/// <summary>
	/// One node of a <see cref="GlacialTreeList"/>.
	/// </summary>
	public class GTLTreeNode
	{
		#region Fields

		private readonly GTLTreeNodeCollection m_nodes;
		private GTLTreeNode m_parent;
		private GlacialTreeList m_treeList;
		private string m_strText = "";
		private object m_tag;
		private int m_nImageIndex = -1;
		private int m_nSelectedImageIndex = -1;
		private CheckState m_checked = CheckState.Unchecked;
		private bool m_bSelected;
		private bool m_bExpanded;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Creates an empty, collapsed, unchecked node.
		/// </summary>
		public GTLTreeNode()
		{
			m_nodes = new GTLTreeNodeCollection(this, null);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Text shown in the first column.
		/// </summary>
		public string Text
		{
			get { return m_strText; }
			set { m_strText = value; Redraw(); }
		}

		/// <summary>
		/// Any object the caller attaches to the node.
		/// </summary>
		public object Tag
		{
			get { return m_tag; }
			set { m_tag = value; }
		}

		/// <summary>
		/// Image list index drawn when the node is not selected, or -1 for none.
		/// </summary>
		public int ImageIndex
		{
			get { return m_nImageIndex; }
			set { m_nImageIndex = value; Redraw(); }
		}

		/// <summary>
		/// Image list index drawn when the node is selected, or -1 for none.
		/// </summary>
		public int SelectedImageIndex
		{
			get { return m_nSelectedImageIndex; }
			set { m_nSelectedImageIndex = value; Redraw(); }
		}

		/// <summary>
		/// Tri-state check mark of the node. Setting it does not touch the parent or the children.
		/// </summary>
		public CheckState Checked
		{
			get { return m_checked; }
			set { m_checked = value; Redraw(); }
		}

		/// <summary>
		/// Whether the node is selected. Selecting a node that belongs to a tree list unselects
		/// the other nodes of that list and raises its AfterSelect event.
		/// </summary>
		public bool Selected
		{
			get { return m_bSelected; }
			set
			{
				if (m_bSelected == value)
					return;
				m_bSelected = value;
				GlacialTreeList treeList = TreeList;
				if (treeList != null)
					treeList.OnNodeSelectionChanged(this);
			}
		}

		/// <summary>
		/// Whether the children of the node are shown.
		/// </summary>
		public bool IsExpanded
		{
			get { return m_bExpanded; }
		}

		/// <summary>
		/// The parent node, or null for a root node or a node not yet added.
		/// </summary>
		public GTLTreeNode Parent
		{
			get { return m_parent; }
		}

		/// <summary>
		/// The child nodes.
		/// </summary>
		public GTLTreeNodeCollection Nodes
		{
			get { return m_nodes; }
		}

		/// <summary>
		/// The tree list the node belongs to (through its root), or null.
		/// </summary>
		internal GlacialTreeList TreeList
		{
			get
			{
				GTLTreeNode root = this;
				while (root.m_parent != null)
					root = root.m_parent;
				return root.m_treeList;
			}
		}

		/// <summary>
		/// Depth of the node: 0 for a root node.
		/// </summary>
		internal int Level
		{
			get
			{
				int nLevel = 0;
				for (GTLTreeNode node = m_parent; node != null; node = node.m_parent)
					nLevel++;
				return nLevel;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Shows the children. Raises the tree list's AfterExpand event when the state changes.
		/// </summary>
		public void Expand()
		{
			SetExpanded(true, true);
		}

		/// <summary>
		/// Hides the children. Raises the tree list's AfterCollapse event when the state changes.
		/// </summary>
		public void Collapse()
		{
			SetExpanded(false, true);
		}

		/// <summary>
		/// Changes the expand state, raising the tree list's event only if asked to.
		/// </summary>
		internal void SetExpanded(bool bExpanded, bool bRaiseEvent)
		{
			if (m_bExpanded == bExpanded)
				return;
			m_bExpanded = bExpanded;
			GlacialTreeList treeList = TreeList;
			if (treeList != null)
				treeList.OnNodeExpandChanged(this, bRaiseEvent);
		}

		/// <summary>
		/// Changes the selection flag without raising any event.
		/// </summary>
		internal void SetSelected(bool bSelected)
		{
			m_bSelected = bSelected;
		}

		/// <summary>
		/// Links the node to its new parent (child node) or tree list (root node); both null detach it.
		/// </summary>
		internal void Attach(GTLTreeNode parent, GlacialTreeList treeList)
		{
			m_parent = parent;
			m_treeList = treeList;
		}

		/// <summary>
		/// Asks the owning tree list, if any, to draw again.
		/// </summary>
		private void Redraw()
		{
			GlacialTreeList treeList = TreeList;
			if (treeList != null)
				treeList.RefreshTree();
		}

		#endregion Methods
	}

	/// <summary>
	/// The child nodes of a node, or the root nodes of a tree list.
	/// </summary>
	public class GTLTreeNodeCollection : IEnumerable<GTLTreeNode>
	{
		#region Fields

		private readonly List<GTLTreeNode> m_items = new List<GTLTreeNode>();
		private readonly GTLTreeNode m_owner;
		private readonly GlacialTreeList m_treeList;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Creates the children of <paramref name="owner"/>, or the roots of <paramref name="treeList"/>.
		/// </summary>
		internal GTLTreeNodeCollection(GTLTreeNode owner, GlacialTreeList treeList)
		{
			m_owner = owner;
			m_treeList = treeList;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Number of nodes.
		/// </summary>
		public int Count
		{
			get { return m_items.Count; }
		}

		/// <summary>
		/// The node at <paramref name="index"/>.
		/// </summary>
		public GTLTreeNode this[int index]
		{
			get { return m_items[index]; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Appends a node (with its children) at the end.
		/// </summary>
		public void Add(GTLTreeNode node)
		{
			node.Attach(m_owner, m_treeList);
			m_items.Add(node);
			Redraw();
		}

		/// <summary>
		/// Removes all nodes.
		/// </summary>
		public void Clear()
		{
			foreach (GTLTreeNode node in m_items)
				node.Attach(null, null);
			m_items.Clear();
			Redraw();
		}

		/// <summary>
		/// Enumerates the nodes in order.
		/// </summary>
		public IEnumerator<GTLTreeNode> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		/// <summary>
		/// Asks the owning tree list, if any, to draw again.
		/// </summary>
		private void Redraw()
		{
			GlacialTreeList treeList = m_treeList != null ? m_treeList : m_owner.TreeList;
			if (treeList != null)
				treeList.RefreshTree();
		}

		#endregion Methods
	}
}
