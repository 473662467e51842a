// Stand-in for the tree list control library (GlacialComponents.Controls.GTLCommon): the shared
// enumerations that the choose-elements pages set on the tree list and its columns.

namespace GlacialComponents.Controls.GTLCommon
{
	#region Enumerations

	/// <summary>
	/// Which grid lines the tree list draws between rows and columns.
	/// </summary>
	public enum GridLines
	{
		/// <summary>No grid lines.</summary>
		glNone
	}

	/// <summary>
	/// How a column sorts the rows.
	/// </summary>
	public enum SortTypes
	{
		/// <summary>The rows keep the order in which they were added.</summary>
		STNone
	}

	#endregion Enumerations
}
