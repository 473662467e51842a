// Stand-in for the provider list library (BusinessObjects.Bridges.Common.Windows.Forms.ProviderList):
// the attribute names of the provider document, shared by its writer and its reader.
namespace BusinessObjects.Bridges.Common.Windows.Forms.ProviderList
{
	/// <summary>
	/// Each provider element of the document is named after the provider's type and carries these
	/// attributes.
	/// </summary>
	internal static class ProviderXml
	{
		/// <summary>The provider's name.</summary>
		internal const string NameAttribute = "name";
		/// <summary>The provider's value, which becomes its description.</summary>
		internal const string ValueAttribute = "value";
		/// <summary>The index of the node's image in the plug-in's image list.</summary>
		internal const string ImageIndexAttribute = "imageIndex";
	}
}
