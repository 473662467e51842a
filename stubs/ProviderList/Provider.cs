// Stand-in for the provider list library (BusinessObjects.Bridges.Common.Windows.Forms.ProviderList):
// one information provider chosen in the list.
namespace BusinessObjects.Bridges.Common.Windows.Forms.ProviderList
{
	/// <summary>
	/// An information provider: for a node of the provider document, Name is its name attribute,
	/// Type its element name and Description its value attribute.
	/// </summary>
	public class Provider
	{
		#region Member Variables

		private string m_name;
		private string m_type;
		private string m_description;

		#endregion

		#region Constructors

		/// <summary>
		/// A provider with the given name, type and description.
		/// </summary>
		public Provider(string name, string type, string description)
		{
			m_name = name;
			m_type = type;
			m_description = description;
		}

		#endregion

		#region Properties

		/// <summary>The provider's name.</summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>The provider's type: the tag of its node.</summary>
		public string Type
		{
			get { return m_type; }
		}

		/// <summary>The provider's description: the value of its node.</summary>
		public string Description
		{
			get { return m_description; }
		}

		#endregion
	}
}
