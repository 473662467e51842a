// Stand-in for the provider list library (BusinessObjects.Bridges.Common.Windows.Forms.ProviderList):
// the tree in which the user picks providers from a plug-in's provider document.
using System.Windows.Forms;
using System.Xml;

namespace BusinessObjects.Bridges.Common.Windows.Forms.ProviderList
{
	/// <summary>
	/// Shows the provider document as a tree with check boxes: every element under the document
	/// element becomes a node, labelled with its name attribute (and its value attribute, when
	/// not empty) and drawn with the image of its imageIndex attribute from <see cref="ImgList"/>.
	/// </summary>
	public class ProviderListControl : UserControl
	{
		#region Member Variables

		private TreeView m_treeView;
		private XmlDocument m_xmlDoc;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the tree, filling the control.
		/// </summary>
		public ProviderListControl()
		{
			m_treeView = new TreeView();
			m_treeView.CheckBoxes = true;
			m_treeView.Dock = DockStyle.Fill;
			m_treeView.HideSelection = false;
			this.Controls.Add(m_treeView);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The images the nodes' imageIndex attributes refer to.
		/// </summary>
		public ImageList ImgList
		{
			get { return m_treeView.ImageList; }
			set { m_treeView.ImageList = value; }
		}

		/// <summary>
		/// The provider document <see cref="FillTreeView"/> shows.
		/// </summary>
		public XmlDocument XmlDoc
		{
			get { return m_xmlDoc; }
			set { m_xmlDoc = value; }
		}

		/// <summary>
		/// The checked providers, or when none is checked the selected one; empty when there is
		/// neither.
		/// </summary>
		public ProviderCollection SelectedProviders
		{
			get
			{
				ProviderCollection providers = new ProviderCollection();
				addChecked(m_treeView.Nodes, providers);
				if (providers.Count == 0 && m_treeView.SelectedNode != null)
				{
					providers.Add(toProvider(m_treeView.SelectedNode));
				}
				return providers;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Replaces the tree by the nodes of <see cref="XmlDoc"/>, all expanded.
		/// </summary>
		public void FillTreeView()
		{
			m_treeView.BeginUpdate();
			m_treeView.Nodes.Clear();
			if (m_xmlDoc != null && m_xmlDoc.DocumentElement != null)
			{
				addNodes(m_treeView.Nodes, m_xmlDoc.DocumentElement);
			}
			m_treeView.ExpandAll();
			m_treeView.EndUpdate();
		}

		private void addNodes(TreeNodeCollection nodes, XmlElement parent)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				XmlElement element = child as XmlElement;
				if (element == null)
				{
					continue;
				}
				string value = element.GetAttribute(ProviderXml.ValueAttribute);
				string text = element.GetAttribute(ProviderXml.NameAttribute);
				if (value.Length != 0)
				{
					text += " - " + value;
				}
				TreeNode node = new TreeNode(text);
				node.Tag = element;
				int imageIndex;
				if (int.TryParse(element.GetAttribute(ProviderXml.ImageIndexAttribute), out imageIndex))
				{
					node.ImageIndex = imageIndex;
					node.SelectedImageIndex = imageIndex;
				}
				nodes.Add(node);
				addNodes(node.Nodes, element);
			}
		}

		private void addChecked(TreeNodeCollection nodes, ProviderCollection providers)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Checked)
				{
					providers.Add(toProvider(node));
				}
				addChecked(node.Nodes, providers);
			}
		}

		private Provider toProvider(TreeNode node)
		{
			XmlElement element = (XmlElement)node.Tag;
			return new Provider(element.GetAttribute(ProviderXml.NameAttribute), element.Name, element.GetAttribute(ProviderXml.ValueAttribute));
		}

		#endregion
	}
}
