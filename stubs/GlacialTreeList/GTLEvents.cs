// Stand-in for the tree list control library (GlacialComponents.Controls.GlacialTreeList): the
// event delegate and arguments raised when a node is expanded, collapsed or selected.
using System;

namespace GlacialComponents.Controls.GlacialTreeList
{
	/// <summary>
	/// Handles a tree list event about one node.
	/// </summary>
	public delegate void GTLEventHandler(object source, GTLEventArgs args);

	/// <summary>
	/// Arguments of a tree list event: the node it is about.
	/// </summary>
	public class GTLEventArgs : EventArgs
	{
		#region Fields

		private readonly GTLTreeNode m_treeNode;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Creates the arguments for an event about <paramref name="treeNode"/>.
		/// </summary>
		public GTLEventArgs(GTLTreeNode treeNode)
		{
			m_treeNode = treeNode;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The node that was expanded, collapsed or selected.
		/// </summary>
		public GTLTreeNode TreeNode
		{
			get { return m_treeNode; }
		}

		#endregion Properties
	}
}
