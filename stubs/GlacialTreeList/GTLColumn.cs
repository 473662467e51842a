// Stand-in for the tree list control library (GlacialComponents.Controls.GlacialTreeList): a
// column of the tree list, drawn as a header cell. The first column holds the tree itself.
using GlacialComponents.Controls.GTLCommon;

namespace GlacialComponents.Controls.GlacialTreeList
{
	/// <summary>
	/// One column of a <see cref="GlacialTreeList"/>.
	/// </summary>
	public class GTLColumn
	{
		#region Fields

		private string m_strName = "";
		private string m_strText = "";
		private int m_nWidth = 100;
		private int m_nImageIndex = -1;
		private SortTypes m_sortType = SortTypes.STNone;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Name of the column (designer identifier).
		/// </summary>
		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		/// <summary>
		/// Caption shown in the header.
		/// </summary>
		public string Text
		{
			get { return m_strText; }
			set { m_strText = value; }
		}

		/// <summary>
		/// Width of the column in pixels.
		/// </summary>
		public int Width
		{
			get { return m_nWidth; }
			set { m_nWidth = value; }
		}

		/// <summary>
		/// Index in the tree list's image list of the header image, or -1 for none.
		/// </summary>
		public int ImageIndex
		{
			get { return m_nImageIndex; }
			set { m_nImageIndex = value; }
		}

		/// <summary>
		/// How the column sorts the rows.
		/// </summary>
		public SortTypes SortType
		{
			get { return m_sortType; }
			set { m_sortType = value; }
		}

		#endregion Properties
	}
}
