// Stand-in for the tree list control library (GlacialComponents.Controls.GlacialTreeList): an
// owner-drawn, scrollable tree with a column header, check marks, node images, single selection
// and +/- expansion, as used by the choose-elements pages.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GlacialComponents.Controls.GTLCommon;

namespace GlacialComponents.Controls.GlacialTreeList
{
	/// <summary>
	/// Multi-column tree list. The first column holds the tree; each visible node is one row with
	/// an expand box, a check box, an image and its text.
	/// </summary>
	public class GlacialTreeList : UserControl
	{
		#region Constants

		private const int c_nIndent = 16;
		private const int c_nGlyphSize = 9;
		private const int c_nCheckSize = 13;

		#endregion Constants

		#region Fields

		private readonly List<GTLColumn> m_columns = new List<GTLColumn>();
		private readonly GTLTreeNodeCollection m_nodes;
		private GridLines m_gridLines = GridLines.glNone;
		private ImageList m_imageList;
		private Color m_hotTrackingColor = SystemColors.HotTrack;
		private Color m_selectedTextColor = SystemColors.HighlightText;
		private Color m_selectionColor = SystemColors.Highlight;
		private Color m_unfocusedSelectionColor = SystemColors.Control;
		private bool m_bShowRootLines = true;
		private GTLTreeNode m_focusedNode;
		private GTLTreeNode m_hotNode;
		private int m_nUpdateCount;

		#endregion Fields

		#region Events

		/// <summary>Raised after a node has been expanded (by a click or by <see cref="GTLTreeNode.Expand"/>).</summary>
		public event GTLEventHandler AfterExpand;

		/// <summary>Raised after a node has been collapsed (by a click or by <see cref="GTLTreeNode.Collapse"/>).</summary>
		public event GTLEventHandler AfterCollapse;

		/// <summary>Raised after a node has become the selected node.</summary>
		public event GTLEventHandler AfterSelect;

		#endregion Events

		#region Constructor

		/// <summary>
		/// Creates an empty tree list.
		/// </summary>
		public GlacialTreeList()
		{
			m_nodes = new GTLTreeNodeCollection(null, this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
			AutoScroll = true;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The columns; the first one holds the tree.
		/// </summary>
		public List<GTLColumn> Columns
		{
			get { return m_columns; }
		}

		/// <summary>
		/// The root nodes.
		/// </summary>
		public GTLTreeNodeCollection Nodes
		{
			get { return m_nodes; }
		}

		/// <summary>
		/// The selected nodes, in tree order (at most one).
		/// </summary>
		public List<GTLTreeNode> SelectedNodes
		{
			get
			{
				List<GTLTreeNode> selected = new List<GTLTreeNode>();
				foreach (GTLTreeNode node in AllNodes())
				{
					if (node.Selected)
						selected.Add(node);
				}
				return selected;
			}
		}

		/// <summary>
		/// The node drawn with the focus rectangle.
		/// </summary>
		public GTLTreeNode FocusedNode
		{
			get { return m_focusedNode; }
			set { m_focusedNode = value; RefreshTree(); }
		}

		/// <summary>
		/// Grid lines drawn between rows and columns.
		/// </summary>
		public GridLines GridLines
		{
			get { return m_gridLines; }
			set { m_gridLines = value; RefreshTree(); }
		}

		/// <summary>
		/// Images for the nodes (<see cref="GTLTreeNode.ImageIndex"/>) and the column headers.
		/// </summary>
		public ImageList ImageList
		{
			get { return m_imageList; }
			set { m_imageList = value; RefreshTree(); }
		}

		/// <summary>
		/// Text color of the row under the mouse.
		/// </summary>
		public Color HotTrackingColor
		{
			get { return m_hotTrackingColor; }
			set { m_hotTrackingColor = value; RefreshTree(); }
		}

		/// <summary>
		/// Text color of the selected row.
		/// </summary>
		public Color SelectedTextColor
		{
			get { return m_selectedTextColor; }
			set { m_selectedTextColor = value; RefreshTree(); }
		}

		/// <summary>
		/// Background of the selected row while the control has the focus.
		/// </summary>
		public Color SelectionColor
		{
			get { return m_selectionColor; }
			set { m_selectionColor = value; RefreshTree(); }
		}

		/// <summary>
		/// Background of the selected row while the control does not have the focus.
		/// </summary>
		public Color UnfocusedSelectionColor
		{
			get { return m_unfocusedSelectionColor; }
			set { m_unfocusedSelectionColor = value; RefreshTree(); }
		}

		/// <summary>
		/// Whether root nodes get an expand box. When false, roots start at the left edge and can
		/// only be expanded from code.
		/// </summary>
		public bool ShowRootLines
		{
			get { return m_bShowRootLines; }
			set { m_bShowRootLines = value; RefreshTree(); }
		}

		/// <summary>
		/// Height of the header and of every row.
		/// </summary>
		private int RowHeight
		{
			get { return System.Math.Max(Font.Height, m_imageList != null ? m_imageList.ImageSize.Height : 0) + 2; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Stops drawing until the matching <see cref="EndUpdate"/>.
		/// </summary>
		public void BeginUpdate()
		{
			m_nUpdateCount++;
		}

		/// <summary>
		/// Ends a <see cref="BeginUpdate"/> and draws again.
		/// </summary>
		public void EndUpdate()
		{
			if (m_nUpdateCount > 0)
				m_nUpdateCount--;
			RefreshTree();
		}

		/// <summary>
		/// Unselects every node (no event).
		/// </summary>
		public void ClearSelection()
		{
			foreach (GTLTreeNode node in AllNodes())
				node.SetSelected(false);
			RefreshTree();
		}

		/// <summary>
		/// Expands every node (no events).
		/// </summary>
		public void ExpandAll()
		{
			foreach (GTLTreeNode node in AllNodes())
				node.SetExpanded(true, false);
			RefreshTree();
		}

		/// <summary>
		/// Collapses every node (no events).
		/// </summary>
		public void CollapseAll()
		{
			foreach (GTLTreeNode node in AllNodes())
				node.SetExpanded(false, false);
			RefreshTree();
		}

		/// <summary>
		/// Called by a node whose expand state changed.
		/// </summary>
		internal void OnNodeExpandChanged(GTLTreeNode node, bool bRaiseEvent)
		{
			RefreshTree();
			if (!bRaiseEvent)
				return;
			GTLEventHandler handler = node.IsExpanded ? AfterExpand : AfterCollapse;
			if (handler != null)
				handler(this, new GTLEventArgs(node));
		}

		/// <summary>
		/// Called by a node whose selection flag changed: keeps a single selection and raises AfterSelect.
		/// </summary>
		internal void OnNodeSelectionChanged(GTLTreeNode node)
		{
			if (node.Selected)
			{
				foreach (GTLTreeNode other in AllNodes())
				{
					if (other != node)
						other.SetSelected(false);
				}
			}
			RefreshTree();
			if (node.Selected && AfterSelect != null)
				AfterSelect(this, new GTLEventArgs(node));
		}

		/// <summary>
		/// Recomputes the scroll size and draws again, unless inside BeginUpdate/EndUpdate.
		/// </summary>
		internal void RefreshTree()
		{
			if (m_nUpdateCount > 0)
				return;
			int nWidth = 0;
			foreach (GTLColumn column in m_columns)
				nWidth += column.Width;
			AutoScrollMinSize = new Size(nWidth, (VisibleNodes().Count + 1) * RowHeight);
			Invalidate();
		}

		/// <summary>
		/// Every node of the tree, depth first.
		/// </summary>
		private List<GTLTreeNode> AllNodes()
		{
			List<GTLTreeNode> nodes = new List<GTLTreeNode>();
			AddNodes(m_nodes, nodes, false);
			return nodes;
		}

		/// <summary>
		/// The nodes shown as rows (those whose ancestors are all expanded), in display order.
		/// </summary>
		private List<GTLTreeNode> VisibleNodes()
		{
			List<GTLTreeNode> nodes = new List<GTLTreeNode>();
			AddNodes(m_nodes, nodes, true);
			return nodes;
		}

		/// <summary>
		/// Appends <paramref name="source"/> and their descendants (only those of expanded nodes if asked).
		/// </summary>
		private static void AddNodes(GTLTreeNodeCollection source, List<GTLTreeNode> target, bool bVisibleOnly)
		{
			foreach (GTLTreeNode node in source)
			{
				target.Add(node);
				if (!bVisibleOnly || node.IsExpanded)
					AddNodes(node.Nodes, target, bVisibleOnly);
			}
		}

		/// <summary>
		/// Number of indent steps before the node's check box.
		/// </summary>
		private int IndentLevel(GTLTreeNode node)
		{
			return node.Level + (m_bShowRootLines ? 1 : 0);
		}

		/// <summary>
		/// The node of the row at client height <paramref name="nY"/>, or null.
		/// </summary>
		private GTLTreeNode NodeAt(int nY)
		{
			int nRowHeight = RowHeight;
			if (nY < nRowHeight)
				return null;
			int nIndex = (nY - AutoScrollPosition.Y) / nRowHeight - 1;
			List<GTLTreeNode> rows = VisibleNodes();
			return nIndex >= 0 && nIndex < rows.Count ? rows[nIndex] : null;
		}

		#endregion Methods

		#region Painting

		/// <summary>
		/// Draws the visible rows, then the column header on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int nRowHeight = RowHeight;
			Point scroll = AutoScrollPosition;
			int nTreeWidth = m_columns.Count > 0 ? m_columns[0].Width : ClientSize.Width;

			List<GTLTreeNode> rows = VisibleNodes();
			for (int i = 0; i < rows.Count; i++)
			{
				int nY = scroll.Y + (i + 1) * nRowHeight;
				if (nY < 0 || nY > ClientSize.Height)
					continue;
				DrawNode(g, rows[i], new Rectangle(scroll.X, nY, nTreeWidth, nRowHeight));
			}

			int nX = scroll.X;
			foreach (GTLColumn column in m_columns)
			{
				Rectangle rcHeader = new Rectangle(nX, 0, column.Width, nRowHeight);
				ControlPaint.DrawButton(g, rcHeader, ButtonState.Normal);
				int nTextX = rcHeader.X + 2;
				if (m_imageList != null && column.ImageIndex >= 0 && column.ImageIndex < m_imageList.Images.Count)
				{
					m_imageList.Draw(g, nTextX, rcHeader.Y + 1, column.ImageIndex);
					nTextX += m_imageList.ImageSize.Width + 2;
				}
				TextRenderer.DrawText(g, column.Text, Font, new Rectangle(nTextX, rcHeader.Y, rcHeader.Right - nTextX, nRowHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				nX += column.Width;
			}
		}

		/// <summary>
		/// Draws one row: expand box, check box, image and text.
		/// </summary>
		private void DrawNode(Graphics g, GTLTreeNode node, Rectangle rcRow)
		{
			int nLevel = IndentLevel(node);
			int nMiddle = rcRow.Y + rcRow.Height / 2;

			if (nLevel > 0 && node.Nodes.Count > 0)
			{
				Rectangle rcGlyph = new Rectangle(rcRow.X + (nLevel - 1) * c_nIndent + (c_nIndent - c_nGlyphSize) / 2, nMiddle - c_nGlyphSize / 2, c_nGlyphSize - 1, c_nGlyphSize - 1);
				g.FillRectangle(SystemBrushes.Window, rcGlyph);
				g.DrawRectangle(SystemPens.ControlDark, rcGlyph);
				g.DrawLine(SystemPens.WindowText, rcGlyph.X + 2, nMiddle, rcGlyph.Right - 2, nMiddle);
				if (!node.IsExpanded)
					g.DrawLine(SystemPens.WindowText, rcGlyph.X + c_nGlyphSize / 2, rcGlyph.Y + 2, rcGlyph.X + c_nGlyphSize / 2, rcGlyph.Bottom - 2);
			}

			int nX = rcRow.X + nLevel * c_nIndent;
			Rectangle rcCheck = new Rectangle(nX + (c_nIndent - c_nCheckSize) / 2, nMiddle - c_nCheckSize / 2, c_nCheckSize, c_nCheckSize);
			if (node.Checked == CheckState.Indeterminate)
				ControlPaint.DrawMixedCheckBox(g, rcCheck, ButtonState.Checked | ButtonState.Flat);
			else
				ControlPaint.DrawCheckBox(g, rcCheck, (node.Checked == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
			nX += c_nIndent;

			if (m_imageList != null)
			{
				int nImage = node.Selected ? node.SelectedImageIndex : node.ImageIndex;
				if (nImage >= 0 && nImage < m_imageList.Images.Count)
					m_imageList.Draw(g, nX, nMiddle - m_imageList.ImageSize.Height / 2, nImage);
				nX += m_imageList.ImageSize.Width + 2;
			}

			Size textSize = TextRenderer.MeasureText(g, node.Text, Font);
			Rectangle rcText = new Rectangle(nX, rcRow.Y, System.Math.Min(textSize.Width + 4, System.Math.Max(rcRow.Right - nX, 0)), rcRow.Height);
			Color textColor = node == m_hotNode ? m_hotTrackingColor : ForeColor;
			if (node.Selected)
			{
				using (SolidBrush brush = new SolidBrush(Focused ? m_selectionColor : m_unfocusedSelectionColor))
					g.FillRectangle(brush, rcText);
				textColor = m_selectedTextColor;
			}
			TextRenderer.DrawText(g, node.Text, Font, rcText, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			if (node == m_focusedNode && Focused)
				ControlPaint.DrawFocusRectangle(g, rcText);
		}

		#endregion Painting

		#region Mouse and focus

		/// <summary>
		/// A click on the expand box toggles expansion, and elsewhere on a row selects the node.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			GTLTreeNode node = NodeAt(e.Y);
			if (node == null)
				return;

			int nX = e.X - AutoScrollPosition.X;
			int nLevel = IndentLevel(node);
			int nGlyphX = (nLevel - 1) * c_nIndent;
			if (nLevel > 0 && node.Nodes.Count > 0 && nX >= nGlyphX && nX < nGlyphX + c_nIndent)
			{
				if (node.IsExpanded)
					node.Collapse();
				else
					node.Expand();
				return;
			}
			FocusedNode = node;
			node.Selected = true;
		}

		/// <summary>
		/// Tracks the row under the mouse for hot tracking.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			GTLTreeNode node = NodeAt(e.Y);
			if (node != m_hotNode)
			{
				m_hotNode = node;
				Invalidate();
			}
		}

		/// <summary>
		/// Ends hot tracking when the mouse leaves.
		/// </summary>
		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			m_hotNode = null;
			Invalidate();
		}

		/// <summary>
		/// Redraws the selection in the focused color.
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		/// <summary>
		/// Redraws the selection in the unfocused color.
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		#endregion Mouse and focus
	}
}
